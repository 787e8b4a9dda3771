/*
 * Provides a second dual COM interface with its own numbering, covering profile enumeration, load,
 * save and delete, the active profile name, source KPM queries and an enable flag. Its DispIds
 * start at 1 and do not follow IVRSInfoOT: GetProfileCount is 1 here and 23 there, and
 * GetDRAROVIOLocation is 6 here and 3 there. Early-bound calls also go by declaration order, so
 * members must keep their current order.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VRSINFOLib
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	[Guid("0863ED6C-32DE-4359-A64C-71894C3C0B3C")]
	public interface IVRSInfoPK
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetProfileCount(ref int pProfileCount);

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetDRAROVIOScannerDriverName([MarshalAs(UnmanagedType.BStr)] ref string pbstrScannerDriverName);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetProfileName(int index, [MarshalAs(UnmanagedType.BStr)] ref string pbstrProfileName);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void LoadDRAROVIOProfile([MarshalAs(UnmanagedType.BStr)] string bstrProfileName);

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SaveDRAROVIOProfile([MarshalAs(UnmanagedType.BStr)] string bstrProfileName);

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetDRAROVIOLocation([MarshalAs(UnmanagedType.BStr)] ref string pbstrLocation);

		/// <summary>
		/// Both KPM getters take no source name argument, only a ref string that the COM side fills
		/// in.
		/// </summary>
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetSourceKPMName([MarshalAs(UnmanagedType.BStr)] ref string pbstrSourceKPMName);

		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetSourceKPMConfigString([MarshalAs(UnmanagedType.BStr)] ref string pbstrSrcKPMConfigStr);

		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetActiveProfileName([MarshalAs(UnmanagedType.BStr)] ref string pbstrActiveProfileName);

		/// <summary>
		/// Takes a profile name, the same as LoadDRAROVIOProfile and SaveDRAROVIOProfile.
		/// </summary>
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void DeleteDRAROVIOProfile([MarshalAs(UnmanagedType.BStr)] string bstrProfileName);

		/// <summary>
		/// bEnable is a 32-bit int, not a bool, so the value passed reaches the COM side unchanged.
		/// </summary>
		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void EnableACD(int bEnable);
	}
}

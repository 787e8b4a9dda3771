/*
 * Exposes scanner, driver, source and profile operations of a COM object through a dual interface,
 * callable both through its vtable and through IDispatch by DispId. A ComImport interface is dual
 * by default, so early-bound calls use each member's position in the declaration; inserting,
 * removing or reordering members shifts every later slot and sends calls to the wrong method.
 * DispIds 1 to 21 match DRAROVIOInfoClass. From 22 on, the numbering runs through administration,
 * profile enumeration, settings and licence queries before reaching the profile path and save/load
 * members at 28 to 31.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VRSINFOLib
{
	[ComImport]
	[Guid("1FA58658-AF06-4B15-BF7D-D884D10C78F5")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface IVRSInfoOT
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetDRAROVIOScannerModel([MarshalAs(UnmanagedType.BStr)] ref string pbstrScannerModel);

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetDRAROVIOVersion([MarshalAs(UnmanagedType.BStr)] ref string pbstrVersionNumber);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetDRAROVIOLocation([MarshalAs(UnmanagedType.BStr)] ref string pbstrLocation);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetDRAROVIOScannerDriverName([MarshalAs(UnmanagedType.BStr)] ref string pbstrScannerDriverName);

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetDRAROVIOScannerDriverDescription([MarshalAs(UnmanagedType.BStr)] ref string pbstrScannerDriverDescription);

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void EnableInteractiveDRAROVIO(int bEnable);

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void EnableHardwareErrors(int bEnable);

		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetProductCode([MarshalAs(UnmanagedType.BStr)] ref string pbstrProductCode);

		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetDefaultProfile([MarshalAs(UnmanagedType.BStr)] ref string pbstrDefaultProfileName);

		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetDefaultProfile([MarshalAs(UnmanagedType.BStr)] string bstrProfileName);

		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void CreateSource([MarshalAs(UnmanagedType.BStr)] string bstrScannerName, [MarshalAs(UnmanagedType.BStr)] string bstrSourceName, [MarshalAs(UnmanagedType.BStr)] string bstrSourceType);

		/// <summary>
		/// vValue travels as a VARIANT typed by the boxed value. A .NET bool, for example, arrives
		/// as VT_BOOL, and a null reference arrives as VT_EMPTY.
		/// </summary>
		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetSourceProperty([MarshalAs(UnmanagedType.BStr)] string bstrSourceName, [MarshalAs(UnmanagedType.BStr)] string bstrSourceProperty, [MarshalAs(UnmanagedType.Struct)] object vValue);

		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetProfileFolder([MarshalAs(UnmanagedType.BStr)] ref string pbstrProfileFolder);

		/// <summary>
		/// bEnableWidthAlignment is the only bool parameter on this interface. Without MarshalAs it
		/// is marshaled as a VARIANT_BOOL, unlike int flags such as StopOnFirstPage's bEnable.
		/// </summary>
		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetSourceProperties([MarshalAs(UnmanagedType.BStr)] string bstrScannerName, [MarshalAs(UnmanagedType.BStr)] string bstrSourceName, bool bEnableWidthAlignment, int alignmentOption, int jpegCompression);

		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetDefaultSource([MarshalAs(UnmanagedType.BStr)] string bstrScannerName, [MarshalAs(UnmanagedType.BStr)] string bstrSourceName);

		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void DeleteSource([MarshalAs(UnmanagedType.BStr)] string bstrScannerName, [MarshalAs(UnmanagedType.BStr)] string bstrSourceName);

		/// <summary>
		/// Read the count first, then use it to bound the index passed to
		/// GetDRAROVIOCertifiedScannerName.
		/// </summary>
		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetDRAROVIOCertifiedScannercount(ref int pScannerCount);

		/// <summary>
		/// Because the signature returns void, a failure HRESULT from the COM side is raised as an
		/// exception rather than returned. This applies, for instance, to an index the COM side
		/// rejects.
		/// </summary>
		[DispId(18)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetDRAROVIOCertifiedScannerName(int index, [MarshalAs(UnmanagedType.BStr)] ref string pbstrScannerName);

		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetDefaultScanner([MarshalAs(UnmanagedType.BStr)] string bstrScannerName);

		[DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetDefaultScanner([MarshalAs(UnmanagedType.BStr)] ref string pbstrScannerName);

		[DispId(21)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void StopOnFirstPage(int bEnable);

		/// <summary>
		/// bSynchronous is an int flag like bEnable. The call returns nothing, so this signature
		/// reports no completion result.
		/// </summary>
		[DispId(22)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void LaunchDRAROVIOAdmin(int bSynchronous);

		/// <summary>
		/// GetProfileCount pairs with GetProfileName at 24, following the same count-then-index
		/// pattern as the certified scanner members at 17 and 18.
		/// </summary>
		[DispId(23)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetProfileCount(ref int pProfileCount);

		[DispId(24)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetProfileName(int index, [MarshalAs(UnmanagedType.BStr)] ref string pbstrProfileName);

		/// <summary>
		/// settingID is an enum passed as its underlying integer, and pValue is an in/out VARIANT.
		/// The caller gets back a boxed object whose runtime type depends on the setting and must
		/// be checked before casting.
		/// </summary>
		[DispId(25)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetScannerSettings([MarshalAs(UnmanagedType.BStr)] string scannerName, tagVRSSCANNERSETTING settingID, [MarshalAs(UnmanagedType.Struct)] ref object pValue);

		/// <summary>
		/// The licence level comes back as a raw int, and this interface gives no names for its
		/// values.
		/// </summary>
		[DispId(26)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetLicenseLevel(ref int pLicenseLevel);

		/// <summary>
		/// pValue is a plain int, so any setting read through this call comes back as a number.
		/// bstrSetting names the setting inside the profile given by bstrProfileName.
		/// </summary>
		[DispId(27)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetProfileSetting([MarshalAs(UnmanagedType.BStr)] string bstrProfileName, [MarshalAs(UnmanagedType.BStr)] string bstrSetting, ref int pValue);

		[DispId(28)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetFullProfilePath([MarshalAs(UnmanagedType.BStr)] ref string pbstrProfilePath);

		[DispId(29)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetFullProfilePath([MarshalAs(UnmanagedType.BStr)] string bstrProfilePath);

		[DispId(30)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SaveDRAROVIOProfile([MarshalAs(UnmanagedType.BStr)] string bstrProfileName);

		[DispId(31)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void LoadDRAROVIOProfile([MarshalAs(UnmanagedType.BStr)] string bstrProfileName);
	}
}

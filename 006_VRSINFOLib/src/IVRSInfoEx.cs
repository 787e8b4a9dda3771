/*
 * Declares the COM contract through which managed code reads and changes a scanner installation:
 * model, driver and version strings, the certified scanner list, the default scanner, profiles and
 * sources. DRAROVIOInfo carries the same GUID and a CoClass attribute, so `new DRAROVIOInfo()`
 * creates DRAROVIOInfoClass and hands back this interface. Every method is InternalCall with
 * runtime code, so the interop wrapper supplies the body and turns a failing HRESULT into an
 * exception. The order of the members sets the vtable slots that early-bound calls use, while the
 * DispIds serve only late-bound IDispatch calls, so reordering members changes which server method
 * an early-bound call reaches.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VRSINFOLib
{
	/// <summary>
	/// Dual COM interface that DRAROVIOInfoClass implements. Its DispIds are its own: from 22 on they
	/// differ from the same-named methods on IVRSInfoOT.
	/// </summary>
	[ComImport]
	[Guid("5C0E7D3A-4B1F-4E36-9A7D-2F6C8E1B0A94")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface IVRSInfoEx
	{
		/// <summary>
		/// Each ref string getter passes the caller's current string in as a BSTR and copies the
		/// BSTR the server returns back into the variable, so C# requires the variable to be
		/// assigned before the call, null included.
		/// </summary>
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

		/// <summary>
		/// The flag is a plain 32-bit int, not a bool, so whatever integer the caller passes
		/// reaches the server as given.
		/// </summary>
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

		/// <summary>
		/// CreateSource, DeleteSource, SetDefaultSource and SetSourceProperties take the scanner
		/// name and the source name as separate strings, while SetSourceProperty names the source
		/// alone.
		/// </summary>
		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void CreateSource([MarshalAs(UnmanagedType.BStr)] string bstrScannerName, [MarshalAs(UnmanagedType.BStr)] string bstrSourceName, [MarshalAs(UnmanagedType.BStr)] string bstrSourceType);

		/// <summary>
		/// vValue is marshaled as a VARIANT whose type follows the boxed value: a boxed int goes as
		/// VT_I4, a string as VT_BSTR, and null as VT_EMPTY.
		/// </summary>
		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetSourceProperty([MarshalAs(UnmanagedType.BStr)] string bstrSourceName, [MarshalAs(UnmanagedType.BStr)] string bstrSourceProperty, [MarshalAs(UnmanagedType.Struct)] object vValue);

		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetProfileFolder([MarshalAs(UnmanagedType.BStr)] ref string pbstrProfileFolder);

		/// <summary>
		/// bEnableWidthAlignment is a C# bool, which COM interop marshals by default as a
		/// VARIANT_BOOL, so true arrives as -1 and false as 0, unlike the int flags of the other
		/// methods.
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
		/// pScannerCount is passed in and out, so the count the server writes replaces whatever
		/// value the caller put in.
		/// </summary>
		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetDRAROVIOCertifiedScannercount(ref int pScannerCount);

		/// <summary>
		/// Reads one scanner name per call, chosen by index; when the server rejects an index, the
		/// failing HRESULT surfaces as a COMException.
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
		/// DispIds from 22 on differ from the same-named methods on IVRSInfoOT. For example,
		/// GetFullProfilePath is 22 here and 28 there, and SaveDRAROVIOProfile is 25 here and 30 there.
		/// </summary>
		[DispId(22)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetFullProfilePath([MarshalAs(UnmanagedType.BStr)] ref string pbstrProfilePath);

		[DispId(23)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetFullProfilePath([MarshalAs(UnmanagedType.BStr)] string bstrProfilePath);

		[DispId(24)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetStopMode2QCLater();

		/// <summary>
		/// Profiles are named here by a plain name, while the pair at DispIds 22 and 23 works with
		/// a full path string.
		/// </summary>
		[DispId(25)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SaveDRAROVIOProfile([MarshalAs(UnmanagedType.BStr)] string bstrProfileName);

		[DispId(26)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void LoadDRAROVIOProfile([MarshalAs(UnmanagedType.BStr)] string bstrProfileName);
	}

	/// <summary>
	/// The coclass interface: creating it creates a DRAROVIOInfoClass.
	/// </summary>
	[ComImport]
	[Guid("5C0E7D3A-4B1F-4E36-9A7D-2F6C8E1B0A94")]
	[CoClass(typeof(DRAROVIOInfoClass))]
	public interface DRAROVIOInfo : IVRSInfoEx
	{
	}
}

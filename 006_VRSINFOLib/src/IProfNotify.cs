using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VRSINFOLib
{
	/// <summary>
	/// Dual COM interface of ProfNotifyClass.
	/// </summary>
	[ComImport]
	[Guid("8E4A1C27-6D3B-4F95-B2E8-71A9C05D3F16")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface IProfNotify
	{
		/// <summary>
		/// bReport is a COM BOOL, where nonzero turns modification reports on.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void ReportProfileModified(int bReport);
	}

	/// <summary>
	/// The coclass interface: creating it creates a ProfNotifyClass.
	/// </summary>
	[ComImport]
	[Guid("8E4A1C27-6D3B-4F95-B2E8-71A9C05D3F16")]
	[CoClass(typeof(ProfNotifyClass))]
	public interface ProfNotify : IProfNotify
	{
	}

	/// <summary>
	/// The event interface of ProfNotifyClass. It has no members: the class raises no events.
	/// </summary>
	[ComVisible(false)]
	public interface _IProfNotifyEvents_Event
	{
	}

	/// <summary>
	/// Scanner setting ids that IVRSInfoOT.GetScannerSettings takes; no caller in the project names
	/// one, so the enum lists none.
	/// </summary>
	public enum tagVRSSCANNERSETTING
	{
	}
}

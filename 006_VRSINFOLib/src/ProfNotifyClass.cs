/*
 * Lets managed code create a COM object whose one method, ReportProfileModified, is passed to that
 * object, with events raised through the _IProfNotifyEvents source interface named in
 * ComSourceInterfaces.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VRSINFOLib
{
	[ComImport]
	[Guid("C1B2DC9B-9C18-4CD5-931E-9AED9FB35D5B")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("VRSINFOLib._IProfNotifyEvents\0\0")]
	public class ProfNotifyClass : IProfNotify, ProfNotify, _IProfNotifyEvents_Event
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void ReportProfileModified(int bReport);
	}
}

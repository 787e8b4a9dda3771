/*
 * Declares the dual COM interface through which COM clients drive VRSUI, with fixed dispatch IDs 1
 * to 5 for show, initialize, terminate, hide and update, each returning a long.
 */
using System.Windows.Forms;
using CONDORCENTRALLib;
using TRAPSETTINGSLib;


namespace VRSUI
{
	/// <summary>
	/// VRSUI COM interface
	/// </summary>
	/// 
	[System.Runtime.InteropServices.GuidAttribute("7FDC5751-B23B-496a-883C-6DE807D80F02"), System.Runtime.InteropServices.ComVisibleAttribute(true)]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	public interface IVRSUI
	{
		/// <summary>
		/// Late-bound callers invoke members by these dispatch IDs, so renumbering them breaks
		/// those callers.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		long Show(bool bViewerOnly, int hint);

		[System.Runtime.InteropServices.DispId(2)]
		long Initialize(object condor_central);
		
		[System.Runtime.InteropServices.DispId(3)]
		long Terminate();

		[System.Runtime.InteropServices.DispId(4)]
		long Hide();

		[System.Runtime.InteropServices.DispId(5)]
		long Update(int status);
	}
}

namespace VRSUI
{
	/// <summary>
	/// Event sink interface of CVRSUI for COM clients. The window raises no events.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("5B0E7A8C-3D41-4F6A-9C2E-8A1D6F3B7E20"), System.Runtime.InteropServices.ComVisibleAttribute(true)]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface IVRSUI_Events
	{
	}

	/// <summary>
	/// Status codes the engine passes to Update
	/// </summary>
	public enum VRSUI_E
	{
		VRSUI_E_OK = 0
	}

	/// <summary>
	/// Bits of the engine's CKF_DRAROVIO_HARDWARE capability mask
	/// </summary>
	public enum DrarovioHardware
	{
		/// <summary>
		/// The scanner detects colour itself
		/// </summary>
		DRAROVIO_HW_CDEXT = 0x01
	}
}

namespace Drarovio.ScanApp.Viewer.InteractiveViewer
{
	/// <summary>
	/// Scan colour modes as the settings name them; the values are those of
	/// InteractiveViewer.eColorMode, which the settings hand back.
	/// </summary>
	public class SettingsData
	{
		public enum eScanColorMode
		{
			eColorScanMode = (int)InteractiveViewer.eColorMode.eColor,
			eGrayScanMode = (int)InteractiveViewer.eColorMode.eGrayscale
		}
	}
}

/*
 * Stand-in for the scanning toolkit's scanner access (Kofax.Eclipse.Toolkit, README "Stand-ins").
 * There is no scanner here: the one scanner the toolkit finds is a feeder that takes, sheet by
 * sheet, the image files (.tif .tiff .png .jpg .jpeg .bmp .gif, sorted by name) of a folder named
 * by the environment setting DRAROVIO_FEEDER, by default "feeder" in the run folder ($RUN_DIR).
 * A two-sided scan takes two files a sheet. Each side is "scanned" at the profile's resolution
 * (the file's own resolution gives its paper size), paper size and master colour mode into
 * ToolkitManager.ImageFolder, then processed into its output image. A missing folder is an
 * unavailable scanner, an empty one an empty feeder, an unreadable file a jammed sheet.
 * The scan runs on the caller's thread and raises its events there, in the order
 * FindingScanners, ReservingScanner, ScannerReserved, ScanStarted, then SheetAvailable for each
 * sheet (ScanError where the scanner fails) and ScanCompleted.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Kofax.Eclipse.Toolkit.Drivers;
using Kofax.Eclipse.Toolkit.Pages;
using Kofax.Eclipse.Toolkit.Processors.Acquisition;
using Kofax.Eclipse.Toolkit.Workflows;

namespace Kofax.Eclipse.Toolkit
{
	public delegate DialogResult MessageBoxShowDelegate(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);

	/// <summary>
	/// Toolkit-wide state: the caller's settings and the marker that a DRAROVIO application has the
	/// toolkit (a file holding the process id, in $RUN_DIR or the temporary folder).
	/// </summary>
	public static class ToolkitManager
	{
		private static string s_ImageFolder = Path.GetTempPath();
		private static int s_DrarovioServerTimeout = 60;

		public static Control CurrentControl { get; set; }

		public static MessageBoxShowDelegate MessageBoxShowMethod { get; set; }

		/// <summary>Where scanned page images are written.</summary>
		public static string ImageFolder
		{
			get { return s_ImageFolder; }
			set { s_ImageFolder = value; }
		}

		/// <summary>The caller the acquired images are tied to.</summary>
		public static string CallerId { get; set; }

		/// <summary>Seconds to wait for the DRAROVIO processing.</summary>
		public static int DrarovioServerTimeout
		{
			get { return s_DrarovioServerTimeout; }
			set { s_DrarovioServerTimeout = value; }
		}

		private static string ActiveMarkerFile
		{
			get
			{
				string folder = Environment.GetEnvironmentVariable("RUN_DIR");
				if (string.IsNullOrEmpty(folder)) folder = Path.GetTempPath();
				return Path.Combine(folder, "DrarovioToolkit.active");
			}
		}

		/// <summary>True while another running process has the toolkit initialized.</summary>
		public static bool DrarovioActive()
		{
			try
			{
				int id = int.Parse(File.ReadAllText(ActiveMarkerFile).Trim());
				if (id == Process.GetCurrentProcess().Id) return false;
				using (Process process = Process.GetProcessById(id))
				{
					return !process.HasExited;
				}
			}
			catch (Exception)
			{
				// No marker, or its process has ended.
				return false;
			}
		}

		public static void InitializeToolkit()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(ActiveMarkerFile));
			File.WriteAllText(ActiveMarkerFile, Process.GetCurrentProcess().Id.ToString());
		}

		public static void TerminateToolkit()
		{
			if (!DrarovioActive() && File.Exists(ActiveMarkerFile))
			{
				File.Delete(ActiveMarkerFile);
			}
		}
	}

	public enum ScanStatus
	{
		Success,
		Cancelled,
		ScannerAccessDenied,
		ScanSourceNotAvailable,
		DrarovioError,
		AppNotLicensed,
		ScannerTimedOut
	}

	public class ScannerSource
	{
		private readonly string m_Name;

		internal ScannerSource(string name)
		{
			m_Name = name;
		}

		public string Name
		{
			get { return m_Name; }
		}

		/// <summary>
		/// Whether a folder of files may be offered as a scan source. The stand-in's feeder stands
		/// for a scanner, so this does not touch it.
		/// </summary>
		public static bool AllowFolderScan { get; set; }
	}

	public class ScannerSourceArgs : EventArgs
	{
		internal ScannerSourceArgs()
		{
		}
	}

	public class SheetAvailableEventArgs : EventArgs
	{
		internal SheetAvailableEventArgs()
		{
		}
	}

	/// <summary>A scanner error; setting Cancel ends the scan, otherwise the scanner goes on.</summary>
	public class ScanErrorArgs : EventArgs
	{
		private readonly int m_KerrCode;
		private readonly string m_Message;

		internal ScanErrorArgs(int kerrCode, string message)
		{
			m_KerrCode = kerrCode;
			m_Message = message;
		}

		public int KerrCode
		{
			get { return m_KerrCode; }
		}

		public string Message
		{
			get { return m_Message; }
		}

		public bool Cancel { get; set; }
	}

	public class ScanManager
	{
		internal const int KERR_SCANNER_OUT_OF_PAPER = -37;
		internal const int KERR_SCANNER_PAPER_JAM = -38;

		private readonly ScannerSource m_CurrentScanner = new ScannerSource(FolderFeeder.ScannerName);
		private DrarovioCmdSettings m_ReservedSettings;
		private bool m_Scanning;
		private bool m_StopRequested;

		public event EventHandler FindingScanners;
		public event EventHandler<ScannerSourceArgs> ReservingScanner;
		public event EventHandler<ScannerSourceArgs> ScannerReserved;
		public event EventHandler<ScannerSourceArgs> ScanStarted;
		public event EventHandler<SheetAvailableEventArgs> SheetAvailable;
		public event EventHandler<ScanErrorArgs> ScanError;
		public event EventHandler<ScannerSourceArgs> ScanCompleted;

		private ScanManager()
		{
			ScannerSettings = new ScannerSettings();
			DrarovioCmdSettings = new DrarovioCmdSettings();
		}

		public static ScanManager Open()
		{
			return new ScanManager();
		}

		public ScannerSettings ScannerSettings { get; set; }

		public DrarovioCmdSettings DrarovioCmdSettings { get; set; }

		/// <summary>The scanner to use; a name no scanner has makes the source unavailable.</summary>
		public string PreferredScannerName { get; set; }

		public ScannerSource CurrentScanner
		{
			get { return m_CurrentScanner; }
		}

		/// <summary>The workflow every scanned sheet is handed to, then a null at the end.</summary>
		public Component ScanProcessor { get; set; }

		/// <summary>
		/// Hands DrarovioCmdSettings to the reserved scanner: the pages of the scan are processed
		/// with the settings as they are now (without this call, as they are when a page is scanned).
		/// </summary>
		public void UpdateDrarovioSettings()
		{
			m_ReservedSettings = DrarovioCmdSettings.Clone();
		}

		/// <summary>
		/// Scans without any window of its own: every sheet in the feeder, or the first only when
		/// batchMode is false. The returned status tells why a scan did not start (no completion
		/// event then); a scan that ran ends with ScanCompleted and Success.
		/// </summary>
		public ScanStatus StartScanSilent(bool batchMode)
		{
			m_StopRequested = false;
			m_ReservedSettings = null;
			Raise(FindingScanners, EventArgs.Empty);
			string folder = FolderFeeder.Folder;
			if (!Directory.Exists(folder)
				|| (!string.IsNullOrEmpty(PreferredScannerName) && PreferredScannerName != m_CurrentScanner.Name))
			{
				return ScanStatus.ScanSourceNotAvailable;
			}
			ScannerSourceArgs source = new ScannerSourceArgs();
			Raise(ReservingScanner, source);
			Raise(ScannerReserved, source);
			m_Scanning = true;
			try
			{
				Raise(ScanStarted, source);
				if (m_StopRequested) return ScanStatus.Cancelled;

				Directory.CreateDirectory(ToolkitManager.ImageFolder);
				List<string> files = FolderFeeder.PageFiles(folder);
				int sides = ScannerSettings.Sides == ScannerSetting.Sides.TKP_DUPLEX ? 2 : 1;
				if (files.Count == 0)
				{
					Fail(KERR_SCANNER_OUT_OF_PAPER, "The scanner is out of paper: the feeder " + folder + " is empty.");
				}
				int sheetNumber = 0;
				for (int i = 0; i < files.Count && !m_StopRequested; i += sides)
				{
					sheetNumber++;
					Sheet sheet;
					try
					{
						Page front = ScanSide(files[i], sheetNumber, "Front");
						Page back = sides == 2 && i + 1 < files.Count ? ScanSide(files[i + 1], sheetNumber, "Back") : null;
						sheet = new Sheet(front, back);
					}
					catch (Exception ex)
					{
						if (Fail(KERR_SCANNER_PAPER_JAM, "Paper jam: sheet " + sheetNumber + " could not be scanned (" + ex.Message + ").")) break;
						continue;
					}
					Raise(SheetAvailable, new SheetAvailableEventArgs());
					if (ScanProcessor != null) ScanProcessor.Receive(sheet);
					if (!batchMode) break;
				}
				if (ScanProcessor != null) ScanProcessor.Receive(null);
			}
			finally
			{
				m_Scanning = false;
			}
			Raise(ScanCompleted, source);
			return ScanStatus.Success;
		}

		/// <summary>Ends a running scan after the current sheet; before the scan has started it does nothing.</summary>
		public void StopScan()
		{
			if (m_Scanning) m_StopRequested = true;
		}

		public void Close()
		{
			m_StopRequested = true;
			ScanProcessor = null;
		}

		/// <summary>Scans one side of a sheet into a master image and processes it into the output image.</summary>
		private Page ScanSide(string file, int sheetNumber, string side)
		{
			string name = Path.Combine(ToolkitManager.ImageFolder, string.Format("{0:D4}{1}", sheetNumber, side));
			PageImage master = FolderFeeder.Scan(file, ScannerSettings);
			master.Save(name + "_master.tif", ScannerSettings.MasterImageColorMode);

			Image masterImage = new Image(name + "_master.tif");
			masterImage.LicenseValidator = new LicenseValidator(ToolkitManager.CallerId);
			Page page = new Page(masterImage, Page.ImageType.CxImage);
			page.OutputImage = new Image(name + ".tif");
			page.EclipseLicenseLevel = LicenseLevel.Unlicensed;
			page.DrarovioCmdSettings = (m_ReservedSettings != null ? m_ReservedSettings : DrarovioCmdSettings).Clone();
			page.DrarovioCmdSettings.ColorMode = (int)ScannerSettings.OutputColorMode;
			page.OriginalDrarovioCmdSettings = page.DrarovioCmdSettings.Clone();
			PageProcessor.Process(page);
			return page;
		}

		/// <summary>Raises ScanError; true when the handler cancelled the scan.</summary>
		private bool Fail(int kerrCode, string message)
		{
			ScanErrorArgs error = new ScanErrorArgs(kerrCode, message);
			Raise(ScanError, error);
			return error.Cancel;
		}

		private void Raise<T>(EventHandler<T> handler, T args) where T : EventArgs
		{
			if (handler != null) handler(this, args);
		}

		private void Raise(EventHandler handler, EventArgs args)
		{
			if (handler != null) handler(this, args);
		}
	}
}

namespace Kofax.Eclipse.Toolkit.Drivers
{
	/// <summary>The stand-in's scanner: a folder of page images (see the top of this file).</summary>
	internal static class FolderFeeder
	{
		internal const string ScannerName = "Folder feeder";

		private static readonly string[] s_Extensions = { ".tif", ".tiff", ".png", ".jpg", ".jpeg", ".bmp", ".gif" };

		internal static string Folder
		{
			get
			{
				string folder = Environment.GetEnvironmentVariable("DRAROVIO_FEEDER");
				if (!string.IsNullOrEmpty(folder)) return folder;
				string runFolder = Environment.GetEnvironmentVariable("RUN_DIR");
				return Path.Combine(string.IsNullOrEmpty(runFolder) ? "." : runFolder, "feeder");
			}
		}

		internal static List<string> PageFiles(string folder)
		{
			List<string> files = new List<string>();
			foreach (string file in Directory.GetFiles(folder))
			{
				if (Array.IndexOf(s_Extensions, Path.GetExtension(file).ToLowerInvariant()) >= 0) files.Add(file);
			}
			files.Sort(StringComparer.Ordinal);
			return files;
		}

		/// <summary>
		/// The page of the file as the scanner sees it: at the scan resolution (a file without a
		/// resolution is taken to have that one), on the chosen paper, in the master colour mode.
		/// </summary>
		internal static PageImage Scan(string file, ScannerSettings settings)
		{
			int dpi = settings.ScanDPI;
			PageImage page;
			using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(file)))
			using (System.Drawing.Image source = System.Drawing.Image.FromStream(stream))
			{
				float dpiX = source.HorizontalResolution > 1 ? source.HorizontalResolution : dpi;
				float dpiY = source.VerticalResolution > 1 ? source.VerticalResolution : dpi;
				int width = Math.Max(1, (int)Math.Round(source.Width * dpi / dpiX));
				int height = Math.Max(1, (int)Math.Round(source.Height * dpi / dpiY));
				System.Drawing.SizeF paper = PaperInches(settings.PaperSize);
				int pageWidth = paper.IsEmpty ? width : (int)Math.Round(paper.Width * dpi);
				int pageHeight = paper.IsEmpty ? height : (int)Math.Round(paper.Height * dpi);
				page = PageImage.Draw(source, width, height, pageWidth, pageHeight, dpi);
			}
			page.ToColorMode(settings.MasterImageColorMode, 128);
			return page;
		}

		private static System.Drawing.SizeF PaperInches(ScannerSetting.PaperSize paperSize)
		{
			switch (paperSize)
			{
				case ScannerSetting.PaperSize.Letter: return new System.Drawing.SizeF(8.5f, 11f);
				case ScannerSetting.PaperSize.Legal: return new System.Drawing.SizeF(8.5f, 14f);
				case ScannerSetting.PaperSize.A4: return new System.Drawing.SizeF(8.27f, 11.69f);
				case ScannerSetting.PaperSize.A3: return new System.Drawing.SizeF(11.69f, 16.54f);
				default: return System.Drawing.SizeF.Empty;
			}
		}
	}
}

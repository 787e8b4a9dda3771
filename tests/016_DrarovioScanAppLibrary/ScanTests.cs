using System;
using System.Collections.Generic;
using System.Drawing;
using Drarovio.ScanApp.Utility;
using System.IO;
using Drarovio.ScanApp.Library;
using Drarovio.Shared.DataTypes;
using Kofax.Eclipse.Toolkit;
using Xunit;

namespace Tests.Library
{
	/// <summary>
	/// Scans through the library's workers with the toolkit's feeder (DRAROVIO_FEEDER) holding
	/// pages the test made.
	/// </summary>
	public class ScanTests : IDisposable
	{
		private readonly string m_Feeder = TestPages.NewFolder();
		private readonly string m_Output = TestPages.NewFolder();
		private readonly Profile m_Profile = Profile.New("Scan test");

		public ScanTests()
		{
			Environment.SetEnvironmentVariable("DRAROVIO_FEEDER", m_Feeder);
			m_Profile.ScannerSettings.ColorDPI = 100;
			m_Profile.ScannerSettings.NonColorDPI = 100;
			m_Profile.AttachmentOptions.DocOutputType.OutputType = Document.OutputType.MultiTiff;
			AppStartupOptions.Instance.Profile = m_Profile;
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("DRAROVIO_FEEDER", null);
			Directory.Delete(m_Feeder, true);
			FileSystem.DirectoryDelete(m_Output);
		}

		private ScanTaskParameters Task(string attachmentName)
		{
			AppStartupOptions options = new StartupOptions("/O", TestPages.AsSwitchValue(m_Output), "/A", attachmentName);
			options.Profile = m_Profile;
			return new ScanTaskParameters(options, true);
		}

		// The scan with no dialog and no viewer (/S 1): every sheet in the feeder is scanned,
		// blank pages dropped, and the accepted document is written into the output folder.
		[Fact]
		public void HiddenScanWritesTheDocument()
		{
			TestPages.Write(m_Feeder, "1.png", Color.Red);
			TestPages.Write(m_Feeder, "2.png", Color.Empty);
			TestPages.Write(m_Feeder, "3.png", Color.DarkGray);
			bool over = false;
			ScanDocumentWorker worker = new ScanDocumentWorker(Task("Letter"), delegate { over = true; }, true, null);
			worker.Run();

			Assert.True(over);
			Assert.Equal(2, worker.ScanTaskParameters.Document.PageCount);
			Assert.False(File.Exists(Path.Combine(m_Output, "canceled.txt")));
			Assert.Equal("Scan test", ProfileFileManager.LastUsedProfileName);
			using (System.Drawing.Image document = System.Drawing.Image.FromFile(Path.Combine(m_Output, "Letter.tif")))
			{
				Assert.Equal(2, document.GetFrameCount(System.Drawing.Imaging.FrameDimension.Page));
			}
		}

		// A two-sided single-sheet scan for the viewer: one sheet, its back linked to its front,
		// with the page information, results and master image beside each page; a rejected
		// document is marked cancelled, accepting it again clears the mark.
		[Fact]
		public void SingleSheetDuplexScanForTheViewer()
		{
			TestPages.Write(m_Feeder, "1.png", Color.Blue);
			TestPages.Write(m_Feeder, "2.png", Color.Black);
			TestPages.Write(m_Feeder, "3.png", Color.Green);
			m_Profile.ScannerSettings.Sides = ScannerSetting.Sides.TKP_DUPLEX;
			m_Profile.ScannerSettings.OutputColorMode = ColorMode.Bitonal;
			m_Profile.ScannerSettings.MasterImageColorMode = ColorMode.Grayscale;
			ScanDocumentWorker worker = new ScanDocumentWorker(Task("Sheet"), delegate { }, false, null);
			worker.RunScanSingleSheet();

			Document document = worker.ScanTaskParameters.Document;
			List<string> pages = document.OutputPageFullPaths;
			Assert.Equal(2, pages.Count);
			Assert.True(Document.IsPageLinked(pages[0], pages[1]));
			Assert.True(File.Exists(pages[1] + ".pageinfo"));
			Assert.Contains("ColorMode=3", File.ReadAllText(pages[1] + ".results"));
			// The document's paths keep the backslashes of /O: read them through managed code.
			using (Bitmap master = new Bitmap(new MemoryStream(File.ReadAllBytes(document.GetMasterImageFile(0)))))
			using (Bitmap output = new Bitmap(new MemoryStream(File.ReadAllBytes(pages[0]))))
			{
				Color grey = master.GetPixel(60, 40);
				Assert.True(grey.R == grey.G && grey.G == grey.B && grey.R > 0 && grey.R < 255, "master is grey: " + grey);
				Assert.Equal(Color.Black.ToArgb(), output.GetPixel(60, 40).ToArgb());
				Assert.Equal(Color.White.ToArgb(), output.GetPixel(5, 5).ToArgb());
			}
			Assert.False(File.Exists(Path.Combine(m_Output, "Sheet.tif")));

			worker.RejectDocument();
			Assert.True(File.Exists(Path.Combine(m_Output, "canceled.txt")));
			worker.AcceptDocument();
			Assert.False(File.Exists(Path.Combine(m_Output, "canceled.txt")));
			Assert.True(File.Exists(Path.Combine(m_Output, "Sheet.tif")));
		}

		// What the scanner reports when it cannot scan: the worker's flags tell the scan
		// document worker which message to give.
		[Fact]
		public void ScannerProblemsAreReported()
		{
			int completed = 0;
			ScanPagesWorker empty = new ScanPagesWorker(delegate { completed++; });
			empty.ScanBatch();
			Assert.Equal(1, completed);
			Assert.True(empty.OutOfPaperFlag);
			Assert.Equal(0, empty.NumSheetsScanned);

			File.WriteAllText(Path.Combine(m_Feeder, "1.png"), "not an image");
			TestPages.Write(m_Feeder, "2.png", Color.Red);
			ScanPagesWorker jammed = new ScanPagesWorker(delegate { completed++; });
			jammed.ScanBatch();
			Assert.Equal(2, completed);
			Assert.True(jammed.ScanError);
			Assert.Contains("sheet 1", jammed.ErrorMsg);
			Assert.Equal(0, jammed.NumSheetsScanned);

			Environment.SetEnvironmentVariable("DRAROVIO_FEEDER", Path.Combine(m_Feeder, "absent"));
			ScanPagesWorker unavailable = new ScanPagesWorker(delegate { completed++; });
			unavailable.ScanBatch();
			Assert.Equal(3, completed);
			Assert.True(unavailable.ScannerUnavailable);
		}
	}
}

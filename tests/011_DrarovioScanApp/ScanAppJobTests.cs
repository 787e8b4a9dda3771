using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Drarovio.ScanApp;
using Drarovio.ScanApp.Controls;
using Drarovio.ScanApp.Dialog;
using Drarovio.ScanApp.Library;
using Drarovio.ScanApp.Utility;
using Drarovio.ScanApp.Viewer;
using Xunit;

namespace Tests.ScanApp
{
	/// <summary>
	/// The scan application's jobs, started as the program starts them (ScanApplicationContext
	/// with its switches, or the scan dialog), with the toolkit stand-in feeding the test's pages.
	/// </summary>
	public class ScanAppJobTests
	{
		// Job 1: the dialog scans with the viewer hidden into the chosen type and name; the changed
		// profile is asked about first, and the registry keeps the file name and profile.
		[Fact]
		public void ScanDialogScansIntoTheChosenTypeAndName()
		{
			ScanRun.Prepare(Sheet.Top, Sheet.Red);
			ScanRun.Options("/O", "out");
			bool ended = false;
			ScanDialog dialog = new ScanDialog(delegate { ended = true; }, AppStartupOptions.Instance);
			dialog.Show();
			ScanRun.Find<TextBox>(dialog, "textBoxAttachmentName").Text = "invoice";
			ComboBox type = ScanRun.Find<ComboBox>(dialog, "comboBoxOutputFileType");
			type.SelectedIndex = type.FindStringExact("PDF");
			using (BoxAnswers boxes = ScanRun.Answer(DialogResult.No))
			{
				ScanRun.Find<Button>(dialog, "buttonScan").PerformClick();
				Assert.Equal(1, boxes.Captions.Count);
			}
			Assert.True(ended);
			Assert.True(File.Exists("out/invoice.pdf"));
			Assert.Equal("invoice", ProfileFileManager.LastAttachmentFilename);
			Assert.Equal(AppStartupOptions.Instance.Profile.Name, ProfileFileManager.LastUsedProfileName);
		}

		// Job 1: a link folder that is not given fails ValidateForScan and the dialog stays; Cancel
		// then ends the program without scanning.
		[Fact]
		public void ScanDialogKeepsAnInvalidScanAndCancelEnds()
		{
			ScanRun.Prepare(Sheet.Top);
			ScanRun.Options("/O", "out");
			bool ended = false;
			ScanDialog dialog = new ScanDialog(delegate { ended = true; }, AppStartupOptions.Instance);
			dialog.Show();
			ScanRun.Find<CheckBox>(dialog, "checkBoxInsertAsLink").Checked = true;
			using (BoxAnswers boxes = ScanRun.Answer(DialogResult.No))
			{
				ScanRun.Find<Button>(dialog, "buttonScan").PerformClick();
				Assert.Equal(2, boxes.Captions.Count);
			}
			Assert.False(ended);
			Assert.True(dialog.Visible);
			ScanRun.Find<Button>(dialog, "buttonCancel").PerformClick();
			Assert.True(ended);
			Assert.False(Directory.Exists("out"));
		}

		// Job 1: Browse picks the link folder through the folder dialog; a local folder is its own
		// universal name and lands in the profile.
		[Fact]
		public void BrowseAppliesTheChosenLocalFolder()
		{
			string root = ScanRun.Prepare();
			ScanRun.Options("/O", "out");
			Directory.CreateDirectory(Path.Combine(root, "links"));
			ScanDialog dialog = new ScanDialog(delegate { }, AppStartupOptions.Instance);
			dialog.Show();
			ScanRun.Find<CheckBox>(dialog, "checkBoxInsertAsLink").Checked = true;
			TextBox folder = ScanRun.Find<TextBox>(dialog, "textBoxSaveToDirectoryURL");
			folder.Text = Path.Combine(root, "links");
			Timer ok = new Timer();
			ok.Interval = 200;
			ok.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					Button button = form.Modal && form.Visible ? ScanRun.FindButton(form, "OK") : null;
					if (button != null)
					{
						ok.Stop();
						button.PerformClick();
						return;
					}
				}
			};
			ok.Start();
			ScanRun.Find<Button>(dialog, "buttonBrowseURL").PerformClick();
			ok.Dispose();
			Assert.Equal(root + "\\links", folder.Text);
			Assert.Equal(folder.Text, AppStartupOptions.Instance.Profile.AttachmentOptions.SaveToBaseDirectoryURL);
			Assert.True(Directory.Exists(folder.Text));
			dialog.Dispose();
		}

		// Job 2: /S 1 scans with no dialog and no viewer and writes the document at once; the blank
		// sheet is left out.
		[Fact]
		public void ScanWithoutDialogWritesTheDocument()
		{
			ScanRun.Prepare(Sheet.Top, Sheet.Blank, Sheet.Red, Sheet.Bottom);
			ScanApplicationContext context = new ScanApplicationContext(new[] { "/S", "1", "/O", "out", "/A", "letter" });
			Assert.True(context.Terminated);
			Assert.Equal(new[] { "Top", "Red", "Bottom" }, ScanRun.Pages("out/letter.tif"));
			Assert.False(File.Exists("out/canceled.txt"));
		}

		// Job 2: a scan that fails part way is marked cancelled; the hidden viewer accepts nothing
		// more, so the pages scanned before the fault are not written and the mark stays.
		[Fact]
		public void HiddenScanThatFailsStaysCancelled()
		{
			string root = ScanRun.Prepare(Sheet.Top, Sheet.Red);
			File.WriteAllText(Path.Combine(root, "feeder", "sheet03.png"), "not an image");
			using (BoxAnswers boxes = ScanRun.Answer(DialogResult.OK))
			{
				ScanApplicationContext context = new ScanApplicationContext(new[] { "/S", "1", "/O", "out", "/A", "jam" });
				Assert.True(context.Terminated);
				Assert.Equal(1, boxes.Captions.Count);
			}
			Assert.True(File.Exists("out/canceled.txt"));
			Assert.False(File.Exists("out/jam.tif"));
		}

		// Job 3: the thumbnail viewer fills with the scan; Delete (the Del key), Swap, Rotate, Scan to
		// End, Rescan and a drag shape the document that Accept writes, and the zoom is kept.
		[Fact]
		public void PreviewPageCommandsShapeTheAcceptedDocument()
		{
			ScanRun.Prepare(Sheet.Top, Sheet.Red, Sheet.Bottom);
			ScanApplicationContext context = new ScanApplicationContext(new[] { "/V", "1", "/O", "out", "/A", "preview" });
			Viewer viewer = Viewer.m_instance;
			DocThumbnailViewer pages = ScanRun.Find<DocThumbnailViewer>(viewer, "m_ThumbnailViewer");
			Control browser = ScanRun.Find<Control>(pages, "thumbBrowser");
			ToolStrip tools = ScanRun.Find<ToolStrip>(viewer, "ThumbnailViewerToolbar");
			viewer.ClientSize = new System.Drawing.Size(900, 500);

			pages.SelectedPageIndices = new[] { 2 };
			Invoke(browser, "OnKeyDown", new KeyEventArgs(Keys.Delete));          // Top, Red
			pages.SelectedPageIndices = new[] { 0, 1 };
			tools.Items["Swap"].PerformClick();                                    // Red, Top
			tools.Items["Rotate90"].PerformClick();                                // both turned
			tools.Items["ScanToEnd"].PerformClick();                               // + Top, Red, Bottom
			pages.SelectedPageIndices = new[] { 4 };
			tools.Items["RescanImages"].PerformClick();                            // Bottom -> Top
			// drag the third page in front of the first (items 100 wide, 35 apart, from x 30)
			pages.SelectedPageIndices = new[] { 2 };
			Invoke(browser, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 30 + 2 * 135 + 50, 80, 0));
			Invoke(browser, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 200, 80, 0));
			Invoke(browser, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 20, 80, 0));
			Invoke(browser, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 20, 80, 0));

			ScanRun.Find<TrackBar>(viewer, "ZoomSlider").Value = 150;
			tools.Items["AcceptDocument"].PerformClick();
			Assert.True(context.Terminated);
			Assert.Equal(new[] { "Top", "Red turned", "Top turned", "Red", "Top" }, ScanRun.Pages("out/preview.tif"));
			Assert.Equal(150, Configuration.GetSetting("Drarovio.ScanApp.Viewer", "ZoomSlider", 0));
		}

		// Job 3: Reject ends the program with the document marked cancelled and nothing written.
		[Fact]
		public void RejectMarksThePreviewCancelled()
		{
			ScanRun.Prepare(Sheet.Top);
			ScanApplicationContext context = new ScanApplicationContext(new[] { "/V", "1", "/O", "out", "/A", "rejected" });
			ScanRun.Find<ToolStrip>(Viewer.m_instance, "ThumbnailViewerToolbar").Items["RejectDocument"].PerformClick();
			Assert.True(context.Terminated);
			Assert.True(File.Exists("out/canceled.txt"));
			Assert.False(File.Exists("out/rejected.tif"));
		}

		// Job 4: while another process has the toolkit, the program says so, leaves canceled.txt in
		// the output folder and ends without scanning.
		[Fact]
		public void AnotherActiveScanApplicationRefusesTheStart()
		{
			ScanRun.Prepare(Sheet.Top);
			string marker = Path.Combine(Environment.GetEnvironmentVariable("RUN_DIR") ?? Path.GetTempPath(), "DrarovioToolkit.active");
			Directory.CreateDirectory(Path.GetDirectoryName(marker));
			File.WriteAllText(marker, "1"); // process 1 always runs
			try
			{
				using (BoxAnswers boxes = ScanRun.Answer(DialogResult.OK))
				{
					MethodInfo main = typeof(ScanApplicationContext).Assembly.GetType("Drarovio.ScanApp.Program")
						.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
					main.Invoke(null, new object[] { new[] { "/O", "out" } });
					Assert.Equal(1, boxes.Captions.Count);
				}
				Assert.Contains("scanner", File.ReadAllText("out/canceled.txt"));
				Assert.False(Directory.Exists("out/Pages"));
			}
			finally
			{
				File.Delete(marker);
			}
		}

		// Job 5: /P picks the profile, /X hides the link option and /1 scans a single sheet.
		[Fact]
		public void StartSwitchesPickProfileSingleSheetAndHideTheLink()
		{
			ScanRun.Prepare(Sheet.Top, Sheet.Red);
			ScanRun.Options("/O", "out", "/P", "Draft Color", "/1", "1", "/X", "1", "/A", "one");
			ScanDialog dialog = new ScanDialog(delegate { }, AppStartupOptions.Instance);
			dialog.Show();
			Assert.Equal("Draft Color", ScanRun.Find<ComboBox>(dialog, "comboBoxProfiles").Text);
			Assert.False(ScanRun.Find<CheckBox>(dialog, "checkBoxInsertAsLink").Visible);
			Assert.Equal("one", ScanRun.Find<TextBox>(dialog, "textBoxAttachmentName").Text);
			ScanRun.Find<Button>(dialog, "buttonScan").PerformClick();
			Assert.Equal(new[] { "Top" }, ScanRun.Pages("out/one.tif"));
		}

		static void Invoke(Control control, string method, EventArgs args)
		{
			typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { args.GetType() }, null)
				.Invoke(control, new object[] { args });
		}
	}
}

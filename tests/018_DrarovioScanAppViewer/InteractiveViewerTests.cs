using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Drarovio.ScanApp.Library;
using Drarovio.ScanApp.Viewer.InteractiveViewer;
using Color = System.Drawing.Color;
using ColorMode = Kofax.Eclipse.Toolkit.ColorMode;
using Kofax.Eclipse.Toolkit;
using Xunit;

namespace Tests.ScanAppViewer
{
	/// <summary>
	/// The interactive clean-up window and settings mode, driven through the viewer as the scan
	/// application opens it: a page scanned from the feeder, a change in a panel, the delay timer,
	/// then OK, Cancel or Reset.
	/// </summary>
	public class InteractiveViewerTests : IDisposable
	{
		private readonly string m_Feeder = TestPages.NewFolder();
		private readonly string m_Output = TestPages.NewFolder();
		private readonly Profile m_Profile = Profile.New("Clean-up test");
		private readonly Drarovio.ScanApp.Viewer.Viewer m_Viewer = new Drarovio.ScanApp.Viewer.Viewer();
		private readonly List<string> m_Boxes = new List<string>();
		private readonly System.Windows.Forms.Timer m_BoxCloser = new System.Windows.Forms.Timer();
		private bool m_Ended;

		public InteractiveViewerTests()
		{
			Environment.SetEnvironmentVariable("DRAROVIO_FEEDER", m_Feeder);
			m_Profile.ScannerSettings.ColorDPI = 100;
			m_Profile.ScannerSettings.NonColorDPI = 100;
			m_Profile.ScannerSettings.OutputColorMode = ColorMode.Bitonal;
			m_Profile.ScannerSettings.MasterImageColorMode = ColorMode.Grayscale;
			m_Profile.DrarovioCmdSettings.ColorMode = (int)ColorMode.Bitonal;
			AppStartupOptions.Instance.Profile = m_Profile;
			// A message box would block the test: it is closed and its text kept for the asserts.
			m_BoxCloser.Interval = 1000;
			m_BoxCloser.Tick += delegate
			{
				foreach (Form form in new System.Collections.ArrayList(Application.OpenForms))
				{
					if (form.GetType().Name != "MessageBoxForm") continue;
					m_Boxes.Add(form.Text);
					form.Close();
				}
			};
			m_BoxCloser.Start();
		}

		public void Dispose()
		{
			m_BoxCloser.Dispose();
			m_Viewer.Hide();
			m_Viewer.Dispose();
			Environment.SetEnvironmentVariable("DRAROVIO_FEEDER", null);
			Directory.Delete(m_Feeder, true);
			Drarovio.ScanApp.Utility.FileSystem.DirectoryDelete(m_Output);
		}

		private ScanTaskParameters Task()
		{
			AppStartupOptions options = new StartupOptions("/O", TestPages.AsSwitchValue(m_Output), "/A", "Cleaned");
			options.Profile = m_Profile;
			return new ScanTaskParameters(options, true);
		}

		internal static T Field<T>(object owner, string name)
		{
			for (Type type = owner.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (field != null) return (T)field.GetValue(owner);
			}
			throw new MissingFieldException(owner.GetType().Name, name);
		}

		/// <summary>Lets the window's delay timer fire and the page be reprocessed.</summary>
		internal static void Settle(InteractiveViewer viewer)
		{
			DateTime end = DateTime.Now.AddSeconds(20);
			do
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			while (viewer.GetSettingsTimerEnabled() && DateTime.Now < end);
			Application.DoEvents();
		}

		/// <summary>A page with a block, bars and three specks of 3 x 3 pixels, the first at (159, 9).</summary>
		private void WriteSpeckledPage()
		{
			string page = TestPages.Write(m_Feeder, "1.png", Color.Black);
			using (Bitmap bitmap = new Bitmap(new MemoryStream(File.ReadAllBytes(page))))
			{
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					foreach (Point speck in new[] { new Point(159, 9), new Point(4, 150), new Point(159, 205) })
					{
						graphics.FillRectangle(Brushes.Black, speck.X, speck.Y, 3, 3);
					}
				}
				bitmap.SetResolution(100, 100);
				bitmap.Save(page, ImageFormat.Png);
			}
		}

		/// <summary>
		/// The colour of the output at a point of the page as drawn: the scan may give the page
		/// another resolution than the one it was drawn at.
		/// </summary>
		private static Color PagePixel(string output, double x, double y)
		{
			DrarovioResultsText results = Results(output);
			double scale = int.Parse(results["ImageWidth"]) / 170.0;
			return Pixel(output, (int)(x * scale), (int)(y * scale));
		}

		/// <summary>Scans the feeder into the thumbnail viewer and opens the first page for clean-up.</summary>
		private InteractiveViewer OpenFirstPage()
		{
			m_Viewer.StartScan(Task(), delegate { m_Ended = true; }, true);
			Drarovio.ScanApp.Controls.DocThumbnailViewer thumbnails = Field<Drarovio.ScanApp.Controls.DocThumbnailViewer>(m_Viewer, "m_ThumbnailViewer");
			thumbnails.ActivePageIndex = 0;
			thumbnails.SelectedPageIndices = new[] { 0 };
			Field<ToolStripButton>(m_Viewer, "DRAROVIO").PerformClick();
			InteractiveViewer viewer = Field<InteractiveViewer>(m_Viewer, "m_InteractiveViewer");
			Assert.True(viewer.Visible);
			Assert.True(ViewShowing(viewer));
			return viewer;
		}

		/// <summary>Whether the page view still holds its renderer and the window's device context.</summary>
		private static bool ViewShowing(InteractiveViewer viewer)
		{
			return Field<bool>(Field<ViewerControl>(viewer, "m_Viewer"), "m_Initialized");
		}

		private static DrarovioResultsText Results(string output)
		{
			return new DrarovioResultsText(File.ReadAllText(output + ".results"));
		}

		private static Color Pixel(string image, int x, int y)
		{
			using (Bitmap bitmap = new Bitmap(new MemoryStream(File.ReadAllBytes(image))))
			{
				return bitmap.GetPixel(x, y);
			}
		}

		/// <summary>Moves the Noise panel's speckle slider, as a person would, and waits for the page.</summary>
		private static void RemoveSpeckles(InteractiveViewer viewer)
		{
			Noise noise = Field<Noise>(viewer, "m_Noise");
			Field<TrackBar>(noise, "SpeckleRemovalFilterSlider").Value = 16;
			Settle(viewer);
		}

		// Job 1: a change in a panel reaches the toolkit's processing through the settings
		// interface, the page and the status bar follow, and OK writes the page's profile and
		// results.
		[Fact]
		public void CleaningUpAPageAndAcceptingWritesTheProfileAndResults()
		{
			WriteSpeckledPage();
			InteractiveViewer viewer = OpenFirstPage();
			string output = viewer.OutputImageFile, master = viewer.MasterImageFile;
			Assert.True(File.Exists(master + ".profile"));
			Assert.Equal(Color.Black.ToArgb(), PagePixel(output, 160.5, 10.5).ToArgb());
			Assert.Equal("0", Results(output)["NumSpecklesRemoved"]);

			RemoveSpeckles(viewer);
			Assert.Equal(Color.White.ToArgb(), PagePixel(output, 160.5, 10.5).ToArgb());
			Assert.Equal(Color.Black.ToArgb(), PagePixel(output, 60, 40).ToArgb());
			string speckles = Field<ToolStripStatusLabel>(m_Viewer, "m_specklesStatusLabel").Text;

			Field<Button>(m_Viewer, "Accept").PerformClick();
			Assert.True(m_Viewer.ThumbnailMode);
			Assert.False(ViewShowing(viewer));
			Assert.Contains("DespeckleEnable=1", File.ReadAllText(master + ".profile"));
			Assert.True(int.Parse(Results(output)["NumSpecklesRemoved"]) >= 3);
			Assert.EndsWith(": " + Results(output)["NumSpecklesRemoved"], speckles);
			Assert.False(m_Ended);
			Assert.Empty(m_Boxes);
		}

		// Job 1, Cancel: the page, its results and its profile are left as they were.
		[Fact]
		public void CancellingRestoresThePageAndItsResults()
		{
			WriteSpeckledPage();
			InteractiveViewer viewer = OpenFirstPage();
			string output = viewer.OutputImageFile, master = viewer.MasterImageFile;
			byte[] page = File.ReadAllBytes(output);
			string results = File.ReadAllText(output + ".results"), profile = File.ReadAllText(master + ".profile");

			RemoveSpeckles(viewer);
			Assert.NotEqual(page, File.ReadAllBytes(output));
			Field<Button>(m_Viewer, "Cancel").PerformClick();

			Assert.True(m_Viewer.ThumbnailMode);
			Assert.False(ViewShowing(viewer));
			Assert.Equal(page, File.ReadAllBytes(output));
			Assert.Equal(results, File.ReadAllText(output + ".results"));
			Assert.Equal(profile, File.ReadAllText(master + ".profile"));
			Assert.Empty(m_Boxes);
		}

		// Job 1, Reset: the original settings come back and the page is processed as scanned.
		[Fact]
		public void ResetReprocessesWithTheOriginalSettings()
		{
			WriteSpeckledPage();
			InteractiveViewer viewer = OpenFirstPage();
			byte[] page = File.ReadAllBytes(viewer.OutputImageFile);

			RemoveSpeckles(viewer);
			Field<Button>(m_Viewer, "Reset").PerformClick();

			Assert.False(m_Viewer.ThumbnailMode);
			Assert.Equal(0, m_Profile.DrarovioCmdSettings.DespeckleEnable);
			Assert.Equal(page, File.ReadAllBytes(viewer.OutputImageFile));
			Assert.Equal(0, Field<TrackBar>(Field<Noise>(viewer, "m_Noise"), "SpeckleRemovalFilterSlider").Value);
			Field<Button>(m_Viewer, "Cancel").PerformClick();
			Assert.Empty(m_Boxes);
		}

		// Job 2: the scan dialog's Advanced settings edit the profile with no page; OK marks it
		// changed and hands back to the dialog, Cancel restores it.
		[Fact]
		public void SettingsModeMarksTheProfileChangedOrRestoresIt()
		{
			int ended = 0;
			m_Viewer.ShowSettings(Task(), delegate { ended++; });
			InteractiveViewer viewer = Field<InteractiveViewer>(m_Viewer, "m_InteractiveViewer");
			Assert.True(viewer.SettingsMode);
			Field<CheckBox>(Field<Skew>(viewer, "m_Skew"), "chkDeskew").Checked = false;
			Settle(viewer);
			Assert.Equal(0, m_Profile.DrarovioCmdSettings.AutoDeskew);
			Field<Button>(m_Viewer, "Accept").PerformClick();
			Assert.True(m_Profile.HasChanged);
			Assert.Equal(1, ended);
			Assert.False(m_Viewer.Visible);

			Drarovio.ScanApp.Viewer.Viewer second = new Drarovio.ScanApp.Viewer.Viewer();
			second.ShowSettings(Task(), delegate { ended++; });
			viewer = Field<InteractiveViewer>(second, "m_InteractiveViewer");
			Field<CheckBox>(Field<Noise>(viewer, "m_Noise"), "chkFillHolesEnable").Checked = true;
			Settle(viewer);
			Assert.Equal(1, m_Profile.DrarovioCmdSettings.FillHoles);
			Field<Button>(second, "Cancel").PerformClick();
			Assert.Equal(0, m_Profile.DrarovioCmdSettings.FillHoles);
			Assert.Equal(0, m_Profile.DrarovioCmdSettings.AutoDeskew);
			Assert.False(m_Profile.HasChanged);
			Assert.Equal(2, ended);
			Assert.Empty(m_Boxes);
		}
	}

	/// <summary>The key=value lines of a page's .results file.</summary>
	internal class DrarovioResultsText : Dictionary<string, string>
	{
		internal DrarovioResultsText(string text)
		{
			foreach (string line in text.Split('\n'))
			{
				int equals = line.IndexOf('=');
				if (equals > 0) this[line.Substring(0, equals)] = line.Substring(equals + 1).Trim();
			}
		}
	}
}

using System.Windows.Forms;
using Drarovio.ScanApp.Library;
using Drarovio.ScanApp.Viewer.InteractiveViewer;
using Kofax.Eclipse.Toolkit;
using Xunit;

namespace Tests.ScanAppViewer
{
	/// <summary>
	/// The adjustment panels' rules: which controls a colour mode enables, which sections the
	/// input allows, and the ranges the settings are brought into.
	/// </summary>
	public class PanelRuleTests
	{
		private static T Field<T>(object owner, string name)
		{
			return InteractiveViewerTests.Field<T>(owner, name);
		}

		/// <summary>Settings of a new profile with no page, as settings mode has them.</summary>
		private static ScanAppSettings Settings(Profile profile)
		{
			InteractiveViewer viewer = new InteractiveViewer();
			viewer.SettingsMode = true;
			ScanAppSettings settings = new ScanAppSettings(viewer, null);
			settings.Profile = profile;
			return settings;
		}

		// Black and white output offers automatic brightness and adaptive thresholding, grey
		// only automatic brightness, colour neither; colour with colour detection on and no
		// colour found is treated as black and white.
		[Theory]
		[InlineData(ColorMode.Bitonal, 0, true, true)]
		[InlineData(ColorMode.Grayscale, 0, true, false)]
		[InlineData(ColorMode.Color, 0, false, false)]
		[InlineData(ColorMode.Color, 1, true, true)]
		public void ClarityEnablesItsControlsByOutputColourMode(ColorMode mode, int colorDetect, bool autoBrightness, bool adaptive)
		{
			Profile profile = Profile.New("Clarity");
			profile.DrarovioCmdSettings.ColorMode = (int)mode;
			profile.DrarovioCmdSettings.ColorDetect = colorDetect;
			Clarity clarity = new Clarity();
			try
			{
				clarity.Initialize(Settings(profile));
				Assert.Equal(autoBrightness, Field<CheckBox>(clarity, "chkAutoBrightness").Enabled);
				Assert.Equal(adaptive, Field<GroupBox>(clarity, "grpAdvThresh").Enabled);
			}
			finally
			{
				clarity.Terminate();
			}
		}

		// The colour section needs colour input and the background section any input but black
		// and white; every section, blank page included, can be opened from its button.
		[Theory]
		[InlineData(ColorMode.Color, true, true)]
		[InlineData(ColorMode.Grayscale, false, true)]
		[InlineData(ColorMode.Bitonal, false, false)]
		public void SectionsFollowTheInputColourMode(ColorMode master, bool color, bool background)
		{
			Profile profile = Profile.New("Sections");
			profile.ScannerSettings.MasterImageColorMode = master;
			using (Form host = new Form())
			{
				InteractiveViewer viewer = new InteractiveViewer();
				viewer.Dock = DockStyle.Fill;
				host.Size = new System.Drawing.Size(900, 700);
				host.Controls.Add(viewer);
				host.Show();
				ScanAppSettings settings = new ScanAppSettings(viewer, null);
				settings.Profile = profile;
				viewer.SettingsMode = true;
				viewer.Initialize(settings);
				viewer.ShowForm(true);

				Assert.Equal(color, Field<Color>(viewer, "m_Color").Enabled);
				Assert.Equal(background, Field<Background>(viewer, "m_Background").Enabled);
				Field<Button>(viewer, "m_BtnBlankPage").PerformClick();
				Assert.True(Field<BlankPage>(viewer, "m_BlankPage").Visible);
				Assert.False(Field<Clarity>(viewer, "m_Clarity").Visible);
				viewer.Terminate();
			}
		}

		// The noise sliders take the stored levels into their ranges (speckle level 0-32 for
		// 0-100, line weight 1-9) and write them back on the settings' scale.
		[Fact]
		public void NoiseBringsItsLevelsIntoRange()
		{
			Profile profile = Profile.New("Noise");
			profile.DrarovioCmdSettings.DespeckleEnable = 1;
			profile.DrarovioCmdSettings.DespeckleAggr = 50;
			profile.DrarovioCmdSettings.LineWeight = 12;
			Noise noise = new Noise();
			noise.Initialize(Settings(profile));
			Assert.Equal(16, Field<TrackBar>(noise, "SpeckleRemovalFilterSlider").Value);
			Assert.Equal(9, Field<TrackBar>(noise, "LineFilterSlider").Value);

			profile.DrarovioCmdSettings.DespeckleAggr = 250;
			profile.DrarovioCmdSettings.LineWeight = 0;
			noise.UpdateControls();
			Assert.Equal(32, Field<TrackBar>(noise, "SpeckleRemovalFilterSlider").Value);
			Assert.Equal(1, Field<TrackBar>(noise, "LineFilterSlider").Value);
			noise.TimerExpired(null, null);
			Assert.Equal(100, profile.DrarovioCmdSettings.DespeckleAggr);
			Assert.Equal(1, profile.DrarovioCmdSettings.LineWeight);

			Field<TrackBar>(noise, "SpeckleRemovalFilterSlider").Value = 0;
			noise.TimerExpired(null, null);
			Assert.Equal(0, profile.DrarovioCmdSettings.DespeckleEnable);
		}

		// Colour detection's sensitivities only while detection is on, the area sensitivity only
		// with small areas on, and no output format choice in settings mode.
		[Fact]
		public void ColorEnablesItsControlsByDetection()
		{
			Profile profile = Profile.New("Color");
			profile.DrarovioCmdSettings.ColorDetect = 0;
			Color color = new Color();
			color.Initialize(Settings(profile));
			Assert.False(Field<TrackBar>(color, "ColorSensitivitySlider").Enabled);
			Assert.False(Field<GroupBox>(color, "grpOutputFormat").Enabled);

			profile.DrarovioCmdSettings.ColorDetect = 1;
			profile.DrarovioCmdSettings.ColorSmallObject = 0;
			color.UpdateControls();
			Assert.True(Field<TrackBar>(color, "ColorSensitivitySlider").Enabled);
			Assert.False(Field<TrackBar>(color, "ColorAreaSensitivitySlider").Enabled);
			Assert.True(Field<GroupBox>(color, "grpOutputFormat").Enabled);

			color.SettingsMode = true;
			color.UpdateControls();
			Assert.False(Field<GroupBox>(color, "grpOutputFormat").Enabled);

			// Settings mode processes no page, so ticking the box itself applies the rules.
			Field<CheckBox>(color, "chkEnableColorDetection").Checked = false;
			Assert.False(Field<TrackBar>(color, "ColorSensitivitySlider").Enabled);
		}
	}
}

using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CONDORCENTRALLib;
using VelnetoDRAROVIO.KfxConfigIOCls;
using VRSUI;
using Xunit;

namespace Tests.VRSUI
{
	public class TabTests
	{
		const int Preview = 0;
		const int ColorTrapOnErrorPage = 0x02000008;
		const int ColorOutput = 1, GrayscaleOutput = 2, BitonalOutput = 3;
		static readonly Action<Session> Wait = x => { };

		/// <summary>Sets a control as the user would: a counter or slider to value, a box ticked for 1.</summary>
		internal static void Change(object tab, string control, decimal value)
		{
			object c = Session.Get<object>(tab, control);
			if (c is NumericUpDown)
				((NumericUpDown)c).Value = value;
			else if (c is TrackBar)
				((TrackBar)c).Value = (int)value;
			else
				((CheckBox)c).Checked = value != 0;
		}

		internal static void Key(Session x, Keys keys)
		{
			Message m = Message.Create(x.Form.Handle, 0x100, (IntPtr)(keys & Keys.KeyCode), IntPtr.Zero);
			typeof(VRSUIForm).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(x.Form, new object[] { m, keys });
		}

		/// <summary>What SetupPlusFeatures does for a tab on the plus level: the tests of the three
		/// plus tabs begin behind the licence check, which keeps them off on the standard level.</summary>
		internal static void InitializeBehindTheLicenceCheck(Session x, string tab)
		{
			if (tab != "m_Color" && tab != "m_Background" && tab != "m_BlankPage")
				return;
			UserControl panel = x.Get<UserControl>(tab);
			panel.Enabled = true;
			panel.GetType().GetProperty("EnableControls").SetValue(panel, true);
			if (tab == "m_Color")
				((global::VRSUI.Color)panel).Initialize(x.Engine, x.Form);
			else
				panel.GetType().GetMethod("Initialize").Invoke(panel, new object[] { x.Engine });
		}

		// A change in a tab starts the settings delay; when it expires the tab writes its settings,
		// marks the session changed and calls Apply, and the viewer shows the reprocessed page.
		[Theory]
		[InlineData("m_Clarity", "GammaCounter", 40, eCondor_SettingID.eSetting_ColorSwitchingDetectedGamma, 40)]
		[InlineData("m_Noise", "LineFilterSlider", 7, eCondor_SettingID.eCondor_ErosionDilation, 7)]
		[InlineData("m_Skew", "chkDeskew", 1, eCondor_SettingID.v8_Capability_Grayscale_AutoDeskew, 1)]
		[InlineData("m_Color", "chkEnableColorDetection", 1, eCondor_SettingID.setColorDetectEnable, 1)]
		[InlineData("m_Background", "chkSmoothing", 1, (eCondor_SettingID)DRAROVIOUserInterface.eCondorSettingID.BackgroundColorSaturationOn, 1)]
		[InlineData("m_BlankPage", "chkEnableDetection", 1, eCondor_SettingID.eCondor_AutoQuality_Detection_Mode, 1)]
		public void AChangeInATabReachesTheEngineAfterTheDelayAndIsApplied(string tab, string control, int value, eCondor_SettingID id, int expected)
		{
			int atOnce = -1, image = 0, shown = -1;
			bool changed = false;
			Session s = Session.Run(ColorOutput, null, Preview, x =>
			{
				InitializeBehindTheLicenceCheck(x, tab);
				image = x.Setting(eCondor_SettingID.SID_HIMAGE);
				Change(x.Get<object>(tab), control, value);
				atOnce = x.Setting(id);
			}, Wait, Wait, x =>
			{
				changed = VRSUIForm.Changed;
				shown = x.Get<ViewerControl>("m_ViewerCtl").ImageID;
				x.Click("m_Cancel");
			});

			Assert.NotEqual(expected, atOnce);
			Assert.Equal(expected, s.Setting(id));
			Assert.True(changed);
			Assert.True(s.Setting(eCondor_SettingID.SID_HIMAGE) > image);
			Assert.Equal(s.Setting(eCondor_SettingID.SID_HIMAGE), shown);
		}

		// Tabs switch by their buttons, Ctrl+Down and Ctrl+Up (to the next and previous available
		// tab) and a double-click (the next one); a black and white preview has no color tabs.
		[Fact]
		public void TabsSwitchByButtonKeysAndDoubleClick()
		{
			int byButton = -1, down = -1, up = -1, doubleClicked = -1, skipping = -1;
			bool noiseShown = false;
			Session.Run(Preview, x =>
			{
				x.Click("m_BtnNoise");
				byButton = x.Get<int>("m_CurrentTab");
				noiseShown = x.Get<Noise>("m_Noise").Visible && !x.Get<Clarity>("m_Clarity").Visible;
				Key(x, Keys.Control | Keys.Down);
				down = x.Get<int>("m_CurrentTab");
				Key(x, Keys.Control | Keys.Up);
				up = x.Get<int>("m_CurrentTab");
				typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
					.Invoke(x.Get<Noise>("m_Noise"), new object[] { EventArgs.Empty });
				doubleClicked = x.Get<int>("m_CurrentTab");
				Key(x, Keys.Control | Keys.Down);
				skipping = x.Get<int>("m_CurrentTab");
			}, x => x.Click("m_Cancel"));

			Assert.Equal(1, byButton);
			Assert.True(noiseShown);
			Assert.Equal(2, down);
			Assert.Equal(1, up);
			Assert.Equal(2, doubleClicked);
			Assert.Equal(5, skipping);
		}

		// The engine answers the standard level: Color, Background and Blank Page are shown with
		// their controls off, and the plus options of Skew and Noise stay off.
		[Fact]
		public void OnTheStandardLevelThePlusFeaturesStayOff()
		{
			bool[] enabled = null, shown = null;
			Session.Run(ColorOutput, x =>
			{
				object deskew = 1;
				x.Engine.SetSetting(eCondor_SettingID.v8_Capability_Grayscale_AutoDeskew, ref deskew);
			}, Preview, x =>
			{
				enabled = new[] { x.Get<global::VRSUI.Color>("m_Color").Enabled, x.Get<Background>("m_Background").Enabled,
					x.Get<BlankPage>("m_BlankPage").Enabled, Session.Get<CheckBox>(x.Get<Skew>("m_Skew"), "chkAutoOrientation").Enabled,
					Session.Get<CheckBox>(x.Get<Noise>("m_Noise"), "chkFillHolesEnable").Enabled, x.Get<Skew>("m_Skew").Enabled };
				shown = new[] { x.Get<Button>("m_BtnColor").Visible, x.Get<Button>("m_BtnBackground").Visible, x.Get<Button>("m_BtnBlankPage").Visible };
			}, x => x.Click("m_Cancel"));

			Assert.Equal(new[] { false, false, false, false, false, true }, enabled);
			Assert.Equal(new[] { true, true, true }, shown);
		}

		// The tabs' 0..100 scales meet the top of the engine's ranges (0..255, despeckle 0..100)
		// both ways: the top of a slider is the top of the range, which reads back as the top.
		[Theory]
		[InlineData("m_Color", "ColorSensitivitySlider", eCondor_SettingID.setColorSensitivity, 255)]
		[InlineData("m_Background", "BackgroundSensitivitySlider", (eCondor_SettingID)DRAROVIOUserInterface.eCondorSettingID.BackgroundColorSaturationTol, 255)]
		[InlineData("m_BlankPage", "ContentSensitivitySlider", eCondor_SettingID.eCondor_AutoQuality_DetectionThreshold, 255)]
		[InlineData("m_Noise", "SpeckleRemovalFilterSlider", eCondor_SettingID.eCondor_DespeckleLevel, 100)]
		public void TheTopOfASliderIsTheTopOfTheEnginesRange(string tab, string slider, eCondor_SettingID id, int top)
		{
			int readBack = -1, maximum = 0;
			Session s = Session.Run(ColorOutput, null, Preview, x =>
			{
				InitializeBehindTheLicenceCheck(x, tab);
				TrackBar bar = Session.Get<TrackBar>(x.Get<object>(tab), slider);
				maximum = bar.Maximum;
				bar.Value = bar.Maximum;
			}, Wait, Wait, x =>
			{
				object panel = x.Get<object>(tab);
				TrackBar bar = Session.Get<TrackBar>(panel, slider);
				PropertyInfo respond = panel.GetType().GetProperty("RespondToUIChanges");
				respond.SetValue(panel, false);
				bar.Value = 0;
				respond.SetValue(panel, true);
				panel.GetType().GetMethod("UpdateControls").Invoke(panel, null);
				readBack = bar.Value;
				x.Click("m_Cancel");
			});

			Assert.Equal(top, s.Setting(id));
			Assert.Equal(maximum, readBack);
		}

		// A manual skew angle goes to the engine as the nearest quarter (origin 1, 2, 4, 8) and an
		// offset of at most 45 degrees from it, in hundredths.
		[Theory]
		[InlineData(100.5, 2, 1050)]
		[InlineData(350, 1, -1000)]
		public void ASkewAngleIsSentAsOriginAndOffset(double angle, int origin, int offset)
		{
			Session s = Session.Run(Preview, x =>
			{
				Session.Get<NumericUpDown>(Session.Get<SkewAngle>(x.Get<Skew>("m_Skew"), "AngleChart"), "AngleCounter").Value = (decimal)angle;
			}, Wait, Wait, x => x.Click("m_Cancel"));

			Assert.Equal(1, s.Setting(eCondor_SettingID.v8_Grayscale_AutoDeskewRotateEnable));
			Assert.Equal(origin, s.Setting(eCondor_SettingID.v8_Grayscale_AutoDeskewRotateOrigin));
			Assert.Equal(offset, s.Setting(eCondor_SettingID.v8_Grayscale_AutoDeskewRotateAngle));
		}

		// Clarity's brightness is the setting of the output mode: black and white (where adaptive
		// thresholding can be used), grayscale, or color.
		[Theory]
		[InlineData(BitonalOutput, eCondor_SettingID.eSetting_Brightness, true)]
		[InlineData(GrayscaleOutput, eCondor_SettingID.eSetting_GrayscaleBrightness, false)]
		[InlineData(ColorOutput, eCondor_SettingID.eSetting_ColorSwitchingDetectedBrightness, false)]
		public void ClarityWritesTheBrightnessOfTheOutputMode(int mode, eCondor_SettingID id, bool adaptiveThresholding)
		{
			bool group = !adaptiveThresholding;
			Session s = Session.Run(mode, null, Preview, x =>
			{
				Clarity clarity = x.Get<Clarity>("m_Clarity");
				group = Session.Get<GroupBox>(clarity, "grpAdvThresh").Enabled;
				Session.Get<NumericUpDown>(Session.Get<ClarityGraph>(clarity, "grfClarity"), "BrightnessCounter").Value = 70;
			}, Wait, Wait, x => x.Click("m_Cancel"));

			Assert.Equal(70, s.Setting(id));
			Assert.Equal(adaptiveThresholding, group);
		}

		// The color detection controls follow the detection setting; the output format can be
		// chosen only outside the preview.
		[Theory]
		[InlineData(Preview, 0, false, false)]
		[InlineData(Preview, 1, true, false)]
		[InlineData(ColorTrapOnErrorPage, 1, true, true)]
		public void ColorControlsFollowDetectionAndTheUIMode(int hint, int detection, bool sensitivity, bool outputFormat)
		{
			bool[] enabled = null;
			Session.Run(ColorOutput, x =>
			{
				object on = detection;
				x.Engine.SetSetting(eCondor_SettingID.setColorDetectEnable, ref on);
			}, hint, x =>
			{
				InitializeBehindTheLicenceCheck(x, "m_Color");
				global::VRSUI.Color color = x.Get<global::VRSUI.Color>("m_Color");
				enabled = new[] { Session.Get<TrackBar>(color, "ColorSensitivitySlider").Enabled, Session.Get<GroupBox>(color, "grpOutputFormat").Enabled };
				x.Click("m_Cancel");
			});

			Assert.Equal(new[] { sensitivity, outputFormat }, enabled);
		}
	}
}

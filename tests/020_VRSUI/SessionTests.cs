/*
 * These tests drive the VRSUI window through Session.Run, which takes a trap hint (a mode in the
 * high byte and a trap in the low bits) followed by actions that run one after another while the
 * window is up. Values captured inside the actions are asserted only after Run returns, alongside
 * the settings, written lines and dialogs that the Session kept. Empty Wait actions give timers a
 * turn before the next step.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using CONDORCENTRALLib;
using KfxConfigIO;
using VRSUI;
using Xunit;

namespace Tests.VRSUI
{
	public class SessionTests
	{
		const int Preview = 0;
		const int SkewTrapOnErrorPage = 0x02000001;      // mode 2, trap SID_TRAP_SKEW
		const int MultifeedTrapOnFirstPage = 0x0100000B; // mode 1, trap SID_TRAP_MULTIFEED

		// OK, Cancel and the close box tell the engine how the window was left and end its loop.
		[Theory]
		[InlineData("m_OK", eCondor_BusyStates.eBusy_ExitedWithOK)]
		[InlineData("m_Cancel", eCondor_BusyStates.eBusy_ExitedWithoutOK)]
		[InlineData("close box", eCondor_BusyStates.eBusy_ExitedWithoutOK)]
		public void LeavingTheWindowWritesTheBusyStateAndEndsTheSession(string how, eCondor_BusyStates expected)
		{
			// This is read by the second action, after the first has already left the window, so
			// false shows that the form closed.
			bool stillShowing = false;
			Session s = Session.Run(Preview,
				x => { if (how == "close box") x.Form.Close(); else x.Click(how); },
				x => stillShowing = x.Form.FormShowing);

			Assert.Equal((int)expected, s.Setting(eCondor_SettingID.eCondor_SettingBusyState));
			Assert.False(stillShowing);
		}

		// A button pressed while the settings delay timer runs waits for the timer, then acts and
		// ends the session.
		[Fact]
		public void OkDuringTheSettingsDelayIsQueuedUntilTheTimerExpires()
		{
			int busyAtClick = -1;
			bool stillShowing = false;
			// These empty actions give the 500 ms delay timer turns to expire before the last
			// action checks that the form is gone.
			Action<Session> wait = x => { };
			Session s = Session.Run(Preview, x =>
			{
				x.Form.StartUpdateDelayTimer(500, x.Get<Clarity>("m_Clarity"));
				x.Click("m_OK");
				busyAtClick = x.Setting(eCondor_SettingID.eCondor_SettingBusyState);
			}, wait, wait, wait, wait, wait, x => stillShowing = x.Form.FormShowing);

			// The busy state is still 0 right after the click, which shows that OK was held back
			// rather than acted on at once.
			Assert.Equal(0, busyAtClick);
			Assert.Equal((int)eCondor_BusyStates.eBusy_ExitedWithOK, s.Setting(eCondor_SettingID.eCondor_SettingBusyState));
			Assert.False(stillShowing);
		}

		/// <summary>
		/// Brightness is pushed to 70 and then Reset is clicked. The engine must end with 50, log
		/// the write of the defaults and produce a newer image.
		/// </summary>
		[Fact]
		public void ResetRestoresTheDefaultSettingsAndReprocessesThePage()
		{
			int imageBefore = 0;
			Session s = Session.Run(Preview, x =>
			{
				object dark = 70;
				x.Engine.SetSetting(eCondor_SettingID.eSetting_Brightness, ref dark);
				imageBefore = x.Setting(eCondor_SettingID.SID_HIMAGE);
				x.Click("m_Reset");
			}, x => x.Click("m_Cancel"));

			Assert.Equal(50, s.Setting(eCondor_SettingID.eSetting_Brightness));
			Assert.Contains("eCondor_SettingImageProcessingControlsDefault[0,0] = ", s.Engine.Written);
			// A larger image id than the one read before Reset means the page was processed again.
			Assert.True(s.Setting(eCondor_SettingID.SID_HIMAGE) > imageBefore);
		}

		// The engine reprocesses on Apply and calls Update: the viewer takes the new image and the
		// status bar the values detected on it.
		[Fact]
		public void UpdateFromTheEngineRefreshesTheViewerAndTheStatusBar()
		{
			string before = null, after = null;
			int shown = 0;
			Session s = Session.Run(Preview, x =>
			{
				// Panel 3 of the status bar holds the "Brightness: n" text that the update
				// rewrites.
				before = x.Get<StatusBar>("m_StatusBar").Panels[3].Text;
				object dark = 10;
				x.Engine.SetSetting(eCondor_SettingID.eSetting_Brightness, ref dark);
				x.Engine.Apply();
				after = x.Get<StatusBar>("m_StatusBar").Panels[3].Text;
				shown = x.Get<ViewerControl>("m_ViewerCtl").ImageID;
			}, x => x.Click("m_OK"));

			Assert.Equal(s.Setting(eCondor_SettingID.SID_HIMAGE), shown);
			Assert.NotEqual(before, after);
			Assert.Equal("Brightness: " + s.Setting(eCondor_SettingID.SID_IMAGE_BRIGHTNESS), after);
		}

		/// <summary>
		/// Update is called directly with status 5 on a hint that carries a trap, as the engine
		/// would after a failed page.
		/// </summary>
		[Fact]
		public void AnUpdateWithAnErrorStatusHidesTheViewerAndShowsTheError()
		{
			string status = null;
			bool viewerVisible = true;
			Session.Run(SkewTrapOnErrorPage, x =>
			{
				x.UI.Update(5);
				status = x.Get<StatusBar>("m_StatusBar").Panels[0].Text;
				viewerVisible = x.Get<ViewerControl>("m_ViewerCtl").Visible;
			}, x => x.Click("m_Cancel"));

			Assert.Equal("No image to display (error 5).", status);
			Assert.False(viewerVisible);
		}

		[Fact]
		public void ZoomFromTheMenuTheToolbarDropDownAndDoubleClick()
		{
			double menuScale = 0, dropDownScale = 0;
			bool menuChecked = false, fitAfterDoubleClick = false;
			Session.Run(Preview, x =>
			{
				ViewerControl viewer = x.Get<ViewerControl>("m_ViewerCtl");
				x.Menu("Zoom200Menu");
				menuScale = viewer.ImageScale;
				menuChecked = x.Get<MenuItem>("Zoom200Menu").Checked;
				x.Menu("Fit50Menu");
				dropDownScale = viewer.ImageScale;
				// The double-click handler is private, so it is invoked through reflection with
				// the viewer as sender.
				typeof(VRSUIForm).GetMethod("Viewer_DblClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
					.Invoke(x.Form, new object[] { viewer, EventArgs.Empty });
				fitAfterDoubleClick = viewer.FitAll && x.Get<MenuItem>("ZoomFitMenu").Checked;
			}, x => x.Click("m_OK"));

			// Scales are compared to one decimal place, so 2.0 and 0.5 tolerate small rounding in
			// the viewer.
			Assert.Equal(2.0, menuScale, 1);
			Assert.True(menuChecked);
			Assert.Equal(0.5, dropDownScale, 1);
			Assert.True(fitAfterDoubleClick);
		}

		/// <summary>
		/// The skew trap hint must put "Skew" in the title and show the Skew tab in place of
		/// Clarity.
		/// </summary>
		[Fact]
		public void ATrapHintTitlesTheWindowAndOpensTheTabOfThatSetting()
		{
			string title = null;
			bool skewShown = false;
			Session.Run(SkewTrapOnErrorPage, x =>
			{
				title = x.Form.Text;
				skewShown = x.Get<Skew>("m_Skew").Visible && !x.Get<Clarity>("m_Clarity").Visible;
			}, x => x.Click("m_Cancel"));

			Assert.Equal("DRAROVIO Image Adjustments - Status: Skew", title);
			Assert.True(skewShown);
		}

		/// <summary>
		/// No closing action is given because Discard itself ends the session. The engine must then
		/// hold 3 as its response to the trap.
		/// </summary>
		[Fact]
		public void TheMultifeedPanelShowsForTheMultifeedTrapAndDiscardAnswersTheEngine()
		{
			bool panelShown = false, commandsShown = true;
			Session s = Session.Run(MultifeedTrapOnFirstPage, x =>
			{
				panelShown = x.Get<Panel>("m_MultifeedPanel").Visible;
				commandsShown = x.Get<Panel>("m_CommandsPanel").Visible;
				x.Click("m_BtnMultifeedDiscard");
			});

			Assert.True(panelShown);
			Assert.False(commandsShown);
			Assert.Equal(3, s.Setting(eCondor_SettingID.eCondor_RESPONSETOTRAP));
		}

		// The licence stays in force: the engine answers the standard level and refuses plus mode.
		[Fact]
		public void PlusFeaturesStayRefusedAndTheDriverDialogIsAskedOfTheEngine()
		{
			// The level starts at eDemo, so finding eStandard proves the engine's answer was read
			// after the plus attempt.
			VRSUIForm.eLicenseLevel level = VRSUIForm.eLicenseLevel.eDemo;
			Session s = Session.Run(Preview,
				x => x.Menu("EnablePlusFeaturesMenu"),
				x => { level = x.Form.LicenseLevel; x.Menu("ScannerDriverSettingsMenu"); },
				x => x.Click("m_OK"));

			Assert.Equal(VRSUIForm.eLicenseLevel.eStandard, level);
			Assert.Equal(0, s.Setting(eCondor_SettingID.eCondor_SettingDRAROVIOPlusMode));
			Assert.Contains(s.Dialogs, d => d.StartsWith("DRAROVIO Error while enabling the plus features"));
			Assert.Contains(s.Engine.Written, w => w.StartsWith("eCondor_SettingDisplayBusyDOG[") && w.EndsWith("= dog.ini"));
		}

		[Fact]
		public void HelpGoesToTheHelpViewerAndAboutShowsTheLicenceLevel()
		{
			// The help viewer stub on the stubs path records what it was asked to open in
			// opened.txt under RUN_DIR. The file is deleted first so that an old run cannot pass
			// the test.
			string opened = Path.Combine(Environment.GetEnvironmentVariable("RUN_DIR"), "opened.txt");
			File.Delete(opened);
			string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "stubs", "path"));
			// The stubs directory goes first on PATH, joined with ':', so the stub is found before
			// any real viewer.
			Environment.SetEnvironmentVariable("PATH", stubs + ":" + Environment.GetEnvironmentVariable("PATH"));
			Session s = Session.Run(Preview,
				x => x.Menu("DRAROVIOHelpMenu"),
				x => x.Menu("AboutDRAROVIOMenu"),
				x => x.Click("m_OK"));

			// The viewer runs apart from the test, so the file is polled at most 50 times 100 ms,
			// that is 5 seconds.
			for (int i = 0; i < 50 && !File.Exists(opened); i++)
				System.Threading.Thread.Sleep(100);
			Assert.Contains("Welcome_to_DRAROVIO.htm", File.ReadAllText(opened));
			Assert.Contains(s.Dialogs, d => d.Contains("Licence level:") && d.Contains("Demo"));
		}

		// The update manager is started once per start of the host process: the start time of the
		// process is kept, and only a process that started at another time starts it again.
		[Fact]
		public void TheUpdateManagerLaunchKeepsTheHostProcessStartTime()
		{
			// The key is read through the configuration reader, not directly from the registry.
			const string key = @"KFXREGISTRY\Registry\HKEY_LOCAL_MACHINE\SOFTWARE\Galtarix Image Products\VirtualReScan\4.2";
			Session.Run(Preview, x => x.Click("m_OK"));

			long kept = long.Parse(KCIOConfigParam.GetConfigParamStr(key, "ApplicationStartTimeTicks"));
			long started = Process.GetCurrentProcess().StartTime.ToFileTimeUtc();
			// File times count 100 ns ticks, so 20,000,000 allows 2 seconds either side of the
			// process start.
			Assert.InRange(kept, started - 20000000, started + 20000000);
		}
	}
}

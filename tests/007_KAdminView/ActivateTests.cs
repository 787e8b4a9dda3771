/*
 * Exercises the activation program's entry point with its switches, its dialogs and the activation
 * server proxy, each test inside its own LicenceRun that is disposed when the test ends. The
 * dialog tests give Windows.Answer the code that opens the windows and a handler that plays each
 * window by clicking, typing or closing, then compare the window titles collected in Seen. The
 * install tests put a shell script in place of the update manager and judge whether it was started
 * by the marker file it touches.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using KAdminView;
using KAdminView.com.galtarix.activation;
using Microsoft.Win32;
using Xunit;

namespace Tests.Licence
{
	/// <summary>Activate: its switches, ActivateDlg and the reminder, and the activation server's answers.</summary>
	public class ActivateTests
	{
		/// <summary>
		/// The path of the file the fake update manager creates, whose presence is the only sign
		/// that the manager was started.
		/// </summary>
		static string Marker(LicenceRun run)
		{
			return Path.Combine(run.Dir, "update-manager-started");
		}

		/// <summary>An update manager in the install folder that leaves a marker when started.</summary>
		static void InstallUpdateManager(LicenceRun run)
		{
			string path = Path.Combine(run.InstallDir, "bin", "DRAROVIOUpdateManager.exe");
			// A shell script saved under the manager's .exe name; chmod makes it executable, so
			// starting it runs touch on the marker.
			File.WriteAllText(path, "#!/bin/sh\ntouch \"" + Marker(run) + "\"\n");
			Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
		}

		static bool Appears(string path)
		{
			// Polls up to 50 times at 100 ms, about five seconds in all, because the manager runs
			// as its own process and may touch the marker after Main has returned.
			for (int i = 0; i < 50 && !File.Exists(path); i++)
				Thread.Sleep(100);
			return File.Exists(path);
		}

		[Fact]
		public void InstallStartsTheUpdateManagerAndWritesTheInstallationInfoFile()
		{
			using (LicenceRun run = new LicenceRun())
			{
				InstallUpdateManager(run);
				Assert.Equal(0, Activate.Activate.Main(new[] { "/install" }));
				Assert.True(File.Exists(run.InfoFile));
				Assert.True(Appears(Marker(run)));
			}
		}

		[Fact]
		public void SilentAndNoUpdatesInstallsStartNoUpdateManager()
		{
			using (LicenceRun run = new LicenceRun())
			{
				InstallUpdateManager(run);
				Assert.Equal(0, Activate.Activate.Main(new[] { "/install", "/silent" }));
				Assert.Equal(0, Activate.Activate.Main(new[] { "/noupdates" }));
				Assert.True(File.Exists(run.InfoFile));
				// An absence can only be checked by waiting, so half a second is allowed for a
				// wrongly started manager to leave its marker.
				Thread.Sleep(500);
				Assert.False(File.Exists(Marker(run)));
				// The menu names come from the string table.
				Assert.Equal("Check for Updates", run.State("Menu.CheckForUpdates"));
			}
		}

		[Fact]
		public void PreRebootInstallEndsAtOnceWhileRunOnceHoldsTheActivation()
		{
			const string runOnce = @"Software\Microsoft\Windows\CurrentVersion\RunOnce";
			using (LicenceRun run = new LicenceRun())
			{
				// While this RunOnce value exists, a /prereboot install is expected to return 0
				// without writing the info file.
				using (RegistryKey key = Registry.LocalMachine.CreateSubKey(runOnce))
					key.SetValue("!XRunActivate", "Activate.exe /install");
				try
				{
					Assert.Equal(0, Activate.Activate.Main(new[] { "/install", "/prereboot", "/noupdates" }));
					Assert.False(File.Exists(run.InfoFile));
				}
				finally
				{
					// The value is removed in finally because the key lies in machine-wide HKLM
					// and would otherwise affect later tests. The second call below must come
					// after this removal so that it writes the file.
					using (RegistryKey key = Registry.LocalMachine.CreateSubKey(runOnce))
						key.DeleteValue("!XRunActivate");
				}
				Assert.Equal(0, Activate.Activate.Main(new[] { "/install", "/prereboot", "/noupdates" }));
				Assert.True(File.Exists(run.InfoFile));
			}
		}

		[Fact]
		public void ActivationDialogRefusesAMalformedAndAnUnknownProductIdent()
		{
			using (LicenceRun run = new LicenceRun())
			{
				Windows windows = new Windows();
				string machineID = null;
				Assert.Equal(0, windows.Answer(() => Activate.Activate.Main(new string[0]), form =>
				{
					// Any window other than the activation dialog is one of the error windows
					// listed in Seen below. It is dismissed with OK so that the clicks in the
					// dialog can go on.
					if (form.Text != "Activate DRAROVIO")
					{
						Windows.Click(form, "OK");
						return;
					}
					machineID = Windows.Find<TextBox>(form, "textMachineID").Text;
					Windows.Type(form, "textName", "Ann Example");
					Windows.Type(form, "textCompany", "ACME Scanning");
					Windows.Type(form, "textEmail", "ann@example.com");
					// The second part has two digits and the third is empty, so this first Get
					// License Code click gives "Product Identification Incomplete", the first
					// title after the dialog in Seen.
					Windows.ProductIdent(form, "A", "12", "", "SN1", "PC1");
					Windows.Click(form, "buttonGetLicenseCode");
					// This ident is filled in and gets the first "License Error" in Seen; the
					// Activate click below gives the second one.
					Windows.ProductIdent(form, "AB", "1234", "5678", "SN1", "PC1");
					Windows.Click(form, "buttonGetLicenseCode");
					// Offline, with a typed licence code: the ident is refused before the code.
					Windows.Type(form, "textLicenseCode", "0123-4567-89AB");
					Windows.Click(form, "buttonActivate");
					Windows.Click(form, "buttonCancel");
				}));
				Assert.Equal(new[] { "Activate DRAROVIO", "Product Identification Incomplete", "License Error", "License Error" }, windows.Seen);
				Assert.False(string.IsNullOrEmpty(machineID));
				// Cancel keeps the user ident; nothing of the product ident or a licence is kept.
				Assert.Equal("Ann Example", run.State("UserName"));
				Assert.Null(run.State("PartNum"));
				Assert.Equal(LicenseLevel.None, KAdminServices.GetLicenseLevel());
			}
		}

		[Fact]
		public void OfflineActivationWritesTheActivationFile()
		{
			using (LicenceRun run = new LicenceRun())
			{
				KAdminServices.SetUserIdent("Ann Example", "ACME Scanning", "ann@example.com", true);
				// The current directory is process-wide. It is pointed at the run's folder so that
				// the saved Activate.txt lands there, and it is restored in finally.
				string current = Environment.CurrentDirectory;
				Environment.CurrentDirectory = run.Dir;
				try
				{
					Windows windows = new Windows();
					windows.Answer(() => new ActivateNoConnectionDlg().ShowDialog(), form =>
					{
						if (form is ActivateNoConnectionDlg)
						{
							Windows.Click(form, "buttonSaveFile");
							Windows.Click(form, "buttonClose");
						}
						else
							Windows.Click(form, windows.Seen.Count == 2 ? "Save" : "OK");
					});
					Assert.Equal(3, windows.Seen.Count);
				}
				finally
				{
					Environment.CurrentDirectory = current;
				}
				string file = File.ReadAllText(Path.Combine(run.Dir, "Activate.txt"));
				Assert.Contains("User Name: Ann Example", file);
				Assert.Contains("Machine ID: " + KAdminServices.GetMachineID(), file);
			}
		}

		[Fact]
		public void ReminderKeepsItsSettingAndStaysAwayWhenSwitchedOff()
		{
			using (LicenceRun run = new LicenceRun())
			{
				Windows windows = new Windows();
				string grace = null;
				Assert.Equal(0, windows.Answer(() => Activate.Activate.Main(new[] { "/reminder" }), form =>
				{
					grace = Windows.Find<Label>(form, "labelGraceDays").Text;
					// Unticking the box before Later is what stores "0" under ActivateReminderOn.
					// With that setting, the second /reminder run below shows no window.
					Windows.Find<CheckBox>(form, "checkboxReminder").Checked = false;
					Windows.Click(form, "buttonLater");
				}));
				Assert.Equal(new[] { "Activation Reminder" }, windows.Seen);
				Assert.Equal(StringResourceManager.getString("Info.ActivateReminder.GracePeriodOver"), grace);
				Assert.Equal("0", run.State("ActivateReminderOn"));

				windows = new Windows();
				// The handler closes any window that does appear, so a wrong reminder cannot block
				// the test; Seen must still stay empty.
				Assert.Equal(0, windows.Answer(() => Activate.Activate.Main(new[] { "/reminder" }), form => form.Close()));
				Assert.Empty(windows.Seen);
			}
		}

		[Fact]
		public void ReminderFromTheActivationDialogAnswersRetryForActivateNow()
		{
			using (LicenceRun run = new LicenceRun())
			{
				Windows windows = new Windows();
				// The reminder is opened from the activation dialog (true). There, Activate Now
				// ends it with Retry, and the reminder setting keeps its "1".
				Assert.Equal(DialogResult.Retry, windows.Answer(() => new ActivateReminderDlg(true).ShowDialog(),
					form => Windows.Click(form, "buttonActivateNow")));
				Assert.Equal("1", run.State("ActivateReminderOn"));
			}
		}

		[Fact]
		public void ActivationServerRefusesEveryActivationRegistrationAndDeactivation()
		{
			using (LicenceRun run = new LicenceRun())
			{
				ActServerInterface server = new ActServerInterface();
				DateTime date;
				string code, message;
				// Every call is refused. Activate gives SerialNumNotFound with an empty code and
				// the serial number in its message, Register with empty user fields gives
				// UserInfoIncomplete, and Deactivate tells a wrong code from a missing one.
				Assert.Equal(LicError.SerialNumNotFound, server.Activate("Ann Example", "ann@example.com", "ACME", "AB-1234-5678",
					"SN1", "PC1", KAdminServices.GetMachineID(), "4.10", "", out date, out code, out message));
				Assert.Equal("", code);
				Assert.Contains("SN1", message);
				Assert.Equal(LicError.UserInfoIncomplete, server.Register("", "", "", "AB-1234-5678", "SN1", "PC1", "M", "4.10", "", out message));
				Assert.Equal(LicError.InvalidDeactivationCode, server.Deactivate("SN1", "CODE", out message));
				Assert.Equal(LicError.DeactivationCodeMissing, server.Deactivate("SN1", "", out message));
			}
		}
	}
}

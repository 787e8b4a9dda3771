/*
 * Drives the admin program through HostInstallation.Run and through its window, then reads the
 * Outlook and shell keys in the registry and the Notes ini file to see what changed. AssertEnabled
 * and AssertNothingEnabled are the two checks that each test ends on. Each test works inside one
 * HostInstallation, which is disposed at the end of its using block. RunAnswering uses a timer to
 * answer the running-applications dialog while Run is still blocked on it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Drarovio.ScanApp.Admin;
using Microsoft.Win32;
using Xunit;

namespace Tests.Admin
{
	/// <summary>
	/// The jobs of DrarovioScanAppAdmin, run through its entry point and its window on a host
	/// installation laid down in the test registry.
	/// </summary>
	public class AdminJobTests
	{
		/// <summary>
		/// Returns the first line starting with "AddinMenus", or null; AssertNothingEnabled reads
		/// that null as the line having been removed.
		/// </summary>
		static string NotesLine(HostInstallation hosts)
		{
			foreach (string line in File.ReadAllLines(hosts.NotesIni))
				if (line.StartsWith("AddinMenus"))
					return line;
			return null;
		}

		static void AssertEnabled(HostInstallation hosts)
		{
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(HostInstallation.OutlookAddInKey))
			{
				Assert.NotNull(key);
				Assert.Equal(1, key.GetValue("CommandLineSafe"));
				Assert.Equal(3, key.GetValue("LoadBehavior"));
				Assert.Equal(new Outlook2007Addin().Name, key.GetValue("FriendlyName"));
				Assert.False(string.IsNullOrEmpty((string)key.GetValue("Description")));
			}
			// The line must be exactly the add-in value lowercased, with spaces around the equals
			// sign.
			Assert.Equal("AddinMenus = " + hosts.LotusAddIn.ToLower(), NotesLine(hosts));
			// The folder and background handler keys must both have the class id as their default
			// value.
			foreach (string handler in new[] { HostInstallation.FolderHandlerKey, HostInstallation.BackgroundHandlerKey })
				using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(handler))
					Assert.Equal(HostInstallation.ContextMenuClassId, key.GetValue(null));
			// The same class id must also be a value name under the approved key.
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(HostInstallation.ApprovedKey))
				Assert.NotNull(key.GetValue(HostInstallation.ContextMenuClassId));
		}

		static void AssertNothingEnabled(HostInstallation hosts)
		{
			Assert.False(HostInstallation.Exists(Registry.LocalMachine, HostInstallation.OutlookAddInKey));
			Assert.Null(NotesLine(hosts));
			Assert.False(HostInstallation.Exists(Registry.ClassesRoot, HostInstallation.FolderHandlerKey));
			Assert.False(HostInstallation.Exists(Registry.ClassesRoot, HostInstallation.BackgroundHandlerKey));
		}

		[Fact]
		public void EnableWritesTheOutlookKeyTheNotesLineAndTheShellKeys()
		{
			using (HostInstallation hosts = new HostInstallation())
			{
				Assert.Equal(0, HostInstallation.Run("/enable", "/nodialogs"));
				AssertEnabled(hosts);
			}
		}

		[Fact]
		public void DisableRemovesWhatEnableWrote()
		{
			using (HostInstallation hosts = new HostInstallation())
			{
				// Short and upper-case switches work as well as the long lower-case ones.
				Assert.Equal(0, HostInstallation.Run("/e", "/n"));
				Assert.Equal(0, HostInstallation.Run("/D", "/N"));
				AssertNothingEnabled(hosts);
				// Disabling takes out only the AddinMenus line and leaves the other lines as they
				// were, with \n line endings.
				Assert.Equal("[Notes]\nKitType=1\n", File.ReadAllText(hosts.NotesIni));
			}
		}

		[Fact]
		public void ArgumentsWithoutAnActionGiveInvalidArgumentsAndChangeNothing()
		{
			using (HostInstallation hosts = new HostInstallation())
			{
				// "/x" is not an action, so Run reports InvalidArguments before writing anything.
				Assert.Equal((int)AppReturnCode.InvalidArguments, HostInstallation.Run("/x", "/n"));
				AssertNothingEnabled(hosts);
			}
		}

		/// <summary>
		/// Runs the program with the dialogs on while Outlook runs; each step acts on the
		/// running-applications dialog in turn, and a dialog left over is cancelled.
		/// </summary>
		static int RunAnswering(string[] args, params Action<Form>[] steps)
		{
			// Counts the dialogs answered so far; pressing OK while a host still runs brings the
			// dialog up again, and the next step handles it.
			int next = 0;
			using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
			{
				timer.Interval = 200;
				timer.Tick += delegate
				{
					foreach (Form form in Application.OpenForms)
					{
						if (form is RunningApplicationForm && form.Visible)
						{
							// Once the steps are used up, any further dialog is cancelled so that
							// Run cannot wait on it forever.
							if (next < steps.Length)
								steps[next++](form);
							else
								((Button)form.Controls["cancelButton"]).PerformClick();
							// Handles one dialog per tick, so a dialog reopened by a step is
							// picked up on a later tick.
							return;
						}
					}
				};
				timer.Start();
				// The timer still fires while Run blocks, because the modal dialog keeps
				// processing messages; the using block disposes the timer after Run returns.
				return HostInstallation.Run(args);
			}
		}

		static void Click(Form form, string button)
		{
			((Button)form.Controls[button]).PerformClick();
		}

		[Fact]
		public void RunningHostProgramIsAnsweredByTheModeAndTheDialog()
		{
			using (HostInstallation hosts = new HostInstallation())
			{
				hosts.StartOutlook();

				// Cancel changes nothing.
				Assert.Equal((int)AppReturnCode.Canceled, RunAnswering(new[] { "/e" }, f => Click(f, "cancelButton")));
				AssertNothingEnabled(hosts);

				// Ignore goes on, and says that a host program was running.
				Assert.Equal((int)AppReturnCode.ApplicationsAreRunning, RunAnswering(new[] { "/d" }, f => Click(f, "ignoreButton")));

				// Silent: the action runs and the exit code says that a host program was running.
				Assert.Equal((int)AppReturnCode.ApplicationsAreRunning, HostInstallation.Run("/e", "/n"));
				AssertEnabled(hosts);

				// OK checks again: the dialog stays while Outlook runs, and closes once it is gone.
				int listed = -1;
				// The first OK finds Outlook still running and gets the dialog back; the second
				// step counts the listed programs, stops Outlook and presses OK, so Run returns 0.
				Assert.Equal(0, RunAnswering(new[] { "/d" },
					f => Click(f, "okButton"),
					f =>
					{
						listed = ((ListBox)f.Controls["applicationsListBox"]).Items.Count;
						hosts.StopOutlook();
						Click(f, "okButton");
					}));
				Assert.Equal(1, listed);
				AssertNothingEnabled(hosts);
			}
		}

		[Fact]
		public void WindowListsTheInstalledAddInsAndItsButtonEnablesThenDisables()
		{
			using (HostInstallation hosts = new HostInstallation())
			using (AddInAdminForm form = new AddInAdminForm())
			{
				form.Show();
				string listed = form.Controls.Find("textBoxAvailableAddIns", true)[0].Text;
				// One installed add-in per line, each ending in CRLF, including the fifth entry of
				// AddInsManager.List.
				Assert.Equal(new Outlook2007Addin().Name + "\r\n" + new LotusNotesAddin().Name + "\r\n" +
					new AddInsManager().List()[4].Name + "\r\n", listed);

				Button button = (Button)form.Controls["enableDisableButton"];
				string disabledText = button.Text;
				button.PerformClick();
				AssertEnabled(hosts);
				// After enabling, the button is disabled and its text changes.
				Assert.False(button.Enabled);
				Assert.NotEqual(disabledText, button.Text);

				// Opened again with all enabled, the button disables them.
				using (AddInAdminForm second = new AddInAdminForm())
				{
					second.Show();
					// A second window opened with everything enabled shows different instructions
					// from the first window.
					Assert.NotEqual(form.Controls.Find("InstructionsLabel", true)[0].Text,
						second.Controls.Find("InstructionsLabel", true)[0].Text);
					((Button)second.Controls["enableDisableButton"]).PerformClick();
					AssertNothingEnabled(hosts);
				}
			}
		}
	}
}

/*
 * Checks the rules the admin program relies on to turn add-ins on and off: how
 * Program.ActionParameter reads its switches, how LotusNotesAddin edits the AddinMenus line of
 * notes.ini, how AddInsManager handles an add-in whose host is absent, and when the shell
 * extension counts as enabled. Each test that touches the registry or disk works inside a
 * HostInstallation, which lays down the host entries and files and removes them again on Dispose.
 */
using System.IO;
using Drarovio.ScanApp.Admin;
using Microsoft.Win32;
using Xunit;

namespace Tests.Admin
{
	/// <summary>
	/// The rules that the enable and disable jobs rest on.
	/// </summary>
	public class AddInRuleTests
	{
		[Fact]
		public void LaterActionSwitchWinsAndUnknownSwitchesAreIgnored()
		{
			// The switches are read in order: /E is overridden by the later /d, /x is ignored, and
			// /nodialogs sets the mode to Silent.
			AdminAction action = Program.ActionParameter(new[] { "/E", "/x", "/nodialogs", "/d" });
			Assert.Equal(AdminActions.Disable, action.Action);
			Assert.Equal(ActionMode.Silent, action.Mode);
			// Without /nodialogs the mode comes out as SilentWithDialogs.
			Assert.Equal(ActionMode.SilentWithDialogs, Program.ActionParameter(new[] { "/e" }).Mode);
		}

		[Fact]
		public void NotesPathIsAddedToAnExistingAddinMenusLineAndTakenOutAlone()
		{
			using (HostInstallation hosts = new HostInstallation())
			{
				File.WriteAllText(hosts.NotesIni, "[Notes]\nAddinMenus=c:\\other\\menu.dll\nKitType=1\n");
				LotusNotesAddin notes = new LotusNotesAddin();
				Assert.False(notes.IsEnabled());

				Assert.True(notes.Enable());
				Assert.True(notes.IsEnabled());
				// Enable appends the add-in path, lower-cased, to the existing AddinMenus value
				// after a comma and leaves the other lines untouched; Disable removes just that
				// entry and its comma.
				Assert.Equal("[Notes]\nAddinMenus=c:\\other\\menu.dll," + hosts.LotusAddIn.ToLower() + "\nKitType=1\n",
					File.ReadAllText(hosts.NotesIni));

				Assert.True(notes.Disable());
				Assert.False(notes.IsEnabled());
				Assert.Equal("[Notes]\nAddinMenus=c:\\other\\menu.dll\nKitType=1\n", File.ReadAllText(hosts.NotesIni));

				// Another AddinMenus line without the path is kept as it is.
				File.WriteAllText(hosts.NotesIni, "AddinMenus=c:\\other\\menu.dll," + hosts.LotusAddIn.ToLower() + "\nAddinMenus=c:\\second.dll\n");
				Assert.True(notes.Disable());
				Assert.Equal("AddinMenus=c:\\other\\menu.dll\nAddinMenus=c:\\second.dll\n", File.ReadAllText(hosts.NotesIni));
			}
		}

		[Fact]
		public void EnableSkipsAnAddInWithoutItsHostButDisableStillRemovesIt()
		{
			using (HostInstallation hosts = new HostInstallation(outlook: false))
			{
				AddInsManager manager = new AddInsManager();
				Assert.True(manager.EnableAll());
				// With no install root registered for this host, EnableAll writes no
				// OutlookAddInKey yet still returns true, and AreAllEnabled does not count the
				// skipped add-in.
				Assert.False(HostInstallation.Exists(Registry.LocalMachine, HostInstallation.OutlookAddInKey));
				Assert.True(manager.AreAllEnabled());

				// A key left over from an Outlook that was removed since.
				Registry.LocalMachine.CreateSubKey(HostInstallation.OutlookAddInKey).Close();
				// DisableAll deletes the key even though its host is gone.
				Assert.True(manager.DisableAll());
				Assert.False(HostInstallation.Exists(Registry.LocalMachine, HostInstallation.OutlookAddInKey));
				Assert.False(manager.AreAllEnabled());
			}
		}

		[Fact]
		public void ShellExtensionCountsAsEnabledOnlyWithBothHandlers()
		{
			using (HostInstallation hosts = new HostInstallation())
			{
				// Index 4 of List() is taken here as the shell extension.
				IAddIn shell = new AddInsManager().List()[4];
				Assert.True(shell.Enable());
				Assert.True(shell.IsEnabled());
				// Removing only the background handler makes IsEnabled false, so the folder
				// handler alone is not enough.
				Registry.ClassesRoot.DeleteSubKeyTree(HostInstallation.BackgroundHandlerKey);
				Assert.False(shell.IsEnabled());
			}
		}
	}
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CONDORCENTRALLib;
using VRSUI;
using Xunit;

namespace Tests.VRSUI
{
	public class ProfileTests
	{
		const int Preview = 0;
		static readonly Action<Session> Wait = x => { };

		static string ProfilesFile
		{
			get { return Path.Combine(Environment.GetEnvironmentVariable("RUN_DIR"), "condor", "profiles.txt"); }
		}

		/// <summary>The settings the engine keeps in the profiles file for a profile.</summary>
		static string Kept(string profile)
		{
			return File.ReadAllLines(ProfilesFile).First(l => l.StartsWith(profile + "\t"));
		}

		static string Order(Session x)
		{
			List<string> names = new List<string>();
			for (int i = 0; (string)x.Engine.GetSetting(eCondor_SettingID.eCondorProfiles, i, 0) != ""; i++)
				names.Add(((string)x.Engine.GetSetting(eCondor_SettingID.eCondorProfiles, i, 0)).Substring(0, 2));
			return string.Join(",", names);
		}

		static void Set(Session x, eCondor_SettingID id, int value)
		{
			object v = value;
			x.Engine.SetSetting(id, ref v);
		}

		/// <summary>Answers the New Profile dialog with a name, pressing OK once the answer is done
		/// (a refused name opens a message box of its own).</summary>
		static Action<Form> Name(string name)
		{
			return f =>
			{
				Session.Get<TextBox>(f, "m_Name").Text = name;
				f.BeginInvoke(new MethodInvoker(((Button)f.AcceptButton).PerformClick));
			};
		}

		// F5 to F12 load the profile named "Fn - ...": the engine reads it back, reprocesses the
		// page, and the combo and Clarity show it.
		[Fact]
		public void AFunctionKeyLoadsItsProfile()
		{
			string combo = null;
			int shown = 0;
			Session s = Session.Run(Preview, x =>
			{
				TabTests.Key(x, Keys.F5);
				combo = x.Get<ComboBox>("m_ProfileCombo").Text;
				shown = Session.Get<ClarityGraph>(x.Get<Clarity>("m_Clarity"), "grfClarity").Brightness;
			}, x => x.Click("m_Cancel"));

			Assert.Equal("F5 - Light originals", s.Engine.GetSetting(eCondor_SettingID.eCondorActiveProfile, 0, 0));
			Assert.Equal("F5 - Light originals", combo);
			Assert.Equal(35, s.Setting(eCondor_SettingID.eSetting_Brightness));
			Assert.Equal(35, shown);
		}

		// Profile > New asks for a name (an empty one is refused) and adds a profile with the
		// current settings, which becomes the active one; Profile > Save keeps later changes in it.
		[Fact]
		public void NewProfileAddsTheCurrentSettingsAndSaveKeepsChanges()
		{
			string combo = null, added = null;
			bool saveEnabled = false;
			Session s = Session.Run(Preview, x =>
			{
				Set(x, eCondor_SettingID.eSetting_Brightness, 70);
				x.Answers.Enqueue(Name(""));
				x.Answers.Enqueue(f => f.Close());
				x.Answers.Enqueue(Name("F6 - Dark"));
				x.Menu("NewProfileMenu");
				combo = x.Get<ComboBox>("m_ProfileCombo").Text;
				saveEnabled = x.Get<MenuItem>("SaveProfileMenu").Enabled;
				added = Kept("F6 - Dark");
				Set(x, eCondor_SettingID.eSetting_Brightness, 60);
				x.Menu("SaveProfileMenu");
			}, x => x.Click("m_Cancel"));

			Assert.Contains("New Profile OK", s.Dialogs);
			Assert.Equal("F6 - Dark", combo);
			Assert.True(saveEnabled);
			Assert.Contains("eSetting_Brightness=70", added);
			Assert.Contains("eSetting_Brightness=60", Kept("F6 - Dark"));
		}

		// Organize Profiles: Save As adds a profile, Move Up and Move Down reorder the engine's list,
		// Load makes a profile active with its settings, Save keeps the current settings in the
		// selected profile, Delete (confirmed) removes it and falls back to the default profile.
		[Fact]
		public void OrganizeProfilesSavesMovesLoadsAndDeletes()
		{
			List<string> seen = new List<string>();
			Session s = Session.Run(Preview, x =>
			{
				OrganizeProfiles organize = new OrganizeProfiles(x.Get<Profiles>("m_Profiles"), x.Engine);
				organize.Show();
				ListBox list = Session.Get<ListBox>(organize, "ProfileList");
				Action<int, string> press = (index, button) =>
				{
					list.ClearSelected();
					list.SetSelected(index, true);
					Session.Get<Button>(organize, button).PerformClick();
				};
				Set(x, eCondor_SettingID.eSetting_Brightness, 70);
				x.Answers.Enqueue(Name("F6 - Dark"));
				press(0, "BtnSaveAs");
				seen.Add(Order(x));
				press(2, "BtnMoveUp");
				seen.Add(Order(x) + " " + list.SelectedIndex);
				press(0, "BtnLoad");
				seen.Add(x.Engine.GetSetting(eCondor_SettingID.eCondorActiveProfile, 0, 0) + " " + x.Setting(eCondor_SettingID.eSetting_Brightness));
				press(1, "BtnLoad");
				seen.Add(x.Engine.GetSetting(eCondor_SettingID.eCondorActiveProfile, 0, 0) + " " + x.Setting(eCondor_SettingID.eSetting_Brightness));
				Set(x, eCondor_SettingID.eSetting_Brightness, 65);
				press(1, "BtnSave");
				seen.Add(Kept("F6 - Dark").Contains("eSetting_Brightness=65").ToString());
				press(1, "BtnMoveDown");
				seen.Add(Order(x));
				press(2, "BtnDelete");
				seen.Add(Order(x) + " " + x.Engine.GetSetting(eCondor_SettingID.eCondorActiveProfile, 0, 0));
				organize.Close();
			}, x => x.Click("m_Cancel"));

			Assert.Equal(new[] { "F1,F5,F6", "F1,F6,F5 1", "F1 - Default settings 50", "F6 - Dark 70", "True", "F1,F5,F6",
				"F1,F5 F1 - Default settings" }, seen);
			Assert.Contains("Delete Profiles OK Cancel", s.Dialogs);
		}

		// Run as the profile editor, the window edits the active profile: OK reads Save and keeps
		// the settings in it, the profile cannot be changed, and the function keys load nothing.
		[Fact]
		public void TheProfileEditorSavesTheActiveProfileWithOk()
		{
			string ok = null, active = null;
			bool comboEnabled = true, menuShown = true;
			Session.Run(3, x => Set(x, eCondor_SettingID.CKF_PROFILE_EDITOR_MODE, 1), Preview, x =>
			{
				ok = x.Get<Button>("m_OK").Text;
				comboEnabled = x.Get<ComboBox>("m_ProfileCombo").Enabled;
				menuShown = x.Get<MenuItem>("ProfileMenu").Visible;
				TabTests.Key(x, Keys.F5);
				active = (string)x.Engine.GetSetting(eCondor_SettingID.eCondorActiveProfile, 0, 0);
				Set(x, eCondor_SettingID.eSetting_Brightness, 65);
				x.Click("m_OK");
			});

			Assert.Equal("Save", ok);
			Assert.False(comboEnabled);
			Assert.False(menuShown);
			Assert.Equal("F1 - Default settings", active);
			Assert.Contains("eSetting_Brightness=65", Kept("F1 - Default settings"));
		}
	}
}

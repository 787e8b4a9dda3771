using System;
using System.Windows.Forms;
using Drarovio.ScanApp.Dialog;
using Drarovio.ScanApp.Library;
using Tests.ScanApp;
using Xunit;

namespace Tests.ScanAppDialog
{
	/// <summary>The scan dialog's profile commands: Save As with its name rules, and Delete.</summary>
	public class ProfileTests
	{
		// Save As refuses an empty name and the names of the system profiles, saves under a new
		// name as the last used profile, and asks before overwriting (No keeps the dialog open).
		[Fact]
		public void SaveAsRefusesEmptyAndSystemNamesAndAsksBeforeOverwriting()
		{
			string name = "Test " + Guid.NewGuid().ToString("N").Substring(0, 8);
			SaveProfileAsDlg dialog = new SaveProfileAsDlg(SystemProfileBuilder.DraftColor);
			dialog.Show();
			TextBox text = ScanRun.Find<TextBox>(dialog, "textBox1");
			Button ok = ScanRun.Find<Button>(dialog, "buttonOK");
			text.Text = "   ";
			Assert.False(ok.Enabled);
			text.Text = "normal color";
			Assert.False(ok.Enabled);
			text.Text = name;
			Assert.True(ok.Enabled);
			try
			{
				ok.PerformClick();
				Assert.Equal(DialogResult.OK, dialog.DialogResult);
				Assert.True(ProfileFileManager.ProfileExists(name));
				Assert.Equal(name, ProfileFileManager.LastUsedProfileName);

				SaveProfileAsDlg again = new SaveProfileAsDlg(SystemProfileBuilder.HighColor);
				again.Show();
				ScanRun.Find<TextBox>(again, "textBox1").Text = name;
				using (BoxAnswers boxes = ScanRun.Answer(DialogResult.No))
				{
					ScanRun.Find<Button>(again, "buttonOK").PerformClick();
					Assert.Equal(1, boxes.Captions.Count);
				}
				Assert.Equal(DialogResult.None, again.DialogResult);
				Assert.Equal(150, ProfileFileManager.GetProfile(name).ScannerSettings.ColorDPI);
				again.Dispose();
			}
			finally
			{
				ProfileFileManager.DeleteProfile(name);
				dialog.Dispose();
			}
		}

		// Delete asks first, removes the user's profile and takes it out of the list.
		[Fact]
		public void DeleteRemovesTheUsersProfile()
		{
			ScanRun.Prepare();
			string name = "Test " + Guid.NewGuid().ToString("N").Substring(0, 8);
			SystemProfileBuilder.DraftColor.SaveAs(name, true);
			ScanRun.Options("/O", "out", "/P", name);
			ScanDialog dialog = new ScanDialog(delegate { }, AppStartupOptions.Instance);
			dialog.Show();
			ComboBox profiles = ScanRun.Find<ComboBox>(dialog, "comboBoxProfiles");
			Assert.Equal(name, profiles.Text);
			using (BoxAnswers boxes = ScanRun.Answer(DialogResult.Yes))
			{
				ScanRun.Find<Button>(dialog, "buttonDeleteProfile").PerformClick();
				Assert.Equal(1, boxes.Captions.Count);
			}
			Assert.False(ProfileFileManager.ProfileExists(name));
			Assert.Equal(-1, profiles.FindStringExact(name));
			dialog.Dispose();
		}
	}
}

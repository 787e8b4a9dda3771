using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using CONDORCENTRALLib;
using VRSUI;
using Xunit;

namespace Tests.VRSUI
{
	public class WarningTests
	{
		const int Preview = 0;
		static readonly Action<Session> Wait = x => { };

		/// <summary>DisplayWarning of a section, as the settings file on disk holds it.</summary>
		static string Kept(string section)
		{
			global::VRSUI.Configuration.GetSetting(section, WarningMessage.strDisplayWarning, true);
			string file = global::VRSUI.Configuration.DRAROVIODataDirectory.Replace('\\', '/') + "/" +
				global::VRSUI.Configuration.DRAROVIOApplicationName + "Config.xml";
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			XmlNode value = doc.SelectSingleNode("/DRAROVIOConfiguration/" + section + "/Parameter[@Name='DisplayWarning']/@Value");
			return value == null ? null : value.Value;
		}

		static void Tick(Form warning)
		{
			warning.Controls.OfType<CheckBox>().Single().Checked = true;
			((Button)warning.AcceptButton).PerformClick();
		}

		// On the standard level the Color, Background and Blank Page tabs show the upgrade message
		// until "do not display again" is ticked, which its section of the settings file keeps.
		[Fact]
		public void TheUpgradeMessageStopsOnceDoNotDisplayIsTicked()
		{
			global::VRSUI.Configuration.SaveSetting(UpgradeMsg.UpgradeMsgSection, WarningMessage.strDisplayWarning, true);
			try
			{
				Session s = Session.Run(1, null, Preview, x =>
				{
					x.Answers.Enqueue(Tick);
					x.Click("m_BtnColor");
				}, x => x.Click("m_BtnBackground"), Wait, x => x.Click("m_BtnBlankPage"), Wait, x => x.Click("m_Cancel"));

				Assert.Single(s.Dialogs);
				Assert.Contains("plus licence level", s.Dialogs[0]);
				Assert.Equal("False", Kept(UpgradeMsg.UpgradeMsgSection));
			}
			finally
			{
				global::VRSUI.Configuration.SaveSetting(UpgradeMsg.UpgradeMsgSection, WarningMessage.strDisplayWarning, true);
			}
		}

		// Turning color detection on while the scanning application controls it warns that the
		// scanner switches color by itself, until "do not display again" is ticked.
		[Fact]
		public void TheColorSwitchingWarningStopsOnceDoNotDisplayIsTicked()
		{
			string section = ColorSwitchingWarning.strColorSwitchingWarningSection;
			global::VRSUI.Configuration.SaveSetting(section, WarningMessage.strDisplayWarning, true);
			try
			{
				CheckBox detection = null;
				Session s = Session.Run(1, x =>
				{
					object on = 1;
					x.Engine.SetSetting(eCondor_SettingID.setHideControlPanel, ref on);
				}, Preview, x =>
				{
					TabTests.InitializeBehindTheLicenceCheck(x, "m_Color");
					detection = Session.Get<CheckBox>(x.Get<global::VRSUI.Color>("m_Color"), "chkEnableColorDetection");
					x.Answers.Enqueue(Tick);
					detection.Checked = true;
				}, Wait, x => detection.Checked = false, Wait, x => detection.Checked = true, Wait, x => x.Click("m_Cancel"));

				Assert.Single(s.Dialogs);
				Assert.Contains("switches between color and black and white", s.Dialogs[0]);
				Assert.Equal(1, s.Setting(eCondor_SettingID.setColorDetectEnable));
				Assert.Equal("False", Kept(section));
			}
			finally
			{
				global::VRSUI.Configuration.SaveSetting(section, WarningMessage.strDisplayWarning, true);
			}
		}
	}
}

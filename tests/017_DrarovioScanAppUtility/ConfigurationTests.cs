using System.IO;
using System.Xml;
using Drarovio.ScanApp.Utility;
using Xunit;

namespace Tests.Utility
{
	public class ConfigurationTests
	{
		// The scan application and its viewer keep their settings through Configuration: a value
		// saved must stand in the settings file, where the next start reads it.
		[Fact]
		public void SavedSettingIsWrittenToTheSettingsFile()
		{
			Configuration.SaveSetting("TestSection", "Zoom", 3);
			Configuration.SaveSetting("TestSection", "Zoom", 4);

			string file = Path.Combine(Configuration.DRAROVIODataDirectory.Replace('\\', '/'),
				Configuration.DRAROVIOApplicationName + ".xml");
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			XmlNodeList values = doc.SelectNodes("/DRAROVIOConfiguration/TestSection/Parameter[@Name='Zoom']/@Value");
			Assert.Equal(1, values.Count);
			Assert.Equal("4", values[0].Value);
			Assert.Equal(4, Configuration.GetSetting("TestSection", "Zoom", 0));
		}

		[Fact]
		public void MissingOrMalformedSettingGivesTheDefault()
		{
			Configuration.SaveSetting("TestSection", "Flag", "not a bool");
			Assert.True(Configuration.GetSetting("TestSection", "Flag", true));
			Assert.Equal("none", Configuration.GetSetting("TestSection", "Absent", "none"));
		}
	}
}

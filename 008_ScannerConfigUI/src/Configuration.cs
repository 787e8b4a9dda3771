using System;
using System.IO;
using System.Xml;
using System.Reflection;

namespace ScannerConfigUI
{
	/// <summary>
	/// Reads and writes application settings stored in an XML configuration
	/// file in the common application data directory.
	/// </summary>
	public class Configuration
	{
        private static String m_AppDataSubdir = null;
		private static String m_AppDataDir = null;
		private static String m_AppName = null;
		private static String m_VersionNumber = null;
		private static String m_ConfigFileSuffix = null;
		private static String m_ConfigFileFullPath = null;

		private static XmlDocument m_ConfigDoc = null;

		public Configuration()
		{
		}

		/// <summary>
		/// Static method to initialize internals
		/// </summary>
		static public void Initialize()
		{
			// We only need to do this once per run
			InitializeAppData();
			InitializeConfigIO();
		}

		/// <summary>
		/// Gets a string setting value (from the config file)
		/// </summary>
		/// <param name="SectionName">Section name in config file</param>
		/// <param name="SettingName">Name of the property you're querying</param>
		/// <param name="DefaultValue">Default setting return value</param>
		/// <returns>System setting value</returns>
		static public String GetSetting(String SectionName, String SettingName, String DefaultValue)
		{
			String retVal = DefaultValue;

			try
			{
				if (m_ConfigDoc == null || m_ConfigDoc.DocumentElement == null)
				{
					Initialize();
				}
				if (m_ConfigDoc == null || m_ConfigDoc.DocumentElement == null)
				{
					EventLogger.log("Configuration not initialized");
					return retVal;
				}

				XmlNode sectionNode = m_ConfigDoc.DocumentElement.SelectSingleNode(SectionName);
				if (sectionNode != null)
				{
					XmlNode settingNode = sectionNode.SelectSingleNode("Parameter[@Name='" + SettingName + "']");

					if (settingNode != null)
					{
						retVal = settingNode.Attributes.GetNamedItem("Value").InnerText;
					}
					else
					{
						EventLogger.log("Cannot find setting for " + SettingName + "under section " + SectionName);
					}
				}
			}
			catch (Exception ex)
			{
				EventLogger.log("Unable to read file: " + m_ConfigFileFullPath + " Exception " + ex.ToString());
			}

			return retVal;
		}

		static public int GetSetting(String SectionName, String SettingName, int DefaultValue)
		{
			int retVal = DefaultValue;

			try
			{
				String resultString = GetSetting(SectionName, SettingName, DefaultValue.ToString());

				if (resultString.Length > 0)
				{
					retVal = int.Parse(resultString);
				}
			}
			catch (Exception ex)
			{
				EventLogger.log("Error parsing setting string to int: " + SectionName + ":" + SettingName + " Exception " + ex.ToString());
			}

			return retVal;
		}

		static public bool GetSetting(String SectionName, String SettingName, bool DefaultValue)
		{
			bool retVal = DefaultValue;

			try
			{
				String resultString = GetSetting(SectionName, SettingName, DefaultValue.ToString());

				if (resultString.Length > 0)
				{
					retVal = bool.Parse(resultString);
				}
			}
			catch (Exception ex)
			{
				EventLogger.log("Error parsing setting string to boolean: " + SectionName + ":" + SettingName + " Exception " + ex.ToString());
			}

			return retVal;
		}

		static public DateTime GetSetting(String SectionName, String SettingName, DateTime DefaultValue)
		{
			DateTime retVal = DefaultValue;

			try
			{
				String resultString = GetSetting(SectionName, SettingName, DefaultValue.ToShortDateString());

				if (resultString.Length > 0)
				{
					retVal = DateTime.Parse(resultString);
				}
			}
			catch (Exception ex)
			{
				EventLogger.log("Error parsing setting string to date value: " + SectionName + ":" + SettingName + " Exception " + ex.ToString());
			}

			return retVal;
		}

		static public void SaveSetting(String SectionName, String SettingName, String SettingValue)
		{
			try
			{
				if (m_ConfigDoc == null || m_ConfigDoc.DocumentElement == null)
				{
					Initialize();
				}
				if (m_ConfigDoc == null || m_ConfigDoc.DocumentElement == null)
				{
					EventLogger.log("Configuration not initialized");
				}

				XmlNode sectionNode = null;
				try
				{
					sectionNode = m_ConfigDoc.DocumentElement.SelectSingleNode(SectionName);
				}
				catch (System.Xml.XPath.XPathException)
				{
					sectionNode = null;
				}

				if (sectionNode == null)
				{
					sectionNode = m_ConfigDoc.CreateNode(XmlNodeType.Element, SectionName, String.Empty);
				}

				if (sectionNode != null)
				{
					XmlNode settingNode = sectionNode.SelectSingleNode("Parameter[@Name='" + SettingName + "']");
					if (settingNode == null)
					{
						XmlElement xe = m_ConfigDoc.CreateElement("Parameter");
						xe.SetAttribute("Name", SettingName);
						xe.SetAttribute("Value", SettingValue);
						sectionNode.AppendChild(xe);
					}
					else
					{
						settingNode.Attributes.GetNamedItem("Value").InnerText = SettingValue;
					}
					m_ConfigDoc.DocumentElement.AppendChild(sectionNode);
				}

				m_ConfigDoc.Save(m_ConfigFileFullPath);
			}
			catch (Exception ex)
			{
				EventLogger.log("Unable to write to file: " + m_ConfigFileFullPath + " Exception " + ex.ToString());
			}
		}

		static public void SaveSetting(String SectionName, String SettingName, int SettingValue)
		{
			SaveSetting(SectionName, SettingName, SettingValue.ToString());
		}

		static public void SaveSetting(String SectionName, String SettingName, bool SettingValue)
		{
			SaveSetting(SectionName, SettingName, SettingValue.ToString());
		}

		static public void SaveSetting(String SectionName, String SettingName, DateTime SettingValue)
		{
			SaveSetting(SectionName, SettingName, SettingValue.ToShortDateString());
		}

		static public void Close()
		{
			try
			{
				if (m_ConfigDoc != null)
				{
					// Save this first, then set to null
					m_ConfigDoc.Save(m_ConfigFileFullPath);
					m_ConfigDoc = null;
				}
			}
			catch (Exception ex)
			{
				EventLogger.log("Cannot save configuration file " + m_ConfigFileFullPath + " Exception " + ex.ToString());
			}
		}

		/// <summary>
		/// Returns the Galtarix DRAROVIO's data directory - this is where the database
		/// and the configuration file will be stored
		/// </summary>
		static public String DRAROVIODataDirectory
		{
			get	{ return m_AppDataDir; }
		}

		static public String DRAROVIOApplicationName
		{
			get { return m_AppName; }
		}

		static public String DRAROVIOVersionNumber
		{
			get { return m_VersionNumber; }
		}

		/// <summary>
		/// Deletes the configuration file, so it has to be recreated next
		/// time
		/// </summary>
		static public void DeleteConfigurationFile()
		{
			try
			{
				if (File.Exists(m_ConfigFileFullPath))
				{
					m_ConfigDoc = null;
					File.Delete(m_ConfigFileFullPath);
				}
			}
			catch
			{
			}
		}

        /// <summary>
        /// Initializes the data directory path
        /// </summary>
		static private void InitializeAppData()
		{
			m_AppName = StringResourceManager.getString("Info.ScannerConfigUI.GlobalName");
			m_AppDataSubdir = StringResourceManager.getString("Info.ScannerConfigUI.GaltarixName");

			String CommonAppDataDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);

			if (CommonAppDataDir != null)
			{
				Assembly assembly = Assembly.GetExecutingAssembly();
				AssemblyName assemblyName = assembly.GetName();

				m_VersionNumber = assemblyName.Version.Major.ToString() + "." +
					assemblyName.Version.Minor.ToString();

				m_AppDataDir = CommonAppDataDir + @"\" + m_AppDataSubdir + @"\" + m_AppName;

				if (!Directory.Exists(m_AppDataDir))
				{
					// Create in the case that it doesn't exist (e.g. first time run on
					// this computer)
					Directory.CreateDirectory(m_AppDataDir);
				}
			}
		}

		static private void InitializeConfigIO()
		{
			XmlTextReader reader = null;

			// Config file - inside Galtarix DRAROVIO directory
			try
			{
				m_ConfigFileSuffix = StringResourceManager.getString("Info.ScannerConfigUI.ConfigFileSuffix");
				m_ConfigFileFullPath = m_AppDataDir + @"\" + m_AppName + m_ConfigFileSuffix;

				if (!File.Exists(m_ConfigFileFullPath))
				{
					// Create in the case that it doesn't exist (e.g. first time run on
					// this computer)

					XmlTextWriter textWriter = new XmlTextWriter(m_ConfigFileFullPath, null);
					textWriter.Formatting = Formatting.Indented;
					textWriter.WriteStartDocument();
					textWriter.WriteDocType("ScannerConfig", null, null, null);
					textWriter.WriteComment("This file has the configuration settings for ScannerConfig. DO NOT EDIT!!!!");
					textWriter.WriteStartElement("ScannerConfiguration");

					textWriter.WriteEndElement();

					textWriter.Flush();
					textWriter.Close();
					textWriter = null;
				}

				m_ConfigDoc = new XmlDocument();
				reader = new XmlTextReader(m_ConfigFileFullPath);
				reader.XmlResolver = null;
				reader.Read();

				m_ConfigDoc.Load(reader);
			}
			catch (Exception)
			{
				m_ConfigDoc = null;
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				reader = null;
			}

		}
	}

}

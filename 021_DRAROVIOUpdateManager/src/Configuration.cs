using System;
using System.IO;
using System.Reflection;
using System.Xml;


namespace DRAROVIOUpdateManager
{
	/// <summary>
	/// This class performs reading/writing of the settings pertaining
	/// to DRAROVIO Update Manager. 
	/// </summary>
	public class Configuration
	{
		#region Data Members
		// The name of the galtarix folder in the common application data folder.
		private static string m_AppDataSubdir = null;
		// Full path of DRAROVIOUpdateManager configuration data.
		private static string m_AppDataDir = null;
		// Name of DRAROVIOUpdateManager config file.
		private static string m_AppName = null;
		// DRAROVIOUpdateManager Version.
		private static string m_VersionNumber = null;
		// Config file name suffix.
		private static string m_ConfigFileSuffix = null;
		//Full path of the config file.
		private static string m_ConfigFileFullPath = null;
		// The xml document that contains the configuration data.
		private static XmlDocument m_ConfigDoc = null;
		#endregion
		
		//ctor
		public Configuration()
		{
		}

		static public void Initialize()
		{
			
			InitializeAppData();
			InitializeConfigIO();
		}

		/// <summary>
		/// Get a setting string from the configuration file.
		/// </summary>
		/// <param name="SectionName">	Section element name in the configuration file. </param>
		/// <param name="SettingName">	Name of the parameter under setting this e.g.
		/// <Parameter Name = "OperatingMode" Value = "Single" /> </param>
		/// <param name="DefaultValue">	Default value of this setting. </param>
		/// <returns>	Has OperatingMode = "Single" and the function is called with
		/// the SettingName = "OperatingMode" so the return value string is "Single". </returns>
		static public string GetSetting(string SectionName, string SettingName, string DefaultValue)
		{

			string Value = DefaultValue;

			try
			{
				// Load the config file once into memory.
				if (null == m_ConfigDoc || null == m_ConfigDoc.DocumentElement)
				{
					Initialize();
				}
				if (null == m_ConfigDoc || null == m_ConfigDoc.DocumentElement)
				{
					EventLogger.log("Configuration not initialized");
					return Value;
				}
				// Parse to find section.
				XmlNode Section = m_ConfigDoc.DocumentElement.SelectSingleNode(SectionName);
				if (null != Section)
				{
					XmlNode Setting = Section.SelectSingleNode("Parameter[@Name='" + SettingName + "']");
					if (null != Setting)
					{
						Value = Setting.Attributes.GetNamedItem("Value").InnerText;
					}
					else
					{
						EventLogger.log("Cannot find setting for " + SettingName + "under section " + SectionName);
					}
				}
			}
			catch (Exception e)
			{
				EventLogger.log("Unable to read file: " + m_ConfigFileFullPath + " Exception " + e.ToString());
			}
			
			return Value;
		}

		/// <summary>
		/// Get a setting number from the configuration file.
		/// </summary>
		/// <param name="SectionName">	Section element name in the configuration file. </param>
		/// <param name="SettingName">	Name of the parameter under setting this e.g.
		/// <Parameter Name = "OperatingMode" Value = "Single" /> </param>
		/// <param name="DefaultValue">	Default value of this setting. </param>
		static public int GetSetting(string SectionName, string SettingName, int DefaultValue)
		{
			int Value = DefaultValue;

			try
			{
				string ReadValue = GetSetting(SectionName, SettingName, DefaultValue.ToString());
				if (0 < ReadValue.Length)
				{
					Value = int.Parse(ReadValue);
				}
			}
			catch (Exception e)
			{
				EventLogger.log("Error parsing setting string to int: " +
					SectionName + ":" + SettingName + " Exception " + e.ToString());
			}
			
			return Value;
		}

		/// <summary>
		/// Get a setting boolean from the configuration file.
		/// </summary>
		/// <param name="SectionName">	Section element name in the configuration file. </param>
		/// <param name="SettingName">	Name of the parameter under setting this e.g.
		/// <Parameter Name = "OperatingMode" Value = "Single" /> </param>
		/// <param name="DefaultValue">	Default value of this setting. </param>
		static public bool GetSetting(string SectionName, string SettingName, bool DefaultValue)
		{
			bool Value = DefaultValue;

			try
			{
				string ReadValue = GetSetting(SectionName, SettingName, DefaultValue.ToString());
				if (0 < ReadValue.Length)
				{
					Value = System.Boolean.Parse(ReadValue);
				}
			}
			catch (Exception e)
			{
				EventLogger.log("Error parsing setting string to boolean: " +
					SectionName + ":" + SettingName + " Exception " + e.ToString());
			}

			return Value;
		}


		/// <summary>
		/// Get a setting Date/time from the configuration file 
		/// </summary>
		static public DateTime GetSetting(string SectionName, string SettingName, DateTime DefaultValue)
		{
			DateTime Value = DefaultValue;

			try
			{
				string ReadValue = GetSetting(SectionName, SettingName, DefaultValue.ToShortDateString());
				if (0 < ReadValue.Length)
				{
                    Value = System.DateTime.Parse(ReadValue);
				}			
			}
			catch (Exception e)
			{
				EventLogger.log("Error parsing setting string to date value: " +
					SectionName + ":" + SettingName + " Exception " + e.ToString());
			}

			return Value;
		}

		/// <summary>
		/// Save a setting string into the configuration file.
		/// </summary>
		/// <param name="SectionName">	Section element name in the configuration file. </param>
		/// <param name="SettingName">	Name of the parameter under setting this e.g.
		/// <Parameter Name = "OperatingMode" Value = "Single" /> </param>
		/// <param name="SettingValue">	Value of this setting. </param>
		static public void SaveSetting(string SectionName, string SettingName, string SettingValue)
		{
			try
			{
				// Load the config file once into memory.
				if (null == m_ConfigDoc || null == m_ConfigDoc.DocumentElement)
				{
					Initialize();
				}
				if (null == m_ConfigDoc || null == m_ConfigDoc.DocumentElement)
				{
					EventLogger.log("Configuration not initialized");
				}
				// Create a xml header for the section if one doesn't exists.
				XmlNode Section = null;
				try
				{
					Section = m_ConfigDoc.DocumentElement.SelectSingleNode(SectionName);
				}
				catch (System.Xml.XPath.XPathException)
				{
					Section = null;
				}
				if (null == Section)
				{
					Section = m_ConfigDoc.CreateNode(XmlNodeType.Element, SectionName, string.Empty);
				}

				// Check if a parameter with this name already exists.
				if (null != Section)
				{
					XmlNode Setting = Section.SelectSingleNode("Parameter[@Name='" + SettingName + "']");
					if (null == Setting)
					{
						// Create a setting.
						XmlElement xe = m_ConfigDoc.CreateElement("Parameter");
						xe.SetAttribute("Name", SettingName);
						xe.SetAttribute("Value", SettingValue);
						Section.AppendChild(xe);	// Add it to the document
					}
					else
					{
						// Setting exists.
						Setting.Attributes.GetNamedItem("Value").InnerText = SettingValue;
					}
					// Add the setting to document.
					m_ConfigDoc.DocumentElement.AppendChild(Section);
				}
				// Write out doc.
				m_ConfigDoc.Save(m_ConfigFileFullPath);
			}
			catch (Exception e)
			{
				EventLogger.log("Unable to write to file: " + m_ConfigFileFullPath + " Exception " + e.ToString());
			}
		}

		/// <summary>
		/// Save a setting number into the configuration file.
		/// </summary>
		/// <param name="SectionName">	Section element name in the configuration file. </param>
		/// <param name="SettingName">	Name of the parameter under setting this e.g.
		/// <Parameter Name = "OperatingMode" Value = "Single" /> </param>
		/// <param name="SettingValue">	Value of this setting. </param>
		static public void SaveSetting(string SectionName, string SettingName, int SettingValue)
		{
			SaveSetting(SectionName, SettingName, SettingValue.ToString());
		}

		/// <summary>
		/// Save a boolean setting into the configuration file.
		/// </summary>
		/// <param name="SectionName">	Section element name in the configuration file. </param>
		/// <param name="SettingName">	Name of the parameter under setting this e.g.
		/// <Parameter Name = "OperatingMode" Value = "Single" /> </param>
		/// <param name="SettingValue">	Value of this setting. </param>
		static public void SaveSetting(string SectionName, string SettingName, bool SettingValue)
		{
			SaveSetting(SectionName, SettingName, SettingValue.ToString());
		}

		/// <summary>
		/// Save a date/time setting into the configuration file
		/// </summary>
		static public void SaveSetting(string SectionName, string SettingName, DateTime SettingValue)
		{
			SaveSetting(SectionName, SettingName, SettingValue.ToShortDateString());
		}

		/// <summary>
		/// Performs necessary cleanup when the application shuts down.
		/// </summary>
		static public void Close()
		{
			// Save and write configuration data.
			try
			{
				if (null != m_ConfigDoc)
				{
					m_ConfigDoc.Save(m_ConfigFileFullPath);
                    m_ConfigDoc = null;
				}
			}
			catch (Exception e)
			{
				EventLogger.log("Cannot save configuration file " + m_ConfigFileFullPath +
					" Exception " + e.ToString());
			}
		}

		/// <summary>
		/// The common application data direcotry where DRAROVIOUpdateManager configuration data is stored.
		/// </summary>
		static public string DRAROVIOUpdateManagerDataDirectory
		{
			get { return m_AppDataDir; }
		}

		/// <summary>	Gets the name of the DRAROVIO Update Manager application. </summary>
		/// <value>	The name of the DRAROVIO Update Manager application. </value>
		static public string DRAROVIOUpdateManagerApplicationName
		{
			get { return m_AppName; }
		}

		/// <summary>	Gets the version number of the DRAROVIO Update Manager application. </summary>
		/// <value>	The version number of the DRAROVIO Update Manager application. </value>
		static public string DRAROVIOUpdateManagerVersionNumber
		{
			get { return m_VersionNumber; }
		}



		/// <summary>	
		/// Deletes the configuration file.
		/// This will reset all settings to default. 
		/// </summary>
		static public void DeleteConfigurationFile()
		{
			try
			{
                // Physically delete configuration file.
                if (File.Exists(m_ConfigFileFullPath))
                {
                    m_ConfigDoc = null; // Free up configuration document.
                    File.Delete(m_ConfigFileFullPath);
                }
			}
			catch
			{

			}
		}

		/// <summary>
		/// Initialize application data.
		/// </summary>
		static private void InitializeAppData()
		{
			m_AppName = StringResourceManager.getString("Info.DRAROVIOUpdateManager.GlobalName"); 
			// Get the Galtarix sub-folder we want from the resource file.
			m_AppDataSubdir = StringResourceManager.getString("Info.DRAROVIOUpdateManager.GaltarixName");
			// Get the common application data folder.
			string strCommonAppData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);

			if (null != strCommonAppData)
			{
				// Set version number.
				Assembly versionAssembly = Assembly.GetExecutingAssembly();
				System.Reflection.AssemblyName versionName = versionAssembly.GetName();
				m_VersionNumber = versionName.Version.Major + "." + versionName.Version.Minor;
				// Set full directory path.
                m_AppDataDir = strCommonAppData + @"\" + m_AppDataSubdir + @"\" + m_AppName ;
				// Check if this folder exists. If not create it.
				if (System.IO.Directory.Exists(m_AppDataDir) == false)
				{
					System.IO.Directory.CreateDirectory(m_AppDataDir);
				}
			}
		}

		/// <summary>
		/// Initialize all variables required for
		/// configuration file IO operations.
		/// </summary>
		static private void InitializeConfigIO()
		{
			XmlTextReader reader = null;
			try
			{
				// Get and store full configuration file path.
				m_ConfigFileSuffix = StringResourceManager.getString("Info.DRAROVIOUpdateManager.ConfigFileSuffix");
				m_ConfigFileFullPath = m_AppDataDir + @"\" +  m_AppName + m_ConfigFileSuffix;
				// Create a new configuration file with default settings if one doesn't exist.
				if (false == File.Exists(m_ConfigFileFullPath))
				{
					XmlTextWriter writer = new XmlTextWriter(m_ConfigFileFullPath, null);
					writer.Formatting = Formatting.Indented;
					writer.WriteStartDocument();
					writer.WriteDocType("DRAROVIOUpdateManagerConfig", null, null, null);
					writer.WriteComment("This file has the configuration settings for DRAROVIOUpdateManager. DO NOT EDIT!!!!");
					writer.WriteStartElement("DRAROVIOUpdateManagerConfiguration");
					writer.WriteEndElement();
					writer.Flush();
					writer.Close();
					writer = null;
				}
				
				// Load configuration data.
				m_ConfigDoc = new XmlDocument();
				reader = new XmlTextReader(m_ConfigFileFullPath);
				reader.Read();
				m_ConfigDoc.Load(reader);
			}
			catch (Exception)
			{
				m_ConfigDoc = null;
			}
			finally
			{
                if (null != reader)
                {
                    reader.Close();
                }
                reader = null;
			}
		}

		
	}
}

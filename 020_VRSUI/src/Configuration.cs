namespace VRSUI
{
    using System;
    using System.IO;
    using System.Xml;

    /// <summary> This class handles read and write of configuration info.
    /// </summary>
    public class Configuration
    {
	    #region member data

	    private static String			m_AppDataSubdir		= null;
	    private static String			m_AppDataDir		= null;
        private static String           m_AppName           = null;
        private static String           m_VersionNumber     = null;

	    private static String			m_ConfigFileSuffix	= null;
	    private static String			m_ConfigFileFullPath= null;
	    private static XmlDocument		m_ConfigDoc			= null;

        #endregion

        /// <summary> Types of the generated settings; kBool is the default of an unset flag.
        /// </summary>
        public enum CodeGenTypes { kBool }

        public Configuration() {
        }

        public static void Initialize()
        {
            InitializeAppData();
            InitializeConfigIO();
        }

		/// <summary>Returns the string related to a setting.
		/// </summary>
        public static string GetSetting(String SectionName, String SettingName, String DefaultValue) {
			String	retValue		= DefaultValue;

			try {
                if (m_ConfigDoc == null || m_ConfigDoc.DocumentElement == null)
                {
                    VRSUI.Configuration.Initialize();
                }

                if (m_ConfigDoc == null || m_ConfigDoc.DocumentElement == null) {
					EventLogger.log ("Configuration not initialized");
					return (retValue);
				} //if ..

				XmlNode		sectionNode = m_ConfigDoc.DocumentElement.SelectSingleNode(SectionName);
				if (sectionNode != null) {			
					XmlNode		valueNode = sectionNode.SelectSingleNode("Parameter[@Name='" + SettingName + "']");
					if (valueNode != null) {
						retValue = valueNode.Attributes.GetNamedItem("Value").InnerText;
					} //if ..
					else {
						EventLogger.log ("Cannot find setting for " + SettingName + "under section " + SectionName);
					} //else ..
				} //if ..
			} //try ..
			catch (System.Exception e) {
				EventLogger.log ("Unable to read file: " + m_ConfigFileFullPath + 
									" Exception " + e.ToString());
			} //catch ..
			return (retValue);
		}

		/// <summary> Returns the integer related to a setting.
		/// </summary>
        public static int GetSetting(String SectionName, String SettingName, int DefaultValue) {
			int		retValue	= DefaultValue;
			try {
				String result = Configuration.GetSetting(SectionName, SettingName, DefaultValue.ToString());
				if (result.Length != 0) {
					retValue = int.Parse(result);
				} //if ..
			} //try ..
			catch (System.Exception e) {
				EventLogger.log ("Error parsing setting string to int: " + SectionName +
								 ":" + SettingName + " Exception " + e.ToString());
			} //catch ..
			return (retValue);
		}

		/// <summary> Returns the boolean related to a setting.
		/// </summary>
        public static bool GetSetting(String SectionName, String SettingName, bool DefaultValue) {
			bool	returnValue	= DefaultValue;
			try {
				String result = Configuration.GetSetting(SectionName, SettingName, DefaultValue.ToString());
				if (result.Length != 0) {
					returnValue = bool.Parse(result);
				} //if ..
			} //try ..
			catch (System.Exception e) {
				EventLogger.log ("Error parsing setting string to boolean: " +
							SectionName + ":" + SettingName + " Exception " + e.ToString());
			} //catch ..
			return (returnValue);
		}

		/// <summary> Returns the DateTime related to a setting.
		/// </summary>
        public static DateTime GetSetting(String SectionName, String SettingName, DateTime DefaultValue) {
			DateTime	returnValue		= DefaultValue;
			try {

				String result = Configuration.GetSetting(SectionName, SettingName, DefaultValue.ToShortDateString());
				if (result.Length != 0) {
					returnValue = DateTime.Parse(result);
				} //if ..
			} //try ..
			catch (System.Exception e) {
				EventLogger.log ("Error parsing setting string to date value: " +
							SectionName + ":" + SettingName + " Exception " + e.ToString());
			} //catch ..
			return (returnValue);
		}

		/// <summary> Saves the specified setting to the configuration file
		/// </summary>
		public static void SaveSetting (String SectionName, String SettingName, String SettingValue) {
			try {
                if (m_ConfigDoc == null || m_ConfigDoc.DocumentElement == null)
                {
                    VRSUI.Configuration.Initialize();
                }

                if (m_ConfigDoc == null || m_ConfigDoc.DocumentElement == null)
                {
					EventLogger.log ("Configuration not initialized");
				} //if ..
				XmlNode		sectionNode = null;
				try {
					sectionNode = m_ConfigDoc.DocumentElement.SelectSingleNode(SectionName);
				} //try ..
				catch (System.Xml.XPath.XPathException) {
					sectionNode = null;
				} //catch ..

				if (sectionNode == null) {
					sectionNode = m_ConfigDoc.CreateNode(XmlNodeType.Element, SectionName, String.Empty);
				} //if ..

				if (sectionNode != null) {
					XmlNode		valueNode = sectionNode.SelectSingleNode("Parameter[@Name='" + SettingName + "']");
					if (valueNode == null) {
						XmlElement el = m_ConfigDoc.CreateElement("Parameter");
						el.SetAttribute("Name", SettingName);
						el.SetAttribute("Value", SettingValue);
						sectionNode.AppendChild(el);
					} //if ..
					else {
						valueNode.Attributes.GetNamedItem("Value").InnerText = SettingValue;
					} //else ..
					m_ConfigDoc.DocumentElement.AppendChild(sectionNode);
				}

				m_ConfigDoc.Save(m_ConfigFileFullPath);
			} //try ..
			catch (System.Exception e) {
				EventLogger.log ("Unable to write to file: " + m_ConfigFileFullPath + " Exception " + e.ToString());
			} //catch ..
		}

		public static void SaveSetting (String SectionName, String SettingName, int SettingValue) {
			Configuration.SaveSetting(SectionName, SettingName, SettingValue.ToString());
		}

		public static void SaveSetting (String SectionName, String SettingName, bool SettingValue) {
			Configuration.SaveSetting(SectionName, SettingName, SettingValue.ToString());
		}

		public static void SaveSetting (String SectionName, String SettingName, DateTime SettingValue) {
			Configuration.SaveSetting (SectionName, SettingName, SettingValue.ToShortDateString());
		}

        #region Misc methods

		/// <summary>Close all open files/objects
		/// </summary>
		public static void Close() {
			try {
				if (m_ConfigDoc != null) {
					m_ConfigDoc.Save(m_ConfigFileFullPath);
					m_ConfigDoc = null;
				} 
			}
			catch (System.Exception e) {
				EventLogger.log ("Cannot save configuration file " + m_ConfigFileFullPath + " Exception " + e.ToString());
			} 
		}

        /// <summary> This property returns the location of the data directory used by DRAROVIO.
		/// </summary>
		public static String DRAROVIODataDirectory {
			get {
				return (m_AppDataDir);
			}
		}

		/// <summary> This property returns the the name of the application.
		/// </summary>
        public static String DRAROVIOApplicationName {
			get {
				return (m_AppName);
			}
		}

		/// <summary> This property returns the version number of DRAROVIO
		/// </summary>
		public static String DRAROVIOVersionNumber {
            get { return (m_VersionNumber); }
		}

		/// <summary> This method deletes the configuration file.
		/// </summary>
		public static void DeleteConfigurationFile() {
			try {
				if (File.Exists(m_ConfigFileFullPath)) {
					m_ConfigDoc = null;
					File.Delete(m_ConfigFileFullPath);
				} //if ..
			} //try ..
			catch {
			}
		}

        #endregion

        #region Private methods

        /// <summary>This subroutine initializes application data.
		/// </summary>
		private static void InitializeAppData() {
			m_AppName			= StringResourceManager.getString("Info.VRSUI.GlobalName");
			m_AppDataSubdir		= StringResourceManager.getString("Info.VRSUI.GaltarixName");

            String appDataRoot  = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            if (null != appDataRoot) {
                System.Reflection.Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
                System.Reflection.AssemblyName assemName = assem.GetName();
                m_VersionNumber = assemName.Version.Major + "." + assemName.Version.Minor;
                m_AppDataDir = appDataRoot + @"\" + m_AppDataSubdir + @"\" + m_AppName;
				if (!Directory.Exists(m_AppDataDir)) {
					Directory.CreateDirectory(m_AppDataDir); 
				}
			} //if ..
		}

		/// <summary>This subroutine initializes configuration io.
		/// </summary>
		private static void InitializeConfigIO() {
			XmlTextReader	xmlReader = null;

			try {
				m_ConfigFileSuffix = StringResourceManager.getString("Info.VRSUI.ConfigFileSuffix");
				m_ConfigFileFullPath = m_AppDataDir + @"\" + m_AppName + m_ConfigFileSuffix;
				if (!File.Exists(m_ConfigFileFullPath)) {
					XmlTextWriter	xmlWriter = new XmlTextWriter (m_ConfigFileFullPath, null);
					xmlWriter.Formatting = Formatting.Indented;
					xmlWriter.WriteStartDocument ();
					xmlWriter.WriteDocType("DRAROVIOConfig", null, null, null);
					xmlWriter.WriteComment ("This file has the configuration settings for DRAROVIO. DO NOT EDIT!!!!");
					xmlWriter.WriteStartElement ("DRAROVIOConfiguration");
					xmlWriter.WriteEndElement();
					xmlWriter.Flush();
					xmlWriter.Close();
					xmlWriter = null;
				} //if ..

				m_ConfigDoc = new XmlDocument();
				m_ConfigDoc.XmlResolver = null;
				xmlReader = new XmlTextReader (m_ConfigFileFullPath);
				xmlReader.XmlResolver = null;
                xmlReader.Read();
				m_ConfigDoc.Load(xmlReader);

			} //try ..
			catch (System.Exception) {
				m_ConfigDoc = null;
			} //catch ..
			finally {
				if (xmlReader != null){
					xmlReader.Close ();
				} //if ..
				xmlReader = null;
			} //finally ..
        }

        #endregion
    }

}

using System;
using System.IO;
using System.Xml;
using System.Reflection;

namespace Drarovio.ScanApp.Utility
{
	public static class Configuration
	{
		public const string c_LibrarySection = "Drarovio.ScanApp.Library";
		public const string c_DrarovioServerTimeout = "DrarovioServerTimeout";

		static Configuration()
		{
			InitializeAppData();
			InitializeConfigIO();
		}

		private static string m_AppDataSubdir;
		private static string m_AppDataDir;
		private static string m_AppName;
		private static string m_VersionNumber;
		private static string m_CanceledTextFile;

		public static string DRAROVIODataDirectory
		{
			get
			{ 
				return m_AppDataDir; 
			}
		}

		public static string DRAROVIOApplicationName
		{
			get
			{
				return m_AppName;
			}
		}

		public static string DRAROVIOVersionNumber
		{
			get
			{
				return m_VersionNumber;
			}
		}

		public static string CanceledTextFile
		{
			get
			{
				return m_CanceledTextFile;
			}
		}

		private static void InitializeAppData()
		{
			// Constants			
			m_AppName			= "DRAROVIO Professional Scan";
			m_AppDataSubdir		= "Galtarix";
			m_CanceledTextFile = "canceled.txt";

			// Get data from system
			string	szAppDataDir	= System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

			// Build our data directory
			if (szAppDataDir != string.Empty)
			{
				Assembly	oExecAssembly	= System.Reflection.Assembly.GetExecutingAssembly();
				AssemblyName oAssemName		= oExecAssembly.GetName();
				m_VersionNumber				= oAssemName.Version.Major + "." + oAssemName.Version.Minor;

				m_AppDataDir = szAppDataDir + "\\" + m_AppDataSubdir + "\\" + m_AppName;
				FileSystem.DirectoryCreate(m_AppDataDir);
			}
		}
		/// <summary>
		///  Initialize for Xml-based Configuration using Xml Document
		/// </summary>
		private static void InitializeConfigIO()
		{
			XmlTextReader	oXmlR	= null;
			XmlTextWriter	oXmlW	= null;
			
			try
			{
				m_ConfigFileSuffix	= ".xml";
				m_ConfigFileFullPath	= m_AppDataDir + "\\" + m_AppName + m_ConfigFileSuffix;

				// If the Document doesn't exist, create one with a DocVersion Element
				if (!File.Exists(m_ConfigFileFullPath))
				{
					oXmlW				= new XmlTextWriter(m_ConfigFileFullPath, null);
					oXmlW.Formatting	= Formatting.Indented;
					oXmlW.WriteStartDocument();
					oXmlW.WriteDocType("DRAROVIOConfig", null, null, null);
					oXmlW.WriteComment("This file has the configuration settings for DRAROVIO. DO NOT EDIT!!!!");
					oXmlW.WriteStartElement("DRAROVIOConfiguration");
					oXmlW.WriteEndElement();
					oXmlW.Flush();
					oXmlW.Close();
					oXmlW				= null;
				}

				// Now open the file and read it into a Document Object
				m_ConfigDoc			= new XmlDocument();
				oXmlR				= new XmlTextReader(m_ConfigFileFullPath);
				oXmlR.XmlResolver	= null;
				oXmlR.Read();
				m_ConfigDoc.Load(oXmlR);
			}
			catch (Exception)
			{
				m_ConfigDoc = null;
			}
			finally
			{
				if (oXmlR != null)
				{
					oXmlR.Close();
				}
				oXmlR = null;
				if (oXmlW != null)
				{
					oXmlW.Close();
					oXmlW = null;
				}
			}
		}

		//--------------------------------------------------------------------------------
		//------------------        Configuration Settings       -------------------------
		// Get/Set
		// Query for a Setting
		public static String GetSetting(string SectionName,
											string SettingName,
											string DefaultValue)
		{
			string strResult = DefaultValue;
			try
			{	
				if ((m_ConfigDoc == null) || (m_ConfigDoc.DocumentElement == null))
				{
					EventLogger.log("Configuration not initialized");
					return strResult;
				}
				XmlNode xSectionNode = m_ConfigDoc.DocumentElement.SelectSingleNode(SectionName);
				XmlNode xParameterNode;

				// Find the Section
				if (xSectionNode != null)
				{
					// Find the parameter
					xParameterNode = xSectionNode.SelectSingleNode("Parameter[@Name='" + SettingName + "']");
                    if (xParameterNode != null)
                    {
                        strResult = xParameterNode.Attributes.GetNamedItem("Value").InnerText;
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
			
			return strResult;
		}

		public static Int32 GetSetting(string SectionName,
												string SettingName,
												Int32 DefaultValue )
		{
			Int32 nValue = DefaultValue;

			try
			{
				string strResult = GetSetting(
				SectionName,
				SettingName,
				DefaultValue.ToString() );
				if ( strResult.Length != 0 )
				{
					nValue =Int32.Parse( strResult );
				}
			}
			catch ( Exception e )
			{
				EventLogger.log("Error parsing setting string to int: " + SectionName + ":" + SettingName + " Exception " + e.ToString() );
			}
			return nValue;
		}

		public static Boolean GetSetting (	string SectionName,
													string SettingName,
													Boolean DefaultValue )
		{
			Boolean bValue = DefaultValue;
			try
			{
				string strCopy = GetSetting(
				SectionName,
				SettingName,
				DefaultValue.ToString() );
				if ( strCopy.Length != 0 )
				{
					bValue = Boolean.Parse( strCopy );
				}
			}
			catch ( Exception e )
			{
				EventLogger.log("Error parsing setting string to boolean: " + SectionName + ":" + SettingName + " Exception " + e.ToString() );
			}

			return bValue;
		}

		public static DateTime GetSetting( string SectionName,
													string SettingName,
													DateTime DefaultValue )

		{
			DateTime retVal = DefaultValue;
			try
			{
				string strCopy = GetSetting(
				SectionName,
				SettingName,
				DefaultValue.ToShortDateString() );
				if ( strCopy.Length != 0 )
				{
					retVal =DateTime.Parse( strCopy );
				}
			}
			catch ( Exception e )
			{
				EventLogger.log("Error parsing setting string to date value: " + SectionName + ":" + SettingName + " Exception " + e.ToString() );
			}
		
			return retVal;
		}

		public static void SaveSetting(	string SectionName,
											string SettingName,
											string SettingValue )
		{
			try
			{
				if ( (m_ConfigDoc == null) || (m_ConfigDoc.DocumentElement == null) )
				{
					EventLogger.log("Configuration not initialized");
				}
				XmlNode xSectionNode = null;
				try
				{
					xSectionNode = m_ConfigDoc.DocumentElement.SelectSingleNode(SectionName);
				}
				catch (System.Xml.XPath.XPathException)
				{
					xSectionNode = null;
				}
				XmlNode xParameterNode;
				
				// Make Sure this Section Exists
				if (xSectionNode == null)
				{
					xSectionNode = m_ConfigDoc.CreateNode(XmlNodeType.Element, SectionName, string.Empty);
				}

				// Find the Section
				if (xSectionNode != null)
				{
					// Find the parameter
					xParameterNode = xSectionNode.SelectSingleNode("Parameter[@Name='" + SettingName + "']");
					if (xParameterNode == null)
					{
						XmlElement vElement = m_ConfigDoc.CreateElement("Parameter");
						vElement.SetAttribute("Name", SettingName);
						vElement.SetAttribute("Value", SettingValue);
						xSectionNode.AppendChild(vElement);
					}
					else
					{
						xParameterNode.Attributes.GetNamedItem("Value").InnerText = SettingValue;
					}
					m_ConfigDoc.DocumentElement.AppendChild(xSectionNode);
				}
				// Save the file
				m_ConfigDoc.Save(m_ConfigFileFullPath);
			}
			catch (Exception e)
			{
				EventLogger.log("Unable to write to file: " + m_ConfigFileFullPath + " Exception " + e.ToString());
			}
		}

		public static void SaveSetting( string SectionName,
													string SettingName,
													Int32 SettingValue )
		{
			SaveSetting(	SectionName,
							SettingName,
							SettingValue.ToString() );
		}

		public static void SaveSetting( string SectionName,
													string SettingName,
													Boolean SettingValue )
		{
			SaveSetting(	SectionName,
							SettingName,
							SettingValue.ToString() );
		}

		public static void SaveSetting( string SectionName,
													string SettingName,
													DateTime SettingValue )
		{
			SaveSetting(	SectionName,
							SettingName,
							SettingValue.ToShortDateString() );
		}

		public static void Close()
		{
			try
			{
				if ( m_ConfigDoc != null )
				{
					m_ConfigDoc.Save( m_ConfigFileFullPath );
					m_ConfigDoc = null;
				}
			}
			catch (Exception e)
			{
				EventLogger.log("Cannot save configuration file " + m_ConfigFileFullPath + " Exception " + e.ToString() );
			}
		}

		public static void DeleteConfigurationFile()
		{
			try
			{
				if ( File.Exists(m_ConfigFileFullPath) )
				{
					m_ConfigDoc = null;
					File.Delete( m_ConfigFileFullPath );
				}
			}
			catch {}
		}
		private static string m_ConfigFileSuffix;
		private static string m_ConfigFileFullPath;
		private static XmlDocument m_ConfigDoc;
	}
}

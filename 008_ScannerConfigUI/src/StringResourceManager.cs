using System.Resources;
using System.Globalization;
using System.Threading;		// For getting the culture
using System.Reflection;

namespace ScannerConfigUI
{
	/// <summary>
	/// Looks up localized strings from the string resources.
	/// </summary>
	public class StringResourceManager
	{
		private static ResourceManager m_mgr = null;
		private static CultureInfo m_culture = null;
		private static string ScannerConfigUI_StringResourceBaseName = "ScannerConfigUI.Resources.StringResources";

		public StringResourceManager()
		{
		}

		public static void Initialize()
		{
			refresh();
			m_culture = Thread.CurrentThread.CurrentUICulture;
		}

		// Default string resource (dll) name is a constant from the application
		public static void refresh()
		{
			m_mgr = new ResourceManager(ScannerConfigUI_StringResourceBaseName, Assembly.GetExecutingAssembly());
		}

		// Function to wrap string resource manager that retrieves strings
		// in the correct language as defined by the application's language configuration.
		public static string getString(string strCode)
		{
			if (m_mgr == null)
			{
				Initialize();
			}

			if (m_mgr != null)
			{
				return m_mgr.GetString(strCode);
			}
			else
			{
				return "";
			}
		}
	}
}

using System.Resources;
using System.Globalization;
using System.Threading;		// For getting the culture
using System.Reflection;

namespace Drarovio.ScanApp.Utility
{
	/// <summary>
	/// Looks up localized strings from the string resources.
	/// </summary>
	public class StringResourceManager
	{
		private static ResourceManager m_mgr = null;
		private static CultureInfo m_culture = null;
		private static string GlobalModuleString = "Info.DRAROVIO.GlobalName";                              
		private static string DRAROVIO_StringResourceBaseName = "Drarovio.ScanApp.Resources.StringResources";

		public StringResourceManager()
		{						
		}

		public static void Initialize()
		{
			refresh();
			// The UI culture is captured here but lookups pass no culture, so each call uses the
			// calling thread's current UI culture.
			m_culture = Thread.CurrentThread.CurrentUICulture;
		}

		// Default string resource (dll) name is a constant from the application
		public static void refresh()
		{
			m_mgr = new ResourceManager( DRAROVIO_StringResourceBaseName, Assembly.GetExecutingAssembly());
		}

		// Function to wrap string resource manager that retrieves strings
		// in the correct language as defined by the application's language configuration.
		public static string getString(string strCode)
		{
			// Lazy start: the first lookup builds the manager if Initialize was never called.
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
				// Returns an empty string rather than null when no manager exists.
				return "";
			}
		}
		
		public static string getGlobalModuleString()
		{
			if (m_mgr == null)
			{
				Initialize();
			}

			if (m_mgr != null)
			{
				return m_mgr.GetString(GlobalModuleString);
			}
			else
			{
				// Falls back to "DRAROVIO" as the module name when no manager exists.
				return "DRAROVIO";
			}
		}
	}
}

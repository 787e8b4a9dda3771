/*
 * Looks up localized text from the assembly's embedded string resources through one lazily
 * created, shared ResourceManager, with static getters that initialize it on first use.
 */
using System.Text;
using System.Resources;
using System.Threading;
using System.Reflection;
using System.Globalization;

namespace DRAROVIOUpdateManager
{
	public class StringResourceManager
	{
		private static ResourceManager m_mgr = null;
		private static CultureInfo m_culture = null;

		private static string GlobalModuleString = "Info.DRAROVIOUpdateManager.GlobalName";

		private static string DRAROVIOUpdateManager_StringResourceBaseName = "DRAROVIOUpdateManager.Resources.StringResources";

		public StringResourceManager()
		{
		}

		public static CultureInfo Culture
		{
			get
			{
				return m_culture;
			}
		}

		/// <summary>
		/// The manager is created before the current UI culture is captured, so Culture stays null
		/// until the first Initialize call.
		/// </summary>
		public static void Initialize()
		{
			refresh();

			m_culture = Thread.CurrentThread.CurrentUICulture;
		}

		/// <summary>
		/// Each call replaces the shared manager but leaves the captured culture unchanged.
		/// </summary>
		public static void refresh()
		{
			m_mgr = new ResourceManager(DRAROVIOUpdateManager_StringResourceBaseName,
				Assembly.GetExecutingAssembly());
		}

		public static string getString(string strCode)
		{
			string theString = null;

			if (m_mgr == null)
				Initialize();

			if (m_mgr != null)
			{
				theString = m_mgr.GetString(strCode);
				// A missing key falls back to a generic error text, and then to an empty string.
				if (theString == null)
				{
					theString = m_mgr.GetString("Error.StringResourceManager.CantFindString");
				}
			}

			if (theString == null)
				theString = "";

			return theString;
		}

		public static string getGlobalModuleString()
		{
			if (m_mgr == null)
				Initialize();

			// Unlike getString, a missing key here returns null rather than a fallback.
			if (m_mgr != null)
				return m_mgr.GetString(GlobalModuleString);
			else
				return "DRAROVIOUpdateManager";
		}
	}
}

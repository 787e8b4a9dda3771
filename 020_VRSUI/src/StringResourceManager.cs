/*
 * Looks up localized text from the assembly's embedded string resources through one shared
 * ResourceManager, which the lookup methods create on first use if Initialize has not already run.
 * Lookups pass no culture, so each one resolves against the calling thread's current UI culture at
 * the time of the call.
 */
using System.Text;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.Threading;

namespace VRSUI
{
    public class StringResourceManager
    {
        public StringResourceManager()
		{
		}


        public static void Initialize()
		{
            // The manager is built before the culture is captured, so the null checks in the
            // lookup methods are satisfied right after this call.
            refresh();
            m_culture = Thread.CurrentThread.CurrentUICulture;
		}

        public static void refresh()
        {
            // Each call replaces the shared manager, so every later lookup goes through the newly
            // created instance.
            m_mgr = new ResourceManager(DRAROVIO_StringResourceBaseName, Assembly.GetExecutingAssembly());
        }

		public static string getString(string strCode)
		{
			if (m_mgr == null)
			{
				Initialize();
			}
			if (m_mgr != null)
				return m_mgr.GetString(strCode);
			else
				return "";
		}

        public static string getGlobalModuleString()
        {
            if (m_mgr == null)
            {
                Initialize();
            }
            if (m_mgr != null)
                return m_mgr.GetString(GlobalModuleString);
            else
                return "DRAROVIO";
        }
        private static ResourceManager m_mgr = null;

        private static CultureInfo m_culture = null;

        private static string GlobalModuleString = "Info.DRAROVIO.GlobalName";
        private static string DRAROVIO_StringResourceBaseName = "VRSUI.Resources.StringResources";
    }
}

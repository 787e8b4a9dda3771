using System;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Threading;

namespace KAdminView
{
	class StringResourceManager
	{
		private static ResourceManager m_mgr = null;
		private static CultureInfo m_culture = null;
		///<summary>Initialization method to instantiate a String Resource Manager</summary>
		public static void Initialize()
		{
			// instantiate a ResourceManager the first time.
			refresh();

			// save the current culture info
			m_culture = Thread.CurrentThread.CurrentUICulture;
		}

		///<summary>Refresh method to hard-refresh the String Resource Manager</summary>
		public static void refresh()
		{
			// The base name must match the embedded resource name (namespace plus file name);
			// otherwise every lookup throws, and getString returns an empty string.
			m_mgr = new ResourceManager(StringResourceBaseName, Assembly.GetExecutingAssembly());
		}

		///<summary>Main method - this is what you call to get a string</summary>
		public static string getString(string strCode)
		{
			if(m_mgr == null)
			{
				Initialize();
			}

			if(m_mgr == null)
				return "";

			//sometimes the string isn't found!  We don't want to freeze; we just won't show a status message.
			try
			{
				// A name absent from the resources returns null rather than throwing, so callers
				// can still receive null.
				return m_mgr.GetString(strCode);
			}
			catch
			{
				return "";
			}
		}

		private static String StringResourceBaseName = "KAdminView.Resources.StringResources";

	} // StringResourceManager
}

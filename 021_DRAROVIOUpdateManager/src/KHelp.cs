/*
 * Opens a topic in the help file that sits in the running assembly's folder, with the file name
 * taken from the string resources.
 */
using System.Windows.Forms;
using DRAROVIOUpdateManager;
using System.IO;
using System.Reflection;

namespace DRAROVIOUpdateManager
{
	/// <summary>
	/// Opens topics in the application's help file.
	/// </summary>
	internal class KHelp
	{
		//help topics
		public static string HELP_TOPIC_UpdateManagerHelp  = "Connectivity_Use/DRAROVIO_Update_Manager_Dialog_Box.htm";

		public static void ShowHelp (Control parent, string strTopic)
		{
			Help.ShowHelp(parent, 
				getHelpFilePath(),  strTopic	);
		}
		private static string getHelpFilePath() 
		{
			string path="";
			// The path is built from the assembly's location, so the help file must be installed
			// next to that assembly.
			path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			path = path + @"\" +StringResourceManager.getString("Info.Doc.Help");
	
			return path;
		}
	}
}

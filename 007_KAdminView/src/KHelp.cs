/*
 * Holds help topic paths for the licensing dialogs and opens them from a help file beside the
 * running assembly; the help file's name comes from a string resource.
 */
using System.Windows.Forms;
using System.Reflection;
using System.IO;

namespace KAdminView
{
	/// <summary>
	/// The topic fields are static initializers built from CON_USE in declaration order, so
	/// assigning CON_USE later leaves the topic strings that were already computed unchanged.
	/// </summary>
	internal class KHelp
	{
		// main connectivity window
		public static string CON_USE = "Connectivity_Use/";

		// registration dialog
		public static string HELP_TOPIC_RegistrationHelp = CON_USE + "Registering_a_DRAROVIO_Basic_License.htm";
		// no internet connection window
		public static string HELP_TOPIC_RegisterNoConnectionHelp = CON_USE + "Register_-_No_Internet_Connection_Dialog_Box.htm";
		// activation dialog
		public static string HELP_TOPIC_ActivateHelp = CON_USE + "Activating_DRAROVIO.htm";
		// no internet connection window
		public static string HELP_TOPIC_ActivateNoConnectionHelp = CON_USE + "Activate_-_No_Internet_Connection_Dialog_Box.htm";
		// deactivation dialog
		public static string HELP_TOPIC_DeactivateHelp = CON_USE + "Deactivate_DRAROVIO_Dialog_Box.htm";
		// no internet connection window
		public static string HELP_TOPIC_DeactivateNoConnectionHelp = CON_USE + "Deactivate_-_No_Internet_Connection_Dialog_Box.htm";
		// product identification info page
		public static string HELP_TOPIC_ProductIdentInfo = CON_USE + "Product_Identification.htm";
		// license info page
		public static string HELP_TOPIC_GetLicenseCodeInfo = CON_USE + "Activating_DRAROVIO.htm#License";
		// Buy window
		public static string HELP_TOPIC_BuyHelp = CON_USE + "Buy_DRAROVIO_Dialog_Box.htm";

		// Upgrade window
		public static string HELP_TOPIC_UpgradeHelp = CON_USE + "Upgrading_DRAROVIO.htm";
		public static void ShowHelp(Control parent, string strTopic)
		{
			// The topic string is passed as the keyword argument of Help.ShowHelp, and the help
			// file path is rebuilt on every call.
			Help.ShowHelp(parent, getHelpFilePath(), strTopic);
		}
		private static string getHelpFilePath()
		{
			string strHelpPath = "";
			// Uses the executing assembly's directory rather than the working directory, so the
			// help file must sit next to this assembly.
			strHelpPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			// Joined with a literal backslash, so the resource string must give only a file name
			// relative to that directory.
			strHelpPath = strHelpPath + "\\" + StringResourceManager.getString("Info.Doc.Help");
			return strHelpPath;
		}
	}
}

/*
 * Locates a help document next to the application and shows it to the user. The file name comes
 * from a string resource, chosen by the RunFromAscent flag, and is resolved against the folder
 * above the executing assembly. One ShowHelp overload checks that the file exists and opens it
 * through the WinForms Help class at a given topic. The other starts the file through the shell
 * and reports any failure in a message box.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;

namespace ScannerConfigUI
{
	/// <summary>
	/// Summary description for ScannerConfigHelp.
	/// </summary>
	internal class ScannerConfigHelp
	{
		private const uint HH_DISPLAY_TOPIC           = 0x00000000;

		/// <summary> Indicates to HH close all win code</summary>
		private const uint HH_CLOSE_ALL               = 0x00000012;

		/// <summary>
		/// Wraps the public static field c_RunFromAscent, so setting either one changes which help
		/// resource getHelpFilePath resolves.
		/// </summary>
		public static bool RunFromAscent { get { return c_RunFromAscent; } 
											set { c_RunFromAscent = value; } }

		/// <summary>
		/// Constructor for ScannerConfigHelp
		/// </summary>
		public ScannerConfigHelp()
		{

		}

		// Show help easy.
    public static void ShowHelp(System.Windows.Forms.Control parent, string strTopic)
	{
		// If the file is missing, this overload shows an error that names the path and opens
		// nothing.
		string strFilePath=getHelpFilePath();
		if(!File.Exists(strFilePath))
		{
			string strMsg = string.Format(StringResourceManager.getString("Error.Help.File.Not.Found"), strFilePath);
			MessageBox.Show( strMsg, StringResourceManager.getString("DialogTitle.Help.File.Not.Found"),  
				MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		else
		{
			// The topic is passed as the keyword argument of Help.ShowHelp for the given parent
			// control.
			Help.ShowHelp(parent, strFilePath, strTopic);
		}
	
	} // end "ShowHelp"



	// Show help tough.
	public static void ShowHelp()
	{
		string strFilePath=getHelpFilePath();
		// With UseShellExecute set, the file opens in whatever application the shell associates
		// with its extension. There is no existence check in this overload; any failure surfaces
		// as an exception in the catch below.
		ProcessStartInfo proc = new ProcessStartInfo(strFilePath);
		proc.UseShellExecute = true;
		try {
			Process.Start(proc); 
		}
		catch( System.Exception ex )
		{
			// The resource string is used as a format with the path as {0} and the exception
			// message as {1}.
			string sErrMsg = StringResourceManager.getString("Error.Scanner.Config.File.Display.Failed");
			string sFullErrMsg = string.Format( sErrMsg, strFilePath, ex.Message );

			MessageBox.Show(sFullErrMsg, StringResourceManager.getString("DialogTitle.Error.Occurred"),
						MessageBoxButtons.OK, MessageBoxIcon.Error );	
		}

	} // end "ShowHelp"
	

	public static string getHelpFilePath()
	{
		if (c_RunFromAscent)
			return getDocumentPath("Info.Ascent.Doc.Help");
		else
			return getDocumentPath("Info.Doc.Help");
	} // end "getHelpFilePath"

	private static string getDocumentPath(string strDocumentId)
	{
		string strPath = "";

		// For example, an assembly at C:\App\bin\Debug\X.dll gives C:\App\bin\Debug here.
		strPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

		// Moves up one level, giving C:\App\bin. If that folder name ends in "bin" (the check is
		// case-sensitive), the next step moves up again to C:\App.
		strPath = Path.GetDirectoryName(strPath);
		if (strPath.EndsWith("bin") )
			strPath = Path.GetDirectoryName(strPath);

		// The resource value is appended as a path relative to that folder, so it may itself
		// contain subfolders.
		strPath = strPath+"\\"+StringResourceManager.getString(strDocumentId);

		return strPath;
	} // end "getDocumentPath"

	/// <summary>
	/// Starts as false, so the non-Ascent help document is used unless a caller sets the flag.
	/// </summary>
	public static bool c_RunFromAscent = false;
	}
}

/*
 * Opens the help file and other documents that sit one directory above the running assembly.
 * ShowHelp starts hh.exe on the help file, optionally at a topic, and keeps the started process ID
 * in static state so the next call first asks that viewer to close. CloseHelp instead calls a
 * native export, and ShowDocument hands a path to the shell's associated program.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.IO;

namespace VRSUI
{
	class DRAROVIOHelp
	{
    public static string HELP_TOPIC_DRAROVIOHelp = "Welcome_to_DRAROVIO.htm";

		const uint HH_DISPLAY_TOPIC = 0x0;
		const uint HH_CLOSE_ALL     = 0x12;    // close all windows opened with hhctrl.ocx

    
    /// <summary>
    /// Zero means no viewer has been started yet; it is only replaced when Start succeeds.
    /// </summary>
    private static int m_helpProcessID = 0;


    [DllImport("KAdminServices.dll")]
    private static extern int KAdminServics_HtmlHelp(int hWndMain, string strHelpFile,  uint uCommand, string strTopic);


    public static void ShowHelp (Control parent, string strTopic)
    {
      string strHelpFile = getHelpFilePath();

			// getDocumentPath always inserts a backslash, so nIndex is never -1 here.
			int nIndex = strHelpFile.LastIndexOf('\\');
      String strHelpdir = strHelpFile.Substring(0, nIndex);

      if (m_helpProcessID != 0)
      {
        try
        {
          System.Diagnostics.Process process = System.Diagnostics.Process.GetProcessById(m_helpProcessID);
          // The "hh" name check keeps an unrelated process that now holds a reused ID from being
          // closed; a missing process throws and is ignored.
          if ((process.Id == m_helpProcessID) && (process.ProcessName.ToLower().Equals ("hh")))
          {
            process.CloseMainWindow ();
          }
        }
        catch (Exception)
        {
          // Do nothing special
        }
      }
			System.Diagnostics.Process hhProcess = new System.Diagnostics.Process();
			hhProcess.StartInfo.FileName = "hh.exe";
      hhProcess.StartInfo.WindowStyle = ProcessWindowStyle.Normal;

      string strT = "";
      if (strTopic.Length > 0)
      {
        // For topic "Welcome_to_DRAROVIO.htm" the arguments become "<helpfile>::/Welcome_to_DRAROVIO.htm";
        // an empty topic opens the file at its default page.
        strT = "::/" + strTopic;
      }
			hhProcess.StartInfo.Arguments = strHelpFile + strT;
			hhProcess.StartInfo.WorkingDirectory = strHelpdir;

			hhProcess.StartInfo.WindowStyle = ProcessWindowStyle.Normal;

      if (hhProcess.Start())
        m_helpProcessID = hhProcess.Id;

    }

    public static void CloseHelp ()
    {
      KAdminServics_HtmlHelp (0, null, HH_CLOSE_ALL, null);
    }

    public static void ShowDocument (string strDocumentId)
    {
      string strFilePath = getDocumentPath (strDocumentId);

      //
      // Open file with program associated with its type
      //
      ProcessStartInfo info = new ProcessStartInfo (strFilePath);
      info.UseShellExecute = true;

      try
      {
        System.Diagnostics.Process.Start(info);
      }
      catch (Exception exc)
      {
        string strError = StringResourceManager.getString ("Error.VRSUI.FileDisplayFailed");
        string strErrorMsg = String.Format (strError, strFilePath, exc.Message);
        // The resource text receives the file path as {0} and the exception message as {1}.
        MessageBox.Show (strErrorMsg, StringResourceManager.getString ("Info.VRSUI.ErrorCaption"));
      }
    }

		public static string getHelpFilePath ()
    {
      return getDocumentPath ("Info.Doc.Help");
    }
    
    private static string getDocumentPath (string strDocumentId)
    {
      string strPath = "";

      strPath = Path.GetDirectoryName (Assembly.GetExecutingAssembly().Location);
      // The second call climbs one level, e.g. "C:\App\bin\x.dll" gives "C:\App\bin" and then
      // "C:\App", before the resource file name is appended.
      strPath = Path.GetDirectoryName (strPath);
      strPath = strPath + "\\" + StringResourceManager.getString (strDocumentId);

      return strPath;
    }
    
	}
}

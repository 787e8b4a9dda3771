using System.Reflection;
using System.Runtime.InteropServices;
using System;
using Drarovio.ScanApp.Library;

namespace Drarovio.ScanApp.Viewer
{
    public class DRAROVIOHelp
    {
        //The following are some constants that Microsoft provides to
        //use the HTML help OCX.  Refer to Microsoft.com for a more in-depth explanation.
        const uint HH_DISPLAY_TOPIC = 0x0000;
        const uint HH_CLOSE_ALL = 0x0012;

        /// <summary>
        /// The default help topic.
        /// </summary>
        public static String HELP_TOPIC_DRAROVIOHelp = "Welcome_to_DRAROVIO.htm";
        /// <summary>
        /// Opens the Microsoft HTML Help Viewer and loads the product help file at the specified topic.
        /// Any help window previously opened by this class is closed first.
        /// </summary>
        /// <param name="parent">Not used.</param>
        /// <param name="strTopic">The topic to show; an empty string shows the default page.</param>
        public static void ShowHelp(System.Windows.Forms.Control parent, String strTopic)
        {
            String strHelpChm = GetHelpFilePath();
            // Assumes the path contains a backslash; GetDocumentPath always inserts one, so the
            // index is never -1 here.
            int iFileNameStart = strHelpChm.LastIndexOf('\\');
            String strHelpDir = strHelpChm.Substring(0, iFileNameStart);

            // Zero means no help window has been started yet by this class, so there is nothing to
            // close.
            if (m_helpProcessID != 0)
            {
                try
                {
                    System.Diagnostics.Process hh = System.Diagnostics.Process.GetProcessById(m_helpProcessID);
                    // The Id check and the "hh" name test guard against the saved Id having been
                    // reused by an unrelated process after the earlier help window exited; only a
                    // process running hh.exe is asked to close.
                    if (hh.Id == m_helpProcessID && hh.ProcessName.ToLower().Equals("hh"))
                    {
                        // CloseMainWindow only posts a close request to the main window and does
                        // not wait or kill the process, so the new viewer may start before the old
                        // one has gone.
                        hh.CloseMainWindow(); // just close the old window
                    }
                }
                catch (Exception)
                {
                    // Swallow exceptions - the previous help window may no longer exist.
                }
            }

            System.Diagnostics.Process drarovioHelp = new System.Diagnostics.Process();
            drarovioHelp.StartInfo.FileName = "hh.exe";
            drarovioHelp.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;

            String strParameter = "";
            // A null topic throws here; callers must pass an empty string to get the default page.
            if (strTopic.Length > 0)
            {
                // The "::/" separator addresses a topic inside the compiled help file, e.g.
                // "Help.chm::/Welcome_to_DRAROVIO.htm".
                strParameter = "::/" + strTopic;
            }
            drarovioHelp.StartInfo.Arguments = strHelpChm + strParameter;
            drarovioHelp.StartInfo.WorkingDirectory = strHelpDir;
            drarovioHelp.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
            // The Id is stored only when a new process was actually started, so a failed start
            // keeps the previous Id.
            if (drarovioHelp.Start())
            {
                // Remember this process
                m_helpProcessID = drarovioHelp.Id;
            }

        }

        /// <summary>
        /// This is a special funky kadmin service that causes the HTML Help control to close.
        /// </summary>
        /// <param name="hWndMain"></param>
        /// <param name="strHelpFile"></param>
        /// <param name="uCommand"></param>
        /// <param name="strTopic"></param>
        /// <returns></returns>
        [DllImport("KAdminServices.dll" , EntryPoint="KAdminServics_HtmlHelp")]
        static extern Int32 KAdminServics_HtmlHelp(Int32 hWndMain, string strHelpFile, UInt32 uCommand, string strTopic);

        /// <summary>
        /// Closes the HTML Help viewer if it is open.
        /// </summary>
        public static void CloseHelp()
        {
            // A zero window handle with null file and topic asks the help control to close every
            // help window, not only the one this class started.
            KAdminServics_HtmlHelp(0, null, HH_CLOSE_ALL, null);
        }
        /// <summary>
        /// Displays the contents of a Document in its default viewer (as described by the Operating System.)
        /// </summary>
        /// <param name="strDocumentId"></param>
        public static void ShowDocument(String strDocumentId)
        {
            String strDocumentPath = GetDocumentPath(strDocumentId);
            System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo(strDocumentPath);
            // Shell execution lets the operating system choose the viewer from the file's
            // association.
            psi.UseShellExecute = true;
            try
            {
                System.Diagnostics.Process.Start(psi);
            }
            catch (Exception ex)
            {
                String strErrorMessage = "VRSUI-0401 Unable to display file: '{0}'\nThe system reported the following error: '{1}'";
                String strMsg = System.String.Format(strErrorMessage, strDocumentPath, ex.Message);
                System.Windows.Forms.MessageBox.Show(strMsg, "Error Occurred");
            }

        }
        /// <summary>
        /// Returns the complete path to the product help file.
        /// </summary>
        /// <returns></returns>
        public static String GetHelpFilePath()
        {
            return GetDocumentPath(Drarovio.ScanApp.Library.Properties.Resources.Info_Doc_Help);
        }
        /// <summary>
        /// Returns the complete path to a document located in the parent of the application directory.
        /// </summary>
        /// <param name="strDocumentId"></param>
        /// <returns></returns>
        private static String GetDocumentPath(String strDocumentId)
        {
            String strResult = "";
            strResult = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // Taking the directory name twice steps up from the assembly file to its folder and
            // then to that folder's parent.
            strResult = System.IO.Path.GetDirectoryName(strResult);  // Retrieve the parent of the application directory
            strResult = strResult + "\\" + strDocumentId;            // Add the document file name to the directory
            return strResult;
        }   
        
        /// <summary>
        /// Process Id of the last help viewer started by ShowHelp; shared by all callers.
        /// </summary>
        private static int m_helpProcessID = 0 ;
    }
}

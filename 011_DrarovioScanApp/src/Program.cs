/*
 * Starts the scan application. It refuses to run when another process with the same name exists or
 * when ToolkitManager.DrarovioActive reports true. Otherwise it installs global exception handlers
 * and runs a ScanApplicationContext built from the command-line arguments. On refusal, Shutdown
 * parses the arguments to find the output directory, writes the message into the canceled-text
 * file there and shows it. EventLogger is closed on every exit path.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using Drarovio.ScanApp.Library.Properties;
using Drarovio.ScanApp.Library;
using Kofax.Eclipse.Toolkit;
using Drarovio.ScanApp.Utility;
using System.Diagnostics;
using System.IO;

namespace Drarovio.ScanApp
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Set before any resource string is read, so every message below uses the user's UI
            // culture.
            Resources.Culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                if (! VerifySingleInstance())
                {
                    Shutdown(args, Resources.ScanApp_DRAROVIOProAlreadyRunning);
                }
                else if (ToolkitManager.DrarovioActive())
                {
                    Shutdown(args, Resources.ScanApp_AnotherDrarovioApplicationActive);
                }
                else 
                {
                    // Both handlers are attached only on the path that runs the message loop; the
                    // refusal paths rely on the surrounding catch.
                    Application.ThreadException += new ThreadExceptionEventHandler(OnThreadException);
                    AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(OnCurrentDomainUnhandledException);
                    
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    // The constructor may already start and finish its task; if it has, Terminated
                    // is true and the message loop is not entered.
                    ScanApplicationContext context = new ScanApplicationContext(args);
                    if (! context.Terminated)
                    {
                        Application.Run(context);
                    }
                }
            }
            catch (Exception e)
            {
                // When there is an inner exception, both messages are joined, e.g. "A : B";
                // otherwise only the outer message is shown.
                String displayMessage = (e.InnerException == null) ? e.Message : e.Message + " : "
                                        + e.InnerException.Message;
                MessageBox.Show(displayMessage, Resources.DRAROVIO_DRAROVIOProfessionalScan);
            }
            finally
            {
                EventLogger.Close();
            }
        }

        private static void Shutdown(String[] args, String userMessage)
        {
            // The arguments are parsed here because no ScanApplicationContext exists on the
            // refusal paths, so the options singleton may not exist yet.
            AppStartupOptions.CreateSingletonInstance(new CommandLineParser(args));

            FileSystem.DirectoryCreate(AppStartupOptions.Instance.OutputDirectory);
            File.WriteAllText(Path.Combine(AppStartupOptions.Instance.OutputDirectory
                                           , Configuration.CanceledTextFile)
                                           , userMessage);
            MessageBox.Show(userMessage, Resources.DRAROVIO_DRAROVIOProfessionalScan);  
        }

        private static bool VerifySingleInstance()
        {
            Int32 count = 0;
            Process thisProcess = Process.GetCurrentProcess();
            Process[] processes = Process.GetProcesses();
            foreach (Process process in processes)
            {
                try
                {
                    // The current process matches its own name, so one match is expected; a second
                    // match, as with two running copies, makes count 2 and returns false at once.
                    if (process.ProcessName.Equals(thisProcess.ProcessName))
                    {
                        count += 1;
                        if (count > 1) return false;
                    }
                }
                catch (InvalidOperationException)
                {
                    // A process that ended meanwhile is not counted.
                }
            }
            return true;
        }

        #region Exception Handling

        private static void OnThreadException(object sender, ThreadExceptionEventArgs t)
        {
            ExceptionMsg(t.Exception.ToString());
            // After the report, the message loop on this thread is ended.
            Application.ExitThread();
        }

        private static void OnCurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            ExceptionMsg(e.ExceptionObject.ToString());
            Application.ExitThread();
        }

        private static void ExceptionMsg(String msg)
        {
            MessageBox.Show(null, msg, Resources.DRAROVIO_DRAROVIOProfessionalScan );  
        }

        #endregion
    }
}

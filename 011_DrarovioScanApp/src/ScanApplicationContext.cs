/*
 * Holds the application's lifetime. Construction initializes the toolkit, builds the startup
 * options from the arguments and starts one task chosen by the UI mode: a headless ScanDialog, or
 * a ViewerAdapter scan with or without preview. Each task is given OnApplicationTaskTerminated,
 * which ends the message loop and sets Terminated. Program checks that flag to skip
 * Application.Run when the task has already ended. The toolkit is terminated when the application
 * exits.
 */
using System;
using System.Windows.Forms;
using Kofax.Eclipse.Toolkit;
using Drarovio.ScanApp.Library;
using Drarovio.ScanApp.Dialog;
using Drarovio.ScanApp.ViewerFacade;

namespace Drarovio.ScanApp
{
    public class ScanApplicationContext : ApplicationContext
    {
        public class Win32
        {
            [System.Runtime.InteropServices.DllImport("kernel32.dll")]
            public static extern bool AttachConsole(uint dwProcessId);

            [System.Runtime.InteropServices.DllImport("kernel32.dll")]
            public static extern bool FreeConsole();
        }

        private bool m_Terminated = false;

        /// <summary>
        /// Do not allow parameterless construction.
        /// </summary>
        protected ScanApplicationContext() { }

        public ScanApplicationContext(string[] args)
        {
            // The toolkit is initialized before any mode starts, and the ApplicationExit handler
            // registered below pairs it with TerminateToolkit.
            ToolkitManager.InitializeToolkit();
            AppStartupOptions.CreateSingletonInstance(new CommandLineParser(args));
            Application.ApplicationExit += new EventHandler(OnApplicationExit);
            // A mode other than these three starts no task, so nothing calls
            // OnApplicationTaskTerminated.
            if (AppStartupOptions.Instance.StartupUIMode == AppStartupOptions.UIMode.Headless)
            {
                ScanDialog scanDialog = new ScanDialog(new EventHandler(OnApplicationTaskTerminated),
                                                       AppStartupOptions.Instance);
                scanDialog.Show();
            }
            else if (AppStartupOptions.Instance.StartupUIMode == AppStartupOptions.UIMode.InteractiveViewMode)
            {
                ViewerAdapter viewerAdapter = new ViewerAdapter(new ScanTaskParameters(AppStartupOptions.Instance,
                                                                                       true));
                viewerAdapter.StartScan(new EventHandler(OnApplicationTaskTerminated));
            }
            else if (AppStartupOptions.Instance.StartupUIMode == AppStartupOptions.UIMode.PreviewViewMode)
            {
                ViewerAdapter viewerAdapter = new ViewerAdapter(new ScanTaskParameters(AppStartupOptions.Instance,
                                                                                       true));
                viewerAdapter.StartScanWithPreview(new EventHandler(OnApplicationTaskTerminated));
            }
        }

        public Boolean Terminated
        {
            get
            {
                return m_Terminated;
            }
        }

        void OnApplicationTaskTerminated(Object sender, EventArgs e)
        {
            // ExitThread is called before the flag is set; Main reads the flag only after the
            // constructor returns.
            ExitThread();
            m_Terminated = true;
        }

        void OnApplicationExit(Object sender, EventArgs e)
        {
            ToolkitManager.TerminateToolkit();
        }
    }
}

/*
 * Turns command-line switches into startup settings held in one process-wide instance: output
 * directory, attachment name, UI mode, the single-page, link-option and simulated-scan flags, and
 * a requested profile. CreateSingletonInstance must run before anything reads Instance. On first
 * use Instance builds a default instance from an empty argument list, and any later
 * CreateSingletonInstance call then throws. The constructor reads every switch once. Only Profile
 * and AttachmentName have setters to replace their values afterward.
 */
using System;
using Drarovio.ScanApp.Utility;

namespace Drarovio.ScanApp.Library
{
    public class AppStartupOptions
    {
        private static AppStartupOptions m_AppStartupOptions;

        /// <summary>
        /// Throws on a second call, and also after Instance has already built its default, since
        /// both leave the static field set.
        /// </summary>
        public static void CreateSingletonInstance(CommandLineParser clp)
        {
            if (m_AppStartupOptions != null)
            {
                throw new Exception("Attempted to create AppStartupOptions Singleton multiple times.");
            }
            m_AppStartupOptions = new AppStartupOptions(clp);
        }

        public static AppStartupOptions Instance
        {
            get
            {
                if (m_AppStartupOptions == null)
                {
                    // With an empty argument list every option takes the fallback chosen in the
                    // constructor, so a default instance is built instead of failing.
                    m_AppStartupOptions = new AppStartupOptions(new CommandLineParser(new string[0]));
                }
                return m_AppStartupOptions;
            }
        }

        /// <summary>
        /// The scan application names the same modes Headless (with the scan dialog),
        /// InteractiveViewMode (/S, no dialog) and PreviewViewMode (/V).
        /// </summary>
        public enum UIMode { ScanDialog, NoScanDialog, PreviewNoScanDialog, Headless = ScanDialog, InteractiveViewMode = NoScanDialog, PreviewViewMode = PreviewNoScanDialog }

        private string m_OutputDirectory = string.Empty;
        /// <summary>
        /// Stays at the enum default, ScanDialog, unless the S or V switch is given as 1.
        /// </summary>
        private UIMode m_StartupUIMode;
        private string m_AttachmentName = string.Empty;
        private bool m_SinglePageScan;
        private bool m_SuppressInsertAsLinkOption;
        private Profile m_Profile;
        private bool m_SimulateScanning;
        private CommandLineParser m_clp;

        /// <summary>
        /// Leaves every field at its initializer value, with m_Profile and m_clp null; only derived
        /// classes can call it.
        /// </summary>
        protected AppStartupOptions() {}

        protected AppStartupOptions(CommandLineParser clp)
        {
            m_clp = clp;
            
            // Most switches are looked up first in upper case, then in lower case; a null from the
            // parser is taken as the switch being absent.
            m_OutputDirectory = clp["O"];
            if (m_OutputDirectory == null)
            {
                m_OutputDirectory = clp["o"];
            }
            if (m_OutputDirectory == null)
            {
                // Used only when neither O nor o is supplied.
                m_OutputDirectory = @"C:\drarovio.scanapp.output";
            }

            m_AttachmentName = clp["A"];
            if (m_AttachmentName == null)
            {
                // Can remain null when neither A nor a is given; ScanTaskParameters then falls
                // back to the last attachment name stored in the registry.
                m_AttachmentName = clp["a"];
            }
            if (m_clp["S"] == "1" || m_clp["s"] == "1")
            {
                m_StartupUIMode = UIMode.NoScanDialog;
            }
            // Checked after S, so when both S and V are 1 the preview mode wins.
            if (m_clp["V"] == "1" || m_clp["v"] == "1")
            {
                m_StartupUIMode = UIMode.PreviewNoScanDialog;
            }
            // The 1 and X switches are matched in one case only, and like the others only the
            // exact value "1" turns them on; any other value leaves the flag false.
            if (m_clp["1"] == "1")
            {
                m_SinglePageScan = true;
            }
            if (m_clp["X"] == "1")
            {
                m_SuppressInsertAsLinkOption = true;
            }
            if (m_clp["F"] == "1" || m_clp["f"] == "1")
            {
                m_SimulateScanning = true;
            }            
            this.m_Profile = Library.Profile.ExistingFromName(clp["P"]); 
        }
        // -------------------------------------------------------
        public override string  ToString()
        {
            return string.Format ("OutputDirectory={0} UIMode={1} RequestedProfile={2}",
                    m_OutputDirectory,
                    m_StartupUIMode,
                    m_Profile == null ? "<none>": m_Profile.ToString());
        }
        // -------------------------------------------------------
        public string OutputDirectory
        {
            get 
            { 
                return m_OutputDirectory; 
            }
        }
        // -------------------------------------------------------
        public UIMode StartupUIMode
        {
            get 
            { 
                return m_StartupUIMode; 
            }
        }
        // -------------------------------------------------------
        public Profile Profile
        {
            get
            {
                return m_Profile;
            }
            set
            {
                m_Profile = value;
            }
        }
        // -------------------------------------------------------
        public bool SinglePageScan
        {
            get 
            { 
                return m_SinglePageScan; 
            }
        }
        // ------------------------------------------------------------
        public bool SuppressInsertAsLinkOption 
        {
            get
            {
                return m_SuppressInsertAsLinkOption;
            }
        }       
        // -------------------------------------------------------
        public string AttachmentName
        {
            get
            {
                return m_AttachmentName;
            }
            set
            {
                m_AttachmentName = value;
            }
        }
        // ------------------------------------------------------------
        public bool SimulateScanning
        {
            get
            {
                return m_SimulateScanning;
            }
        }
    }   
}

using Drarovio.ScanApp.Library;

namespace Drarovio.ScanApp.Admin
{
    /// <summary>
    /// Add-in with no registry effect: its enabled state lives only in this instance and is lost
    /// when the object goes away.
    /// </summary>
    class NUnitAddIn : IAddIn
    {
        /// <summary>
        /// Starts false, so a new instance always reports disabled.
        /// </summary>
        private bool m_isEnabled;

        /// <summary>
        /// Returns the name of the addin.
        /// </summary>
        public string Name
        {
            get { return "NUnit GUI Add-in"; }
        }
        
        /// <summary>
        /// Returns the name of the application this addin works with.
        /// </summary>
        public string ApplicationName
        {
            get {return "NUnit GUI";}
        }
        
        /// <summary>
        /// Returns whether the corresponding application is installed.
        /// </summary>
        /// <returns>Always <c>true</c></returns>
        public bool IsApplicationInstalled()
        {
            return true;
        }

        /// <summary>
        /// Detects whether the corresponding application is currently running.
        /// </summary>
        /// <returns><c>true</c> if the application is running, otherwise <c>false</c></returns>
        /// <remarks>The running process image name is nunit-gui.exe</remarks>
        public bool IsApplicationRunning()
        {
            // The image name is turned into a process name first because the process lookup
            // matches by name without the .exe extension; an empty result means no match.
            string runningApp = AddInLibrary.GetRunningApplicationProcessName(@"nunit-gui.exe");
            return AddInLibrary.IsApplicationRunning(runningApp);
        }
        
        /// <summary>
        /// Returns whether the addin is installed.
        /// </summary>
        /// <returns>Always <c>true</c></returns>
        public bool IsInstalled()
        {
            return true;
        }
        
        /// <summary>
        /// Returns whether the application has the addin enabled.
        /// </summary>
        /// <returns><c>true</c> if the addin is enabled, otherwise <c>false</c></returns>
        public bool IsEnabled()
        {
            // Just return some state available
            return m_isEnabled;
        }
        
        /// <summary>
        /// Marks the addin as enabled.
        /// </summary>
        /// <returns>Always <c>true</c></returns>
        public bool Enable()
        {
            // Just set some state available
            m_isEnabled = true;
            return true;
        }
        
        /// <summary>
        /// Marks the addin as disabled.
        /// </summary>
        /// <returns>Always <c>true</c></returns>
        public bool Disable()
        {
            // Just unset some state available
            m_isEnabled = false;
            return true;
        }
    }
}

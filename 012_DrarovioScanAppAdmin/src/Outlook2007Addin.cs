using System;
using Microsoft.Win32;
using System.ComponentModel;
using System.IO;
using System.Security.AccessControl;
using Drarovio.ScanApp.Library;
using Drarovio.ScanApp.Library.Properties;

namespace Drarovio.ScanApp.Admin
{
    /// <summary>
    /// This class defines the stuff needed to add and remove the Outlook 2007 addin from
    /// the user's Outlook installation.
    /// </summary>
    public class Outlook2007Addin : IAddIn
    {
        #region Private members
        /// <summary>
        /// The registry key holding the CLSID for the addin in the Windows registry.
        /// </summary>
        private const string clsidRegistryKey = @"Software\Classes\DRAROVIOOutlook.AddIn\CLSID";

        /// <summary>
        /// The Outlook AddIns key is shared by every Outlook version, so enabling or disabling here
        /// affects the add-in for whichever version reads it.
        /// </summary>
        private string m_outlookAddInsRegistryKey = @"Software\Microsoft\Office\Outlook\AddIns";
        /// <summary>
        /// Same name as the COM class key under Software\Classes; the AddIns subkey must match it
        /// for Outlook to bind the entry.
        /// </summary>
        private string m_addInRegistryKey = "DRAROVIOOutlook.AddIn";

        /// <summary>
        /// Only this version-specific InstallRoot decides whether this class reports Outlook as
        /// installed.
        /// </summary>
        private static string outlookVersionRegistry = @"Software\Microsoft\Office\12.0\Outlook\InstallRoot";
        #endregion
        #region Interface methods
        /// <summary>
        /// Returns the name of the addin.
        /// </summary>
        public string Name
        {
            get { return Resources.Admin_Outlook2007addInFriendlyName; }
        }
        
        /// <summary>
        /// Returns the name of the application this addin works with.
        /// </summary>
        public string ApplicationName
        {
            get { return Resources.Admin_Outlook2007ApplicationName; }
        }
        
        /// <summary>
        /// Returns whether the corresponding application is installed.
        /// </summary>
        /// <returns><c>true</c> if the application is installed, otherwise <c>false</c></returns>
        public bool IsApplicationInstalled()
        {
            // An empty or null path means the InstallRoot entry is absent, which counts as not
            // installed.
            string applicationPath = OutlookAddInsLibrary.GetApplicationPath(
                outlookVersionRegistry);
            
            if (string.IsNullOrEmpty(applicationPath))
            {
                return false;
            }
            else
            {
                // A registry path alone is not enough; the file must still exist on disk.
                return File.Exists(applicationPath);
            }
        }
        
        /// <summary>
        /// Detects whether the corresponding application is currently running.
        /// </summary>
        /// <returns><c>true</c> if the application is running, otherwise <c>false</c></returns>
        public bool IsApplicationRunning()
        {
            return AddInLibrary.IsApplicationRunning(OutlookAddInsLibrary.ProcessName);
        }
        
        /// <summary>
        /// Returns whether the addin is installed.
        /// </summary>
        /// <returns><c>true</c> if the addin is installed, otherwise <c>false</c></returns>
        public bool IsInstalled()
        {
            // The CLSID must be registered before the file location is checked, because the
            // location is read through that same key.
            string clsId = OutlookAddInsLibrary.GetClsid(clsidRegistryKey);
            if (string.IsNullOrEmpty(clsId))
            {
                return false;
            }
            
            // Registered but with a missing assembly file still counts as not installed.
            return IsLocationValid();
        }
        
        /// <summary>
        /// Returns whether the application has the addin enabled.
        /// </summary>
        /// <returns><c>true</c> if the addin is enabled, otherwise <c>false</c></returns>
        public bool IsEnabled()
        {
            bool addinExists = false;
            
            // Any registry error is shown to the user and reported as not enabled rather than
            // thrown.
            try
            {
                // See whether the key for the addin exists in the Outlook AddIns key
                RegistryKey rk = Registry.LocalMachine.OpenSubKey(m_outlookAddInsRegistryKey);
                if (rk != null)
                {
                    RegistryKey addInKey = rk.OpenSubKey(m_addInRegistryKey);
                    // Only the presence of the subkey is tested, not its LoadBehavior value.
                    if (addInKey != null)
                    {
                        addinExists = true;
                        addInKey.Close();
                    }
                    
                    rk.Close();
                }
            }
            catch (Exception e)
            {
                AddInLibrary.ShowMessageBox(e.Message);
            }
            
            return addinExists;
        }
        
        /// <summary>
        /// Inserts the addin registry entries to enable the addin within the Outlook application.
        /// </summary>
        /// <returns><c>true</c> if the add in was enabled, otherwise <c>false</c></returns>
        public bool Enable()
        {
            bool result = false;
            
            try
            {
                // Example: "Software\Microsoft\Office\Outlook\AddIns\DRAROVIOOutlook.AddIn" under
                // HKEY_LOCAL_MACHINE.
                string subtreePath = string.Format(@"{0}\{1}",
                    m_outlookAddInsRegistryKey, m_addInRegistryKey);
                
                // Creates missing parents and keeps an existing key, so a repeated Enable just
                // rewrites the values.
                Registry.LocalMachine.CreateSubKey(subtreePath,
                    RegistryKeyPermissionCheck.ReadWriteSubTree);
                
                // Needs administrative rights; without them the exception is shown and the result
                // stays false.
                RegistryKey addInKey = Registry.LocalMachine.OpenSubKey(subtreePath,
                    RegistryKeyPermissionCheck.ReadWriteSubTree,
                    RegistryRights.FullControl);
                
                if (addInKey != null)
                {
                    // 0 = do not load when Outlook's /safe switch is used.
                    // If CommandLineSafe=0, the add-in tab and command bar button will not display when Outlook in
                    // safe mode .
                    addInKey.SetValue("CommandLineSafe", 1, RegistryValueKind.DWord);
                    
                    // 0 = Outlook does not load the add-in when it starts.
                    // 1 = Outlook should load the add-in when it starts.
                    // 2 = Operation reserved for future use.
                    // 3 = Outlook loads the add-in when it starts and each time the add-in is connected via Application.AddInInstance.Connect .
                    addInKey.SetValue("LoadBehavior", 3, RegistryValueKind.DWord);
                    addInKey.SetValue("Description", Resources.Admin_Outlook2007addInDescription, RegistryValueKind.String);
                    addInKey.SetValue("FriendlyName", Resources.Admin_Outlook2007addInFriendlyName, RegistryValueKind.String);

                    addInKey.Close();
                    // Set only after every value is written; an exception partway leaves some
                    // values written but returns false.
                    result = true;
                }
            }
            catch (Exception e)
            {
                AddInLibrary.ShowMessageBox(e.Message);
            }
            
            return result;
        }
        
        /// <summary>
        /// Removes the addin registry entries to disable the addin within the Outlook application.
        /// </summary>
        /// <returns><c>true</c> if the addin was disabled, otherwise <c>false</c></returns>
        public bool Disable()
        {
            // Removes the whole add-in subtree under the shared AddIns key.
            return OutlookAddInsLibrary.DisableAddIn(m_outlookAddInsRegistryKey, m_addInRegistryKey);
        }
        #endregion

        #region Class methods
        
        /// <summary>
        /// Returns whether the operating system location for the add-in assembly file has been
        /// defined and the file actually exists there.
        /// </summary>
        /// <returns><c>true</c> if the location exists, otherwise <c>false</c></returns>
        public static bool IsLocationValid()
        {
            // An empty location means no default value is registered under the CLSID key.
            string location = Outlook2007Addin.Location();
            if (string.IsNullOrEmpty(location))
            {
                return false;
            }
            
            return File.Exists(location);
        }
        
        /// <summary>
        /// Returns the operating system location (the path and filename) for the COM add-in
        /// assembly file.
        /// </summary>
        /// <returns>A string containing the full path and filename if it exists, else the
        /// empty string</returns>
        public static string Location()
        {
            // The empty name selects the key's default value.
            return OutlookAddInsLibrary.GetClsidValue(clsidRegistryKey, "");
        }
        
        #endregion
    }
}

using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using Microsoft.Win32;
using Drarovio.ScanApp.Library.Properties;

namespace Drarovio.ScanApp.Admin
{
    /// <summary>
    /// Library class that defines common functions used by DRAROVIO Scan App Add-ins
    /// </summary>
    public static class AddInLibrary
    {
        /// <summary>
        /// Checks whether the application with the given process name is currently running
        /// </summary>
        /// <param name="processName">The name of the process to check for</param>
        /// <returns><c>true</c> if the corresponding application is running, otherwise <c>false</c></returns>
        public static bool IsApplicationRunning(string processName)
        {
            // Checks by process name, without extension, e.g. "OUTLOOK" rather than "OUTLOOK.EXE".
            bool appIsRunning = false;

            Process[] processes = Process.GetProcessesByName(processName);
            foreach (Process p in processes)
            {
                // Exact, case-sensitive comparison on top of the lookup by name.
                if (p.ProcessName.Equals(processName))
                {
                    appIsRunning = true;
                    break;
                }
            }
            return appIsRunning;
        }

        /// <summary>
        /// Returns the running process name for the given task manager image name
        /// </summary>
        /// <param name="taskManagerImageName">The image name of the process as defined by Windows task manager</param>
        /// <returns>The running process name if it exists, otherwise the empty string</returns>
        public static string GetRunningApplicationProcessName(string taskManagerImageName)
        {
            string runningApplicationName = string.Empty;

            // Every process is scanned, so the cost grows with the number of running processes.
            Process[] processes = Process.GetProcesses();
            foreach (Process p in processes)
            {
                try
                {
                    // Reading MainModule can throw for processes that have exited or that this
                    // process cannot inspect.
                    if (p.MainModule.ModuleName.Equals(taskManagerImageName,
                        StringComparison.OrdinalIgnoreCase))
                    {
                        runningApplicationName = p.ProcessName;
                        break;
                    }
                }
                catch (Win32Exception ex)
                {
                    switch (ex.NativeErrorCode)
                    {
                        // These two codes skip the process; any other Win32 error is rethrown to
                        // the caller.
                        case unchecked((int)0x80004005): // process was terminated
                        case unchecked((int)0x00000005): // permissions don't allow access to get 
                                                         // module name
                            break;
                        default:
                            throw;
                    }
                }
                catch (InvalidOperationException)
                {
                    // Mono reports a process that was terminated meanwhile this way: skipped too.
                }
            }
            return runningApplicationName;
        }

        /// <summary>
        /// Deletes the given subkey below the given registry key if they both exist
        /// </summary>
        /// <param name="registryKey">The registry key to use</param>
        /// <param name="subKey">The subkey to apply the delete on</param>
        /// <returns><c>true</c> if the subkey did not exist or was successfully deleted if it existed,
        /// otherwise <c>false</c> if an error occurred</returns>
        internal static bool DeleteRegistrySubkey(RegistryKey registryKey,
            string subKey)
        {
            bool result = true;
            // A null key or a null subkey name counts as success, with nothing deleted.
            if (registryKey != null && subKey != null)
            {
                if (registryKey != null && registryKey.SubKeyCount > 0)
                {
                    // Names are matched without case, as the registry does.
                    string[] subKeyNames = registryKey.GetSubKeyNames();
                    foreach (string existingSubKey in subKeyNames)
                    {
                        if (existingSubKey.Equals(subKey, StringComparison.OrdinalIgnoreCase))
                        {
                            try
                            {
                                registryKey.DeleteSubKeyTree(subKey);
                            }
                            catch (Exception e)
                            {
                                // A failed delete is shown and reported as false, while the loop
                                // moves on to the remaining names.
                                ShowMessageBox(e.Message);
                                result = false;
                                continue;
                            }

                            // Stops after the first successful delete.
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Displays a message box with the given message text
        /// </summary>
        /// <param name="strMessage">The message to display</param>
        internal static void ShowMessageBox(string strMessage)
        {
            // The owner window is AddInAdminForm.tlControl, so that form must exist before any
            // error is shown.
            MessageBox.Show(AddInAdminForm.tlControl, strMessage,
                Resources.DRAROVIO_DRAROVIOProfessionalScan, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

}

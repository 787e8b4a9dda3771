/*
 * Implements IAddIn for a Windows shell context menu handler. Enabling creates a
 * m_ContextMenuHandlerName subkey, whose default value is m_contextMenuClassId, under the
 * ContextMenuHandlers keys for folders and for the directory background in HKEY_CLASSES_ROOT. It
 * then lists that class ID in the HKLM Approved shell extensions key. Disabling deletes the two
 * handler subkeys, and IsEnabled reports true only when both exist.
 */
using System;
using Microsoft.Win32;
using Drarovio.ScanApp.Library.Properties;

namespace Drarovio.ScanApp.Admin {
    internal class ShellExtensionAddIn : IAddIn {
        private const string m_contextMenuClassId = "{8297BF6E-EE34-426B-BCDB-42274450DBB7}";
        private const string m_contextMenuApprovedName = "DRAROVIO Shell Context menu extension";
        private const string m_FolderContextMenuRegistryKey = @"Folder\ShellEx\ContextMenuHandlers";
        private const string m_DirectoryBackgroundContextMenuRegistryKey = @"Directory\Background\ShellEx\ContextMenuHandlers";

        private const string m_namespaceClassId = "{6BF5C0E3-C056-4fc9-999D-46D7BA0D2D61}";
        private const string m_namespaceApprovedName = "DRAROVIO Virtual Folder extension";
        private const string m_namespaceExtensionRegistryKey =  @"Software\Microsoft\Windows\CurrentVersion\Explorer\MyComputer\NameSpace";

        private const string m_approvedShellExtensionRegistryKey = @"Software\Microsoft\Windows\CurrentVersion\Shell Extensions\Approved";

        private const string m_ContextMenuHandlerName = "DRAROVIOScanMenu";
        
        public string Name {
            get {
                return Resources.Admin_WindowsaddInFriendlyName;
            }
        }

        public string ApplicationName {
            get {
                return Resources.Admin_WindowsApplicationName;
            }
        }

        /// <summary>
        /// The shell counts as always present and never running, so AddInsManager includes this
        /// add-in in its enable checks and it never produces a running-applications result.
        /// </summary>
        public bool IsApplicationInstalled() {
            return true;
        }
        public bool IsApplicationRunning() {
            return false;
        }

        public bool IsInstalled() {
            return true;
        }

        public bool IsEnabled() {
            using (RegistryKey folderKey = Registry.ClassesRoot.OpenSubKey (m_FolderContextMenuRegistryKey + @"\" + m_ContextMenuHandlerName)) {
                using (RegistryKey backgroundKey = Registry.ClassesRoot.OpenSubKey(m_DirectoryBackgroundContextMenuRegistryKey + @"\" + m_ContextMenuHandlerName)) {
                    return folderKey != null && backgroundKey != null;
                }
            }
        }

        /// <summary>
        /// The three registry steps are chained: each runs only if the previous one succeeded, and
        /// a failure leaves earlier writes in place.
        /// </summary>
        public bool Enable() {
            bool successful = false;
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(m_FolderContextMenuRegistryKey, true)) {
                successful = AddContextMenuHandlerTo(key);
            }
            if ( successful ) {
                successful = false;
                using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(m_DirectoryBackgroundContextMenuRegistryKey, true)) {
                    successful = AddContextMenuHandlerTo(key);
                }
            }
            if ( successful ) {
                successful = false;
                try {
                    // The value name is the class ID and the data is the display name; a missing
                    // Approved key leaves the result false.
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(m_approvedShellExtensionRegistryKey, true)) {
                        if (key != null) {
                            key.SetValue(m_contextMenuClassId, m_contextMenuApprovedName);
                            successful = true;
                        }
                    }
                }
                catch ( Exception e) {
                    AddInLibrary.ShowMessageBox ( e.Message );
                }
            }
            return successful;
        }

        /// <summary>
        /// A null key, meaning the parent could not be opened for writing, yields false.
        /// CreateSubKey opens the subkey if it already exists, so enabling twice rewrites the same
        /// value.
        /// </summary>
        private bool AddContextMenuHandlerTo(RegistryKey key) {
            bool successful = false; 
            if ( key != null ) {
                try {
                    using (RegistryKey children = key.CreateSubKey( m_ContextMenuHandlerName )) {
                        if (children != null) {
                            // A null name writes the key's default value.
                            children.SetValue ( null, m_contextMenuClassId );
                            successful = true;
                        }
                    }
                }
                catch ( Exception e ) {
                    AddInLibrary.ShowMessageBox ( e.Message );
                }
            }

            return successful;

        }

        /// <summary>
        /// False for a null key; otherwise the result of AddInLibrary.DeleteRegistrySubkey.
        /// </summary>
        private bool RemoveContextMenuHandlerTo(RegistryKey key) {
            return key != null && AddInLibrary.DeleteRegistrySubkey(key, m_ContextMenuHandlerName);
        }

        /// <summary>
        /// The background handler is removed only after the folder handler was removed; the
        /// Approved value written by Enable is left in place.
        /// </summary>
        public bool Disable() {
            bool successful = false;
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(m_FolderContextMenuRegistryKey, true)) {
                successful = RemoveContextMenuHandlerTo(key);
            }
            if ( successful ) {
                using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(m_DirectoryBackgroundContextMenuRegistryKey, true)) {
                    successful = RemoveContextMenuHandlerTo(key);
                }
            }
            return successful;
        }

    }
}

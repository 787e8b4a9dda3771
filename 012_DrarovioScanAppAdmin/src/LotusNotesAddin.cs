/*
 * Implements IAddIn for a mail client that loads add-in DLLs listed on the AddinMenus line of its
 * notes.ini. The client executable is found from the Path value under the notesRegistry key in
 * HKLM, and notes.ini is taken from the same directory. The add-in DLL is located through a fixed
 * list of install registry keys and turned into a lowercase short path. That path is the token
 * written to and removed from the AddinMenus line. Enable and Disable first check the current
 * state, then rewrite the ini through a temporary file that is copied over the original.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using Microsoft.Win32;
using Drarovio.ScanApp.Library.Properties;

namespace Drarovio.ScanApp.Admin {
    public class LotusNotesAddin : IAddIn {
        /// <summary>
        /// File name of the add-in DLL, looked up inside the m_scanAppDirectory folder of each
        /// candidate install directory.
        /// </summary>
        private const string m_lotusAddinFilename = "DRAROVIO.Lotus.AddIn.dll";
        private const string m_scanAppDirectory = "Bin";
        /// <summary>
        /// Prefix of the ini line holding the comma-separated add-in list; it is matched
        /// case-insensitively at the start of a line.
        /// </summary>
        private const string m_addinMenu = "AddinMenus";
        private const string m_notesExeName = "nlnotes.exe";
        private const string m_notesIniName = "notes.ini";

        private static string notesRegistry = @"Software\Lotus\Notes";

        public string Name {
            get {
                return Resources.Admin_LotusNotesaddInFriendlyName;
            }
        }
        public string ApplicationName {
            get {
                return Resources.Admin_LotusNotesApplicationName;
            }
        }
        
        /// <summary>
        /// Installed means the executable path built from the registry exists; an empty path from
        /// GetNotesPath makes File.Exists return false.
        /// </summary>
        public bool IsApplicationInstalled() {
            string notesFullPath = GetNotesPath();
            return File.Exists(notesFullPath);
        }

        public bool IsApplicationRunning() {
            // The executable name goes through AddInLibrary.GetRunningApplicationProcessName, and
            // its result is what AddInLibrary.IsApplicationRunning checks.
            string processName = AddInLibrary.GetRunningApplicationProcessName(m_notesExeName);
            return AddInLibrary.IsApplicationRunning(processName);
        }

        /// <summary>
        /// Reported as installed unconditionally, so the IsInstalled checks in AddInsManager never
        /// skip this add-in.
        /// </summary>
        public bool IsInstalled() {
            return true;
        }

        public bool IsEnabled() {
            string notesIniFile = GetNotesIniFilePath();
            // No ini path, meaning the client was not found in the registry, counts as not enabled
            // rather than as an error.
            if (notesIniFile.Length <= 0) {
                return false;
            }
            return IsEnabled ( notesIniFile );
        }
        
        public bool Enable() {
            string notesIniFile = GetNotesIniFilePath();
            // Writes only when the DLL is not already listed, so repeated calls do not append
            // duplicate entries; returns true whether or not anything was written.
            if (notesIniFile.Length > 0 && !IsEnabled( notesIniFile ))
                Enable ( notesIniFile );
            return true;
        }
        public bool Disable() {
            string notesIniFile = GetNotesIniFilePath();
            // Removes only when the DLL is listed; a missing ini path or an absent entry still
            // returns true.
            if (notesIniFile.Length > 0 && IsEnabled( notesIniFile ))
                Disable ( notesIniFile );
            return true;
        }

        #region helpers
        /// <summary>
        /// Only the first line starting with AddinMenus is examined: its text after the first '='
        /// is split on commas, and each piece is trimmed and compared exactly, case included, with
        /// the lowercase short DLL path. Example: 'AddinMenus=a.dll, c:\progra~1\x.dll' yields the
        /// pieces 'a.dll' and 'c:\progra~1\x.dll'.
        /// </summary>
        internal static bool IsEnabled ( string notesIniFile ) {
            string shortAddInDllPath = GetShortAddInDllPath();
            using (System.IO.StreamReader notesIniReader = new System.IO.StreamReader(notesIniFile)) {
                while(!notesIniReader.EndOfStream) {
                    string line = notesIniReader.ReadLine();
                    if ( line.StartsWith( m_addinMenu, StringComparison.InvariantCultureIgnoreCase ) ) {
                        // With no '=' IndexOf gives -1, so firstPath is 0, the loop is skipped and
                        // the result is not enabled.
                        int firstPath = line.IndexOf('=') + 1;
                        while ( firstPath > 0 ) {
                            int comma = line.IndexOf(',', firstPath);
                            string currentPath = comma > 0 ? line.Substring(firstPath, comma - firstPath) : line.Substring(firstPath);
                            if ( currentPath.Trim() == shortAddInDllPath  )
                                return true;
                            // No further comma means the last piece has just been checked.
                            if ( comma <= 0 )
                                break;
                            firstPath = comma + 1;
                        }
                        // Returns after the first AddinMenus line, so later AddinMenus lines are
                        // never read.
                        return false;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Copies notes.ini line by line into a temp file and appends ',' plus the short DLL path
        /// to each AddinMenus line. When no such line exists, a new 'AddinMenus = path' line is
        /// added at the end.
        /// </summary>
        internal static void Enable ( string notesIniFile ) {
            bool found = false;
            string notesIniTempFile = Path.GetTempFileName();
            using (StreamWriter notesIni = new StreamWriter ( notesIniTempFile )) {
                using (StreamReader notesIniReader = new StreamReader ( notesIniFile ) ) {
                    while ( !notesIniReader.EndOfStream) {
                        string line = notesIniReader.ReadLine();
                        if (line.StartsWith( m_addinMenu, StringComparison.InvariantCultureIgnoreCase ) ) {
                            found = true;
                            line += ( "," + GetShortAddInDllPath ()) ;
                            notesIni.WriteLine ( line );
                        }
                        else {
                            notesIni.WriteLine ( line );
                        }
                    }
                }
                if ( !found ) {
                    notesIni.WriteLine ( m_addinMenu + " = " + GetShortAddInDllPath() );
                }
            }
            // The copy runs after both streams are disposed, so the ini is no longer open for
            // reading when it is overwritten; the temp file is removed afterwards.
            File.Copy ( notesIniTempFile, notesIniFile, true );
            File.Delete ( notesIniTempFile );
        }

        /// <summary>
        /// Cuts the short DLL path, found case-insensitively, out of each AddinMenus line. The
        /// separator that follows it goes too, or the one before it when the DLL was the last
        /// entry.
        /// </summary>
        internal static void Disable ( string notesIniFile ) {
            string shortAddInDllPath = GetShortAddInDllPath();
            bool found = false;
            string notesIniTempFile = Path.GetTempFileName();
            using (StreamWriter notesIni = new StreamWriter(notesIniTempFile)) {
                using (StreamReader notesIniReader = new StreamReader(notesIniFile)) {

                    while(!notesIniReader.EndOfStream) {
                        string line = notesIniReader.ReadLine();
                        if ( line.StartsWith(m_addinMenu, StringComparison.InvariantCultureIgnoreCase)) {
                            int itemToRemove = line.IndexOf( shortAddInDllPath, StringComparison.InvariantCultureIgnoreCase );
                            if( itemToRemove != -1 ) {
                                int itemToRemoveEnd = itemToRemove +  shortAddInDllPath.Length ;
                                string toEnd = line.Substring ( itemToRemoveEnd );
                                string fromStart = line.Substring ( 0, itemToRemove );
                                char[] chars = new char[] { ',', ' '};
                                // Example: removing 'x.dll' from 'AddinMenus=a.dll, x.dll' leaves
                                // fromStart 'AddinMenus=a.dll, ' and an empty toEnd, so the
                                // trailing ', ' is trimmed to give 'AddinMenus=a.dll'. Removing
                                // 'a.dll' instead gives 'AddinMenus=' plus 'x.dll'.
                                toEnd = toEnd.TrimStart ( chars );
                                if ( toEnd.Length == 0 )
                                    fromStart = fromStart.TrimEnd ( chars );
                                string modifiedLine = fromStart + toEnd;
                                // A line reduced to 'AddinMenus=' because the DLL was its only
                                // entry is dropped instead of being written with an empty list.
                                if ( !modifiedLine.Trim().EndsWith("=") )
                                    notesIni.WriteLine ( modifiedLine );
                                found = true;
                            }
                            else {
                                notesIni.WriteLine ( line );
                            }
                        }
                        else {
                            notesIni.WriteLine ( line );
                        }
                    }

                }
            }
            // The ini is replaced only when an entry was removed; the temp file is deleted in both
            // cases.
            if ( found )
                File.Copy ( notesIniTempFile, notesIniFile, true );
            File.Delete ( notesIniTempFile );
        }

        /// <summary>
        /// Empty when no install directory holds the DLL. Lowercasing keeps entries written by
        /// Enable in the same case that IsEnabled compares against.
        /// </summary>
        internal static string GetShortAddInDllPath() {
            string fullAddInPath = GetAppPathFromRegistry();
            if (fullAddInPath.Length <= 0)
                return string.Empty;
            return GetShortName ( fullAddInPath ).ToLower ();
        }
        internal static string GetAppPathFromRegistry() {
            // Candidate HKLM keys and value names, tried in order; the first whose directory
            // contains Bin plus the DLL file name wins.
            var registryEntries = new[] {
                new {
				        _key = @"SOFTWARE\Galtarix\Condor\", _value = "Path"
                    },
                new {
				        _key = @"SOFTWARE\Galtarix\VirtualReScan\4.2", _value = "InstallDirectory"
                    },
                new {
				        _key = @"SOFTWARE\Galtarix\VirtualReScan\4.1", _value = "InstallDirectory"
                    } };
            foreach ( var entry in registryEntries ) {
                try {
                    using (RegistryKey serverKey = Registry.LocalMachine.OpenSubKey ( entry._key )) {
                        if ( serverKey != null ) {
                            string addInPath = ( Path.Combine ( serverKey.GetValue ( entry._value ).ToString(), Path.Combine ( m_scanAppDirectory, m_lotusAddinFilename ) ));
                            if (File.Exists ( addInPath )) {
                                return addInPath;
                            }
                        }
                    }
                }
                catch (Exception e) {
                    // A failure on one key shows its message and moves on to the next candidate.
                    AddInLibrary.ShowMessageBox ( e.Message );
                }
            }
            return string.Empty;
        }

        internal static string GetShortName(string path) {

           // The short form is written into a 300-character buffer; a zero return from the API
           // means failure and yields an empty string.
           StringBuilder shortNameSb = new StringBuilder(300);
           int res = NativeMethods.GetShortPathName(path, shortNameSb, 300);
           if (res == 0)
              return string.Empty;

            return shortNameSb.ToString();

        }


        internal static string GetNotesPath() {
            try {
                using (RegistryKey notesKey = Registry.LocalMachine.OpenSubKey(notesRegistry)) {
                    if (notesKey != null) {
                        // The Path value is the install directory, and the executable name is
                        // appended to it; registry errors show a message and fall through to an
                        // empty result.
                        string notesDir = notesKey.GetValue ( "Path" ).ToString ();
                        return Path.Combine ( notesDir, m_notesExeName );
                    }
                }
            }
            catch (Exception e) {
                AddInLibrary.ShowMessageBox ( e.Message );
            }
            return string.Empty;
        }

        internal static string GetNotesIniFilePath() {
            string notesExePath = GetNotesPath();
            if ( notesExePath.Length <= 0 )
                return string.Empty;
            // notes.ini is taken from the directory of the executable.
            return Path.Combine ( Path.GetDirectoryName ( notesExePath ), m_notesIniName );
        }
        #endregion
    }
}

/*
 * Keeps user-made scan profiles as files with the .Profile extension in a shared application-data
 * folder, and remembers a few per-user choices in the registry. The path members build and create
 * that folder. The listing members find the files, sort them and turn them into names or loaded
 * Profile objects. GetProfile resolves a name by checking the built-in system profiles first and
 * only then the user files, matching without regard to case or surrounding spaces. The registry
 * members store the last used profile name, the last attachment file name and an overwrite flag as
 * strings under one key of the current user's hive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using Drarovio.ScanApp.Utility;
using Drarovio.ScanApp.Library.Properties;

namespace Drarovio.ScanApp.Library
{
    // ------------------------------------------------------------
    /// <summary>
    /// Manages user-defined profiles
    /// </summary>
    // ------------------------------------------------------------
    public class ProfileFileManager
    {

        //--------------------------------------------
        #region Constants
        public const string ProfileFileExtension = ".Profile";
        public const string ProfileFileSearchPattern = "*.Profile";


        /// <summary>
        /// Per-user key that holds all three values below; Registry.GetValue returns null when this
        /// key does not exist yet.
        /// </summary>
        const string ms_RegistryKey = "HKEY_CURRENT_USER\\SOFTWARE\\Kofax\\VirtualReScan";
        const string ms_LastOCProfile = "LastDrarovioScanAppProfile";
        const string ms_OverwriteProfile = "DrarovioScanAppOverwriteProfile";

        const string ms_LastAttachmentFilename = "LastDrarovioScanAppAttachmentFilename";

        #endregion Constants


        //--------------------------------------------
        #region Support
        static public string UserDefinedProfileDirectoryPath
        {
            // Rebuilt and passed to FileSystem.DirectoryCreate on every read, so each use of this
            // property touches the file system.
            get
            {
                string dp = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                dp = Path.Combine(dp, @"Kofax\Drarovio.ScanApp\Profiles");
                FileSystem.DirectoryCreate(dp);
                return dp;
            }
        }
        // ------------------------------------------------------
        static public string MakeUserDefinedProfileFilePath(string profileName)
        {
            // The name is used as given, so "Scan A" becomes "Scan A.Profile" in the profile
            // folder; no trimming or character checks are applied.
            return Path.Combine(UserDefinedProfileDirectoryPath, profileName + ProfileFileExtension);
        }
        #endregion Support


        //--------------------------------------------
        #region Operations

        // ------------------------------------------------------------
        /// <summary>
        /// Returns the list of user-defined profile paths.
        /// </summary>
        static public List<string> UserDefinedProfileFilePaths
        {
            get
            {
                List<string> filePaths = new List<string>();

                string[] fileNames;

                if (!Directory.Exists(UserDefinedProfileDirectoryPath))
                {
                    return filePaths;
                }
                //  Retrieve and sort the list of profiles
                fileNames = Directory.GetFiles(UserDefinedProfileDirectoryPath,
                                               ProfileFileSearchPattern);

                foreach (string fileName in fileNames)
                {
                    filePaths.Add(Path.Combine(UserDefinedProfileDirectoryPath, fileName));
                }

                // Sorted with the default string comparer, which is culture-sensitive, so the
                // order can depend on the current culture.
                filePaths.Sort();

                return filePaths;
            }
        }
        // ------------------------------------------------------------
        /// <summary>
        /// Returns the list of user-defined profile file names
        /// without file extension.
        /// </summary>
        static public List<string> UserDefinedProfileNames
        {
            get
            {
                List<string> profileNames = new List<string>();

                List<string> pathNames = UserDefinedProfileFilePaths;

                foreach (string pathName in pathNames)
                {
                    // Strips folder and extension, so a path ending in Office.Profile yields
                    // Office.
                    profileNames.Add (Path.GetFileNameWithoutExtension(pathName));
                }

                profileNames.Sort(); 

                return profileNames;
            }
        }
        // ------------------------------------------------------------
        /// <summary>
        /// The list of all user-defined profiles found in the
        /// user-defined profile directory
        /// </summary>
        static public List<Profile> UserDefinedProfiles
        {
            get
            {
                List <Profile> profiles = new List<Profile>();

                List<string> profileFilePaths = UserDefinedProfileFilePaths;

                Profile ocp;

                foreach (string profileFilePath in profileFilePaths)
                {
                    // Files for which Profile.ExistingFromFile returns null are skipped, so this
                    // list can be shorter than the file list. Each loaded user profile is marked
                    // writable.
                    ocp = Profile.ExistingFromFile(profileFilePath);

                    if (ocp != null)
                    {
                        ocp.IsReadOnly = false;
                        profiles.Add(ocp);
                    }
                }

                return profiles;
            }
        }
        // ------------------------------------------------------------
        static public string LastUsedProfileName
        {
            get
            {
                // A missing key gives null and a missing value gives the empty-string default, so
                // both read as an empty name.
                object o = Registry.GetValue (ms_RegistryKey, 
                                                 ms_LastOCProfile, 
                                                 string.Empty);
                if (o != null)
                {
                    return o.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                // Registry.SetValue creates the key if it is absent, so the first write needs no
                // setup.
                Registry.SetValue(ms_RegistryKey,
                                     ms_LastOCProfile,
                                     value);
            }
        }
        // ------------------------------------------------------------
        static public string LastAttachmentFilename
        {
            get
            {
                // Falls back to the resource default name when either the key or the value is
                // missing.
                object o = Registry.GetValue (ms_RegistryKey, 
                                                ms_LastAttachmentFilename,
                                                Resources.DRAROVIO_DefaultFileName);
                if (o != null)
                {
                    return o.ToString();
                }
                else
                {
                    return Resources.DRAROVIO_DefaultFileName;
                }
            }
            set
            {
                // An empty name stores the default name instead. The value must not be null,
                // because Equals is called on it.
                string s = value.Equals(string.Empty) 
                    ? Resources.DRAROVIO_DefaultFileName
                    : value;

                Registry.SetValue (ms_RegistryKey, 
                                     ms_LastAttachmentFilename,
                                     s);
            }
        }
        // ------------------------------------------------------------
        static public bool OverwriteProfile
        {
            set
            {
                // Written as "1" or "0" text so the getter can compare it back as a string.
                string s = string.Empty;
                if (value)
                {
                    s = "1";
                }
                else
                {
                    s = "0";
                }
                Registry.SetValue(ms_RegistryKey,
                                     ms_OverwriteProfile,
                                     s);
            }
            get
            {
                // A missing key yields null and reads as true, the same as a missing value (empty
                // default) or "1". Any other text, such as "0", reads as false.
                object o = Registry.GetValue (ms_RegistryKey, 
                                                 ms_OverwriteProfile,
                                                 string.Empty);

                if (o == null) // this should never happen
                {
                    return true;
                }

                if (o.ToString().Trim() == "" ||
                    o.ToString().Trim() == "1")
                {
                    return true;
                }

                return false;
            }
        }
        // ------------------------------------------------------------
        /// <summary>
        /// Returns the specified profile
        /// </summary>
        ///
        /// <param name="profileName">
        /// name of the system profile or
        /// name of the profile file minus the .Profile extension
        /// </param>
        static public Profile GetProfile(string profileName)
        {
            // Null or blank names return null before any lookup, which also keeps the Trim calls
            // in GetSystemProfile from seeing null.
            if (profileName == null || profileName.Trim() == string.Empty)
            {
                return null;
            }

            // System profiles are checked first, so a user file whose name matches a built-in
            // profile, in any case, is never loaded by this method.
            Profile profile = SystemProfileBuilder.GetSystemProfile(profileName);

            if (profile == null) // not found as a system profile
            {
                //
                // attempt to load as a user-defiend profile
                foreach (string p in Library.ProfileFileManager.UserDefinedProfileNames)
                {
                    // The match ignores case and outer spaces, and the file path is rebuilt from
                    // the listed name p rather than the argument, so " office " finds
                    // Office.Profile. The first match in sorted order wins.
                    if (p.Trim().ToUpper() == profileName.Trim().ToUpper())
                    {
                        profile = Library.Profile.ExistingFromFile(Path.Combine(ProfileFileManager.UserDefinedProfileDirectoryPath, 
                                                                             p + ProfileFileManager.ProfileFileExtension));
                        break;
                    }
                }
            }
            return profile;
        }
        //------------------------------------------------
        /// <summary>
        /// Returns true if the specified profile exists
        /// </summary>
        ///
        /// <param name="profileName">
        /// name of the system profile or
        /// name of the profile file minus the .Profile extension
        /// </param>
        static public bool ProfileExists(string profileName)
        {
            // Loads the whole profile to answer, so a user file for which ExistingFromFile returns
            // null counts as missing.
            return GetProfile(profileName) == null ? false : true;
        }
        // ------------------------------------------------------------
        /// <summary>
        /// Returns the user-defiend profile file name without its parent directories
        /// and minus the extension.
        /// </summary>
        static public string GetProfileName(string profilePath)
        {
            // Works on any path string; it does not check that the file exists or lies in the
            // profile folder.
            return Path.GetFileNameWithoutExtension(profilePath);
        }
        // ------------------------------------------------------------
        /// <summary>
        /// Deletes a user profile with the specified name
        /// </summary>
        ///
        /// <param name="profileName">
        /// name of the profile file minus the .Profile extension
        /// </param>
        static public void DeleteProfile(string profileName)
        {
            // Only user profiles can be removed this way, and the name is used as given, without
            // the trimming GetProfile applies.
            string profilePath = ProfileFileManager.MakeUserDefinedProfileFilePath(profileName);
            // Any error from the existence check or the delete is swallowed, so callers get no
            // signal when the file stays in place; a missing file is simply a no-op.
            try
            {
                if (File.Exists(profilePath))
                {
                    File.Delete(profilePath);
                }
            }
            catch
            {
            }
        }
        #endregion Operations

    }
}

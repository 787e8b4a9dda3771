/*
 * Represents a named scan profile that bundles command settings, scanner settings and attachment
 * options, created with fixed defaults by Init and persisted as three named sections of one text
 * file. Profiles start read-only, and SaveAs renames the profile, clears the read-only and changed
 * flags and calls Save, which writes to a path built from the name. Deserialize replaces all three
 * settings objects from a file, then forces master-image saving on and switches to a grayscale
 * master when both color modes are bi-level. The static factories look up a profile by name,
 * falling back to the last-used and then the default profile, or load one from a file path.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Kofax.Eclipse.Toolkit;
using static Kofax.Eclipse.Toolkit.ScannerSetting;
using System.IO;
using Drarovio.ScanApp.Library.Properties;
using System.Runtime.InteropServices;

namespace Drarovio.ScanApp.Library
{
    public class Profile
    {
        private const string DrarovioCmdSettingsSection = "DrarovioCmdSettings";
        private const string ScannerSettingsSection = "ScannerSettings";
        private const string AttachmentOptionsSection = "AttachmentOptions";
        public const int DraftDPI = 150;
        public const int NormalDPI = 200;
        public const int HighDPI = 300;
        /// <summary>
        /// Arguments for the Win32 GetLocaleInfo call: the system default locale and its paper-size
        /// field.
        /// </summary>
        private const uint LOCALE_SYSTEM_DEFAULT = 0x0400;
        private const uint LOCALE_IPAPERSIZE = 0x100a;
        /// <summary>
        /// Paper size codes as GetLocaleInfo reports them; GetLocalPapersize maps each one to a
        /// PaperSize.
        /// </summary>
        private const int psLetter = 1;
        private const int psLegal = 5;
        private const int psA3 = 8;
        private const int psA4 = 9;

        private string m_Name = string.Empty;
        private AttachmentOptions m_AttachmentOptions;
        private DrarovioCmdSettings m_DrarovioCommandSettings;
        private ScannerSettings m_ScannerSettings;
        /// <summary>
        /// New profiles start read-only, so Save throws until SaveAs clears this flag or a caller
        /// sets IsReadOnly to false.
        /// </summary>
        private bool m_IsReadonly = true;
        private bool m_HasChanged;
        /// <summary>
        /// Static, so it is shared by every profile, and GetLocalPapersize overwrites it on each
        /// call.
        /// </summary>
        private static PaperSize m_PaperSize;

        [DllImport("kernel32.dll")]
        private static extern int GetLocaleInfo(uint Locale, uint LCType, [Out] StringBuilder lpLCData,
                            int cchData);

        #region Constructors

        public Profile()
        {
            m_Name = "Untitled";
            Init();
        }

        public Profile(string profileName)
        {
            m_Name = profileName;
            Init();
        }

        #endregion

        /// <summary>
        /// Replaces all three settings objects with fresh defaults; Deserialize later replaces them
        /// again when loading from a file.
        /// </summary>
        protected void Init()
        {
            m_AttachmentOptions = new AttachmentOptions();
            m_DrarovioCommandSettings = new DrarovioCmdSettings();
            m_DrarovioCommandSettings.AutoBrightness = 1;
            m_DrarovioCommandSettings.IgnoreHoles = 1;
            m_DrarovioCommandSettings.EdgeCleanup = 1;
            m_DrarovioCommandSettings.AutoDeskew = 1;
            m_DrarovioCommandSettings.AutoCrop = 1;
            m_DrarovioCommandSettings.AutoOrientation = 1;
            m_DrarovioCommandSettings.AdvancedClarity = 1;
            m_DrarovioCommandSettings.BlnkPgDeletion = 1;
            m_DrarovioCommandSettings.ColorDetect = 1;
            m_DrarovioCommandSettings.LineWeight = 5;

            m_ScannerSettings = new ScannerSettings();
            // Defaults: one-sided batch scanning from the ADF feeder, automatic paper size and
            // master-image saving on. ScanDocumentWorker.Run forces single-sheet scanning only
            // when Feeder is Flatbed.
            m_ScannerSettings.Sides = Sides.OneSided;
            m_ScannerSettings.BatchMode = true;
            m_ScannerSettings.PaperOrientation = PaperOrientation.Portrait;
            m_ScannerSettings.Feeder = Feeder.ADF;
            m_ScannerSettings.PaperSize = PaperSize.Auto;
            m_ScannerSettings.SaveMasterImage = SaveMasterImage.Yes;
             
        }

        #region Properties

        /// <summary>
        /// Only the constructors and SaveAs set the name, and Save derives its file path from it.
        /// </summary>
        public string Name
        {
            get { return m_Name; }
        }

        public AttachmentOptions AttachmentOptions
        {
            get { return m_AttachmentOptions; }
            // Unlike the other two settings objects, which only Init and Deserialize reassign,
            // this one can be replaced from outside.
            set { m_AttachmentOptions = value; }
        }

        public DrarovioCmdSettings DrarovioCmdSettings
        {
            get { return m_DrarovioCommandSettings; }
        }

        public ScannerSettings ScannerSettings
        {
            get { return m_ScannerSettings; }
        }

        public bool IsReadOnly
        {
            get
            {
                return m_IsReadonly;
            }
            set
            {
                m_IsReadonly = value;
            }
        }

        /// <summary>
        /// Set by MarkAsChanged and cleared by SaveAs; Save itself does not check it.
        /// </summary>
        public bool HasChanged
        {
            get
            {
                return m_HasChanged;
            }
            set
            {
                m_HasChanged = value;
            }
        }

        #endregion

        #region Public Methods

        public override string ToString()
        {
            return Name;
        }

        public void MarkAsChanged()
        {
            m_HasChanged = true;
        }

        public void Save()
        {
            // Because every new profile starts read-only, callers reach a successful Save only
            // through SaveAs or by clearing IsReadOnly first.
            if (m_IsReadonly) { throw new Exception(string.Format(Resources.UIStrings_PROFILE_ISREADONLY, Name)); }

            //The function which will call this function, will update the profile name 
            //and do validations before calling this function

            Serialize(ProfileFileManager.MakeUserDefinedProfileFilePath(Name));
        }

        public void SaveAs(string profileName, bool overwrite)
        {
            // The name is changed before Save, so the file is written under the new name's path.
            m_Name = profileName;
            m_IsReadonly = false;
            HasChanged = false;
            Save();
        }

        /// <summary>
        /// Raises an exception if there are incompatible properties set in the profile
        /// </summary>
        public void ValidateForScan()
        {
            // Linking needs a non-empty base directory that already exists; these two checks run
            // only when InsertAsLink is set.
            if (this.AttachmentOptions.InsertAsLink)
            {
                if (this.AttachmentOptions.SaveToBaseDirectoryURL == string.Empty)
                {
                    throw new Exception(Resources.UIStrings_NOTSPECIFIED_SAVETOBASEDIRECTORY);
                }

                if (!Directory.Exists(AttachmentOptions.SaveToBaseDirectoryURL))
                {
                    throw new Exception(string.Format(Resources.UIStrings_NONEXISTING_SAVETOBASEDIRECTORY, AttachmentOptions.SaveToBaseDirectoryURL));
                }
            }

            //The base directory or its non existing ancestors can be readonly also
            //A hack to determine that
            string directoryForHackCheck = Path.Combine(AttachmentOptions.SaveToBaseDirectoryURL, Guid.NewGuid().ToString());
            // This write test runs whether or not InsertAsLink is set. It creates and then deletes
            // a uniquely named subdirectory under the base directory. CreateDirectory also creates
            // any missing ancestors, and Delete removes only the leaf. With an empty base path,
            // Path.Combine yields just the GUID, so the test runs in the current working
            // directory.
            try 
            {
                Directory.CreateDirectory(directoryForHackCheck);
                Directory.Delete(directoryForHackCheck);
            }
            catch
            {
                // Any failure in the test is reported as a read-only directory when linking and as
                // a nonexistent one otherwise; the original exception is discarded.
                if (this.AttachmentOptions.InsertAsLink)
                {
                    throw new Exception(string.Format(Resources.UIStrings_READONLY_SAVETOBASEDIRECTORY, AttachmentOptions.SaveToBaseDirectoryURL));
                }
                else
                {
                    throw new Exception(string.Format(Resources.UIStrings_NONEXISTING_SAVETOBASEDIRECTORY, AttachmentOptions.SaveToBaseDirectoryURL));
                }
            }
        }

        #endregion

        #region Serialization

        public void Serialize(string filePath)
        {
            // Sections are written under fixed names that Deserialize reads back, so both lists
            // must change together.
            TextSerializer serializer = new TextSerializer(filePath);
            serializer.Write(DrarovioCmdSettingsSection, m_DrarovioCommandSettings);
            serializer.Write(ScannerSettingsSection, m_ScannerSettings);
            serializer.Write(AttachmentOptionsSection, m_AttachmentOptions);
            serializer.Close();
        }

        public void Deserialize(string filePath)
        {
            TextDeserializer deserializer = new TextDeserializer(filePath);
            // Each Read replaces the whole settings object, so Init defaults are not merged with
            // file values.
            m_DrarovioCommandSettings = deserializer.Read<DrarovioCmdSettings>(DrarovioCmdSettingsSection);

            m_ScannerSettings = deserializer.Read<ScannerSettings>(ScannerSettingsSection);

            // Master-image saving is forced on whatever the file says, which matches the Init
            // default.
            m_ScannerSettings.SaveMasterImage = SaveMasterImage.Yes;

            // The master is changed only when both modes are bi-level; for example, a bi-level
            // output with a color master is kept as stored.
            if (m_ScannerSettings.MasterImageColorMode == ColorMode.BiLevel &&
                m_ScannerSettings.OutputColorMode == ColorMode.BiLevel)
            {
                m_ScannerSettings.MasterImageColorMode = ColorMode.Grayscale;
            }

            m_AttachmentOptions = deserializer.Read<AttachmentOptions>(AttachmentOptionsSection);
        }
        #endregion

        #region Creation
        public static Profile ExistingFromName(string profileName)
        {
            // A null name is looked up as an empty string. The fallback order is the named
            // profile, then the last-used profile, then the built-in default.
            Profile profile = ProfileFileManager.GetProfile(profileName == null ? string.Empty : profileName);

            if (profile == null)
            {
                profile = ProfileFileManager.GetProfile(ProfileFileManager.LastUsedProfileName);
                if (profile == null)
                {
                    profile = SystemProfileBuilder.DefaultProfile;
                }
            }
            return profile;
        }

        public static Profile ExistingFromFile(string profilePath)
        {
            try
            {
                // The name is derived from the path, and any failure in naming or deserializing
                // returns null instead of throwing.
                Profile profile = new Profile(ProfileFileManager.GetProfileName(profilePath));
                profile.Deserialize(profilePath);
                return profile;
            }
            catch 
            {
                return null;
            }
        }

        /// <summary>
        /// Returns a profile with Init defaults, which stays read-only until SaveAs is called.
        /// </summary>
        public static Profile New(string profileName)
        {
            return new Profile(profileName);
        }

        public static List<Profile> AllProfiles
        {
            get
            {
                // Built fresh on each access, with system-defined profiles first and user-defined
                // ones after; duplicate names are not checked.
                List<Profile> allProfiles = new List<Profile>();

                foreach (Profile sysProfile in SystemProfileBuilder.SystemDefinedProfiles)
                {
                    allProfiles.Add(sysProfile);
                }

                foreach (Profile userProfile in ProfileFileManager.UserDefinedProfiles)
                {
                    allProfiles.Add(userProfile);
                }

                return allProfiles;
            }
        }
        #endregion

        /// <summary>
        /// Maps the system locale's paper size to PaperSize and falls back to Letter when the call
        /// fails, the text is not an integer or the code is unmapped. The StringBuilder's default
        /// capacity is passed as the buffer length. For example, a reported "9" yields A4, while
        /// "0" yields Letter.
        /// </summary>
        private static PaperSize GetLocalPapersize()
        {
            m_PaperSize = PaperSize.Letter;
            try
            {
                StringBuilder result = new StringBuilder();
                int Stat = GetLocaleInfo(LOCALE_SYSTEM_DEFAULT,
                                LOCALE_IPAPERSIZE,
                                result, result.Capacity);
                int localpapersize = 0;
                // Stat is the number of characters written; zero means the call failed, so Letter
                // stays.
                if ((Stat > 0) && (Int32.TryParse(result.ToString(), out localpapersize)))
                {
                    switch (localpapersize)
                    {
                        case psLetter:
                            {
                                m_PaperSize = PaperSize.Letter;
                                break;
                            }
                        case psLegal:
                            {
                                m_PaperSize = PaperSize.Legal;
                                break;
                            }
                        case psA3:
                            {
                                m_PaperSize = PaperSize.A3;
                                break;
                            }
                        case psA4:
                            {
                                m_PaperSize = PaperSize.A4;
                                break;
                            }
                        default:
                            {
                                m_PaperSize = PaperSize.Letter;
                                break;
                            }
                    }
                }
            }
            catch (Exception)
            {
                //Ignore the exception and return the default
            }
            return m_PaperSize;
        }
    }
}

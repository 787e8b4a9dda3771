/*
 * Defines the six built-in scan profiles as three resolution tiers, draft, normal and high, each
 * in a black-and-white and a full-colour variant. Every property builds a new Profile on each
 * read, so callers may change what they get without affecting later reads or other callers. The
 * black-and-white profiles keep a grayscale master image and set background smoothing and colour
 * detection to 0. The colour profiles keep full colour throughout and set both smoothing values to
 * 1. SystemDefinedProfiles lists them in a fixed order, and the two name lookups scan that list by
 * name, ignoring case and outer spaces.
 */
using System;
using Kofax.Eclipse.Toolkit;
using Drarovio.ScanApp.Library.Properties;

namespace Drarovio.ScanApp.Library
{
    // ----------------------------------------------------------------
    /// <summary>
    /// A utility class to create the system-defined profiles.
    /// </summary>
    // ----------------------------------------------------------------
    public class SystemProfileBuilder
    {
        public static Profile DraftBW
        {
            get 
            {
                // The display name comes from the resources, so the name lookups below match
                // whatever those resource strings hold.
                Profile p = Profile.New(Resources.ProfileStrings_DRAFT_BW);
                p.ScannerSettings.OutputColorMode = ColorMode.ccmBlackWhite;
                // Output is black and white while the master image stays grayscale; NormalBW and
                // HighBW use the same pairing.
                p.ScannerSettings.MasterImageColorMode = ColorMode.ccmGrayscale;
                // Both DPI settings get the same tier value, so the resolution does not change
                // with the colour mode.
                p.ScannerSettings.NonColorDPI = Profile.DraftDPI;
                p.ScannerSettings.ColorDPI = Profile.DraftDPI;

                p.DrarovioCmdSettings.BGSmoothing = 0;
                p.DrarovioCmdSettings.ColorMode = 3;
                p.DrarovioCmdSettings.ColorDetect = 0;
                return p;
            }
        }
        // ------------------------------------------------------------
        public static Profile DraftColor
        {
            get
            {
                Profile p = Profile.New(Resources.ProfileStrings_DRAFT_COLOR);
                p.ScannerSettings.OutputColorMode = ColorMode.ccmFullColor;
                p.ScannerSettings.MasterImageColorMode = ColorMode.ccmFullColor;
                p.ScannerSettings.NonColorDPI = Profile.DraftDPI;
                p.ScannerSettings.ColorDPI = Profile.DraftDPI;

                // The colour profiles set BGSmoothing and BGSmoothingColor but do not set
                // ColorDetect, leaving it as Profile.New created it.
                p.DrarovioCmdSettings.BGSmoothing = 1;
                p.DrarovioCmdSettings.BGSmoothingColor = 1;
                p.DrarovioCmdSettings.ColorMode = 1;
                return p;
            }
        }
        // ------------------------------------------------------------
        public static Profile NormalBW
        {
            get
            {
                Profile p = Profile.New(Resources.ProfileStrings_NORMAL_BW);
                p.ScannerSettings.OutputColorMode = ColorMode.ccmBlackWhite;
                p.ScannerSettings.MasterImageColorMode = ColorMode.ccmGrayscale;
                // Differs from DraftBW only in its name and the DPI tier.
                p.ScannerSettings.NonColorDPI = Profile.NormalDPI;
                p.ScannerSettings.ColorDPI = Profile.NormalDPI;

                p.DrarovioCmdSettings.BGSmoothing = 0;
                p.DrarovioCmdSettings.ColorMode = 3;
                p.DrarovioCmdSettings.ColorDetect = 0;
                return p;
            }
        }
        // ------------------------------------------------------------
        public static Profile NormalColor
        {
            get
            {
                Profile p = Profile.New(Resources.ProfileStrings_NORMAL_COLOR);
                p.ScannerSettings.OutputColorMode = ColorMode.ccmFullColor;
                p.ScannerSettings.MasterImageColorMode = ColorMode.ccmFullColor;
                p.ScannerSettings.NonColorDPI = Profile.NormalDPI;
                p.ScannerSettings.ColorDPI = Profile.NormalDPI;

                p.DrarovioCmdSettings.BGSmoothing = 1;
                p.DrarovioCmdSettings.BGSmoothingColor = 1;
                p.DrarovioCmdSettings.ColorMode = 1;
                return p;
            }
        }
        // ------------------------------------------------------------
        public static Profile HighBW
        {
            get
            {
                Profile p = Profile.New(Resources.ProfileStrings_HIGH_BW);
                p.ScannerSettings.OutputColorMode = ColorMode.ccmBlackWhite;
                p.ScannerSettings.MasterImageColorMode = ColorMode.ccmGrayscale;
                p.ScannerSettings.NonColorDPI = Profile.HighDPI;
                p.ScannerSettings.ColorDPI = Profile.HighDPI;

                p.DrarovioCmdSettings.BGSmoothing = 0;
                p.DrarovioCmdSettings.ColorMode = 3;
                p.DrarovioCmdSettings.ColorDetect = 0;
                return p;
            }
        }
        // ------------------------------------------------------------
        public static Profile HighColor
        {
            get
            {
                Profile p = Profile.New(Resources.ProfileStrings_HIGH_COLOR);
                p.ScannerSettings.OutputColorMode = ColorMode.ccmFullColor;
                p.ScannerSettings.MasterImageColorMode = ColorMode.ccmFullColor;
                // HighColor matches NormalColor apart from its name and the high DPI tier.
                p.ScannerSettings.NonColorDPI = Profile.HighDPI;
                p.ScannerSettings.ColorDPI = Profile.HighDPI;

                p.DrarovioCmdSettings.BGSmoothing = 1;
                p.DrarovioCmdSettings.BGSmoothingColor = 1;
                p.DrarovioCmdSettings.ColorMode = 1;
                return p;
            }
        }
        // ------------------------------------------------------------
        public static Profile DefaultProfile
        {
            get
            {
                // Returns a newly built NormalColor profile, carrying that profile's resource name
                // and settings.
                return NormalColor;
            }
        }
        // ------------------------------------------------------------
        public static Profile[] SystemDefinedProfiles
        {
            get
            {
                // Builds all six profiles on each read. Indices 0 to 5 run draft, normal, then
                // high, each with black-and-white before colour.
                Profile[] ProfileList = new Profile[6];

                ProfileList[0] = DraftBW;
                ProfileList[1] = DraftColor;
                ProfileList[2] = NormalBW;
                ProfileList[3] = NormalColor;
                ProfileList[4] = HighBW;
                ProfileList[5] = HighColor;

                return ProfileList;
            }
        }
        // ------------------------------------------------------------
        /// <summary>
        /// Returns true if the specified profile name exists as one of the system-provided profiles
        /// </summary>
        public static bool IsSystemProfileName(string  profileName)
        {
            // Needs a non-null name, because Trim is called on it; it only answers yes or no and
            // does not return the profile.
            foreach (Profile p in SystemProfileBuilder.SystemDefinedProfiles)
            {
                if (p.Name.Trim().ToUpper() == profileName.Trim().ToUpper())
                {
                    return true;
                }
            }
            return false;
        }
        // ------------------------------------------------------------
        /// <summary>
        /// Returns the named profile from system-provided profiles, or null if it does not exist
        /// </summary>
        public static Profile GetSystemProfile(string profileName)
        {
            // A name that differs only in case or outer spaces still matches, and the profile
            // returned is a new instance built by this call.
            foreach (Profile p in SystemProfileBuilder.SystemDefinedProfiles)
            {
                if (p.Name.Trim().ToUpper() == profileName.Trim().ToUpper())
                {
                    return p;
                }
            }
            return null;
        }
    }
}

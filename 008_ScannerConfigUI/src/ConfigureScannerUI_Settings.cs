/*
 * Holds three UI choices (a certified flag, a configured flag and the manufacturer text) and moves
 * them to and from the "UI_Setting" section of Configuration. Restored reads them back and Saved
 * writes them as "TRUE"/"FALSE" strings plus the raw manufacturer text.
 */
using System;

namespace ScannerConfigUI
{
    public class ConfigureScannerUI_Settings
    {
        public bool CertifiedChecked;
        public bool ConfiguredChecked;
        public string Mfg;

        public ConfigureScannerUI_Settings(bool certified, bool configured, string mfg)
        {
            CertifiedChecked = certified;
            ConfiguredChecked = configured;
            Mfg = mfg;
        }

        /// <summary>
        /// These defaults match what Restored yields when no settings are stored.
        /// </summary>
        public ConfigureScannerUI_Settings()
        {
            CertifiedChecked = true;
            ConfiguredChecked = false;
            Mfg = "";
        }


        public void Restored()
        {
            CertifiedChecked = true;
            string val;

            val = Configuration.GetSetting("UI_Setting", "Certified", "TRUE");
            // Only the exact string "FALSE" clears the flag, so any other stored value, such as
            // "false", leaves it true.
            if (val.Equals("FALSE"))
            {
                CertifiedChecked = false;
            }
            ConfiguredChecked = false;
            val = Configuration.GetSetting("UI_Setting", "Configured", "FALSE");
            // Likewise, only the exact string "TRUE" sets the flag.
            if (val.Equals("TRUE"))
            {
                ConfiguredChecked = true;
            }
            Mfg = Configuration.GetSetting("UI_Setting", "ManufacturerSelected", "");
        }
        public void Saved()
        {
            Configuration.SaveSetting("UI_Setting", "Certified", CertifiedChecked ? "TRUE" : "FALSE");
            Configuration.SaveSetting("UI_Setting", "Configured", ConfiguredChecked ? "TRUE" : "FALSE");
            Configuration.SaveSetting("UI_Setting", "ManufacturerSelected", Mfg);
        }
    }
}

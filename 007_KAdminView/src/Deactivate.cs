/*
 * Reads command-line switches and the current license state, then either keeps or removes the
 * license. It returns 0 when deactivation happened and 1 otherwise. Licenses above Standard that
 * are still valid are released through DeactivateDlg, or, with /silent, straight through the
 * activation server using a deactivation code. Other license kinds are removed locally only. Every
 * path ends by writing the installation info file.
 */
namespace KAdminView
{
    using System.Web.Services;
    using System.Windows.Forms;
    using KAdminView.com.galtarix.activation;

    public class Deactivate
    {
        public int Body(string[] args)
        {
            bool uninstall = false;
            bool deactivated = false;
            bool silent = false;
            // Arguments are compared exactly and case-sensitively; unknown ones are ignored and
            // repeating a switch changes nothing.
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "/uninstall")
                {
                    uninstall = true;
                    continue;
                }
                if (args[i] == "/silent")
                {
                    silent = true;
                }
            }
            // These reads pick the branch below: a valid product ident takes precedence over an
            // upgrade level, which takes precedence over an enterprise station level, and a level
            // counts only when it is above zero.
            LicenseLevel productLevel = KAdminServices.GetProductLevel();
            bool isValidProduct = KAdminServices.ValidateProductIdent();
            bool hasUpgrade = KAdminServices.GetUpgradeLevel() > 0;
            bool hasEnterpriseStation = KAdminServices.GetEnterpriseStationLevel() > 0;
            if (isValidProduct)
            {
                KAdminServices.IsEnterprisePartNum(KAdminServices.GetPartNum());
            }
            bool deactivate = true;
            // The uninstall question appears only when some license exists, /uninstall is given
            // and /silent is not; answering Yes keeps the license.
            if ((isValidProduct || hasUpgrade) || hasEnterpriseStation)
            {
                if (uninstall && !silent)
                {
                    DialogResult result = MessageBox.Show(null, StringResourceManager.getString("Info.Deactivate.UninstallQuestion"), StringResourceManager.getString("Info.Deactivate.UninstallCaption"), MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                        deactivate = false;
                    }
                }
            }
            // Keeping the license still refreshes the installation info file and returns 1, the
            // same code as a failed deactivation.
            if (!deactivate)
            {
                KAdminServices.GenerateInstallationInfoFile();
                return 1;
            }
            if (isValidProduct)
            {
                // Only valid licenses above Standard go through the dialog or the server; every
                // other valid product is removed locally and counts as deactivated at once.
                if ((productLevel > LicenseLevel.Standard) && KAdminServices.ValidLicenseExists())
                {
                    if (!silent)
                    {
                        DialogResult dialogResult = new DeactivateDlg().ShowDialog();
                        // Anything but OK from the dialog leaves deactivated false, so Body
                        // returns 1.
                        deactivated = dialogResult == DialogResult.OK;
                    }
                    else
                    {
                        LicError error;
                        // The silent path sends the product code and the deactivation code to the
                        // server; NoActiveLicense counts as success like OK, and only on success
                        // is the local license removed.
                        string licenseID = KAdminServices.GetDeactivationCode();
                        string productCode;
                        string identExtra;
                        string serverReply;
                        KAdminServices.GetProductIdent(out serverReply, out productCode, out identExtra);
                        ActServerInterface iface = new ActServerInterface();
                        error = iface.Deactivate(productCode, licenseID, out serverReply);
                        deactivated = (error == LicError.OK) || (error == LicError.NoActiveLicense);
                        if (deactivated)
                        {
                            KAdminServices.DeactivateLicense();
                        }
                    }
                }
                else
                {
                    KAdminServices.DeactivateLicense();
                    deactivated = true;
                    // The first message reports removal of an unactivated license above Standard,
                    // the second a Standard or lower one; both are suppressed by /uninstall or
                    // /silent.
                    if ((!uninstall && !silent) && productLevel > LicenseLevel.Standard)
                    {
                        MessageBox.Show(null, StringResourceManager.getString("Info.Deactivate.UnactivedLicenseRemoved"), StringResourceManager.getString("Info.Deactivate.DeactivationCaption"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else if (!uninstall && !silent)
                    {
                        MessageBox.Show(null, StringResourceManager.getString("Info.Deactivate.StandardLicenseRemoved"), StringResourceManager.getString("Info.Deactivate.DeactivationCaption"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            else if (hasUpgrade)
            {
                KAdminServices.DeactivateLicense();
                deactivated = true;
                if (!uninstall && !silent)
                {
                    MessageBox.Show(null, StringResourceManager.getString("Info.Deactivate.StandardLicenseRemoved"), StringResourceManager.getString("Info.Deactivate.DeactivationCaption"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else if (hasEnterpriseStation)
            {
                KAdminServices.DeactivateLicense();
                deactivated = true;
                if (!uninstall && !silent)
                {
                    MessageBox.Show(null, StringResourceManager.getString("Info.Deactivate.EnterpriseStationLicenseRemoved"), StringResourceManager.getString("Info.Deactivate.DeactivationCaption"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                // With no license of any kind nothing is removed, yet the run still reports
                // success.
                deactivated = true;
                if (!uninstall && !silent)
                {
                    MessageBox.Show(null, StringResourceManager.getString("Info.Deactivate.NoLicense"), StringResourceManager.getString("Info.Deactivate.DeactivationCaption"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            // Runs after any removal above, so the file reflects the post-deactivation state.
            KAdminServices.GenerateInstallationInfoFile();
            // For example, a silent run where the server returns an error other than OK or
            // NoActiveLicense leaves deactivated false and returns 1.
            return (deactivated ? 0 : 1);
        }
    }
}

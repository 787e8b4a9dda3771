/*
 * Picks a registration path from the license level, product ident check, OEM name and enterprise
 * station level, and shows message boxes and modal registration, activation or purchase dialogs to
 * match. Every path ends by generating the installation info file and returning 0.
 */
using System.Windows.Forms;

namespace KAdminView
{
	public class Register
	{
		public int Body(string[] args)
		{
			LicenseLevel level = KAdminServices.GetLicenseLevel();

			bool validIdent = KAdminServices.ValidateProductIdent();
			string oemName = KAdminServices.GetOEMName();
			bool oemInstallation = (oemName != "");

			// Reached for a Standard level, or for an OEM name that is not empty while the product
			// ident fails validation; being tested first, it wins over every later branch.
			if (level == LicenseLevel.Standard || ((validIdent == false) && (oemInstallation == true)))
			{
				bool bContinue = true;
				// An existing registration needs a Yes to reopen the registration dialog; No skips
				// it.
				if (KAdminServices.GetRegistered())
				{
					DialogResult response = MessageBox.Show(null, StringResourceManager.getString("Info.Register.RegisteredAlready"),
						StringResourceManager.getString("Info.Register.RegisterNoteCaption"), 
						MessageBoxButtons.YesNo);

					if (response == DialogResult.No)
						bContinue = false;

				}
				if (bContinue)
				{
					RegisterDlg dlg = new RegisterDlg();
					// Only this branch hands the OEM name to the dialog.
					dlg.OEMName = oemName;
					dlg.ShowDialog();
				}
			}
			else if (level == LicenseLevel.Purchased)
			{
				// The note is shown, then activation opens with no choice given.
				MessageBox.Show(null, StringResourceManager.getString("Info.Register.RegisterWithActivate"),
					StringResourceManager.getString("Info.Register.RegisterNoteCaption"));
				ActivateDlg dlg = new ActivateDlg();
				dlg.ShowDialog();
			}
			else if (validIdent && level >= LicenseLevel.DemoServer) 
			{
				// Only a valid ident at or above DemoServer in enum order gets here.
				DialogResult response = MessageBox.Show(null, StringResourceManager.getString("Info.Register.ActivatedAlready"),
					StringResourceManager.getString("Info.Register.RegisterNoteCaption"), 
					MessageBoxButtons.YesNo);

				if (response == DialogResult.Yes)
				{
					RegisterDlg dlg = new RegisterDlg();
					dlg.ShowDialog();
				}

			}
			else if (KAdminServices.GetEnterpriseStationLevel() > 0)
			{
				MessageBox.Show(null, StringResourceManager.getString("Info.Register.RegisteredEnterpriseLicense"),
					StringResourceManager.getString("Info.Register.RegisterNoteCaption"));
			}
			else
			{
				// no valid license found
				DialogResult response;
				// Yes opens activation; No offers purchase, and a second No ends with no dialog.
				response = MessageBox.Show(null, StringResourceManager.getString("Info.Register.NoLicense"),
					StringResourceManager.getString("Info.Register.RegisterNoteCaption"), 
					MessageBoxButtons.YesNo);

				if (response == DialogResult.Yes)
				{
					ActivateDlg dlg = new ActivateDlg();
					dlg.ShowDialog();
				}
				else
				{
					response = MessageBox.Show(null, StringResourceManager.getString("Info.Register.PurchaseLicense"),
						StringResourceManager.getString("Info.Register.RegisterNoteCaption"), 
						MessageBoxButtons.YesNo);

					if (response == DialogResult.Yes)
					{
						BuyDlg dlg = new BuyDlg();
						dlg.ShowDialog();
					}
				}
			}

			// Runs after every branch, whatever the user answered.
			KAdminServices.GenerateInstallationInfoFile();
			return 0;
		}
	}
}

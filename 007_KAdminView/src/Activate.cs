/*
 * Runs the command-line activation step. Body reads the switches and may stop early for a reminder
 * dialog or a pending RunOnce entry. It then tries an enterprise station license from a licensing
 * file, and after that shows the activation dialog, the registration dialog or neither. License
 * state is held in KAdminServices: Body reads it and GetEnterpriseStationLicense changes it.
 * Install runs may start the update checker, and apart from the reminder and RunOnce exits, every
 * path writes the installation info file; Body returns 0 on each path.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace KAdminView
{
	public class Activate		
	{

		/// <summary>
		/// Switches must match exactly, including case, and unknown ones are ignored. For example,
		/// /noupdates /prereboot sets bInstall true, bCheckForUpdates false and bPreReboot true,
		/// which leads into the RunOnce check below.
		/// </summary>
		public int Body(String[] args)
		{	
			bool	bInstall = false, bCheckForUpdates = true, bPreReboot = false, bSilent = false;
			int	ii;

			if (args.Length > 0)
			{
				for (ii = 0; ii < args.Length; ii++)
				{
					// /reminder ends the run at once, so switches after it are never read and no
					// info file is written.
					if(args[ ii ] == "/reminder")
					{
						ActivateReminderDlg reminder = new ActivateReminderDlg(false);
						reminder.ShowDialog();
						return 0;
					}
					else if(args[ ii ] == "/enterprise")
					{
					}
					else if(args[ ii ] == "/install")
					{
						bInstall = true;
					}
					else if(args[ ii ] == "/prereboot")
					{
						//used when activation is being called prematurely to anticipate a successful reboot state
						bPreReboot = true;
					}
					else if(args[ ii ] == "/noupdates")
					{
						// /noupdates turns on install mode as well, so it does not need /install
						// beside it.
						bInstall = true;
						bCheckForUpdates = false;
					}
					else if(args[ ii ] == "/silent")
					{
						bSilent = true;
					}
				}
			}
			
			// A pre-reboot install stops here if the HKLM RunOnce key already holds the
			// !XRunActivate value. A registry error is caught and treated as the value being
			// absent, so the run goes on.
			if(bInstall && bPreReboot)
			{
				try
				{
					RegistryKey local = Registry.LocalMachine;
					if(local != null)
					{
						RegistryKey key = local.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\RunOnce");
						if(key != null)
						{
							object oReg = key.GetValue("!XRunActivate");
							if(oReg != null)
								return 0;
						}
					}
				}
				catch
				{
				}
			}
			
			// Menu names are set and refreshed before any license work, so every later path sees
			// them.
			KAdminServices.SetMenuItemNames(StringResourceManager.getString("Info.Menu.Register"), StringResourceManager.getString("Info.Menu.Activate"), StringResourceManager.getString("Info.Menu.Deactivate"), StringResourceManager.getString("Info.Menu.CheckForUpdates"), StringResourceManager.getString("Info.Menu.Buy"), StringResourceManager.getString("Info.Menu.Upgrade"), StringResourceManager.getString("Info.Menu.HowTo"));
			KAdminServices.RefreshMenuItems();
			
			// True only on install runs that are also silent: /silent, a silent or Ascent install
			// reported by KAdminServices, or one of three OEM names. For example, /install /silent
			// gives true, so no dialog opens and the update check is skipped.
			bool bSimpleInstall = (bInstall && (bSilent || KAdminServices.SilentInstall() || KAdminServices.AscentInstall() || (KAdminServices.GetOEMName() == "Priravik") || (KAdminServices.GetOEMName() == "Torranor") || (KAdminServices.GetOEMName() == "Pegasus")));
			
			KAdminServices.GetMachineID();
			
			// The licensing file is tried only while no station level is recorded. bSimpleInstall
			// is passed as the callee's bSilent. On success, the dialogs and the update check are
			// skipped.
			if(KAdminServices.GetEnterpriseStationLevel() == LicenseLevel.None && GetEnterpriseStationLicense(bSimpleInstall, bInstall))
			{
				KAdminServices.GenerateInstallationInfoFile();
				return 0;
			}
			if(bSimpleInstall)
			{
				KAdminServices.GenerateInstallationInfoFile();
				return 0;
			}
			LicenseLevel	license = KAdminServices.GetLicenseLevel();
			// The activation dialog is offered on a run without install mode, when an upgrade to
			// standard is pending, or when the license is Purchased. At Pilot level or above the
			// user must first press OK, which relies on the LicenseLevel ordering.
			if( ( !bInstall )	||
				KAdminServices.GetUpgradeToStandard()		||
				( license == LicenseLevel.Purchased ) )
			{
				bool bActivate = true;
				if (license >= LicenseLevel.Pilot)
				{
					bActivate = (System.Windows.Forms.MessageBox.Show(null, String.Format(KAdminView.StringResourceManager.getString("Info.Activate.LicenseIsActive"), Utility.GetLicenseDescription()),
								KAdminView.StringResourceManager.getString("Info.Activate.ActivationCaption"),
								System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK);
				}
				if (bActivate)
				{
					ActivateDlg	dlg = new ActivateDlg();
					dlg.ShowDialog();
				}
			}
			else if( ( bInstall)	&&
					 ( KAdminServices.GetRegistered() == false )	&&
					 ( KAdminServices.GetEnterpriseStationLevel() == LicenseLevel.None) )
			{
				// Registration is asked for only on an install with no registration and no station
				// license. Even then it needs Standard level, or an OEM name set while the product
				// ident fails validation.
				if( ( license == LicenseLevel.Standard )					||
					( !( KAdminServices.ValidateProductIdent() ) &&
					  ( KAdminServices.GetOEMName() != "" ) ) )
				{
					//first installation and not registered or has OEM license
					RegisterDlg	dlg = new RegisterDlg();
					dlg.OEMName = KAdminServices.GetOEMName();
					dlg.ShowDialog();
				}
			}
			// The update checker starts only for install runs without a station license. If it
			// fails to start, an error naming the path is shown and the run still continues.
			if(bCheckForUpdates)
			{	
				if(	( bInstall)	&& (KAdminServices.GetEnterpriseStationLevel() == LicenseLevel.None) )
				{	
					string path = KAdminServices.GetCheckForUpdatesPath();
					try
					{
						System.Diagnostics.Process.Start(path, KAdminServices.GetCheckForUpdatesArgs());
					}
					catch
					{
						System.Windows.Forms.MessageBox.Show(null, "Could not launch check for updates: " + path,
							"Launch Error", System.Windows.Forms.MessageBoxButtons.OK,
							System.Windows.Forms.MessageBoxIcon.Stop);
					}
				}
			}
			KAdminServices.GenerateInstallationInfoFile();
			return 0;
		}

		/// <summary>
		/// Returns true only when the file was read with status OK and its level was stored. A
		/// valid product ident with an enterprise part number keeps the current license and shows
		/// nothing. With another part number it also keeps it and shows a notice, unless bSilent is
		/// set; in that case the file is still applied.
		/// </summary>
		bool GetEnterpriseStationLicense(bool bSilent, bool bInstall)
		{
			if(!EnterpriseLicensingFile.Exists())
				return false;

			bool bKFStandard = KAdminServices.ValidateProductIdent();
			if(bKFStandard)
			{
				if(KAdminServices.IsEnterprisePartNum(KAdminServices.GetPartNum()))
				{
					return false;
				}
				else if(!bSilent)
				{
					System.Windows.Forms.MessageBox.Show(null, StringResourceManager.getString("Info.Activate.EnterpriseLicensingFileIgnored"), StringResourceManager.getString("Info.Activate.ActivationCaption"));
					return false;
				}
			}

			LicenseLevel recordedEntLevel;
			LicensingFileStatus entStatus = EnterpriseLicensingFile.GetEnterpriseLicenseFromFile(out recordedEntLevel);
			string errorMessage = null;
			switch(entStatus)
			{
				case LicensingFileStatus.OK:
				{
					// After this warning the code does not stop. ResetLicense clears the current
					// license, the OEM name is emptied, and the file's level is stored as the
					// station level.
					if(!bSilent && (recordedEntLevel < KAdminServices.GetProductLevel()))
					{
						System.Windows.Forms.MessageBox.Show(null, "There is an existing license with a higher level.", "Enterprise station license failure",
							System.Windows.Forms.MessageBoxButtons.OK,
							System.Windows.Forms.MessageBoxIcon.Stop);
					}
					KAdminServices.ResetLicense();
					KAdminServices.SetOEMName("");	// Somebody could have registered a trial or whatever earlier

					KAdminServices.SetEnterpriseStationLevel(recordedEntLevel);
					// The success notice is also held back on install runs, not only silent ones.
					if(!bSilent&& !bInstall)
						System.Windows.Forms.MessageBox.Show(null, String.Format(KAdminView.StringResourceManager.getString("Info.Activate.EntpriseStationLicenseInstalled"), Utility.GetLicenseDescription()), KAdminView.StringResourceManager.getString("Info.Activate.ActivationSuccessfulCaption"));
				}
					break;
				case LicensingFileStatus.FileNotFound:
				case LicensingFileStatus.CannotRead:
					errorMessage = KAdminView.StringResourceManager.getString("Error.Activate.CannotReadEnterpriseLicensingFile");
					break;
				case LicensingFileStatus.Invalid:
					errorMessage = KAdminView.StringResourceManager.getString("Error.Activate.InvalidEnterpriseLicensingFile");
					break;
				case LicensingFileStatus.Expired:
					errorMessage = KAdminView.StringResourceManager.getString("Error.Activate.ExpiredEnterpriseLicensingFile");
					break;
			}
			if(errorMessage != null && !bSilent)
			{
				System.Windows.Forms.MessageBox.Show(null, errorMessage, KAdminView.StringResourceManager.getString("Error.Activate.LicenseWarningCaption"),
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Warning);
			}
			// Any status not matched by a case leaves errorMessage null, so the method returns
			// true.
			return errorMessage == null;
		}
	}
}

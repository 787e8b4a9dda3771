/*
 * Handles the events of the main settings form: loading and sizing the profile combo, moving
 * between tabs, tracking window geometry, running menu and toolbar commands, drawing the
 * owner-drawn zoom menu, and the OK/Cancel/Reset/close flow. Most commands read or write values
 * through m_CondorSettings with GetSetting/SetSetting and then call Apply. OK, Cancel and closing
 * the window either report a busy state to the settings object at once, or, while
 * VRSUIForm_SettingsDelayTimer is enabled, only record the click in m_DelayedButton. UserIsClosing
 * shuts the form and exits the application context only when the timer is off and no click is
 * pending. Programmatic changes to the profile combo are fenced by m_IgnoreProfileComboEvent so
 * they are not written back as user choices.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using KfxConfigIO;

using CONDORCENTRALLib;

namespace VRSUI
{
	public partial class VRSUIForm : System.Windows.Forms.Form
	{
		#region other processing

		/// <summary>
		/// Starts the update manager once per process instance. It reads this process's creation
		/// time from GetProcessTimes and compares it, as a string, with the value stored in the
		/// config key by the last launch. Only when they differ does it store the new value and
		/// start the executable, passing this process id as its argument. A later call in the same
		/// process finds the two equal and does nothing. If the handle cannot be opened or the
		/// times cannot be read, it returns without launching.
		/// </summary>
		private void LaunchUpdateManager()
		{
			string strRegPath = @"KFXREGISTRY\Registry\HKEY_LOCAL_MACHINE\SOFTWARE\Galtarix Image Products\VirtualReScan\4.2"; //HKEY_LOCAL_MACHINE
			string strValueName = "ApplicationStartTimeTicks";
			string strAppStartTime = KCIOConfigParam.GetConfigParamStr(strRegPath, strValueName);
			Process p = Process.GetCurrentProcess();
			// A zero handle means OpenProcess failed, so there is nothing to query.
			IntPtr hProcess = OpenProcess(PROCESS_QUERY_INFORMATION, 0, p.Id);
            if (hProcess == System.IntPtr.Zero)
            {
                return;
            }
			// Only the creation time is used; exit, kernel and user times all land in ignoredTime
			// and are discarded.
			long ticksCreation = 0, ignoredTime = 0;
			// GetProcessTimes returns zero on failure. On success ticksCreation holds the creation
			// time as a 64-bit FILETIME count of 100-nanosecond intervals.
			if(GetProcessTimes(hProcess, ref ticksCreation, ref ignoredTime, ref ignoredTime, ref ignoredTime)==0)
			{
				return;
			}
			string strNewCreationTime = ticksCreation.ToString();
			if(strAppStartTime != strNewCreationTime)
			{
				// The new time is stored before the launch, so a repeated call from this same
				// process will not start a second copy.
				KCIOConfigParam.SetConfigParamStr(strRegPath, strValueName, strNewCreationTime);
				string strApplicationPID = p.Id.ToString();
				Process process = new Process();
				process.StartInfo.RedirectStandardOutput = false;
				// The path is the install directory plus the bin subfolder. With UseShellExecute
				// set, the process is started through the shell.
				process.StartInfo.FileName = this.GetInstallDirectory() + @"\bin\DRAROVIOUpdateManager.exe";
				process.StartInfo.UseShellExecute = true;
				process.StartInfo.Arguments = strApplicationPID;
				process.Start();
			}
        }

        /// <summary>
        /// Reload must come first, because the width is measured from the items just loaded.
        /// </summary>
        private void UpdateProfileCombo()
        {
            LoadProfileCombo();
            SetProfileComboWidth();
        }

		/// <summary>
		/// Rebuilds the combo from m_Profiles in index order and skips any null names. With zero
		/// profiles the combo is left empty and no selection is made. Any exception is logged and
		/// shown to the user, not rethrown.
		/// </summary>
		private void LoadProfileCombo()
		{
			try
			{
				//see how many profiles there are
				int cProfiles = m_Profiles.GetCount;

				m_ProfileCombo.Items.Clear();
				
				//  If there are no profiles, exit out of the function
				if( cProfiles == 0 )
				{
					return;
				}
				
                for( int i = 0; i < cProfiles; i++ )
                {
                    string bstrProfile = m_Profiles.GetProfile(i);
                    if( bstrProfile != null )
                    {
						m_ProfileCombo.Items.Add(bstrProfile);
                    }
                }
				
				// if there is an active profile, select it in the combo
				if(m_Profiles.ActiveProfileIndex != -1)
                {
					// Setting SelectedIndex raises SelectedIndexChanged. The flag makes that
					// handler skip writing the index back to m_Profiles. The finally block clears
					// the flag even if the assignment throws.
					m_IgnoreProfileComboEvent = true;
					try
					{
						m_ProfileCombo.SelectedIndex = m_Profiles.ActiveProfileIndex;
						// Saving is disabled while the active profile is a default profile.
						SaveProfileMenu.Enabled = !m_Profiles.IsDefaultProfile(m_Profiles.ActiveProfile);
					}
					finally
					{
						m_IgnoreProfileComboEvent = false;
					}
                }
            }
			catch(Exception e)
			{
				//bubble ui error back to the UI for display to the user
				EventLogger.logException(e);
				MessageBox.Show(e.Message, (StringResourceManager.getString("Info.VRSUI.ErrorCaption")) + " " + (StringResourceManager.getString("Info.VRSUI.WhileUpdateProfiles")));
			}
		}

		/// <summary>
		/// Sizes the combo to its widest item, measured in the combo's font, plus
		/// c_ProfileComboArrow for the drop-down button. For example, a widest item of 120.7 px
		/// truncates to 120, so the width becomes 120 + c_ProfileComboArrow. With no items, or if
		/// every item measures under 1 px, the width is left unchanged.
		/// </summary>
		private void SetProfileComboWidth()
		{
			float fWidth = 0;
			using (Graphics gfx = m_ProfileCombo.CreateGraphics())
			{
				foreach (object item in m_ProfileCombo.Items)
				{
					float fItemWidth = gfx.MeasureString(item.ToString(), m_ProfileCombo.Font).Width;
					if (fItemWidth > fWidth)
					{
						fWidth = fItemWidth;
					}
				}
			}

			//if we found a width, then set the combo width
			// padding the width with the width of the dropdown button
			if ((int)fWidth > 0)
			{
				m_ProfileCombo.Width = (int)fWidth + c_ProfileComboArrow; 
			}
		}

		/// <summary>
		/// Passes the request straight to the skew tab. Reset_Click calls this after restoring the
		/// default settings.
		/// </summary>
		public void ResetSkewAngle()
		{
			m_Skew.ResetSkewAngle();
		}

		#endregion

        #region control operations

		/// <summary>
		/// The tooltip is set only when both a target control and a text are known. The tooltip
		/// delay timer calls this method.
		/// </summary>
		private void DisplayVRSUIForm_Tooltip()
		{	
			if(m_CurrentTooltipItem != null && m_CurrentTooltip != null)
				VRSUIForm_Tooltip.SetToolTip(m_CurrentTooltipItem, m_CurrentTooltip);
		}

		/// <summary>
		/// Copies four hardware capability settings into flags. Each flag is true only when its
		/// setting equals exactly 1, and any other value gives false. The color-supported setting
		/// feeds m_BackgroundSaturationCapable, and background suppression feeds
		/// m_HWBackgroundSuppression.
		/// </summary>
		private void GetBackgroundCapability()
		{
			int nColorCapable = (int)m_CondorSettings.GetSetting(eCondor_SettingID.eCondor_SettingColorSupported, 0, 0);
			int nBleachCapable = (int)m_CondorSettings.GetSetting(eCondor_SettingID.eCondor_SettingBleachingSupported, 0, 0);
			int nBackgroundSuppressionCapable = (int)m_CondorSettings.GetSetting(eCondor_SettingID.eCondor_SettingBackgroundSuppressionSupported, 0, 0);
			int nSnapToWhiteCapable = (int)m_CondorSettings.GetSetting(eCondor_SettingID.eCondor_SettingSnapToWhiteSupported, 0, 0);
			if (nBleachCapable == 1)
				m_BackgroundBleachCapable = true;
			else
				m_BackgroundBleachCapable = false;
			if(nColorCapable == 1)
				m_BackgroundSaturationCapable = true;
			else
				m_BackgroundSaturationCapable = false;
			if(nBackgroundSuppressionCapable == 1)
				m_HWBackgroundSuppression = true;
			else
				m_HWBackgroundSuppression = false;
			if (nSnapToWhiteCapable == 1)
				m_SnapToWhiteCapable = true;
			else
				m_SnapToWhiteCapable = false;
		}

		/// <summary>
		/// A tab counts as available when its control's Tag is non-null. The index must be within
		/// m_Tabs.
		/// </summary>
		private bool TabAvailable(int tab)
		{
			if(((UserControl)m_Tabs[tab]).Tag != null)
				return true;
			else
				return false;
		}
 

		/// <summary>
		/// Moves forward to the next available tab and wraps to 0 if none is found after the
		/// current one. For example, with 5 tabs, current 3 and only tabs 1 and 3 available: tab 4
		/// fails and the end is reached, then the wrap scans 0 and stops at 1. If only the starting
		/// tab is available, the wrap scan stops on that tab itself. The error box appears only
		/// when not even the starting tab is available, and the old index is then restored.
		/// </summary>
		private void SetNextAvailableTab()
		{
			int startingTab = m_CurrentTab;
			m_CurrentTab++;
			while(m_CurrentTab < m_Tabs.Count)
			{
				if(TabAvailable(m_CurrentTab))
					break;
				m_CurrentTab++;
			}
			if(m_CurrentTab >= m_Tabs.Count)
			{
				m_CurrentTab = 0;
				while(m_CurrentTab <= startingTab)
				{
					if(TabAvailable(m_CurrentTab))
						break;
					m_CurrentTab++;
				}
				if(m_CurrentTab > startingTab)
				{
					MessageBox.Show(this, "Error - no available tab found", "VRSUI Error");
					m_CurrentTab = startingTab;
				}
			}
		}

		
		/// <summary>
		/// LayoutTabs runs after the index changes so the layout reflects the new m_CurrentTab.
		/// </summary>
		private void MoveDownOneTab()
		{
			SetNextAvailableTab();
			LayoutTabs();
		}

		/// <summary>
		/// Mirror of SetNextAvailableTab. It searches backward, then wraps to the last tab and
		/// scans down to the starting tab. It restores the starting index with an error box only
		/// when no tab at all is available.
		/// </summary>
		private void SetPreviousAvailableTab()
		{
			int startingTab = m_CurrentTab;
			m_CurrentTab--;
			while(m_CurrentTab >= 0)
			{
				if(TabAvailable(m_CurrentTab))
					break;
				m_CurrentTab--;
			}
			if(m_CurrentTab < 0)
			{
				m_CurrentTab = m_Tabs.Count - 1;
				while(m_CurrentTab >= startingTab)
				{
					if(TabAvailable(m_CurrentTab))
						break;
					m_CurrentTab--;
				}
				if(m_CurrentTab < startingTab)
				{
					MessageBox.Show(this, "Error - no visible tab found", "VRSUI Error");
					m_CurrentTab = startingTab;
				}
			}
		}

		private void MoveUpOneTab()
		{
			SetPreviousAvailableTab();
			LayoutTabs();
		}

		#endregion

		#region overridden event handlers

		private void VRSUIForm_Load(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// When true, the multifeed panel replaces the command buttons and the profile menu,
		/// toolbar, tools menu and combo are hidden or disabled. When false, those controls come
		/// back, but in profile-editor-only mode the profile menu stays hidden and the combo stays
		/// disabled. The adjustments panel is made visible only in the true branch.
		/// </summary>
		private void EnableMultifeedPanel(bool bShowPanel)
        {
            if (bShowPanel)
            {
                this.Text = (StringResourceManager.getString("Info.VRSUI.MultifeedPanelTitile"));
                m_DRAROVIOAdjustmentsPanel.Visible = true;
                m_CommandsPanel.Visible = false;
                m_MultifeedPanel.Visible = true;
				m_MultifeedPanel.BringToFront();
                m_DRAROVIOAdjustmentsLabel.Text = (StringResourceManager.getString("Info.VRSUI.MultifeedError"));
                ProfileMenu.Enabled = false;
                ProfileMenu.Visible = false;
                tbrSettings.Visible = false;
                ToolsMenu.Enabled = false;
                m_ProfileCombo.Enabled = false;
                m_ProfileCombo.Visible = false;
            }
            else
            {
                m_MultifeedPanel.Visible = false;
                m_CommandsPanel.Visible = true;
                m_DRAROVIOAdjustmentsLabel.Text = (StringResourceManager.getString("Info.VRSUI.DRAROVIOAjustmentControls"));
                ProfileMenu.Enabled = true;
                ProfileMenu.Visible = !m_RunAsProfileEditorOnly;
                tbrSettings.Visible = true;
                ToolsMenu.Enabled = true;
                m_ProfileCombo.Enabled = !m_RunAsProfileEditorOnly;
                m_ProfileCombo.Visible = true;
            }
        }


        /// <summary>
        /// Always cancels the window's own close; the form is actually shut in UserIsClosing
        /// through CloseForm and ExitThread. If OK or Cancel has not already run and there are
        /// changes, the user is asked to confirm. Answering No keeps the form open and restores a
        /// minimized window to m_WindowState. Otherwise, the close is treated like Cancel.
        /// </summary>
        private void VRSUIForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = true;
			if(!m_OKCancelButtonClicked)
			{
				if(Changed == true)
				{
					DialogResult result = MessageBox.Show(StringResourceManager.getString("Info.VRSUIForm.Canceling"), StringResourceManager.getString("Info.VRSUIForm.CancelCaption"), System.Windows.Forms.MessageBoxButtons.YesNo);
					if(result==DialogResult.No)
					{
						if(this.WindowState == FormWindowState.Minimized)
						{
							this.WindowState = m_WindowState;
						}
						
						return;
					}
				}

				// While the settings delay timer runs, no busy state is sent. Only m_DelayedButton
				// records Cancel, which makes UserIsClosing return without closing.
				if (this.VRSUIForm_SettingsDelayTimer.Enabled == false)
				{
					object vtBusy = Utility.ConvertToObject( (int) eCondor_BusyStates.eBusy_ExitedWithoutOK);
					m_CondorSettings.SetSetting(eCondor_SettingID.eCondor_SettingBusyState, ref vtBusy, 0, 0);
				}
				else
				{
					m_DelayedButton = eDelayedButtonClick.Cancel;
				}

				// With this flag set, a later Closing event skips the prompt and the busy-state
				// step and goes straight to UserIsClosing.
				m_OKCancelButtonClicked = true;
				this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			}
			UserIsClosing();
		}

		/// <summary>
		/// Does nothing while the settings delay timer is enabled or a deferred button click is
		/// pending. Otherwise it closes the form and ends the application context's message loop
		/// with ExitThread.
		/// </summary>
		private void UserIsClosing()
		{
			if (this.VRSUIForm_SettingsDelayTimer.Enabled == true || m_DelayedButton != eDelayedButtonClick.None)
			{
				return;
			}

			CloseForm();
			m_FormApplicationContext.ExitThread();
		}

		private void VRSUIForm_Closed(object sender, System.EventArgs e)
		{				
		}
	
		/// <summary>
		/// Saves the bounds only in the Normal state, so minimized or maximized geometry never
		/// overwrites m_Left, m_Top, m_Width and m_Height.
		/// </summary>
		private void VRSUIForm_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			try
			{
				EventLogger.log("VRSUIForm VRSUIForm_Layout Entry");

				if(this.WindowState != FormWindowState.Minimized)
				{
					if(this.WindowState != FormWindowState.Maximized)
					{		
						m_Left = this.Left;
						m_Top = this.Top;	
						m_Width = this.Width;
						m_Height = this.Height;
						EventLogger.log("VRSUIForm left = " + this.Left + ", top = " + this.Top + 
											", width = " + this.Width + ", height = " + this.Height);
					}
					else
					{
						EventLogger.log("VRSUIForm Maximized");
					}
				}
				else
				{
					EventLogger.log("VRSUIForm Minimized");
				}
			}
			finally
			{
				EventLogger.log("VRSUIForm VRSUIForm_Layout Exit");
			}
		}

		/// <summary>
		/// Only the position is updated here, and only for a visible window in the Normal state.
		/// </summary>
		private void VRSUIForm_LocationChanged(object sender, System.EventArgs e)
		{
			if(this.WindowState == FormWindowState.Normal && this.Visible)
			{
				m_Left = this.Location.X;
				m_Top  = this.Location.Y;
			}	
		}

		private void VRSUIForm_VisibleChanged(object sender, System.EventArgs e)
		{
			EventLogger.log("VRSUIForm VRSUIForm_VisibleChanged Entry");
			EventLogger.log("VRSUIForm VRSUIForm_VisibleChanged Exit");
		}

		private void VRSUIForm_Activated(object sender, System.EventArgs e)
		{
			EventLogger.log("VRSUIForm VRSUIForm_Activated Entry");

			this.BringToFront();
			this.Focus();	

			EventLogger.log("VRSUIForm VRSUIForm_Activated Exit");
		}


		/// <summary>
		/// Spreads the three buttons with four equal gaps: left edge, between the buttons, and
		/// right edge. For example, a 400 px panel with three 80 px buttons gives (400-240)/4 = 40,
		/// so OK is at 40, Cancel at 160 and Reset at 280, leaving 40 px on the right. The buttons
		/// are centred vertically using OK's height. Errors are shown and then rethrown.
		/// </summary>
		private void CommandsPanel_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			try
			{
                EventLogger.log("VRSUIForm CommandsPanel_Layout Entry");

				if(this.WindowState != FormWindowState.Minimized)
				{
					int HAlignmentMargin = (m_CommandsPanel.Width - m_OK.Width - m_Cancel.Width - m_Reset.Width)/4; 
					m_OK.Left = HAlignmentMargin;
					m_Cancel.Left = m_OK.Left + m_OK.Width + HAlignmentMargin;
					m_Reset.Left = m_Cancel.Left + m_Cancel.Width + HAlignmentMargin;

					//Vertical aligment: middle of the panel
					int VAlignmentMargin = (m_CommandsPanel.Height - m_OK.Height)/2;
					m_OK.Top = m_Cancel.Top = m_Reset.Top = VAlignmentMargin;
				}
			}
			catch(Exception ex)
			{
				EventLogger.logException(ex);
				MessageBox.Show(ex.Message, (StringResourceManager.getString("Info.VRSUI.ErrorCaption")) + " " + (StringResourceManager.getString("Info.VRSUI.WhileResizingControlPanels")));
				throw;
			}
			finally
			{
                EventLogger.log("VRSUIForm CommandsPanel_Layout Exit");
			}
		}

		/// <summary>
		/// Tabs are not repositioned while the window is minimized.
		/// </summary>
		private void m_DRAROVIOAdjustmentsPanel_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			if(this.WindowState != FormWindowState.Minimized)
			{
				RepositionTabs();
			}
		}

		/// <summary>
		/// Fits the image to the window, then updates the zoom controls to show the fit-to-window
		/// level.
		/// </summary>
		private void Viewer_DblClick(object sender, System.EventArgs e)
		{
			try
			{
                EventLogger.log("VRSUIForm axKView1_DblClick Entry");

				FitWindow();
				UpdateZoomControls((int)eZoomLevel.eFitToWindow);
			}
			catch(Exception ex)
			{
				EventLogger.logException(ex);
				MessageBox.Show(ex.Message, (StringResourceManager.getString("Info.VRSUI.ErrorCaption")) + " " + (StringResourceManager.getString("Info.VRSUI.WhileResizingViewer")));
			}
			finally
			{
                EventLogger.log("VRSUIForm axKView1_DblClick Exit");
			}
		}


        /// <summary>
        /// The combo is refreshed after the dialog closes, whatever the dialog returned, because
        /// the dialog works on the same m_Profiles.
        /// </summary>
        private void OrganizeProfilesMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
                EventLogger.log("VRSUIForm OrganizeProfilesMenu_ClickEntry");

				OrganizeProfiles dlgOrganize = new OrganizeProfiles(m_Profiles, m_CondorSettings);
				dlgOrganize.ShowDialog(this);
                UpdateProfileCombo();
				dlgOrganize.Dispose();
			}
			catch(Exception ex)
			{
				EventLogger.logException(ex);
				MessageBox.Show(ex.Message, (StringResourceManager.getString("Info.VRSUI.ErrorCaption")) + " " + (StringResourceManager.getString("Info.VRSUI.WhileOrganizingProfiles")));
			}
			finally
			{
                EventLogger.log("VRSUIForm OrganizeProfilesMenu_Click Exit");
			}
		}

		/// <summary>
		/// The combo is refreshed only when the dialog returns OK.
		/// </summary>
		private void NewProfileMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
                EventLogger.log("VRSUIForm NewProfileMenu_Click Entry");
				NewProfile dlgNewPro = new NewProfile(m_Profiles);

				if (dlgNewPro.ShowDialog() == DialogResult.OK)
				{
					UpdateProfileCombo();
				}
				dlgNewPro.Dispose();
			}
			catch(Exception ex)
			{
				EventLogger.logException(ex);
				MessageBox.Show(ex.Message, (StringResourceManager.getString("Info.VRSUI.ErrorCaption")) + " " + (StringResourceManager.getString("Info.VRSUI.WhileCreatingNewProfile")));
			}
			finally
			{
                EventLogger.log("VRSUIForm NewProfileMenu_Click Exit");
			}
		}

		/// <summary>
		/// Only user selections change the active profile. Loads started by LoadProfileCombo are
		/// skipped through m_IgnoreProfileComboEvent.
		/// </summary>
		private void m_ProfileCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!m_IgnoreProfileComboEvent)
            {
				m_Profiles.ActiveProfileIndex = m_ProfileCombo.SelectedIndex;
                SaveProfileMenu.Enabled = !m_Profiles.IsDefaultProfile(m_Profiles.ActiveProfile);
            }
        }

        private void ProfileSave_Click(object sender, System.EventArgs e)
        {
            m_CondorSettings.Serialize((short)0);
        }

		/// <summary>
		/// The zoom level is the sender's position in m_ZoomMenus. A sender not in the list leaves
		/// the level at 0.
		/// </summary>
		private void Zoom_Click(object sender, System.EventArgs e)
		{
			try
			{
                EventLogger.log("VRSUIForm ZoomClicked Entry");

				int level = 0;
				for(int i = 0; i < m_ZoomMenus.Count; i++)
				{
					if(sender == m_ZoomMenus[i])
					{
						level = i;
						break;
					}
				}

				ZoomToLevel(level);
			}
			catch(Exception ex)
			{
				EventLogger.logException(ex);
				MessageBox.Show(ex.Message, (StringResourceManager.getString("Info.VRSUI.ErrorCaption")) + " " + (StringResourceManager.getString("Info.VRSUI.WhileResizingViewer")));
			}
			finally
			{
                EventLogger.log("VRSUIForm ZoomClicked Exit");
			}
		}

		/// <summary>
		/// Changed is set before the try, so even a failed toggle makes closing ask for
		/// confirmation. The menu check is flipped and the plus mode is set to 1 (after an
		/// information box) or to 0, then the settings are applied.
		/// </summary>
		private void EnablePlusFeaturesMenu_Click(System.Object sender, System.EventArgs e)
		{
			// mark the VRSUI as changed, we do not want to lose the enable plus feature setting
			Changed = true;

			try
			{
                EventLogger.log("VRSUIForm EnablePlusFeaturesMenu_Click Entry");

				// toggle the checked state of the menu item
				EnablePlusFeaturesMenu.Checked = !EnablePlusFeaturesMenu.Checked;

				if(EnablePlusFeaturesMenu.Checked)
				{
					if(m_CondorSettings != null)
                    {
						MessageBox.Show(this, 
							StringResourceManager.getString("Info.EnablePlusFeatures.Message"),
							StringResourceManager.getString("Info.EnablePlusFeatures.Caption"), 
							System.Windows.Forms.MessageBoxButtons.OK, 
							System.Windows.Forms.MessageBoxIcon.Information);
                        // pass the request for the Plus feature to Condor Central
                        object DRAROVIOPlus = Utility.ConvertToObject(1);
                        m_CondorSettings.SetSetting(eCondor_SettingID.eCondor_SettingDRAROVIOPlusMode, ref DRAROVIOPlus, 0, 0);
                    }

				}
                else if (m_CondorSettings != null)
                {
                    object DRAROVIOPlus = Utility.ConvertToObject(0);
                    m_CondorSettings.SetSetting(eCondor_SettingID.eCondor_SettingDRAROVIOPlusMode, ref DRAROVIOPlus, 0, 0);
                }

                // apply the changes
                m_CondorSettings.Apply();
            }
			catch(Exception ex)
			{
				EventLogger.logException(ex);
				MessageBox.Show(ex.Message, (StringResourceManager.getString("Info.VRSUI.ErrorCaption")) + " " + (StringResourceManager.getString("Info.VRSUI.WhileEnablingPlusFeatures")));
			}
			finally
			{
                EventLogger.log("VRSUIForm EnablePlusFeaturesMenu_Click Exit");
			}
		}

		/// <summary>
		/// Swaps the form's help keyword to the advanced-settings topic while the settings object
		/// shows its dialog. The form handle is passed as the parent window argument. The finally
		/// block restores the saved keyword whether or not the call fails.
		/// </summary>
		private void ShowAdvancedSettings_Click(System.Object sender, System.EventArgs e)
		{
			string strHelpText = "";
			try
			{
				EventLogger.log("Show Advanced Settings Entry");

				strHelpText = m_HelpProvider.GetHelpKeyword(this);
				m_HelpProvider.SetHelpKeyword(this, "Connectivity_Use/Advanced_Settings_Dialog_box.htm");

				// pass the advanced settings request to Condor Central
				if(m_CondorSettings != null)
                {
					object vtINIFile = Utility.ConvertToObject("dog.ini");
					IntPtr hparent = this.Handle;

					EventLogger.log("Sending dog.ini to Condor");
					m_CondorSettings.SetSetting(eCondor_SettingID.eCondor_SettingDisplayBusyDOG, ref vtINIFile, (int)hparent, 0);
				}
			}
			catch(Exception ex)
			{
				EventLogger.logException(ex);
				MessageBox.Show(ex.Message, (StringResourceManager.getString("Info.VRSUI.ErrorCaption")) + " " + (StringResourceManager.getString("Info.VRSUI.WhileDispalyingAdvancedSettings")));
			}
			finally
			{
				m_HelpProvider.SetHelpKeyword(this, strHelpText);
				EventLogger.log("Show Advanced Settings Exit");
			
			}
			
		}


		/// <summary>
		/// Fills the about box from the capability level. The QCLater setting is read only at the
		/// Plus level; otherwise QCLaterSource keeps the about box's own default. Errors are only
		/// logged, and the box is always disposed.
		/// </summary>
		private void AboutDRAROVIOMenu_Click(object sender, System.EventArgs e)
		{
			AboutBox aboutBox = null;

			try
			{
				aboutBox = new AboutBox();
				int eCondorLicenseLevel = (int)m_CondorSettings.GetSetting(eCondor_SettingID.eCondor_SettingCondorCapabilityLevel, 0, 0);

				// set the DRAROVIO License level, eCondor_LicenseCheck - 0 = Basic, 1 = Plus
				aboutBox.DRAROVIOLicenseLevel = eCondorLicenseLevel;

				if(eCondorLicenseLevel == (int)CondorSettingsClass.eCondorLicenseCheck.eCondor_LicenseCheck_Plus)
				{
					// determine whether we are QCLater Source or not
					// 0=Off, 1=On
					int nQCLaterEnable = (int)m_CondorSettings.GetSetting(eCondor_SettingID.eCondor_SettingQCLaterOn, 0, 0);

					if(nQCLaterEnable == 1)
						aboutBox.QCLaterSource = true;
					else
						aboutBox.QCLaterSource = false;
				}

				// initialize the product information with the About Box
				aboutBox.Initialize();

				aboutBox.ShowDialog();
			}
            catch (Exception ex)
			{
                EventLogger.logException(ex);
				// ignore the error for the about box, it is an informational dialog
			}
			finally 
			{ 
				if(aboutBox != null)
				{
					aboutBox.Dispose();	
				}
			}
		}


		private void DRAROVIOHelpMenu_Click(object sender, System.EventArgs e)
		{
			DRAROVIOHelp.ShowHelp(this, DRAROVIOHelp.HELP_TOPIC_DRAROVIOHelp);
		}

		private void UsersGuideMenu_Click(object sender, System.EventArgs e)
		{
			DRAROVIOHelp.ShowDocument("Info.Doc.UsersGuide");
		}

		/// <summary>
		/// Dispatches on the clicked button's position in the toolbar: 1 opens the zoom action, 3
		/// opens advanced settings, and 0, 2, 4 and any other index do nothing.
		/// </summary>
		private void ToolbarButton_Click(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			
			int nIndex = Toolbar.Buttons.IndexOf(e.Button);
			switch (nIndex)
			{
				case 1 :
					OnZoomButtonClick(sender, e);
					break;
				case 0 :
				case 2 :
				case 4 :
					break;
				case 3 :
					EventArgs em = new EventArgs();
					ShowAdvancedSettings_Click(sender, em);
					break;
			}
		}


		/// <summary>
		/// The clicked button's index in m_Buttons becomes the current tab, so button order must
		/// match m_Tabs order. If the sender is not found, m_CurrentTab is left unchanged after the
		/// error box. The finally block lays out the tabs and checks the upgrade message even when
		/// an error occurred.
		/// </summary>
		private void Tab_Click(object sender, System.EventArgs e)
		{
			try
			{
				EventLogger.log("VRSUIForm TabClicked Entry");

				int index = 0;
				while(index < m_Buttons.Count)
				{
					if(sender == m_Buttons[index])
					{
						m_CurrentTab = index;
						break;
					}
					index++;
				}
				if(index >= m_Buttons.Count)
				{
					MessageBox.Show(this, "Clicked button not found", "VRSUI Error");
				}

				((UserControl)m_Tabs[m_CurrentTab]).Focus();
			}
			catch(Exception ex)
			{
				EventLogger.logException(ex);
				MessageBox.Show(ex.Message, (StringResourceManager.getString("Info.VRSUI.ErrorCaption")) + " " + (StringResourceManager.getString("Info.VRSUI.WhileResizingControlPanels")));
			}
			finally
			{
				LayoutTabs();
				DisplayUpgradeMessageBox(m_CurrentTab);
				EventLogger.log("VRSUIForm TabClicked Exit");

			}
		}


		/// <summary>
		/// Routes F1 help to the tab control that belongs to the button; other senders are ignored.
		/// </summary>
		private void Tab_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs ea)
		{
			if (sender == m_BtnBackground)
			{
				m_Background.Background_HelpRequested(sender, ea);
			}
			else if (sender == m_BtnBlankPage)
			{
				m_BlankPage.BlankPage_HelpRequested(sender, ea);
			}
			else if (sender == m_BtnClarity)
			{
				m_Clarity.Clarity_HelpRequested(sender, ea);
			}
			else if (sender == m_BtnColor)
			{
				m_Color.Color_HelpRequested(sender, ea);
			}
			else if (sender == m_BtnNoise)
			{
				m_Noise.Noise_HelpRequested(sender, ea);
			}
			else if (sender == m_BtnSkew)
			{
				m_Skew.Skew_HelpRequested(sender, ea);
			}			
		}
		
		/// <summary>
		/// With the delay timer off, it saves the profile (in profile-editor-only mode) and reports
		/// exited-with-OK. With the timer on, it only records OK in m_DelayedButton. Both paths set
		/// the flag and result, then call UserIsClosing, which closes only when nothing is pending.
		/// </summary>
		private void OK_Click(object sender, System.EventArgs e)
		{
			try
			{
				EventLogger.log("VRSUIForm m_OK_Click Entry");

				if (this.VRSUIForm_SettingsDelayTimer.Enabled == false)
				{
					if(m_CondorSettings != null)
					{
						EventLogger.log("VRSUIForm Returning OK to Condor Central");
						if (m_RunAsProfileEditorOnly)
						{
							m_CondorSettings.Serialize((short)0);
						}
						object vtBusy = Utility.ConvertToObject( (int) eCondor_BusyStates.eBusy_ExitedWithOK);
						m_CondorSettings.SetSetting(eCondor_SettingID.eCondor_SettingBusyState, ref vtBusy, 0, 0);
					}

					m_OKCancelButtonClicked = true;
					this.DialogResult = DialogResult.OK;
				}
				else
				{
					m_DelayedButton = eDelayedButtonClick.OK;
				 }
	
				m_OKCancelButtonClicked = true;
				this.DialogResult = DialogResult.OK;
				UserIsClosing();
			}
			finally
			{
				EventLogger.log("VRSUIForm m_OK_Click Exit");
			}
		}

		/// <summary>
		/// Mirrors OK_Click but reports exited-without-OK and never saves the profile.
		/// </summary>
		private void Cancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				EventLogger.log("VRSUIForm m_Cancel_Click Entry");

				if (this.VRSUIForm_SettingsDelayTimer.Enabled == false)
				{
					if(m_CondorSettings != null)
					{
						EventLogger.log("VRSUIForm Returning Cancel to Condor Central");
						object vtBusy = Utility.ConvertToObject( (int) eCondor_BusyStates.eBusy_ExitedWithoutOK);
						m_CondorSettings.SetSetting(eCondor_SettingID.eCondor_SettingBusyState, ref vtBusy, 0, 0);
					}

					m_OKCancelButtonClicked = true;
					this.DialogResult = DialogResult.Cancel;
				}
				else
				{
					m_DelayedButton = eDelayedButtonClick.Cancel;
				}
	
				m_OKCancelButtonClicked = true;
				this.DialogResult = DialogResult.Cancel;
				UserIsClosing();
			}
			finally
			{
				EventLogger.log("VRSUIForm m_Cancel_Click Exit");
			}
		}

		/// <summary>
		/// Restores default image-processing settings by sending the defaults setting with an
		/// empty-string value, resets the skew angle, clears Changed and applies. The form stays
		/// open. While the delay timer runs, only Reset is recorded.
		/// </summary>
		private void Reset_Click(object sender, System.EventArgs e)
		{
			try
			{
				EventLogger.log("VRSUIForm Reset Click Entry");

				if (this.VRSUIForm_SettingsDelayTimer.Enabled == false)
				{
					if(m_CondorSettings != null)
					{
						Object vtProfile = Utility.ConvertToObject("");
						m_CondorSettings.SetSetting(eCondor_SettingID.eCondor_SettingImageProcessingControlsDefault, ref vtProfile, 0, 0);
						
						ResetSkewAngle();

						Changed = false;
						m_CondorSettings.Apply();
					}
				}
				else
				{
					m_DelayedButton = eDelayedButtonClick.Reset;					
				}
			}
			finally
			{
				EventLogger.log("VRSUIForm Reset Click Exit");
			}
		}


		private void StatusBar_Clicked(object sender, System.EventArgs e)
		{
			
		}

		#endregion

		#region toolbar overridden event handlers
		//Measurement handler 
		//(in order to let the menu items have different size)
		private void ZoomToolbar_MeasureItem(System.Object sender, System.Windows.Forms.MeasureItemEventArgs e)
		{
			// Width is the text measured in a 14 px serif font plus cMenuWidthOffset, which leaves
			// room for the icon column. Text starting with '-' is a separator and gets a fixed 5
			// px height; other items are at least cMenuHeightOffset tall.
			MenuItem miSender = (MenuItem)sender;
			string item = miSender.Text;
			
			// create a Font object for measuring the string's width 
			Font fnt = new Font(FontFamily.GenericSerif, 14, FontStyle.Regular, GraphicsUnit.Pixel);

			// measure the string so we know how large to draw the menu item
			SizeF itemSize = e.Graphics.MeasureString(item, fnt);
			// For example, text measuring 60.4 px gives 60 + cMenuWidthOffset.
			e.ItemWidth = (int)itemSize.Width + cMenuWidthOffset;

			// if this menu item is a separator, then use the default height
			// which is 5, otherwise use the height of the string plus cMenuHeightOffset
			if(item[0] == '-')
				e.ItemHeight = 5;
			else
				e.ItemHeight = Math.Max((int)itemSize.Height, cMenuHeightOffset); 
		}


		//Draw Handler
		//(In order to let the menu items have different size)
		private void ZoomToolbar_DrawItem(System.Object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			// Draws the background, the text shifted right by cMenuWidthOffset (gray when
			// disabled), or a midline rule for separators. It then fills the icon column with the
			// Control color unless the item is selected, and draws the item's icon.
			MenuItem miSender = (MenuItem)sender;
			string item = miSender.Text;

			// define a bounding rectangle that is offset from the original, leaving
			// room for the graphical menu item representation
			Font fnt = e.Font;
			Rectangle rect = new Rectangle(e.Bounds.X + cMenuWidthOffset, e.Bounds.Y, 
										e.Bounds.Width - cMenuWidthOffset, e.Bounds.Height);
			// define the alignment
			StringFormat strfmt = new StringFormat();
			strfmt.Alignment = StringAlignment.Near;
			strfmt.LineAlignment = StringAlignment.Center;
			// Ampersand mnemonics in the menu text are drawn underlined instead of as literal
			// characters.
			strfmt.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;

			// choose a brush for the text
			// when the item is grayed, GrayText is used
			// otherwise the color of the ForeColor of the item is used
			Brush br = null;
			if( (e.State & DrawItemState.Grayed) == DrawItemState.Grayed )
			{
				br = new SolidBrush(SystemColors.GrayText);
			}
			else
			{
				br = new SolidBrush(e.ForeColor);
			}

			// draw the background and the text
			e.DrawBackground();
			if(item[0] == '-')
			{
				Pen pen = new Pen(br);
				e.Graphics.DrawLine(pen, e.Bounds.Left + cMenuWidthOffset, e.Bounds.Top + 
					e.Bounds.Height/2, e.Bounds.Right, e.Bounds.Top + e.Bounds.Height/2 );
			}
			else
			{

				e.Graphics.DrawString(item, fnt, br, rect, strfmt);
			}
			e.DrawFocusRectangle();

			// draw the background of the image part of the item
			// unless the item is selected
			Brush bkgrBrush; 
			// A selected item keeps its highlight across the icon column; otherwise a
			// cMenuHeightOffset-wide strip is painted.
			if( (e.State & DrawItemState.Selected) != DrawItemState.Selected )
			{
				bkgrBrush = new SolidBrush(SystemColors.Control);
				e.Graphics.FillRectangle(bkgrBrush, e.Bounds.X, e.Bounds.Y, 
						cMenuHeightOffset, e.Bounds.Height);
			}

			//draw the image
			System.Drawing.Image img = null;
			// Each Fit menu item maps to its own image; any other item gets the fit-all image.
			if(miSender == Fit25Menu)
				img = ToolbarImageList.Images[(int)ImageIndexes.eIdxFit25];
			else if(miSender == Fit50Menu)
				img = ToolbarImageList.Images[(int)ImageIndexes.eIdxFit50];
			else if(miSender == Fit75Menu)
				img = ToolbarImageList.Images[(int)ImageIndexes.eIdxFit75];
			else if(miSender == Fit100Menu)
				img = ToolbarImageList.Images[(int)ImageIndexes.eIdxFit100];
			else if(miSender == Fit200Menu)
				img = ToolbarImageList.Images[(int)ImageIndexes.eIdxFit200];
			else
				img = ToolbarImageList.Images[(int)ImageIndexes.eIdxFitAll];

			// The icon is inset 1 px. When there is no image, a GhostWhite box of the same size is
			// drawn instead.
			if(img != null)
				e.Graphics.DrawImage(img, e.Bounds.X + 1, e.Bounds.Y + 1, cMenuIconWidth, cMenuIconHeight);
			else // draw a colored rectangle
			{
				Brush br2 = null;
				br2 = new SolidBrush(System.Drawing.Color.GhostWhite);
				e.Graphics.FillRectangle(br2, e.Bounds.X + 1, e.Bounds.Y + 1, cMenuIconWidth, cMenuIconHeight);
			}
		}


		/// <summary>
		/// Maps each zoom menu item to its level; any other sender does nothing.
		/// </summary>
		private void ZoomToolbarButton_Click(object sender, System.EventArgs e)
		{
			if(sender == FitAllMenu)
				ZoomToLevel((int)eZoomLevel.eFitToWindow);
			else if(sender == Fit25Menu)
				ZoomToLevel((int)eZoomLevel.e25Percent);
			else if(sender == Fit50Menu)
				ZoomToLevel((int)eZoomLevel.e50Percent);
			else if(sender == Fit75Menu)
				ZoomToLevel((int)eZoomLevel.e75Percent);
			else if(sender == Fit100Menu)
				ZoomToLevel((int)eZoomLevel.e100Percent);
			else if(sender == Fit200Menu)
				ZoomToLevel((int)eZoomLevel.e200Percent);
		}

		#endregion

		#region timer overridden event handlers


		/// <summary>
		/// The delay timer turns itself off so it fires only once. It shows the tooltip and then
		/// starts the display timer.
		/// </summary>
		private void VRSUIForm_OnTooltipDelayTimer(object sender, System.EventArgs e)
		{
			VRSUIForm_TooltipDelayTimer.Enabled = false;
			DisplayVRSUIForm_Tooltip();
			VRSUIForm_TooltipDisplayTimer.Enabled = true;
		}
		#endregion

	}
}

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using CONDORCENTRALLib;


namespace VRSUI
{
	public partial class VRSUIForm : System.Windows.Forms.Form
	{
		// Static data that was REALLY passed via parameter in C
		private static VRSUIBoolean s_Changed = new VRSUIBoolean(false);
		private static VRSUIForm c_Form = null;

		private static bool m_BackgroundSaturationCapable = false;
		private static bool m_BackgroundBleachCapable = false;
		private static bool m_HWBackgroundSuppression = false;
		private static bool m_SnapToWhiteCapable = false;

		// KeyCmdAction is just how DRAROVIO references procedures.  Technically it is a function since DRAROVIO 
		// cares about the result, but since no DRAROVIO function check is a "void" I will just call it an action.
		private delegate void KeyCmdAction(); 
		
		#region Enums
		private enum ImageIndexes
		{
			
			eIdxScannerSettings,
			eIdxScannerSettingsGrey,
			eIdxFitAll,
			eIdxFitAllGray,
			eIdxFit25,
			eIdxFit25Gray,
			eIdxFit50,
			eIdxFit50Gray,
			eIdxFit75,
			eIdxFit75Gray,
			eIdxFit100,
			eIdxFit100Gray,
			eIdxFit200,
			eIdxFit200Gray
		}

		/// <summary>
		/// Zoom levels for this image viewer
		/// </summary>
		// these numbers are externally referenced - don't change! see DRAROVIO_Viewer_Settings.htm
		public enum eZoomLevel
		{
			eFitToWindow = 0,
			e25Percent = 1,
			e50Percent = 2,
			e75Percent = 3,
			e100Percent = 4,
			e200Percent = 8,
			eRectangle = 9
		}

		/// <summary>
		/// current color mode of image being viewed
		/// </summary>
		public enum eColorMode
		{
			eUnknown = 0,
			eColor = 1,
			eGrayscale = 2,
			eBitonal = 3,
			/// <summary>
			/// A mode the engine reported that is none of the above
			/// </summary>
			eInvalid = -1,
		}

		/// <summary>
		/// Stop modes of the scanner
		/// </summary>
		public enum eCondorStopMode
		{
			/// <summary>
			/// Hold on every page
			/// </summary>
			EveryPage = 0,
			/// <summary>
			/// Hold on error
			/// </summary>
			OnError = 1,
			/// <summary>
			/// Hold on 1st scanned page
			/// </summary>
			FirstPage = 2,
			/// <summary>
			/// Never hold
			/// </summary>
			Never = 3,
			/// <summary>
			/// QC on Large Screen display later
			/// </summary>
			QCLater = 4,
			/// <summary>
			/// QC hold on Hardware traps only
			/// </summary>
			QC_HW_Traps = 5
		}

		/// <summary>
		/// The way vrsui should respond to various events
		/// </summary>
		public enum eCondorUIMode
		{
			/// <summary>
			/// After PIX_START, via Preview
			/// </summary>
			KHINT_MODE_PREVIEW = 0,
			/// <summary>
			/// After PIX_PAGE_END, for first page, via Eventpump
			/// </summary>
			KHINT_MODE_FIRSTPAGE = 1,
			/// <summary>
			/// After PIX_PAGE_END, for error page, via Eventpump
			/// </summary>				
			KHINT_MODE_ERRORPAGE = 2,
			/// <summary>
			/// Via EventPump, this is the "just stop..."	
			/// </summary>
			KHINT_MODE_STOP			= 3
		}

		/// <summary>
		/// License level of the software
		/// </summary>
		public enum eLicenseLevel
		{
			/// <summary>
			/// Demo mode in our internal testing facility
			/// </summary>
			eDemo,
			/// <summary>
			/// Standard level license (No Cord Begin or Linea Begin)
			/// </summary>
			eStandard,
			/// <summary>
			/// Plus license level (Cord Begin or Linea Begin are available
			/// </summary>
			ePlus,
			eStandardDemo
		}

		/// <summary>
		/// Multifeed Modes
		/// </summary>
		public enum eMultifeedMode
		{
			MULTIFEED_MODE_DEFAULT = 0,
			/// <summary>
			/// No image is created on a Multifeed / Double-lift
			/// </summary>
			MULTIFEED_MODE_NO_IMAGE = 1,
			/// <summary>
			/// An image is created on a Multifeed / Double-lift, but no automatic resolution
			/// </summary>
			MULTIFEED_MODE_IMAGE_NO_AUTORESOLVE = 2,
			/// <summary>
			/// An image is created on a Multifeed / Double-lift, and automatic resolution is enabled
			/// </summary>
			MULTIFEED_MODE_IMAGE_AUTORESOLVE = 3,
		}

		/// <summary>
		/// Records which button was pressed while the settings delay timer was running, so it can
		/// be acted on later.
		/// </summary>
		private enum eDelayedButtonClick
		{
			None = 0,
			OK = 1,
			Cancel = 2,
			Reset = 3
		}
		#endregion

		#region Tooltips

		private void VRSUIForm_OnTooltipDisplayTimer(object sender, System.EventArgs e)
		{
			// The display timer is one-shot: it stops itself and then removes the tooltip that was
			// shown.
			VRSUIForm_TooltipDisplayTimer.Enabled = false;
			if (m_CurrentTooltipItem != null)
			{
				VRSUIForm_Tooltip.SetToolTip(m_CurrentTooltipItem, null);
				m_CurrentTooltipItem = null;
				m_CurrentTooltip = null;
			}
		}

		private void m_ProfileCombo_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The tooltip is armed only while no mouse button is held, so dragging over the combo
			// does not start it.
			if (e.Button == System.Windows.Forms.MouseButtons.None)
			{
				m_CurrentTooltipItem = m_ProfileCombo;
				m_CurrentTooltip = StringResourceManager.getString("Info.ProfileCombo.TooltipString");
				VRSUIForm_TooltipDelayTimer.Enabled = true;
			}
		}

		private void m_ProfileCombo_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (m_CurrentTooltipItem != null)
			{
				VRSUIForm_Tooltip.SetToolTip(m_CurrentTooltipItem, null);
				m_CurrentTooltipItem = null;
				m_CurrentTooltip = null;
			}
		}

		private void m_ProfileCombo_MouseDown(object sender, MouseEventArgs e)
		{
			if (m_CurrentTooltipItem != null)
			{
				VRSUIForm_Tooltip.SetToolTip(m_CurrentTooltipItem, null);
				m_CurrentTooltipItem = null;
				m_CurrentTooltip = null;
			}
		}

		#endregion Tooltips

		/// <summary>
		/// Performs same functionality as Next Button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Control_DoubleClick(object sender, System.EventArgs e)
		{
			EventLogger.log("VRSUIForm Control_DoubleClick Entry");
			try
			{
				// The counter is declared outside the loop so that after it ends it shows whether
				// the sender matched any tab.
				int i = 0;
				for (; i < m_Tabs.Count; i++)
				{
					if (sender == m_Tabs[i])
					{
						m_CurrentTab = i;
						break;
					}
				}
				// A count equal to m_Tabs.Count means the sender was not one of the tabs.
				if (i >= m_Tabs.Count)
				{
					MessageBox.Show(this, "Double-clicked tab not found.", "VRSUI Error");
				}
				else
				{
					MoveDownOneTab();
				}
			}
			catch (Exception ex)
			{
				EventLogger.logException(ex);
			}
			finally
			{
				EventLogger.log("VRSUIForm Control_DoubleClick Exit");
			}
		}

		#region KeyboardCommands

		private void SetKeyCmd(int keyCombination, KeyCmdAction action)
		{
			m_KeyCmdTable[keyCombination] = action;
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			bool bRetVal = false;

			try
			{
				// OnLoadProfile reads this field to know which function key was pressed, so it
				// must be stored before any action runs.
				m_keyData = keyData;  // needed only for load profiles.
				if((msg.Msg == WM_KEYDOWN) || (msg.Msg == WM_SYSKEYDOWN))
				{
					EventLogger.log ("Handling key down");
					// The table is indexed by the full keyData first, so modifier combinations
					// such as Ctrl-Up are matched before the bare key code.
					KeyCmdAction action = m_KeyCmdTable[(int)keyData] as KeyCmdAction;  // first we check to see if the keyData is an associated command. (This normally means they have pressed a key code plus a shift or control key)
					if (action != null )
					{
						action();   
						bRetVal = true;
					}
					else if (((Control.ModifierKeys & Keys.Alt) == 0) && ((Control.ModifierKeys & Keys.Control) == 0) && ((Control.ModifierKeys & Keys.Shift) == 0))   //We do this in case they just hit a key code with no shift or control
					{
						action = m_KeyCmdTable[(int)msg.WParam] as KeyCmdAction;
						if (action != null)
						{
							action();
							bRetVal = true;
						}
					}
				}
			
				// Unhandled keys go to the base class so normal dialog navigation and mnemonics
				// still work; a handled key returns true and is consumed.
				if (!bRetVal)
				{
					EventLogger.log ("Not handled, sending to base process cmd key");
					return base.ProcessCmdKey (ref msg, keyData);
				}
				return bRetVal;
			}
			catch (Exception e)
			{
				EventLogger.logException (e);
			}
			// If an action throws, the exception is logged and the key is reported as unhandled
			// only if the action had not yet set the flag.
			return bRetVal;
		}

		private void InitializeKeyboardCommands()
		{
			// bind our little keyboard commands so we don't have to maintain a switch table
			// we match these keystrokes to command objects we create in this class
			SetKeyCmd ((int)Keys.F5,				new KeyCmdAction(OnLoadProfile));
			// All function keys share one handler; the profile chosen depends on the stored key
			// name passed to LoadProfileByKey.
			SetKeyCmd ((int)Keys.F6,				new KeyCmdAction(OnLoadProfile));
			SetKeyCmd ((int)Keys.F7,				new KeyCmdAction(OnLoadProfile));
			SetKeyCmd ((int)Keys.F8,				new KeyCmdAction(OnLoadProfile));
			SetKeyCmd ((int)Keys.F9,				new KeyCmdAction(OnLoadProfile));
			SetKeyCmd ((int)Keys.F10,				new KeyCmdAction(OnLoadProfile));
			SetKeyCmd ((int)Keys.F11,				new KeyCmdAction(OnLoadProfile));
			SetKeyCmd ((int)Keys.F12,				new KeyCmdAction(OnLoadProfile));
			// The key is the sum of the modifier flag and the key code, matching the combined
			// keyData value ProcessCmdKey looks up.
			SetKeyCmd ((int)Keys.Control+(int)Keys.Up,	new KeyCmdAction(MoveUpOneTab)); //Ctrl-Up moves to the previous tab
			SetKeyCmd ((int)Keys.Control+(int)Keys.Down,	new KeyCmdAction(MoveDownOneTab)); //Ctrl-Down moves to the next tab
		}

		private void OnLoadProfile()
		{
			if (!m_RunAsProfileEditorOnly)
				m_Profiles.LoadProfileByKey(m_keyData.ToString());
			// This runs even in profile-editor mode or when loading fails, so the combo always
			// shows the profile actually in effect.
			m_ProfileCombo.SelectedIndex = m_Profiles.ActiveProfileIndex;	// if load fails, displayed text must be profile in effect, not selected one
		}
		#endregion

		#region Help
		private void SetupHelp()
		{
			m_HelpProvider = new System.Windows.Forms.HelpProvider();
			m_HelpProvider.HelpNamespace = DRAROVIOHelp.getHelpFilePath();

			// setup all controls with correct help topics
			SetHelpTopic(this, "DRAROVIO_Viewer_Overview.htm");
			SetHelpTopic(m_Clarity, "Clarity_Tab.htm");
            SetHelpTopic(m_Noise, "Noise_Tab.htm");
            SetHelpTopic(m_Skew, "Skew_Tab.htm");
			SetHelpTopic(m_Color, "Color_Tab_v35.htm");
			SetHelpTopic(m_Background, "Background.htm");
			SetHelpTopic(m_BlankPage, "Blank_Page.htm");
		}

		private void SetHelpTopic(Control control, string topic)
		{
			m_HelpProvider.SetHelpNavigator(control, HelpNavigator.Topic);
			m_HelpProvider.SetHelpKeyword(control, topic);
		}
		#endregion

		#region Multifeed
		/// <summary>
		/// The user has accepted the image in Multifeed case
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_BtnMultifeedAccept_Click(object sender, System.EventArgs e)
		{
			//Clear the multifeed critiera
			m_TrapWithMultifeed = false;

			OK_Click(sender, e);
		}

		/// <summary>
		/// The user has discarded the multifeed image
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_BtnMultifeedCancel_Click(object sender, System.EventArgs e)
		{
			//Clear the multifeed critiera
			m_TrapWithMultifeed = false;

			Cancel_Click(sender, e);
		}

		/// <summary>
		/// The user has indicated the image should be discarded, but not act upon this error
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_BtnMultifeedDiscard_Click(object sender, System.EventArgs e)
		{
			try
			{
				EventLogger.log("MultifeedPanel m_BtnMultifeedDiscard_Click Entry");

				// While the settings delay timer runs, the OK is recorded as delayed instead of
				// being returned at once.
				if (!VRSUIForm_SettingsDelayTimer.Enabled)
				{
					if(m_CondorSettings != null)
					{
						EventLogger.log("VRSUIForm Returning OK to Condor Central");
						// The value 3 is sent as the response to the trap before the dialog result
						// is set.
						object responseValue = Utility.ConvertToObject(3);
						m_CondorSettings.SetSetting( CONDORCENTRALLib.eCondor_SettingID.eCondor_RESPONSETOTRAP, ref responseValue, 0, 0);
					}

					m_OKCancelButtonClicked = true;
					DialogResult = DialogResult.OK;
				}
				else
				{
					m_DelayedButton = eDelayedButtonClick.OK;
				}

				//Clear the multifeed critiera
				m_TrapWithMultifeed = false;

				// These two assignments run on both branches, so the dialog result is OK even when
				// the click was delayed.
				m_OKCancelButtonClicked= true;
				DialogResult = DialogResult.OK;

				//close the VRSUIForm
				UserIsClosing();
			}
			finally
			{			
				EventLogger.log("MultifeedPanel m_BtnMultifeedDiscard_Click Exit");
			}
		}
		#endregion Multifeed

		/// <summary>
		/// Display upgrade message box if you are running standard level
		/// and it has not been disabled from showing for now
		/// </summary>
		private void DisplayUpgradeMessageBox(int iSelectedTabIndex)
		{
			try
			{
				EventLogger.log("VRSUIForm DisplayUpgradeMessageBox Entry");

				// The second condition always holds when the first does; only the standard level
				// and a tab index inside the list pass.
				if (m_LicenseLevel == eLicenseLevel.eStandard	&&
					m_LicenseLevel != eLicenseLevel.eStandardDemo	&&
					iSelectedTabIndex < m_Tabs.Count)
				{
					//Color Tab
					//Background Tab
					//Blank Page Tab
					if (m_Tabs[iSelectedTabIndex] == m_Color		||
						m_Tabs[iSelectedTabIndex] == m_Background	||
						m_Tabs[iSelectedTabIndex] == m_BlankPage)
					{
						// The stored setting defaults to true, so the upgrade notice shows unless
						// it has been turned off.
						m_ShowUpgradeMsg = Configuration.GetSetting(UpgradeMsg.UpgradeMsgSection, UpgradeMsg.strDisplayWarning, true);

						EventLogger.log("Show Upgrade Message = " + m_ShowUpgradeMsg.ToString());

						//show the upgrade message box
						if (m_ShowUpgradeMsg)
						{
							UpgradeMsg upgradeMsg = new UpgradeMsg();
							upgradeMsg.ShowDialog(this);

							// Ticking the box clears the in-memory flag here; the dialog has kept
							// the choice in the settings file.
							if (upgradeMsg.DoNotDisplay)
							{
								m_ShowUpgradeMsg = false;
							}

							// ShowDialog does not dispose the form, so it is disposed explicitly
							// after reading DoNotDisplay.
							upgradeMsg.Dispose();
						}
					}
				}
			}
			finally
			{
				EventLogger.log("VRSUIForm DisplayUpgradeMessageBox Exit");
			}
		}
    
		private void VRSUIForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			DRAROVIOHelp.ShowHelp(this, "DRAROVIO_Viewer_Overview.htm");
			// Marking the event handled stops the HelpProvider from also opening a per-control
			// topic.
			hlpevent.Handled = true;
		}
    }
}

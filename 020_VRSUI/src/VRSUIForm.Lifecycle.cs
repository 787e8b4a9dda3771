namespace VRSUI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    public partial class VRSUIForm:Form
    {
        public bool ShowViewerOnly
        {
            get
            {
                return this.m_ViewerOnly;
            }

            set
            {
                this.m_ViewerOnly = value;
            }
        }

        [STAThread]
        private static void Main()
        {

            c_Form = new VRSUIForm();

            c_Form.ShowForm();

        }

        public void Initialize(CONDORCENTRALLib.ICondorAll CondorSettings)
        {
            try
            {
                EventLogger.log( "VRSUIForm Initialize Entry" );

                //
                // Save off settings for future use
                //
                this.m_CondorSettings = CondorSettings;

                //
                // Determine the minimum size that this form can be based on number of tabs and their length
                //
                this.DetermineMinimumSizeRequirements();

                //
                // Get global settings
                //
                this.GetGlobalSettings();

                //
                // Initialize admin menu items
                //
                this.SetupAdminMenuItems();

                //
                // Setup keyboard keys
                //
                this.InitializeKeyboardCommands();

                //
                // Setup help
                //
                this.SetupHelp();

                //
                // Launch update manager
                //
                this.LaunchUpdateManager();

            }
            finally
            {
                EventLogger.log("VRSUIForm Initialize Exit");
            }
        }

        public void ShowForm()
        {

            // Setup the dialog UI properties
            this.SetupForm();
            UpdateViewer();

            this.m_FormShowing = true;

            // Show the TWAIN UI
            //
            Application.Run(m_FormApplicationContext);

            this.m_FormShowing = false;

        }

        public new DialogResult ShowDialog()
        {

            MessageBox.Show(this, "You really should call ShowForm.");
            return base.ShowDialog();

        }

        public void ShowMessageInViewer(bool bShowIt, string szTextToShow, System.Drawing.Color nColorForText)
        {

            m_ViewerCtl.ShowCenteredMessage(bShowIt, szTextToShow, nColorForText);

        }

        public void StartUpdateDelayTimer(int DelayTime, object WhoCalled)
        {
            try
            {

                // The timer object doubles as the lock that serializes callers. Each call restarts
                // the countdown, so rapid changes from a tab collapse into one expiry with the
                // last tab recorded.
                Monitor.Enter(this.VRSUIForm_SettingsDelayTimer);
                // The expiry handler dispatches on this reference. Only the last caller before
                // expiry gets its TimerExpired call.
                this.m_TimingTab = WhoCalled;
                this.VRSUIForm_SettingsDelayTimer.Enabled = false;
                this.VRSUIForm_SettingsDelayTimer.Interval = DelayTime;
                this.VRSUIForm_SettingsDelayTimer.Enabled = true;

            }
            catch (Exception E)
            {
                EventLogger.logException( E );
            }
            finally
            {
                // Exit runs even if Enter threw. In that case Exit throws
                // SynchronizationLockException out of this method.
                Monitor.Exit(this.VRSUIForm_SettingsDelayTimer);
            }
        }

        public void Update(int status)
        {
            Cursor CurrentCursor = Cursor.Current;

            try
            {

                //
                // Set cursor to hour glass
                //
                Cursor.Current = Cursors.WaitCursor;
                EventLogger.log("VRSUIForm Update Entry");

                //
                // Suspend layout
                //
                this.SuspendFormLayout();

                //
                // If in error state show it
                //
                if (status != (int)VRSUI_E.VRSUI_E_OK && this.m_Hint != (int)CONDORCENTRALLib.eCondorUIMode.cuiModePreview)
                {

                    EventLogger.log("Nonzero status in update. Status = " + status.ToString());
                    this.m_StatusBar.Panels[0].Text = string.Format(StringResourceManager.getString("Error.Viewer.NoImageWithError"), status);
                    this.m_ViewerCtl.Visible = false;
                }
                else
                {

                    // Retrieve licensing
                    EventLogger.log("Successful update. Updating viewer and controls");
                    // Licensing is read again on every update before the controls are refreshed,
                    // because the features the controls offer depend on it.
                    this.GetLicensingInformation();

                    //
                    // Update the viewer
                    //
                    this.UpdateViewer();

                    //
                    // Update the status
                    //
                    this.GetStatusInformation();

                    //
                    // Update the controls
                    //
                    this.UpdateControls();

                    //
                    // Update status bar panels
                    //
                    this.UpdateStatusBarPanels();
                }

            }
            catch (Exception E)
            {
                EventLogger.logException( E );
                MessageBox.Show(E.Message, StringResourceManager.getString("Info.VRSUI.ErrorCaption") + " " + StringResourceManager.getString("Info.VRSUI.WhileUpdatingVRSUI"));
            }
            finally
            {

                //
                // Resume layout
                //
                this.ResumeFormLayout(false);

                //
                // Perform Layout
                //
                this.PerformLayout();
                this.LayoutTabs();
                EventLogger.log("VRSUIForm Update Exit");

                //
                // Restore cursor
                //
                Cursor.Current = CurrentCursor;

            }
        }

        public void Terminate()
        {
            try
            {
                EventLogger.log("VRSUIForm Terminate Entry");

                //
                // Flag to track showing of form
                //
                this.m_FormShowing = false;

                //
                // Clear out this reference to the scanner
                //
                this.m_CondorSettings = null;

                //
                // Terminate the viewer
                //
                EventLogger.log("Terminating viewer");
                // Teardown order: viewer, then each adjustment tab, then profiles, then help, then
                // the form itself. Each tab is checked for null because Terminate may run before
                // SetupControls created or initialized them.
                this.m_hID = 0;

                //
                // Terminate each control
                //
                EventLogger.log("Terminating controls");
                if (m_ViewerCtl != null)
                {
                    m_ViewerCtl.Terminate();
                }

                if (m_Color != null)
                {
                    m_Color.Terminate();
                }

                if (m_Clarity != null)
                {
                    m_Clarity.Terminate();
                }

                if (m_Noise != null)
                {
                    m_Noise.Terminate();
                }

                if (m_Skew != null)
                {
                    m_Skew.Terminate();
                }

                if (m_BlankPage != null)
                {
                    m_BlankPage.Terminate();
                }

                if (m_Background != null)
                {
                    m_Background.Terminate();
                }

                //
                // Terminate the profiles object
                //
                EventLogger.log("Terminating profiles");
                if (m_Profiles != null)
                {
                    m_Profiles.Terminate();
                }

                //
                // Terminate the help file
                //
                if (m_HelpProvider != null)
                {

                    m_HelpProvider.Dispose();
                }
                DRAROVIOHelp.CloseHelp();

                // Dispose comes last, after every child has been terminated. Any exception along
                // the way is logged and shown, and the remaining steps are skipped.
                Dispose();

            }
            catch (Exception E)
            {
                EventLogger.logException( E );
                MessageBox.Show(E.Message, StringResourceManager.getString("Info.VRSUI.ErrorCaption") + " " + StringResourceManager.getString("Info.VRSUI.WhileTerminatingVRSUI"));
            }
            finally
            {
                EventLogger.log("VRSUIForm Terminate Exit");
            }

        }

        public void SetStatus(string msg)
        {
            this.m_StatusBar.Panels[0].Text = msg;
        }

        public void SetHVRSColorDetectCap()
        {

            int result;

            result = (int)this.m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.CKF_HVRS_SENSOR_COLOR, 0, 0);
            // The sensor reports 1 for a color-switching scanner. Any other value, including 0, is
            // treated as not capable.
            this.m_HVRSColorDetectCap = (result == 1 ? true : false);

            EventLogger.log("HVRS Color Switching Scanner = " + this.m_HVRSColorDetectCap.ToString());
        }

        //
        // Properties
        //
        public static bool Changed
        {

            get
            {
                return VRSUIForm.s_Changed.Value;
            }

            set
            {
                // The static lock object is s_Changed itself, so the value must be a reference
                // type that stays the same instance for the life of the process. The getter reads
                // without the lock.
                Monitor.Enter(s_Changed);
                VRSUIForm.s_Changed.Value = value;
                Monitor.Exit(s_Changed);
            }
        }

        public int Hint
        {
            get
            {
                return this.m_Hint;
            }

            set
            {

                // The high byte of the value carries a UI mode and the low 24 bits carry the hint.
                // For example, 0x02000001 gives mode 2 and hint 1. The shift is arithmetic, so a
                // negative value gives a negative mode.
                int mode = value >> 24;
                this.m_Hint = value & 0xFFFFFF;

                if(this.m_Hint == (int)CONDORCENTRALLib.eCondorUIMode.cuiModePreview)
                    this.m_PreviewMode = true;
                else
                    this.m_PreviewMode = false;

                // The mode from the high byte is evaluated separately from the hint, so a hint of
                // preview can still arrive with any first-or-every-page mode.
                this.m_StoppedOnFirstOrEveryPage = CheckStoppedOnFirstOrEveryPage((eCondorUIMode)mode);

            }
        }

        public bool PreviewMode 
        {

            get
            {
                return this.m_PreviewMode;
            }

        }
        public eLicenseLevel LicenseLevel
        {
            get
            {
                return this.m_LicenseLevel;
            }

        }

        public bool HVRSColorDetectCap
        {
            get
            {
                return this.m_HVRSColorDetectCap;
            }

            set
            {
                this.m_HVRSColorDetectCap = value;
            }
        }

        public bool ScanningInColor
        {
            get
            {
                return this.m_ScanningInColor;
            }
        }

        public bool FormShowing
        {
            get
            {
                return this.m_FormShowing;
            }

            set
            {
                this.m_FormShowing = value;
            }
        }

        public bool RunAsProfileEditorOnly
        {

            get
            {

                return m_RunAsProfileEditorOnly;

            }
        }

        public static bool BackgroundBleachCapable
        {
            get
            {
                return m_BackgroundBleachCapable;
            }
        }

        public static bool BackgroundSaturationCapable
        {
            get
            {

                return m_BackgroundSaturationCapable;

            }
        }

        public static bool HWBackgroundSuppressionCapable
        {
            get
            {

                return m_HWBackgroundSuppression;

            }
        }

        public static bool SnapToWhiteCapable
        {
            get
            {

                return m_SnapToWhiteCapable;
            }
        }

        //
        // Form functions
        //
        private void SetupForm()
        {

            EventLogger.log("VRSUIForm SetupForm Entry");

            this.SuspendFormLayout();

            try
            {

                // Test if we are running in profile editor mode
                int RunAsProfileEditorOnly = (int)this.m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.CKF_PROFILE_EDITOR_MODE, 0, 0);
                // Only the value 1 turns on profile editor mode.
                this.m_RunAsProfileEditorOnly = RunAsProfileEditorOnly == 1;

                // Go ahead and acknowledge the profile editor only setting
                object zero = Utility.ConvertToObject(0);
                // The flag is consumed once. Writing 0 back means a later SetupForm runs in normal
                // mode unless the flag is set again.
                this.m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.CKF_PROFILE_EDITOR_MODE, ref zero, 0, 0);

                // Get configuration information and set the size and position of this form
                //
                this.GetConfigurationInformation();

                // Show the controls
                this.m_DRAROVIOAdjustmentsPanel.Visible = true;
                this.m_DRAROVIOAdjustmentsLabel.Visible = true;
                this.m_ControlsPanel.Visible = true;
                this.m_CommandsPanel.Visible = true;

                // Fill remainder of each tab with their controls
                foreach (UserControl Tab in this.m_Tabs)
                {
                    Tab.Dock = DockStyle.Fill;
                }

                // Setup the controls
                this.SetupControls();

                // Viewer-only hides the adjustments panel that was made visible a few lines
                // earlier. The initial show is kept so SetupControls can size the panel.
                if (this.m_ViewerOnly)
                {
                    this.m_DRAROVIOAdjustmentsPanel.Visible = false;
                }
                else
                {
                    this.m_DRAROVIOAdjustmentsPanel.Visible = true;
                }

                //
                // Initial Title Select Tab
                //
                this.BuildTitleSelectTab();

                // If we were trapping content with multifeed, then put back properly
                // Here, we can't tell what the setting is, since the engine turns it off
                // so we just guess based on the m_TrapWithMultifeed and its current
                // multifeed mode.
                //
                this.m_MultifeedPanel.Dock = DockStyle.Fill;
                // Multifeed cannot be read here because the engine has switched it off by this
                // point, so the panel is enabled from the remembered trap flag and the
                // image-without-autoresolve mode.
                if (this.m_TrapWithMultifeed && this.m_MultifeedMode == eMultifeedMode.MULTIFEED_MODE_IMAGE_NO_AUTORESOLVE)
                {
                    this.EnableMultifeedPanel(true);
                }
                else
                {
                    this.EnableMultifeedPanel(false);
                }

                // Indicate that we are not changed
                VRSUIForm.Changed = false;

                // Ensure no button is being delayed
                this.m_DelayedButton = eDelayedButtonClick.None;

                // Show the UI dialog
                this.Show();
                // The window state is applied only after Show, because the saved maximized or
                // normal state is set on a visible window.
                this.WindowState = this.m_WindowState;

                // This is dinky but combo boxes don't
                // dock nicely so we have to calculate
                // the width manually taking account the selection widths
                this.SetProfileComboWidth();
            }
            finally
            {
                // Resume layout
                this.ResumeFormLayout(false);

                // Perform layout
                this.PerformLayout();
                this.LayoutTabs();

                EventLogger.log("VRSUIForm SetupForm Exit");
            }
        }

        private void CloseForm()
        {

            this.SuspendFormLayout();

            try
            {
                //
                // Write out VRSUI settings
                //
                this.SaveConfigurationInformation();

                //
                // Terminate the viewer settings
                //
                this.m_ViewerCtl.Terminate();

                //
                // Hide the VRSUI dialog
                //
                this.Hide();

            }
            finally
            {
                this.ResumeFormLayout(false);
            }
        }

        private void SetupControls()
        {
            try
            {
                EventLogger.log("VRSUIForm SetupControls Entry");

                // Indicate that we have not clicked any button
                this.m_OKCancelButtonClicked = false;

                //
                // Deactivate any previous current tooltip if exists
                //
                this.m_CurrentTooltipItem = null;
                this.m_CurrentTooltip = null;

                //
                // Get licensing information
                //
                this.GetLicensingInformation();

                //
                // Ensure width of this tab is at least the required control panel width
                //
                if (this.m_DRAROVIOAdjustmentsPanel.Width < this.m_RequiredControlPanelWidth + 4)
                {
                    this.m_DRAROVIOAdjustmentsPanel.Width = this.m_RequiredControlPanelWidth + 4;
                }

                //
                // Enable the tools menu if we are in preview mode
                //
                if (!this.m_PreviewMode)
                {
                    this.ToolsMenu.Visible = false;
                }
                else
                {
                    this.ToolsMenu.Visible = true;
                }

                //
                // Initialize the profiles object with the settings interface so that we
                // can use it to get and set values
                // We also need to initialize the possible values for all of the adjustment types
                //
                this.m_Profiles.Initialize(this.m_CondorSettings, this);

                //
                // Saving is only allowed for profiles that are not default profiles
                //
                this.SaveProfileMenu.Enabled = !this.m_Profiles.IsDefaultProfile(this.m_Profiles.ActiveProfile);

                //
                // Setup the profiles combo
                //
                this.LoadProfileCombo();

                //
                // Set the text of the OK button
                //
                this.m_OK.Text = StringResourceManager.getString("Info.VRSUI.OK");

                //
                // If running profile editor only, then disable profile selection
                //
                if (this.m_RunAsProfileEditorOnly)
                {

                    this.m_ProfileCombo.Enabled = false;

                    this.ProfileMenu.Visible = false;

                    this.m_OK.Text = StringResourceManager.getString("Info.VRSUI.Save");

                }

                //
                // Enable buttons and menu if scanner settings is available and we are in preview mode
                //
                if (this.m_ScannerSettingsCapable && this.m_PreviewMode)
                {

                    Utility.EnableCommandButton(tbrSettings, true);

                    ScannerDriverSettingsMenu.Enabled = true;
                    EventLogger.log("Scanner Settings menu and toolbar enabled");

                }
                else
                {

                    Utility.EnableCommandButton(tbrSettings, false);

                    ScannerDriverSettingsMenu.Enabled = false;
                    EventLogger.log("Scanner Settings menu and toolbar disabled");

                }

                //
                // Initialize the viewer control
                //
                this.m_ViewerCtl.Initialize();

                //
                // setup the zoom/rotation toolbars
                //
                ZoomToLevel((int)this.m_ZoomLevel);

                //
                // If we have BCG, then initialize the clarity tab
                //
                if (this.m_InteractiveBCG || this.m_Hint != (int)CONDORCENTRALLib.eCondorUIMode.cuiModePreview)
                {

                    EventLogger.log("Clarity tab is enabled");

                    // Set the tag to this form so that user can change tabs if needed
                    this.m_Clarity.Tag = this;

                    // Enable the tab
                    this.m_Clarity.Enabled = true;

                    // Set the image quality settings
                    this.m_Clarity.InputColorMode = this.m_InputColor;
                    this.m_Clarity.OutputColorMode = this.m_OutputColor;
                    this.m_Clarity.Initialize
                        (this.m_CondorSettings, this.m_ScanningInColor && this.m_LicenseLevel != eLicenseLevel.eStandard,
                         this.m_DetectedColor);
                }
                else
                {

                    EventLogger.log("Clarity tab is disabled");

                    // Set the tag to this form so that user can change tabs if needed
                    this.m_Clarity.Tag = null;

                }

                //
                // Initialize the Skew Tab
                //
                EventLogger.log("Initializing Skew tab");

                // Set the tag to this form so that user can change tabs if needed
                this.m_Skew.Tag = this;

                // Enable the tab
                this.m_Skew.Enabled = true;

                // Initialize
                this.m_Skew.Initialize(this.m_CondorSettings, this.m_LicenseLevel != eLicenseLevel.eStandard);

                //
                // Initialize color features if available
                //
                this.GetColorModeSettings();

                EventLogger.log("Initializing Noise tab");
                this.m_Noise.Initialize(this.m_CondorSettings, this.m_SoftwareDRAROVIO);
                this.HideNoiseIfNeeded();

                // Setup plus features mode display
                this.SetupPlusFeatures();

                // The plus-features toggle is offered only in preview and only to Standard or
                // StandardDemo licenses. It shows checked when the demo of plus features is
                // active.
                if (this.m_PreviewMode &&
                    (this.m_LicenseLevel == eLicenseLevel.eStandard || this.m_LicenseLevel == eLicenseLevel.eStandardDemo))
                {

                    this.EnablePlusFeaturesMenu.Visible = true;
                    this.EnablePlusFeaturesMenu.Enabled = true;
                    this.mnuSep1.Visible = true;
                    if (this.m_LicenseLevel == eLicenseLevel.eStandardDemo)
                    {

                        this.EnablePlusFeaturesMenu.Checked = true;

                    }
                    else
                    {

                        this.EnablePlusFeaturesMenu.Checked = false;

                    }

                }
                else
                {

                    this.EnablePlusFeaturesMenu.Enabled = false;
                    this.EnablePlusFeaturesMenu.Visible = false;
                    this.EnablePlusFeaturesMenu.Checked = false;
                    this.mnuSep1.Visible = false;
                    EventLogger.log("Enable Plus Features menu is not visible");
                }

                //
                // Enable if output color is bitonal
                //

                if (m_OutputColor == eColorMode.eBitonal)
                {

                    this.m_ViewerCtl.ScaleToGray = true;
                }
                else
                {
                    this.m_ViewerCtl.ScaleToGray = false;
                }

                //
                // Setup Current Status
                //
                this.GetStatusInformation();

                //
                // Update status bar panels
                //
                this.UpdateStatusBarPanels();

            }
            finally
            {
                EventLogger.log("VRSUIForm SetupControls Exit");
            }

        }

        private void VRSUIForm_SettingsDelayTimer_Expired(object sender, EventArgs e)
        {
            //
            // Send all pending clarity settings through
            //
            EventLogger.log("Timer Initiated by " + sender.ToString());
            // The timer is stopped first so that the expiry acts as a one-shot and cannot fire
            // again while the tab processes its pending settings.
            this.StopUpdateDelayTimer();

            // Set our cursor to hour glass
            this.Cursor = Cursors.WaitCursor;
            m_ViewerCtl.Cursor = Cursor.Current;

            //
            // Process the timer
            //
            if (this.m_TimingTab.Equals(m_Clarity))
            {

                this.m_Clarity.TimerExpired(sender, e);

            }
            else if (this.m_TimingTab.Equals(m_Noise))
            {

                this.m_Noise.TimerExpired(sender, e);

            }
            else if (this.m_TimingTab.Equals(m_Skew))
            {

                this.m_Skew.TimerExpired(sender, e);
            }
            else if (this.m_TimingTab.Equals(m_Color))
            {
                this.m_Color.TimerExpired(sender, e);
            }
            else if (this.m_TimingTab.Equals(m_Background))
            {
                this.m_Background.TimerExpired(sender, e);
            }
            else if (this.m_TimingTab.Equals(m_BlankPage))
            {
                this.m_BlankPage.TimerExpired(sender, e);
            }

            // Restore the cursor back from the hour glass
            this.Cursor = Cursors.Default;
            m_ViewerCtl.Cursor = Cursors.Default;

            //
            // If any buttons were clicked, then click them now in sequence
            // (cleared first: UserIsClosing does not close while a button is still delayed)
            //
            eDelayedButtonClick delayedButton = m_DelayedButton;
            m_DelayedButton = eDelayedButtonClick.None;
            switch (delayedButton)
            {

                case eDelayedButtonClick.OK:

                    this.OK_Click(sender, e);
                    break;

                case eDelayedButtonClick.Cancel:

                    this.Cancel_Click(sender, e);
                    break;

                case eDelayedButtonClick.Reset:

                    this.Reset_Click(sender, e);
                    break;

            }

            //
            // Ensure the delayed button is reset
            //
            m_DelayedButton = eDelayedButtonClick.None;

        }

        private void SuspendFormLayout()
        {

            this.ToolbarPanel.SuspendLayout();
            this.MainToolbarPanel.SuspendLayout();
            this.m_MainPanel.SuspendLayout();
            this.m_ViewerPanel.SuspendLayout();
            this.m_DRAROVIOAdjustmentsPanel.SuspendLayout();
            this.m_ControlsPanel.SuspendLayout();
            this.m_CommandsPanel.SuspendLayout();
            this.m_MultifeedPanel.SuspendLayout();
            this.SuspendLayout();

        }

        private void ResumeFormLayout(bool layoutNow)
        {

            this.ToolbarPanel.ResumeLayout(layoutNow);
            this.MainToolbarPanel.ResumeLayout(layoutNow);
            this.m_MainPanel.ResumeLayout(layoutNow);
            this.m_ViewerPanel.ResumeLayout(layoutNow);
            this.m_DRAROVIOAdjustmentsPanel.ResumeLayout(layoutNow);
            this.m_ControlsPanel.ResumeLayout(layoutNow);
            this.m_CommandsPanel.ResumeLayout(layoutNow);
            this.m_MultifeedPanel.ResumeLayout(layoutNow);
            this.ResumeLayout(layoutNow);

        }

        private void StopUpdateDelayTimer()
        {
            try
            {

                Monitor.Enter(this.VRSUIForm_SettingsDelayTimer);
                this.VRSUIForm_SettingsDelayTimer.Enabled = false;

            }
            catch (Exception E)
            {
                EventLogger.logException( E );
            }
            finally
            {
                Monitor.Exit(this.VRSUIForm_SettingsDelayTimer);
            }
        }

        private void DetermineMinimumSizeRequirements()
        {

            try
            {
                EventLogger.log("VRSUIForm DetermineMinimumSizeRequirements Entry");

                //
                // Run through each Tab and record the longest width required to display the tab
                // Also track the total height required to display all tabs, command panel and header
                //
                m_RequiredControlPanelWidth = c_MinimumControlPanelWidth;
                for (int nTab = 0; nTab < m_TabSizes.Count; nTab++)
                {
                    Size TabSize = (Size)m_TabSizes[nTab];
                    if (TabSize.Width > m_RequiredControlPanelWidth)
                    {
                        m_RequiredControlPanelWidth = TabSize.Width;
                    }
                }

                //
                // Check multifeed as well
                //
                if (m_MultifeedPanelSize.Width > m_RequiredControlPanelWidth)
                {
                    m_RequiredControlPanelWidth = m_MultifeedPanelSize.Width;
                }

                //
                // Need additional width for profile combo drop downmenu -- should be width of drop down menu arrow
                //
                m_RequiredControlPanelWidth += c_ProfileComboArrow;

                //
                // Also need room for buttons, so lets calculate their width preferences
                //
                int iCmdWidth = this.m_OK.Width + this.m_Cancel.Width + this.m_Reset.Width + 24;
                if (m_RequiredControlPanelWidth < iCmdWidth)
                {
                    m_RequiredControlPanelWidth = iCmdWidth;
                }

                //
                // Prefer even multiple of pixels
                //
                if (m_RequiredControlPanelWidth % 2 == 1)
                {
                    m_RequiredControlPanelWidth++;
                }

                //
                // Minimum size of form should be equal to the length of the longest Tab plus
                // room for the viewer panel and height of all the tabs
                // Add 4 to account for panel border
                //
                m_MinimumWidth = m_RequiredControlPanelWidth + c_MinimumViewerWidth + 4;
                // The height sums one button per adjustment tab, the commands panel, the label,
                // 100 pixels for the viewer and two 4-pixel borders. It assumes all buttons share
                // the height of the clarity button.
                m_MinimumHeight = m_BtnClarity.Height * m_Buttons.Count + m_CommandsPanel.Height + 4 +
                                           m_DRAROVIOAdjustmentsLabel.Height + 100 + 4;

                int iWidth = m_MinimumWidth;
                // MinimumSize applies to the whole window, so the non-client height (title bar,
                // menu, borders) is added to the client minimum. The width has no such allowance.
                int iHeight = m_MinimumHeight + this.Height - this.ClientRectangle.Height;
                this.MinimumSize = new Size(iWidth, iHeight);

                // The minimum size is also the fallback size when the configuration has no stored
                // size.
                m_Width = m_MinimumWidth;
                m_Height = m_MinimumHeight;

                EventLogger.log("VRSUIForm Minimum Width = " + m_MinimumWidth + ", Minimum Height = " + m_MinimumHeight);
            }
            finally
            {
                EventLogger.log("VRSUIForm DetermineMinimumSizeRequirements Exit");
            }

        }

        private void GetConfigurationInformation()
        {

            try
            {
                EventLogger.log("VRSUIForm GetConfigurationInformation Entry");

                //
                // Retrieve configuration settings
                //
                EventLogger.log("Getting form information from configuration file");
                // Maximized is the default when nothing is stored.
                int iWindowState = (int)FormWindowState.Maximized;
                m_Left = Configuration.GetSetting(c_VRSUISection, "X", m_Left);
                m_Top = Configuration.GetSetting(c_VRSUISection, "Y", m_Top);
                m_Width = Configuration.GetSetting(c_VRSUISection, "W", m_Width);
                m_Height = Configuration.GetSetting(c_VRSUISection, "H", m_Height);
                iWindowState = Configuration.GetSetting(c_VRSUISection, "S", iWindowState);

                // Ensure that the value is valid
                if (m_Left < 0 || m_Left > Screen.PrimaryScreen.Bounds.Width) m_Left = 0;
                if (m_Top < 0 || m_Top > Screen.PrimaryScreen.Bounds.Height) m_Top = 0;
                if (m_Width <= 0 || m_Width > Screen.PrimaryScreen.Bounds.Width) m_Width = (Screen.PrimaryScreen.Bounds.Width * 3) / 4;
                if (m_Height <= 0 || m_Height > Screen.PrimaryScreen.Bounds.Height) m_Height = (Screen.PrimaryScreen.Bounds.Height * 3) / 4;

                // Set the initial size and top left corner of this form
                this.Left = m_Left;
                this.Top = m_Top;
                this.Width = m_Width;
                this.Height = m_Height;
                EventLogger.log("Form location information: (" + m_Left + ", " + m_Top + ", " + m_Width + ", " + m_Height + ")");

                //
                // Ensure state is valid -- an unset state is treated as normal
                //
                if (iWindowState == 0)
                {
                    iWindowState = 1;
                }

                //
                // Display the correct windows state
                //
                if (iWindowState == (int)FormWindowState.Maximized)
                {
                    EventLogger.log("Form size maximized");
                }
                else
                {
                    EventLogger.log("Form size is normal");
                }

                //
                // Set the appropriate windows state
                //
                if (iWindowState == (int)FormWindowState.Maximized)
                {
                    this.m_WindowState = FormWindowState.Maximized;
                }
                else
                {
                    this.m_WindowState = FormWindowState.Normal;
                }

                //
                // Fetch last selected tab
                //
                this.m_CurrentTab = Configuration.GetSetting(c_VRSUISection, c_LastTab, 0);

            }
            finally
            {

                EventLogger.log("VRSUIForm GetConfigurationInformation Exit");
            }

        }

        private void SaveConfigurationInformation()
        {

            //
            // Write out the selected last tab
            //
            Configuration.SaveSetting(c_VRSUISection, c_LastTab, this.m_CurrentTab);

            //
            // Write out the sizing and positioning information
            //
            Configuration.SaveSetting(c_VRSUISection, "X", m_Left);
            Configuration.SaveSetting(c_VRSUISection, "Y", m_Top);
            Configuration.SaveSetting(c_VRSUISection, "W", m_Width);
            Configuration.SaveSetting(c_VRSUISection, "H", m_Height);
            // Minimized is stored as normal, so the window never reopens minimized.
            if (this.WindowState == FormWindowState.Maximized)
            {
                Configuration.SaveSetting(c_VRSUISection, "S", (int)FormWindowState.Maximized);
            }
            else
            {
                Configuration.SaveSetting(c_VRSUISection, "S", 1);
            }

        }

        private void GetGlobalSettings()
        {
            try
            {
                EventLogger.log("VRSUIForm GetGlobalSettings Entry");

                //
                // Only get these settings from a scanner types that support them
                //
                if (this.m_CondorSettings != null)
                {

                    //
                    // Get the scanner settings capability
                    //
                    int nDocuments = (int)this.m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.CKF_SCANNER_MODELNAME, 0, 0);
                    // The model name setting is read as a number here, and only 0 means the
                    // scanner driver settings are available.
                    this.m_ScannerSettingsCapable = (nDocuments == 0 ? true : false);
                    EventLogger.log("Scanner Settings Capable = " + this.m_ScannerSettingsCapable.ToString());

                    //
                    // Get the background suppression setting
                    //
                    int nInteractiveBCG = (int)this.m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.CKF_DRAROVIO_INTERACTIVE_BCG, 0, 0);
                    this.m_InteractiveBCG = (nInteractiveBCG == 1 ? true : false);
                    EventLogger.log("Interactive BCG = " + this.m_InteractiveBCG.ToString());

                    //
                    // Get the DRAROVIO Mode
                    //
                    nInteractiveBCG = (int)this.m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.CKF_DRAROVIO_QUALITY, 0, 9);
                    this.m_SoftwareDRAROVIO = (nInteractiveBCG == 1 ? true : false);
                    EventLogger.log("Software DRAROVIO = " + this.m_SoftwareDRAROVIO.ToString());

                    int hwCapabilities = (int)this.m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.CKF_DRAROVIO_HARDWARE, 0, 0);
                    // The scanner counts as color capable only when every bit of DRAROVIO_HW_CDEXT is
                    // set in the hardware mask.
                    this.m_ScannerColorCapable = ((hwCapabilities & (int)DrarovioHardware.DRAROVIO_HW_CDEXT) == (int)DrarovioHardware.DRAROVIO_HW_CDEXT) ?
                                                    true : false;
                    EventLogger.log("Scanner color capable = " + this.m_ScannerColorCapable.ToString());

                    // Setup HVRS and Background capabilities
                    SetHVRSColorDetectCap();
                    GetBackgroundCapability();
                }

            }
            finally
            {
                EventLogger.log("VRSUIForm GetGlobalSettings Exit");
            }
        }

        private void GetColorModeSettings()
        {
            try
            {
                EventLogger.log("VRSUIForm GetColorModeSettings Entry");

                //
                // Query the current input color mode
                //
                int imageColor = (int)this.m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.CKF_DRAROVIO_INPUT_IMAGE_MODE, 0, 0);
                this.m_InputColor = ToColorMode(imageColor);

                //
                // Query the current output color mode
                //
                imageColor = (int)this.m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.CKF_DRAROVIO_OUTPUT_IMAGE_MODE, 0, 0);
                this.m_OutputColor = ToColorMode(imageColor);

                //
                // Query the current dialog color mode
                //
                imageColor = (int)this.m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.CKF_DRAROVIO_DIALOG_IMAGE_MODE, 0, 0);
                this.m_DialogColor = ToColorMode(imageColor);


                //
                // Ensure they are all valid
                //
                if (this.m_InputColor == eColorMode.eInvalid)
                {
                    // Unreadable input and output modes fall back to bitonal. The dialog mode
                    // falls back to the output mode, so the dialog matches what will be produced.
                    this.m_InputColor = eColorMode.eBitonal;
                }

                if (this.m_OutputColor == eColorMode.eInvalid)
                {
                    this.m_OutputColor = eColorMode.eBitonal;
                }

                if (this.m_DialogColor == eColorMode.eInvalid)
                {
                    this.m_DialogColor = this.m_OutputColor;
                }

                // Set scanning in color flag also
                //
                this.m_ScanningInColor = (m_OutputColor == eColorMode.eColor) ? true : false;

                // Capture the current detected color mode
                int detect = 0;
                // The setting queried for detected color depends on whether output is color. The
                // result maps to color, grayscale or, for anything else, bitonal.
                if (this.m_ScanningInColor)
                {
                    detect = (int)this.m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.CKF_DETECT_COLOR_WITH_COLOR_INPUT, 0, 0);
                }
                else
                {
                    detect = (int)this.m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.CKF_DETECT_COLOR_WITH_BW_INPUT, 0, 0);
                }

                // Set the value
                if (detect == (int)eColorMode.eColor)
                {
                    m_DetectedColor = eColorMode.eColor;
                }
                else if (detect == (int)eColorMode.eGrayscale)
                {
                    m_DetectedColor = eColorMode.eGrayscale;
                }
                else
                {
                    m_DetectedColor = eColorMode.eBitonal;
                }

                EventLogger.log(" Input color is " + m_InputColor.ToString() + " Output color is " + m_OutputColor.ToString() + " Dialog color is " +
                    m_DialogColor.ToString() + " Detected color is " + m_DetectedColor.ToString());
            }
            finally
            {
                EventLogger.log("VRSUIForm GetColorModeSettings Exit");
            }
        }

        private static eColorMode ToColorMode(int imageColor)
        {
            // 1 is color and 2 is grayscale. Every other value, including 0 and unknown codes,
            // maps to bitonal, so this method never returns eInvalid and the eInvalid checks in
            // GetColorModeSettings never trigger.
            switch (imageColor)
            {
                case 2:
                    return eColorMode.eGrayscale;
                case 1:
                    return eColorMode.eColor;
                default:
                    return eColorMode.eBitonal;
            }
        }

        private void GetLicensingInformation()
        {
            try
            {

                EventLogger.log("VRSUIForm GetLicensingLevel Entry");

                // Default is demo, in the future we can determine not demo and versions
                m_LicenseLevel = eLicenseLevel.eDemo;

                // Get licensing
                int iStandardMode = (int)this.m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.CKF_DRAROVIO_KCONTROL_STANDARD, 0, 0);

                // License levels: standard mode plus the demo flag gives StandardDemo, standard
                // mode alone gives Standard, the demo flag alone gives Plus, and neither gives
                // Demo.
                if (iStandardMode == 1)
                {
                    
                    // We are at least in standard mode now, maybe standard demo
                    m_LicenseLevel = eLicenseLevel.eStandard;
                    iStandardMode = (int)this.m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.CKF_DRAROVIO_STANDARD_DEMO_LICENSED, 0, 0);
                    if (iStandardMode == 1)
                    {
                        m_LicenseLevel = eLicenseLevel.eStandardDemo;
                    }

                }
                else
                {

                    // Check for plus demo
                    iStandardMode = (int)this.m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.CKF_DRAROVIO_STANDARD_DEMO_LICENSED, 0, 0);
                    if (iStandardMode == 1)
                    {

                        // This can only be plus demo, since there is no license level right now (4.80)
                        //
                        m_LicenseLevel = eLicenseLevel.ePlus;

                    }
                }



                EventLogger.log("License level = " + m_LicenseLevel.ToString());
            }
            finally
            {
                EventLogger.log("VRSUIForm GetLicensingLevel Exit");
            }
        }

    }
}

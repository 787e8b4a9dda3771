using System;
using System.Drawing;
using System.Windows.Forms;

using Drarovio.ScanApp.Library;
using Drarovio.ScanApp.Library.Properties;
using Drarovio.ScanApp.ViewerFacade;
using Drarovio.ScanApp.Utility;

namespace Drarovio.ScanApp.Dialog
{
    public partial class ScanDialog : Form
    {
        /// <summary>
        /// distinguishes if the Dialog was closed because of a Cancel or Scan or becaus of some other
        /// reason (eg Settings Mode)
        /// </summary>
        private bool m_ScanDialogTerminatesApp = true;

        private EventHandler m_ApplicationTaskTerminatedHandler;

        private ControlCollapsedState m_ControlCollapsedState;

        private enum ControlCollapsedState { AllCollapsed, ScanSettingsCtlExpandedOnly, AttachExpandedCtlOnly, AllExpanded };

        protected ScanDialog()
        {
        }

        public ScanDialog(EventHandler applicationTaskTerminatedHandler)
            : this( applicationTaskTerminatedHandler, null)
        {
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="appStartupOptions">optionally supply the app startup options. Otherwise the attachment name is taken from the last used attachment filename</param>
        public ScanDialog(EventHandler applicationTaskTerminatedHandler, AppStartupOptions appStartupOptions)
        {
            InitializeComponent();
            Icon = Drarovio.ScanApp.Library.Properties.Resources.DRAROVIO_DRAROVIOIcon;

            // initialize the AttachementOptions object so that it can be used with Profile default values
            attachmentOptionsControl1.AttachmentOptions = new Drarovio.ScanApp.Library.AttachmentOptions(); 

            // attach a profile changed event handler
            profilesControl1.ProfileChanged += new EventHandler(ProfileChanged_Handler);

            // Load and display the profiles
            profilesControl1.Profiles = Profile.AllProfiles.ToArray();
            // ProfileChanged is subscribed above, so any change raised while the list loads and
            // the default is selected already reaches the child controls.
            profilesControl1.SelectProfile(AppStartupOptions.Instance.Profile); // select the default

            // The startup name wins only if it is non-null and non-empty. Otherwise the last used
            // file name is restored.
            textBoxAttachmentName.Text = (appStartupOptions != null && appStartupOptions.AttachmentName != null && appStartupOptions.AttachmentName.Length > 0) ? appStartupOptions.AttachmentName : ProfileFileManager.LastAttachmentFilename;
            // Set a termination handler for this as a scan task
            m_ApplicationTaskTerminatedHandler += applicationTaskTerminatedHandler; 

            // Set collpased state for those UC's that aren't selected for expanded mode
            attachmentOptionsControl1.IsCollapsed = true;
            scanSettingsControl1.IsCollapsed = true;

            // Now that the controls are initialized, we can control the collapse state from here, and not worry about change events
            // occurring during initialization
            SetUI();
            // These are attached only after the IsCollapsed assignments and SetUI, so those calls
            // trigger no extra layout passes.
            attachmentOptionsControl1.CollapseChangedHandler = new System.EventHandler(this.OnControlCollapseStateChanged);
            scanSettingsControl1.CollapseChangedHandler = new System.EventHandler(this.OnControlCollapseStateChanged);

            // Reflect changes in settings if they are applied by the Advaned Mode
            attachmentOptionsControl1.ValuesChanged = new System.EventHandler(this.AttachmentOptionsChanged);
            scanSettingsControl1.ValuesChanged = new System.EventHandler(this.ScanSettingsChanged);

            // Set handler for the Advanced Button on the scanSettings control
            scanSettingsControl1.AdvancedButtonClicked = new System.EventHandler(this.AdvancedSettingsButtonClicked);

            // set up some help topic stuff so that the user can get tips and tricks where the dialog controls are too small
            m_helpProvider.HelpNamespace = FileSystem.GetHomeDir() + Drarovio.ScanApp.Library.Properties.Resources.Info_Doc_Help;
            // These run after InitializeComponent, so they override the navigator and ShowHelp
            // values applied from resources.
            m_helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            m_helpProvider.SetHelpKeyword(this, "Desktop_Productivity/DRAROVIO_Professional_Scan.htm");
            m_helpProvider.SetShowHelp(this, true);
        }

        #region UI Methods
        /// <summary>
        /// The singleton is written first because SetProfilesForControls reads the profile back
        /// from it.
        /// </summary>
        private void ProfileChanged_Handler(object sender, EventArgs e)
        {
            // Save the selected profile as app startup options profile so that it can be loaded the next time the app is run
            AppStartupOptions.Instance.Profile = profilesControl1.Profile;

            SetProfilesForControls();
        }

        private void SetProfilesForControls()
        {
            attachmentOptionsControl1.Profile = AppStartupOptions.Instance.Profile;
            scanSettingsControl1.Profile = AppStartupOptions.Instance.Profile;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Esc also lands here, because buttonCancel is the form's CancelButton. Setting the
            // flag makes FormClosed end the app.
            m_ScanDialogTerminatesApp = true;
            Close();
        }

        /// <summary>
        /// Any exception from validation is shown as a message and turned into false. Nothing
        /// propagates to the click handler.
        /// </summary>
        private bool ValidateForScan(Profile profile)
        {
            bool isValid = true;
            try
            {
                profile.ValidateForScan();
            }
            catch (Exception e)
            {
                isValid = false;
                MessageBox.Show(this, e.Message, string.Format(Resources.UIStrings_ERRORMSGBOXCAPTION, Resources.DRAROVIO_DRAROVIOProfessionalScan));
            }
            return isValid;
        }

        private ScanTaskParameters GetScanTaskParameters()
        {
            // save the last fileName used as it is being saved as automatic in profiles manager there is no need to
            // save a profile with every change.
            ProfileFileManager.LastAttachmentFilename = textBoxAttachmentName.Text; 

            ScanTaskParameters scanTaskParameters = new ScanTaskParameters(Drarovio.ScanApp.Library.AppStartupOptions.Instance, true);

            // get the profile settings for the attachment options used
            scanTaskParameters.AppStartupOptions.Profile.AttachmentOptions = attachmentOptionsControl1.AttachmentOptions;
            // A blank or whitespace-only name falls back to the default resource name. Otherwise
            // the text is used untrimmed.
            scanTaskParameters.AttachmentBaseFileName = (textBoxAttachmentName.Text.Trim() == string.Empty) ? Resources.DRAROVIO_DefaultFileName : textBoxAttachmentName.Text;

            return scanTaskParameters;
        }

        private void buttonScan_Click(object sender, EventArgs e)
        {
            // save profile if it has been modified.
            profilesControl1.SaveProfileIfChanged();

            ScanTaskParameters scanTaskParameters = GetScanTaskParameters();

            if (!ValidateForScan(scanTaskParameters.AppStartupOptions.Profile))
            {
                // Resetting to None leaves the dialog open so the user can fix the profile.
                DialogResult = DialogResult.None;
                return;
            }

            // Clearing the flag before Close() stops ScanDialog_FormClosed from raising the
            // termination handler. The handler goes to StartScan instead, so it is raised once, by
            // the scan.
            m_ScanDialogTerminatesApp = false; // after the scan..close the app

            Close();
            // Lets the pending close messages run so the dialog is gone before the scan starts.
            Application.DoEvents();

            ViewerAdapter viewerAdapter = new ViewerAdapter(scanTaskParameters);
            viewerAdapter.StartScan(m_ApplicationTaskTerminatedHandler);
        }

        private void buttonScanPreview_Click(object sender, EventArgs e)
        {
            // save profile if it has been modified.
            profilesControl1.SaveProfileIfChanged();

            ScanTaskParameters scanTaskParameters = GetScanTaskParameters();

            if (!ValidateForScan(scanTaskParameters.AppStartupOptions.Profile))
            {
                DialogResult = DialogResult.None;
                return;
            }

            // Same as Scan: FormClosed must not end the app, because the preview scan owns the
            // termination handler.
            m_ScanDialogTerminatesApp = false; // after the scan..close the app

            Close();

            Application.DoEvents();
            ViewerAdapter viewerAdapter = new ViewerAdapter(scanTaskParameters);
            viewerAdapter.StartScanWithPreview(m_ApplicationTaskTerminatedHandler);
        }

        private void AdvancedSettingsButtonClicked(object sender, EventArgs e)
        {
            // Hide() does not raise FormClosed. The flag stays true so a later Cancel or close
            // after settings mode still ends the app.
            m_ScanDialogTerminatesApp = true; // the advanced mode is a further run of the exe

            Hide();
            Application.DoEvents();

            // GetScanTaskParameters also stores the typed name as LastAttachmentFilename, even
            // though no scan starts here.
            ViewerAdapter viewerAdapter = new ViewerAdapter(GetScanTaskParameters());
            viewerAdapter.ShowSettings(new System.EventHandler(this.OnInteractiveViewerSettingsModeClosed));
        }

        /// <summary>
        /// Settings Mode Viewer Closes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnInteractiveViewerSettingsModeClosed(object sender, System.EventArgs e)
        {
            // during advacned mode profile settings may have been changed so check for this and refresh profile display string if necessary
            if (AppStartupOptions.Instance.Profile.HasChanged)
            {
                profilesControl1.RefreshProfileDisplayString();
                this.SetProfilesForControls();
            }

            // Reverses the Hide() done when settings mode was opened.
            Show();
        }

        #endregion

        #region Collapsing Panels Code
        private void OnControlCollapseStateChanged(Object sender, EventArgs e)
        {
            SetUI();
        }

        /// <summary>
        /// Respond to changes in Attachment Options
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AttachmentOptionsChanged(object sender, EventArgs e)
        {
            profilesControl1.RefreshProfileDisplayString();
        }

        /// <summary>
        /// Respond to changes in Scan Settings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScanSettingsChanged(object sender, EventArgs e)
        {
            profilesControl1.RefreshProfileDisplayString();
        }

        /// <summary>
        /// Sets the UI state based upon the states of the collapsible panels. 
        /// It positions the panels and sets the dialog size
        /// </summary>
        private void SetUI()
        {
            // Set the state of the Dialog Display: which collapseable panels are collapsed or expanded
            if (scanSettingsControl1.IsCollapsed && attachmentOptionsControl1.IsCollapsed)
            {
                m_ControlCollapsedState = ControlCollapsedState.AllCollapsed;
            }
            else if (!scanSettingsControl1.IsCollapsed && !attachmentOptionsControl1.IsCollapsed)
            {
                m_ControlCollapsedState = ControlCollapsedState.AllExpanded;
            }
            else if (!scanSettingsControl1.IsCollapsed) // && attachmentOptionsControl1.IsCollapsed
            {
                m_ControlCollapsedState = ControlCollapsedState.ScanSettingsCtlExpandedOnly;
            }
            else if(!attachmentOptionsControl1.IsCollapsed)// && scanSettingsControl1.IsCollapsed
            {
                m_ControlCollapsedState = ControlCollapsedState.AttachExpandedCtlOnly;
            }

            // Set the Positions of the Collapsible Panels and resize the form
            Point attachmentOptionPanelLocation = attachmentOptionsControl1.Location;
            Point scanSettingsPanelLocation = scanSettingsControl1.Location;
            #region Set Location
            // Worked example with ExpandedHeight of 200 for scan settings and 150 for attachments.
            // AllExpanded gives Height 300+200+150-40 = 610 and attachment Y 175+200-40 = 335.
            // AttachOnly gives Height 300+150-20 = 430.
            const int baseHeight = 300; // profile and button panel occupy this minimum space
            const int scanSettingsLocationY = 135;  // where the top of this panel is located
            const int attachmentFileNameLocationY = 175; // The top attachment file place
            const int lineItemSpacingHeight = 20; // spacing for two lines of text
            switch (m_ControlCollapsedState)
            {
                case ControlCollapsedState.AllCollapsed:
                    Height = baseHeight;
                    scanSettingsPanelLocation.Y = scanSettingsLocationY;
                    attachmentOptionPanelLocation.Y = attachmentFileNameLocationY;
                    break;
                case ControlCollapsedState.AllExpanded:
                    Height = baseHeight + scanSettingsControl1.ExpandedHeight + attachmentOptionsControl1.ExpandedHeight - lineItemSpacingHeight*2;
                     scanSettingsPanelLocation.Y = scanSettingsLocationY;
                     attachmentOptionPanelLocation.Y = attachmentFileNameLocationY + scanSettingsControl1.ExpandedHeight - lineItemSpacingHeight*2;
                    break;
                case ControlCollapsedState.AttachExpandedCtlOnly:
                    Height = baseHeight + attachmentOptionsControl1.ExpandedHeight - lineItemSpacingHeight;
                     scanSettingsPanelLocation.Y = scanSettingsLocationY;
                    attachmentOptionPanelLocation.Y = attachmentFileNameLocationY;
                    break;
                case ControlCollapsedState.ScanSettingsCtlExpandedOnly:
                    // With ExpandedHeight 200, Height is 300+200-20 = 480 and attachment Y is
                    // 175+200-40 = 335.
                    Height = baseHeight + scanSettingsControl1.ExpandedHeight - lineItemSpacingHeight;
                    attachmentOptionPanelLocation.Y = attachmentFileNameLocationY + scanSettingsControl1.ExpandedHeight - lineItemSpacingHeight*2;
                    break;
                default:
                    break;
            }
            attachmentOptionsControl1.Location = attachmentOptionPanelLocation;
            scanSettingsControl1.Location = scanSettingsPanelLocation;

            #endregion
        }
        #endregion

        /// <summary>
        /// ScanDialog_Closed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScanDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // for closed mode only!
            if (m_ScanDialogTerminatesApp) // close the application here only if mode 1
            {
                // Reached on Cancel, Esc or the window close box. It is skipped when a scan has
                // taken over termination.
                m_ApplicationTaskTerminatedHandler(this, e);       
            }
        }

        #region File name testing methods
        /// <summary>
        /// Returns true if the character is not valid for a file name
        /// This means that it is an invalid path or invalid filename char
        /// </summary>
        /// <param name="i">character to test</param>
        /// <returns></returns>
        private bool InvalidFilenameChar(int i)
        {
            // Both lists are checked. The file-name list also holds path separators, which the
            // path list lacks.
            foreach (char invalidPathChar in System.IO.Path.GetInvalidPathChars())
            {
                if (Convert.ToInt32(invalidPathChar) == i)
                {
                    return true;
                }
            }
            foreach (char invalidFileNameChar in System.IO.Path.GetInvalidFileNameChars())
            {
                if (Convert.ToInt32(invalidFileNameChar) == i)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Ensure that no invalid characters are entered for a file name. Rather than simple do a check
        /// in the leave event..which i discovered required too may events for the user fill the field...
        /// we instead intercept key presses.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxAttachmentName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allow the Backspace Key
            if (e.KeyChar == 8)
            {
                return;
            }

            // Disallow spaces or invalid characters
            if (e.KeyChar == ' ' || InvalidFilenameChar(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        #endregion
    }
}

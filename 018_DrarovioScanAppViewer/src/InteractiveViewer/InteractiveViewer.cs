/*
 * Combines an image viewer with a stacked set of six adjustment sections: clarity, noise, skew,
 * color, background and blank page. All of them read from one SettingsInterface. Initialize stores
 * that interface and works out the minimum sizes and key bindings from the sections. ShowForm then
 * configures every section and shows the current image, and UpdateInteractiveViewer later re-reads
 * the image handle, the detected values and each section's controls. Sections call
 * StartUpdateDelayTimer to postpone their work; when the shared timer fires, the requesting
 * section's TimerExpired runs and a button held for the main viewer is clicked. OK, Cancel and the
 * closing handler close the control only when no timer is running and no button click is queued.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using System.Collections;
using System.IO;

using Drarovio.ScanApp.Utility;
using Drarovio.ScanApp.Library;
using Drarovio.Shared.DataTypes;

namespace Drarovio.ScanApp.Viewer.InteractiveViewer
{
    public class InteractiveViewer : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Button and modifier values are single bits, so combinations are formed by OR-ing them;
        /// for example, shift plus control gives 0x0003.
        /// </summary>
        private const int cKViewLeftButton = 0x0001;
        private const int cKViewRightButton = 0x0002;
        private const int cKViewShiftMask = 0x0001;
        private const int cKViewCtrlMask = 0x0002;
        private const int cKViewAltMask = 0x0004;

        // Hooks into the image are offset by 1 pixel because KView is not consistent about where the origin is.
        private const int hOffset = 1;
        private const int vOffset = 1;

        // Constants
        private const int c_ControlSpacing = 6;
        private const int cSleepTime = 500;

        /// <summary>
        /// Lower bounds for DetermineMinimumSizeRequirements. The control panel needs at least 100
        /// pixels before padding, and the viewer keeps at least 150 pixels beside it.
        /// c_PanelFramePadding is added both to widen the panel and as the gap between panel and
        /// viewer.
        /// </summary>
        private const int c_MinimumViewerWidth = 150;
        private const int c_MinimumControlPanelWidth = 100;
        private const int c_MinimumControlPanelHeight = 100;
        private const int c_PanelFramePadding = 4;
        private const int c_SplitterSize = 4;
        private const int c_MinimumFormWidth = 258;
        private const int c_MinimumFormHeight = 150;
        /// <summary>
        /// RepositionTabs adds this width to a section's required width while that section's
        /// vertical scroll bar is showing, before it centers the section.
        /// </summary>
        private const int c_VertScrollWidth = 16;

        /// <summary>
        /// Section and key names in the configuration store. GetConfigurationInformation reads the
        /// LastTab, SampleFile and SampleMaster keys from the VRSUI section.
        /// </summary>
        private const string c_VRSUISection = "VRSUI";
        private const string c_Left = "X";
        private const string c_Top = "Y";
        private const string c_Width = "W";
        private const string c_Height = "H";
        private const string c_State = "S";
        private const string c_LastTab = "LastTab";
        private const string c_SampleFileName = "SampleFile";
        private const string c_SampleMasterFileName = "SampleMaster";

        /// <summary>
        /// Geometry of the owner-drawn menu items. Text starts 32 pixels in to leave a column for
        /// the icon, items are at least 30 pixels tall, separators are 5 pixels tall, and the icon
        /// square is 28 by 26.
        /// </summary>
        private const int cMenuWidthOffset = 32;
        private const int cMenuHeightOffset = 30;
        private const int cSeparatorHeight = 5;
        private const int cMenuIconWidth = 28;
        private const int cMenuIconHeight = 26;
        
        // Process stuff
        private const int WM_KEYDOWN = 0x0100;
        /// <summary>
        /// Together with WM_KEYDOWN above, these are the only message IDs ProcessCmdKey looks up in
        /// the command table. Every other message goes straight to the base class.
        /// </summary>
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WS_SHOWNORMAL = 1;
        /// <summary>
        /// Access right requested from OpenProcess in LaunchUpdateManager so that GetProcessTimes
        /// can be called on the handle.
        /// </summary>
        private const int PROCESS_QUERY_INFORMATION = 0x400;
        
        //Enums
        public enum eZoomLevel
        {
            /// <summary>
            /// ZoomToLevel sets the viewer scale to value / 4, so e25Percent (1) gives 0.25,
            /// e100Percent (4) gives 1.0 and e200Percent (8) gives 2.0. Zero instead switches the
            /// viewer to fit-to-window.
            /// </summary>
            eFitToWindow    = 0,
            e25Percent      = 1,
            e50Percent      = 2,
            e75Percent      = 3,
            e100Percent     = 4,
            e200Percent     = 8,
            eRectangle      = 9
        }
        /// <summary>
        /// One classification shared by the input, output and detected image colors. Any scan mode
        /// other than color or gray is treated as eBitonal, and eUnknown is the detected value
        /// until GetStatusInformation reads the settings.
        /// </summary>
        public enum eColorMode
        {
            eUnknown        = 0,
            eColor          = 1,
            eGrayscale      = 2,
            eBitonal        = 3
        }
        
        // Members
        static private bool         s_Changed           = false; 
        /// <summary>
        /// True only when the input color mode maps to eColor. It decides whether the Color section
        /// is enabled and whether detected color and confidence are read from the settings.
        /// </summary>
        private bool                m_ScanningInColor;
        /// <summary>
        /// Set by OK, Cancel and the closing handler. Once it is true, a later close request skips
        /// the unsaved-changes prompt.
        /// </summary>
        private bool                m_OKCancelButtonClicked;
        /// <summary>
        /// Set from outside through FormShowing and cleared by Terminate. UpdateViewer checks it to
        /// decide whether to refresh the image handle a second time.
        /// </summary>
        private bool                m_FormShowing;
        private eColorMode          m_InputColor        = eColorMode.eColor;
        private eColorMode          m_OutputColor       = eColorMode.eColor;
        private eColorMode          m_DetectedColor;
        private SettingsInterface   m_Settings          = null;
        /// <summary>
        /// The last level recorded by UpdateZoomControls. SetupControls applies it again through
        /// ZoomToLevel each time the form is set up.
        /// </summary>
        private eZoomLevel          m_ZoomLevel;
        /// <summary>
        /// The six sections in a fixed order: Clarity, Noise, Skew, Color, Background, BlankPage.
        /// Index i here, in m_TabSizes and in m_Buttons always refers to the same section, and
        /// RepositionTabs, Tab_Click and the tab stepping methods depend on that alignment.
        /// </summary>
        private ArrayList           m_Tabs              = new ArrayList();
        /// <summary>
        /// Each section's MinSize, copied once in the constructor. A section whose minimum size
        /// changes later is still laid out with the copied value.
        /// </summary>
        private ArrayList           m_TabSizes          = new ArrayList();
        /// <summary>
        /// Header buttons in the same order as m_Tabs; a button's index is the index of the section
        /// it opens.
        /// </summary>
        private ArrayList           m_Buttons           = new ArrayList();
        /// <summary>
        /// Zoom menu items. Zoom_Click passes an item's position in this list to ZoomToLevel as the
        /// zoom level.
        /// </summary>
        private ArrayList           m_ZoomMenus         = new ArrayList();
        private double              m_DetectedSkew      = 0;
        private int                 m_Width             = c_MinimumFormWidth;
        private int                 m_Height            = c_MinimumFormHeight;
        private int                 m_MinimumHeight     = c_MinimumFormHeight;
        private int                 m_MinimumWidth      = c_MinimumFormWidth;
        /// <summary>
        /// Widest section minimum plus padding, rounded up to an even number by
        /// DetermineMinimumSizeRequirements. SetupControls keeps the adjustments panel at least
        /// this wide plus c_PanelFramePadding.
        /// </summary>
        private int                 m_RequiredControlPanelWidth = c_MinimumControlPanelWidth;
        private int                 m_DetectedImageHeight = 0;
        private int                 m_DetectedImageWidth = 0;
        private int                 m_DetectedBrightness = 0;
        private int                 m_DetectedContrast  = 0;
        private int                 m_DetectedColorConfidence = 0;
        private int                 m_ZoomFactor        = 100;
        private int                 m_SpeckleCount      = 0;
        /// <summary>
        /// Index of the open section in m_Tabs and m_Buttons. RepositionTabs resets it to 0 when it
        /// is out of range and moves it forward when it names a section that is not available.
        /// </summary>
        private int                 m_CurrentTab        = 0;
        /// <summary>
        /// Image handle read from the ImageHandle setting. Zero means there is no handle, and
        /// UpdateViewer then falls back to image files.
        /// </summary>
        private int                 m_hID               = 0;
        private string              m_OutputImageFileName = "";
        private string              m_MasterImageFileName = "";
        private string              m_SampleOutputImageFileName = "";
        private string              m_SampleMasterImageFileName = "";
        /// <summary>
        /// Maps an int key combination to the KeyCmdAction to run. SetKeyCmd overwrites an existing
        /// entry, so each combination keeps one action.
        /// </summary>
        private Hashtable           m_KeyCmdTable       = new Hashtable();
        /// <summary>
        /// The section that most recently started the delay timer. SettingsDelayTimer_Expired
        /// compares it against each section with Equals to decide whose TimerExpired to call, so
        /// StartUpdateDelayTimer must have set it before the timer ticks.
        /// </summary>
        private object              m_TimingTab         = null;
        private bool                m_SettingsMode = false;

        /// <summary>
        /// An OK, Cancel or Reset click that arrived while the settings delay timer was running. It
        /// is recorded here instead of being acted on.
        /// </summary>
        private enum eDelayedButtonClick
        {
            None,
            OK,
            Cancel,
            Reset
        }
        private eDelayedButtonClick m_DelayedButton = eDelayedButtonClick.None;
        /// <summary>
        /// Button on the main viewer that SettingsDelayTimer_Expired asks the main viewer to click
        /// after a section's delayed work has run.
        /// </summary>
        private System.Windows.Forms.Button m_ViewerButtonToDelay;

        private Viewer m_MainViewer = null;

        /// <summary>
        /// Signature of the keyboard command handlers stored in m_KeyCmdTable: no arguments and no
        /// result.
        /// </summary>
        private delegate void KeyCmdAction();

        /// <summary>
        /// UserIsClosing calls ExitThread on this context after closing the form.
        /// </summary>
        private System.Windows.Forms.ApplicationContext m_FormApplicationContext;
        /// <summary>
        /// The last keyData value ProcessCmdKey received, kept so that code running inside a
        /// command handler can look at it.
        /// </summary>
        private System.Windows.Forms.Keys m_keyData = 0;

        //----[ Windows Forms Members ]-------------
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel m_AdjustmentsPanel;
        private System.Windows.Forms.TextBox m_AdjustmentsPanelTitle;
        private System.Windows.Forms.Button m_BtnBlankPage;
        private System.Windows.Forms.Button m_BtnBackground;
        private System.Windows.Forms.Button m_BtnColor;
        private System.Windows.Forms.Button m_BtnSkew;
        private System.Windows.Forms.Button m_BtnNoise;
        private System.Windows.Forms.Button m_BtnClarity;
        private System.Windows.Forms.Panel m_ControlsPanel;
        /// <summary>
        /// One timer shared by all sections. Restarting it for one section replaces any request
        /// still pending from another.
        /// </summary>
        private System.Windows.Forms.Timer SettingsDelayTimer;

        //------[ User Controls ]-----
        private Background m_Background;
        private BlankPage m_BlankPage;
        private Clarity m_Clarity;
        private Skew m_Skew;
        private Color m_Color;
        private Noise m_Noise;
        private ViewerControl m_Viewer;

        /// <summary>
        /// EntryPoint binds the managed name RefreshMenuItems to the differently named export
        /// KAdminServics_RefreshMenuItems.
        /// </summary>
        [DllImport("KAdminServices.dll", EntryPoint = "KAdminServics_RefreshMenuItems")]
        private static extern void RefreshMenuItems();
        [DllImport("KAdminServices.dll")]
        private static extern void KAdminServics_GetInstallDirectory(System.Text.StringBuilder sbInstallDirectory);

        [DllImport("User32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);

        [DllImport("User32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("Gdi32.dll")]
        private static extern int GetPixel(int hdc, int x, int y);

        /// <summary>
        /// Windows fills each argument with a FILETIME value held in a 64-bit integer, counting
        /// 100-nanosecond intervals. The function returns zero on failure.
        /// </summary>
        [DllImport("Kernel32.dll")]
        private static extern int GetProcessTimes(IntPtr hProcess, ref System.Int64 CreationTime, 
                                ref System.Int64 ExitTime, ref System.Int64 KernelTime, 
                                ref System.Int64 UserTime);

        [DllImport("Kernel32.dll")]
        private static extern IntPtr OpenProcess(int dwDesiredAccess, int bInheritHandle, int dwProcessId);

        //-----------------------------------------------------------------------------
        public InteractiveViewer()
        {
            // InitializeComponent must run first: the lists below collect the controls it creates
            // and read their MinSize.
            InitializeComponent();
            // UserIsClosing later ends this context with ExitThread.
            m_FormApplicationContext = new ApplicationContext(this.ParentForm);

            //-----[ Collect the controls together for later access ]-----
            m_Tabs.Add(m_Clarity);
            // The order here is the index order shared by m_Tabs, m_TabSizes and m_Buttons.
            m_Tabs.Add(m_Noise);
            m_Tabs.Add(m_Skew);
            m_Tabs.Add(m_Color);
            m_Tabs.Add(m_Background);
            m_Tabs.Add(m_BlankPage);

            //-----[ Keep track of the dedicated control sizes ]-----    
            m_TabSizes.Add(m_Clarity.MinSize);
            m_TabSizes.Add(m_Noise.MinSize);
            m_TabSizes.Add(m_Skew.MinSize);
            m_TabSizes.Add(m_Color.MinSize);
            m_TabSizes.Add(m_Background.MinSize);
            m_TabSizes.Add(m_BlankPage.MinSize);

            //-----[ Collect the buttons together for later access ]-----
            m_Buttons.Add(m_BtnClarity);
            m_Buttons.Add(m_BtnNoise);
            m_Buttons.Add(m_BtnSkew);
            m_Buttons.Add(m_BtnColor);
            m_Buttons.Add(m_BtnBackground);
            m_Buttons.Add(m_BtnBlankPage);

            //-----[ Hide them all ]-----
            for (int iindex = 0; iindex < m_Tabs.Count; ++iindex)
            {
                // Every section starts hidden; RepositionTabs later makes only the current one
                // visible.
                UserControl control = (UserControl)m_Tabs[iindex];
                if (control != null)
                    control.Visible = false;
            }
        }
        //-----------------------------------------------------------------------------
        ~InteractiveViewer()
        {
            EventLogger.log("Closing InteractiveViewer");
        }
        //-----------------------------------------------------------------------------
        static public bool Changed
        {
            // Static, so one flag is shared by every InteractiveViewer instance.
            // EnablePlusFeaturesMenu_Click sets it, and SetupForm and Reset_Click clear it. The
            // closing handler asks for confirmation while it is true.
            get
            {
                return s_Changed;
            }
            set
            {
                s_Changed = value;
            }
        }
        //-----------------------------------------------------------------------------
        public bool FormShowing
        {
            get
            {
                return m_FormShowing;
            }
            set
            {
                m_FormShowing = value;
            }
        }
        //-----------------------------------------------------------------------------
        public string OutputImageFile
        {
            get
            {
                return m_OutputImageFileName;
            }
            set
            {
                m_OutputImageFileName = value;
            }
        }
        //-----------------------------------------------------------------------------
        public string MasterImageFile
        {
            get
            {
                return m_MasterImageFileName;
            }
            set
            {
                m_MasterImageFileName = value;
            }
        }
        //-----------------------------------------------------------------------------
        public int ZoomFactor
        {
            get
            {
                return m_ZoomFactor;
            }
            set
            {
                // The factor is divided by 25 with integer division to get the zoom level. For
                // example, 100 gives level 4 and scale 1.0, 150 gives 6 and scale 1.5, and 110
                // also gives 4 while m_ZoomFactor keeps 110. Any value below 25 gives 0, which
                // fits the image to the window.
                m_ZoomFactor = value;
                ZoomToLevel(m_ZoomFactor / 25);
            }
        }
        //-----------------------------------------------------------------------------
        public bool SettingsMode
        {
            get
            {
                return m_SettingsMode;
            }
            set
            {
                // SetupControls copies this to the Color section, so it has to be set before
                // ShowForm for the section to see it.
                m_SettingsMode = value;
            }
        }

        //-----------------------------------------------------------------------------
        public void Initialize(SettingsInterface SettingsIF)
        {
            // The order matters. DetermineMinimumSizeRequirements reads the sizes collected in the
            // constructor, and SetupControls later relies on the width computed here, so
            // Initialize must be called before ShowForm.
            try
            {
                EventLogger.log("InteractiveViewer Initialize Entry");
                m_Settings = SettingsIF;
                DetermineMinimumSizeRequirements();
                InitializeKeyboardCommands();
            }
            finally
            {
                EventLogger.log("InteractiveViewer Initialize Exit");
            }
        }

        //-----------------------------------------------------------------------------
        public void ShowForm(bool bShow)
        {
            // The sections, the zoom level and the status values are configured first, then the
            // image is loaded into the viewer.
            SetupForm(bShow);
            UpdateViewer();
        }
        //-----------------------------------------------------------------------------
        public void UpdateInteractiveViewer()
        {
            // The caller's cursor is saved so that the finally block can restore it however the
            // update ends.
            Cursor svCursor = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                EventLogger.log("InteractiveViewer Update Entry");

                // Layout is suspended so that the many property changes below do not each trigger
                // a layout pass. The finally block resumes without laying out, then runs one
                // PerformLayout and LayoutTabs.
                SuspendFormLayout();

                // Update the information displayed by the interactive viewer
                EventLogger.log("Successful update. Updating viewer and controls");
                UpdateViewer();

                // GetStatusInformation runs before UpdateControls so that the detected color
                // passed to the Noise section is current.
                GetStatusInformation();
                UpdateControls();
            }
            catch (Exception ex)
            {
                EventLogger.logException(ex);
                MessageBox.Show(ex.Message, 
                                string.Format(Drarovio.ScanApp.Library.Properties.Resources.IV_UpdateException,
                                Drarovio.ScanApp.Library.Properties.Resources.Viewer_TitleBarText_Interactive));
            }
            finally
            {
                // This runs even after an exception, so the layout is resumed and the sections are
                // repositioned in every case.
                ResumeFormLayout(false);
                //----[ Ensure the layout is kosher ]-----
                this.PerformLayout();
                LayoutTabs();

                EventLogger.log("InteractiveViewer Update Exit");
                Cursor.Current = svCursor;
            }
        }

        //-----------------------------------------------------------------------------
        public void Terminate()
        {
            // Clears the settings reference and the image handle, terminates the viewer and each
            // section that exists, and then disposes the control. The control cannot be shown
            // again afterwards, and an exception from any step is logged and shown in a message
            // box.
            try
            {
                EventLogger.log("InteractiveViewer Terminate Entry");

                m_FormShowing = false;
                m_Settings = null;

                EventLogger.log("Terminating viewer");
                m_hID = 0;

                EventLogger.log("Terminating controls");
                
                if (m_Viewer != null) 
                {
                    m_Viewer.Terminate();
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
                // Dispose comes after every section has been terminated. Through the components
                // container, it also disposes SettingsDelayTimer.
                Dispose();
            }
            catch(Exception ex)
            {
                EventLogger.logException(ex);
                MessageBox.Show(ex.Message,
                    string.Format(Drarovio.ScanApp.Library.Properties.Resources.IV_TerminateException,
                    Drarovio.ScanApp.Library.Properties.Resources.Viewer_TitleBarText_Interactive));
            }
            finally
            {
                EventLogger.log("InteractiveViewer Terminate Exit");
            }
        }

        //-----------------------------------------------------------------------------
        public void SetStatus(string msg)
        {
        }

        //-----------------------------------------------------------------------------
        public void StartUpdateDelayTimer(int DelayTime, object WhoCalled)
        {
            // The lock uses the timer object itself so that two requests cannot interleave the
            // disable, interval and enable steps.
            lock (SettingsDelayTimer)
            {
                try
                {
                    // Restart the timer for the control requesting the delay
                    m_TimingTab = WhoCalled;
                    // Disabling before setting the interval restarts the countdown instead of
                    // extending it. With a 500 ms delay and two requests 200 ms apart, there is
                    // one tick 500 ms after the second request, and it is handled only for the
                    // second caller.
                    SettingsDelayTimer.Enabled = false;
                    SettingsDelayTimer.Interval = DelayTime;
                    SettingsDelayTimer.Enabled = true;
                }
                catch (Exception ex)
                {
                    EventLogger.logException(ex);
                }
            }
        }

        //-----------------------------------------------------------------------------
        public void StopUpdateDelayTimer()
        {
            try
            {
                // Disabling the timer only stops a pending tick. m_TimingTab and m_DelayedButton
                // are left as they are.
                SettingsDelayTimer.Enabled = false;
            }
            catch (Exception ex)
            {
                EventLogger.logException(ex);
            }
        }

        //-----------------------------------------------------------------------------
        public void ClearViewer()
        {
            m_Viewer.ClearImage();
        }

        //-----------------------------------------------------------------------------
        public bool GetSettingsTimerEnabled()
        {
            // OK, Cancel, Reset and the closing handler check the same Enabled state to decide
            // whether to act now or queue the request.
            return SettingsDelayTimer.Enabled;
        }

        //-----------------------------------------------------------------------------
        public void SetViewerDelayedButton(System.Windows.Forms.Button ButtonToClickLater)
        {
            // The stored button stays set after use; SettingsDelayTimer_Expired passes it to the
            // main viewer on every tick.
            m_ViewerButtonToDelay = ButtonToClickLater;
        }

        //-----------------------------------------------------------------------------
        public void SetMainViewer(Viewer MainViewer)
        {
            // Stores the main viewer and attaches handlers to its accept and cancel buttons. Both
            // buttons must be Button instances, and calling this twice attaches the handlers
            // twice.
            m_MainViewer = MainViewer;
            // The main viewer's accept and cancel buttons are this window's OK and Cancel.
            ((Button)MainViewer.AcceptButton).Click += new System.EventHandler(this.OK_Click);
            ((Button)MainViewer.CancelButton).Click += new System.EventHandler(this.Cancel_Click);
        }

        //-----------------------------------------------------------------------------
        private void SetupForm(bool bShow)
        {
            // Reads the stored configuration and configures every section. It then sets the title
            // and selects the first section, clears Changed and any queued button, shows the
            // control if asked to, and initializes the viewer.
            EventLogger.log("InteractiveViewer SetupForm Entry");
            
            SuspendFormLayout();
            try
            {
                // BuildTitleSelectTab, which runs later in this method, sets m_CurrentTab back to
                // 0, so the LastTab value read here does not decide the first section shown.
                GetConfigurationInformation();

                // Setup geometry and style properties of the form
                m_AdjustmentsPanel.Visible = true;
                m_AdjustmentsPanelTitle.Visible = true;
                m_ControlsPanel.Visible = true;

                // Ensure all the tabs are docking fill 
                foreach (UserControl uctrl in m_Tabs)
                {
                    // Each section fills m_ControlsPanel; RepositionTabs centers a section by
                    // setting the panel's left dock padding instead of moving the section.
                    uctrl.Dock = DockStyle.Fill;
                }

                // Setup the controls configured for the im: just the title menu and buttons
                SetupControls();

                //-----[ Make sure the control panel is visibile, and others are not ]-----
                m_AdjustmentsPanel.Visible = true;

                // Select the default tab
                BuildTitleSelectTab();

                // Not changed yet!!!
                Changed = false;

                // Nothing pending
                m_DelayedButton = eDelayedButtonClick.None;

                // Make it show if desired
                if (bShow == true)
                    this.Show();

                // Make sure all data is matched
                m_Viewer.Initialize();
            }
            finally
            {
                // Layout resumes even if setup failed, and one explicit layout pass followed by
                // LayoutTabs places the headers and the current section.
                ResumeFormLayout(false);
                //----[ Ensure the layout is kosher ]-----
                this.PerformLayout();
                LayoutTabs();
                EventLogger.log("InteractiveViewer SetupForm Exit");
            }
        }
        //-----------------------------------------------------------------------------
        private void CloseForm()
        {
            // Saves the configuration, terminates the viewer and hides the control, with layout
            // suspended so that hiding does not lay out the panels part-way through.
            SuspendFormLayout();
            try
            {
                SaveConfigurationInformation();
                m_Viewer.Terminate();
                Hide();
            }
            finally
            {
                ResumeFormLayout(false);
            }
        }

        //-------------------------------------------------------------------------
        // Setup the property pages: there is a handler for the user controls
        // Which can be called on to setup the widgets and property page data
        // Starting servers when required
        //-------------------------------------------------------------------------
        private void SetupControls()
        {
            // The order matters. GetColorModeSettings must run before the sections are set up
            // because Clarity, Color, Background and the viewer's gray scaling all read the modes
            // it sets. Setting each section's Tag to this is what makes TabAvailable report it as
            // available.
            try
            {
                EventLogger.log("InteractiveViewer SetupControls Entry");

                // Widens the panel to the width computed by DetermineMinimumSizeRequirements. For
                // example, a required width of 262 keeps the panel at least 266 pixels wide.
                if (m_AdjustmentsPanel.Width < (m_RequiredControlPanelWidth + c_PanelFramePadding))
                    m_AdjustmentsPanel.Width = m_RequiredControlPanelWidth + c_PanelFramePadding;

                // Show the standard zoom level
                ZoomToLevel((int)m_ZoomLevel);

                // Setup all the property pages
                GetColorModeSettings();

                // clarity
                EventLogger.log("Clarity tab is enabled");
                // Clarity receives the input and output color modes before its Initialize call so
                // that it can set itself up for them.
                m_Clarity.Tag = this;
                m_Clarity.Enabled = true;
                m_Clarity.InputColorMode = m_InputColor;
                m_Clarity.OutputColorMode = m_OutputColor;
                m_Clarity.Initialize(m_Settings);
                m_Clarity.ParentControl = this;

                // skew
                EventLogger.log("Initializing Skew tab");
                m_Skew.Tag = this;
                m_Skew.Enabled = true;
                m_Skew.Initialize(m_Settings);
                m_Skew.ParentControl = this;

                // noise
                EventLogger.log("Initializing Noise tab");
                m_Noise.Initialize(m_Settings);
                m_Noise.ParentControl = this;
                m_Noise.Tag = this;

                // color
                EventLogger.log("Initializing Color tab");
                m_Color.Tag = this;
                m_Color.SettingsMode = m_SettingsMode;
                m_Color.Initialize(m_Settings);
                m_Color.ParentControl = this;

                // The Color section and its controls are enabled only when the input is scanned in
                // color.
                if (m_ScanningInColor == true)
                {
                    m_Color.Enabled = true;
                    m_Color.EnableControls = true;
                }
                else
                {
                    m_Color.Enabled = false;
                    m_Color.EnableControls = false;
                }

                // background
                EventLogger.log("Initializing background tab");
                m_Background.Tag = this;
                m_Background.Initialize(m_Settings);
                m_Background.ParentControl = this;

                // The Background section is disabled only for bitonal input; color and grayscale
                // input both enable it.
                if (m_InputColor != eColorMode.eBitonal)
                {
                    m_Background.Enabled = true;
                    m_Background.EnableControls = true;
                }
                else
                {
                    m_Background.Enabled = false;
                    m_Background.EnableControls = false;
                }

                // blankpage
                EventLogger.log("Initializing blankpage tab");
                m_BlankPage.Tag = this;
                m_BlankPage.Enabled = true;
                m_BlankPage.EnableControls = true;
                m_BlankPage.Initialize(m_Settings);
                m_BlankPage.ParentControl = this;

                // The viewer scales to gray only when the output mode is grayscale; bitonal and
                // color output both turn scaling off.
                if (m_OutputColor == eColorMode.eGrayscale)
                    m_Viewer.ScaleToGray = true;
                else
                    m_Viewer.ScaleToGray = false;

                // update the status block
                GetStatusInformation();
            }
            finally
            {
                this.LayoutTabs();
                EventLogger.log("InteractiveViewer SetupControls Exit");
            }
        }

        //-----------------------------------------------------------------------------
        private void SuspendFormLayout()
        {            
            //----[ Suspend the layout logic ]-----
            m_AdjustmentsPanel.SuspendLayout();
            // Suspends the adjustments panel, the controls panel and this control.
            // ResumeFormLayout resumes them in the same order, and the two calls must be paired.
            m_ControlsPanel.SuspendLayout();
            this.SuspendLayout();
        }

        //-----------------------------------------------------------------------------
        private void ResumeFormLayout( bool layoutNow )
        {
            // A false argument resumes without laying out, which leaves the single layout pass to
            // the caller.
            m_AdjustmentsPanel.ResumeLayout(layoutNow);
            m_ControlsPanel.ResumeLayout(layoutNow);
            this.ResumeLayout(layoutNow);
        }

        //-----------------------------------------------------------------------------
        private void DetermineMinimumSizeRequirements()
        {
            // Runs from Initialize, after the constructor has filled m_TabSizes. It sets the
            // required panel width, the minimum width and height, and the control's MinimumSize.
            try
            {
                EventLogger.log("InteractiveViewer DetermineMinimumSizeRequirements Entry");

                // Setup the required widths
                m_RequiredControlPanelWidth = c_MinimumControlPanelWidth;
                // The required width starts at c_MinimumControlPanelWidth and rises to the widest
                // section minimum, so a narrow set of sections still gets at least 100 pixels.
                for (int index = 0; index < m_TabSizes.Count; ++index)
                {
                    Size cs = (Size)m_TabSizes[index];
                    if (cs.Width > m_RequiredControlPanelWidth)
                        m_RequiredControlPanelWidth = cs.Width;
                }

                // Pad the width requirement a little
                m_RequiredControlPanelWidth += c_PanelFramePadding * 5;
                // Example: a widest section of 241 plus 5 × 4 padding gives 261, which is odd, so
                // it becomes 262. The minimum width is then 262 + 150 + 4 = 416.
                if ((m_RequiredControlPanelWidth % 2) == 1)
                    m_RequiredControlPanelWidth++;

                // Figure out the minimum area required
                m_MinimumWidth = m_RequiredControlPanelWidth + c_MinimumViewerWidth + c_PanelFramePadding;
                // Every header is counted at the Clarity button's height. With 23-pixel buttons
                // and a 20-pixel title, this gives 23 × 6 + 20 + 100 + 4 = 262. MinimumSize then
                // adds the difference between Height and the client height.
                m_MinimumHeight = (m_BtnClarity.Height * m_Buttons.Count) + m_AdjustmentsPanelTitle.Height 
                                + c_MinimumControlPanelHeight + c_PanelFramePadding;

                // Setup the minimum dimensions of the form
                this.MinimumSize = new Size(m_MinimumWidth, m_MinimumHeight + this.Height - this.ClientRectangle.Height);
                // The stored width and height start at the computed minimums.
                m_Width = m_MinimumWidth;
                m_Height = m_MinimumHeight;

                EventLogger.log("InteractiveViewer Minimum Width = " + m_MinimumWidth
                    + ", Minimum Height = " + m_MinimumHeight);
            }
            finally
            {
                EventLogger.log("InteractiveViewer DetermineMinimumSizeRequirements Exit");
            }
        }

        //-----------------------------------------------------------------------------
        private void GetConfigurationInformation()
        {
            try
            {
                EventLogger.log("InteractiveViewer GetConfigurationInformation Entry");

                EventLogger.log("Getting form information from configuration file");

                // Each call passes the field's current value, or 0 for the tab, as its third
                // argument.
                m_CurrentTab = Configuration.GetSetting(c_VRSUISection, c_LastTab, 0);

                m_SampleOutputImageFileName = Configuration.GetSetting( c_VRSUISection,
                    c_SampleFileName, m_SampleOutputImageFileName);

                m_SampleMasterImageFileName = Configuration.GetSetting( c_VRSUISection,
                    c_SampleMasterFileName, m_SampleMasterImageFileName );
            }
            finally
            {
                EventLogger.log("InteractiveViewer GetConfigurationInformation Exit");
            }
        }
        //-----------------------------------------------------------------------------
        private void SaveConfigurationInformation()
        {
        }

        //-----------------------------------------------------------------------------
        private void GetColorModeSettings()
        {
            try
            {
                EventLogger.log("InteractiveViewer GetColorModeSettings Entry");

                // The modes start as bitonal so that they have a defined value when there is no
                // settings interface.
                m_InputColor = eColorMode.eBitonal;
                m_OutputColor = eColorMode.eBitonal;
                m_DetectedColor = eColorMode.eBitonal;

                // Get the Input Color mode
                if (m_Settings != null)
                {
                    // The setting object is cast to eScanColorMode and then to int so that it can
                    // be compared with the enum's values in the switch.
                    int iSetting = (int)(SettingsData.eScanColorMode)m_Settings.GetSetting("InputImgColorMode");
                    switch (iSetting)
                    {
                        case (int)SettingsData.eScanColorMode.eColorScanMode: m_InputColor = eColorMode.eColor; break;
                        case (int)SettingsData.eScanColorMode.eGrayScanMode: m_InputColor = eColorMode.eGrayscale; break;
                        default: m_InputColor = eColorMode.eBitonal; break;
                    }
                    // Derived from the input mode only; GetStatusInformation and SetupControls
                    // both rely on it.
                    m_ScanningInColor = (m_InputColor == eColorMode.eColor);

                    // Get the Output Color mode
                    iSetting = (int)(SettingsData.eScanColorMode)m_Settings.GetSetting("OutputImgColorMode");
                    switch (iSetting)
                    {
                        case (int)SettingsData.eScanColorMode.eColorScanMode: m_OutputColor = eColorMode.eColor; break;
                        case (int)SettingsData.eScanColorMode.eGrayScanMode: m_OutputColor = eColorMode.eGrayscale; break;
                        default: m_OutputColor = eColorMode.eBitonal; break;
                    }

                    // Get the Detected Coor mode
                    bool bIsColor = (bool)m_Settings.GetSetting("ColorDetectIsColor");
                    // Detected color here is two-valued. GetStatusInformation later replaces it
                    // with a value that also depends on the input mode.
                    m_DetectedColor = bIsColor ? eColorMode.eColor : eColorMode.eBitonal;

                }
                EventLogger.log(" Input color is " + m_InputColor +
                    " Output color is " + m_OutputColor +
                    " Detected color is " + m_DetectedColor);

            }
            finally
            {
                EventLogger.log("InteractiveViewer GetColorModeSettings Exit");
            }
        }
        //-----------------------------------------------------------------------------
        private void BuildTitleSelectTab()
        {
            // Set unique the form title
            this.Text = "DRAROVIO Interactive Viewer";

            // Select the first tab
            m_CurrentTab = 0;
        }

        //-----------------------------------------------------------------------------
        //----[ Forces the commands panel and the tab panel to layout ]-----
        //-----------------------------------------------------------------------------
        private void LayoutTabs()
        {
            // PerformLayout raises the adjustments panel's Layout event. m_AdjustmentsPanel_Layout
            // handles it and calls RepositionTabs, which does the actual placement.
            m_AdjustmentsPanel.PerformLayout();
        }
        //-----------------------------------------------------------------------------
        private void RepositionTabs()
        {
            // Lays the sections out like an accordion. Headers up to and including the current one
            // stack down from below the title, and later headers stack up from the bottom. The
            // controls panel fills the gap between them, and the current section is centered in
            // that panel when it is narrower.
            try
            {
                EventLogger.log("InteractiveViewer RepositionTabs Entry");

                int iIndex=0;
                DRAROVIOUserControl curControl = null;
                Button curhead = null;

                EventLogger.log("Current Tab is : " + m_CurrentTab.ToString());

                // Get the tab index within bounds
                if ((m_CurrentTab < 0) || (m_CurrentTab >= m_Tabs.Count))
                    m_CurrentTab = 0;

                // An unavailable current section is replaced by the next available one. If none is
                // available, SetNextAvailableTab leaves index 0.
                if (TabAvailable(m_CurrentTab) == false)
                    SetNextAvailableTab();
                
                EventLogger.log("Current Tab set to " + m_CurrentTab.ToString());

                // Hide all the tabs at first
                for (iIndex = 0; iIndex < m_Tabs.Count; ++iIndex)
                {
                    ((System.Windows.Forms.UserControl)m_Tabs[iIndex]).Visible = (iIndex == m_CurrentTab);
                }
                
                // Hide all the headers, except the one for the visible tab
                for (iIndex = 0; iIndex < m_Buttons.Count; ++iIndex)
                {
                    // A header is shown and enabled exactly when its section is available, and
                    // every header is stretched to the panel's client width.
                    Button pGroup = (Button)m_Buttons[iIndex];
                    bool available = TabAvailable(iIndex);
                    pGroup.Visible = available;
                    pGroup.Enabled = available;
                    pGroup.Left = 0;
                    pGroup.Width = m_AdjustmentsPanel.ClientSize.Width;
                }

                // Headers start just below the title box; iBottom starts at the panel's bottom
                // edge.
                int iTop = m_AdjustmentsPanel.ClientRectangle.Top + m_AdjustmentsPanelTitle.Height;
                int iBottom = m_AdjustmentsPanel.ClientRectangle.Bottom;

                // Setup the headers from the top
                for (iIndex = 0; iIndex <= m_CurrentTab; ++iIndex)
                {
                    // Example: with every section available, the current section at index 2,
                    // 23-pixel buttons and a 20-pixel title, Clarity goes at 20, Noise at 43 and
                    // Skew at 66.
                    if (TabAvailable(iIndex))
                    {
                        Button newhead = (Button)m_Buttons[iIndex];
                        newhead.Top = iTop;
                        iTop += newhead.Height;
                    }
                }

                // Setup the headers from the bottom
                for (iIndex = m_Buttons.Count - 1; iIndex > m_CurrentTab; --iIndex)
                {
                    // Stacking runs from the last header back to the one after the current
                    // section, so the last header ends up lowest. Headers of unavailable sections
                    // take no space.
                    if (TabAvailable(iIndex))
                    {
                        Button newhead = (Button)m_Buttons[iIndex];
                        iBottom -= (newhead.Height);
                        newhead.Top = iBottom;
                    }
                }

                // Setup the content tab bounds
                curhead = (Button)m_Buttons[m_CurrentTab];
                // The controls panel starts at the bottom of the current header and ends at the
                // top of the highest bottom-stacked header.
                m_ControlsPanel.Top = curhead.Bottom;
                m_ControlsPanel.Left = 0;
                m_ControlsPanel.Width = m_AdjustmentsPanel.ClientSize.Width;
                // If the bottom headers reach the current header, the computed height is zero or
                // negative.
                m_ControlsPanel.Height = iBottom - m_ControlsPanel.Top;

                //----[ Center the control that sits in the newControlsPanel ]-----
                curControl = (DRAROVIOUserControl)m_Tabs[m_CurrentTab];

                EventLogger.log("Current tab is " + curControl.Name);
                // This is the amount of space needed for the control
                Size sized = (Size)m_TabSizes[m_CurrentTab];
                // The copied MinSize is used here, not the section's current size.
                int iWidth = sized.Width;
                // See if the vertical scroll bar is needed: if so, add it into the width required
                if (curControl.VScrollVisible == true)
                    iWidth += c_VertScrollWidth;

                //-----[ Left-If no flex left or right ]-----
                // Only support Left for now
                if (iWidth < m_ControlsPanel.ClientSize.Width)
                {
                    // Center the control
                    m_ControlsPanel.DockPadding.Left = (m_ControlsPanel.ClientSize.Width - iWidth) / 2;
                }
                else
                {
                    // A section as wide as the panel or wider gets no left padding and starts at
                    // the panel's left edge.
                    m_ControlsPanel.DockPadding.Left = 0;
                }
            }
            finally
            {
                    EventLogger.log("InteractiveViewer Reposition Tabs Exit");
            }
        }
        //-----------------------------------------------------------------------------
        //-----------------------------------------------------------------------------
        private void FitWindow()
        {
            try
            {
                EventLogger.log("InteractiveViewer FitWindow Entry");

                //----[ Is it desireable to do a Fit All or InitialFit here ]-----
                m_Viewer.FitAll = true;
                // The layout pass applies the new fit-to-window setting.
                m_Viewer.PerformLayout();
            }
            catch (Exception ex)
            {
                EventLogger.logException(ex);
                throw;
            }
            finally
            {
                EventLogger.log("InteractiveViewer FitWindow Exit");
            }
        }
        //-----------------------------------------------------------------------------
        private void UpdateZoomControls(int zoomfactor)
        {
            try
            {
                EventLogger.log("InteractiveViewer UpdateZoomControls Entry");
                // Stores the integer as an eZoomLevel. Levels 5 to 7, which have no named member,
                // are still stored as given.
                m_ZoomLevel = (eZoomLevel)zoomfactor;
            }
            finally
            {
                EventLogger.log("InteractiveViewer UpdateZoomControls Exit");
            }
        }
        //-----------------------------------------------------------------------------
        public void UpdateControls()
        {
            try
            {
                EventLogger.log("InteractiveViewer UpdateControls Entry");

                EventLogger.log("Updating controls");

                //----[ This panel should always be active/viewable ]-----
                m_AdjustmentsPanel.Visible = true;

                // Color, Background, Clarity and Skew are refreshed only when enabled; Noise and
                // BlankPage are refreshed whenever their Tag is set.
                if ((m_Color != null) && (m_Color.Enabled == true))
                    m_Color.UpdateControls();
                if ((m_Background != null) && (m_Background.Enabled == true))
                    m_Background.UpdateControls();
                if ((m_Clarity != null) && (m_Clarity.Enabled == true))
                    m_Clarity.UpdateControls();
                if ((m_Skew != null) && (m_Skew.Enabled == true))
                    m_Skew.UpdateControls();
                // Noise receives the detected color before refreshing, so GetStatusInformation
                // should run first.
                if ((m_Noise != null) && (m_Noise.Tag != null))
                {
                    m_Noise.DetectedColor = m_DetectedColor;
                    m_Noise.UpdateControls();
                }
                if ((m_BlankPage != null) && (m_BlankPage.Tag != null))
                    m_BlankPage.UpdateControls();
            }
            catch (Exception ex)
            {
                EventLogger.logException(ex);
                throw;
            }
            finally
            {
                EventLogger.log("InteractiveViewer UpdateControls Exit");
            }
        }
        //-----------------------------------------------------------------------------
        private void UpdateViewer()
        {
            try
            {
                EventLogger.log("UpdateViewer entry");

                // The handle is read again on every call, so a new image from the settings
                // replaces the shown one.
                if (m_Settings != null)
                    m_hID = (int)m_Settings.GetSetting("ImageHandle");

                EventLogger.log("Image id = " + m_hID);

                // Sources are tried in order: the handle from settings, then the output image
                // file, then a fixed sample file path. The viewer is hidden only when none of them
                // is available.
                if (m_hID != 0)
                {
                    EventLogger.log("Displaying image in KView");
                    m_Viewer.Visible = true;
                    m_Viewer.ImageID = m_hID;
                    m_Viewer.ImageFilename = null;
                    m_Viewer.RefreshHID();
                    if (!m_FormShowing)
                        m_Viewer.RefreshHID();                  // refreshhid always fits to window; on update, we don't want to refit
                }
                // Or there is a sample file on disk
                else if ((m_OutputImageFileName != null) && 
                        (m_OutputImageFileName != "") && 
                        File.Exists(m_OutputImageFileName))
                {
                    EventLogger.log("Displaying sample image from file " + m_OutputImageFileName);
                    m_Viewer.Visible = true;
                    // Or there is a file to get a sample from
                    m_Viewer.ImageFilename = m_OutputImageFileName;
                    // Clearing the ID makes the viewer load from the file name, and RefreshFile
                    // reloads it.
                    m_Viewer.ImageID = 0;
                    m_Viewer.RefreshFile();
                }
                else if (File.Exists("C:\\00000001.jpg"))
                {
                    EventLogger.log("Displaying image from file");
                    m_Viewer.Visible = true;
                    // Or there is a file to get a sample from
                    m_Viewer.ImageFilename = "C:\\00000001.jpg";
                    m_Viewer.ImageID = 0;
                    m_Viewer.RefreshFile();
                }
                else
                {
                    // Hiding the viewer leaves the adjustment panel usable with no image shown.
                    EventLogger.log("No image available for display");
                    m_Viewer.Visible = false;
                }
            }
            catch ( Exception ex )
            {
                EventLogger.logException(ex);
                throw;
            }
            finally
            {
                EventLogger.log("InteractiveViewer UpdateViewer Exit");
            }
        }
        //-----------------------------------------------------------------------------
        private void ZoomToLevel(int zoomfactor)
        {
            try
            {
                EventLogger.log("InteractiveViewer ZoomToLevel Entry");
                EventLogger.log("Zoom factor is " + zoomfactor.ToString());

                // A nonzero level sets a fixed scale and clears fit-to-window. Zero goes through
                // FitWindow instead. The level is recorded in both cases.
                if (zoomfactor != 0)
                {
                    m_Viewer.FitAll = false;
                    EventLogger.log("Zooming to factor");
                    // Example: level 2 gives a scale of 0.5, level 4 gives 1.0 and level 8 gives
                    // 2.0.
                    m_Viewer.ImageScale = ((double)zoomfactor / 4);
                    //----[ The Refresh Image should Auto Clear if needed ]-----
                    EventLogger.log("Refreshing viewer");
                    m_Viewer.RefreshFile();
                }
                // Selecting zero means a fit to window
                else
                {
                    // Set the zoom to fit all
                    EventLogger.log("Fitting to window");
                    FitWindow();
                }

                // Recording the level means a later SetupControls call restores it.
                UpdateZoomControls(zoomfactor);
            }
            catch (Exception ex)
            {
                EventLogger.logException(ex);
                throw;
            }
            finally
            {
                EventLogger.log("InteractiveViewer ZoomToLevel Exit");
            }
        }

        //-----------------------------------------------------------------------------
        private void GetStatusInformation()
        {
            try
            {
                EventLogger.log("InteractiveViewer GetStatusInformation Entry");

                // Setup values as unknown by default; required if hasn't been scanned yet
                m_DetectedImageHeight = 0;
                // Every detected value is reset first, so an image that has not been scanned yet
                // shows zeros and an unknown color.
                m_DetectedImageWidth = 0;
                m_DetectedSkew = 0.0;
                m_DetectedBrightness = 0;
                m_DetectedContrast = 0;
                m_DetectedColor = eColorMode.eUnknown;
                m_DetectedColorConfidence = 0;
                m_SpeckleCount = 0;

                if (m_Settings != null)
                {
                    // Each setting is cast directly to its expected type, so a setting of another
                    // type causes an exception, which is logged and rethrown.
                    m_DetectedImageHeight = (int)m_Settings.GetSetting("DetectedHeight");
                    m_DetectedImageWidth = (int)m_Settings.GetSetting("DetectedWidth");
                    m_DetectedSkew = (double)m_Settings.GetSetting("DetectedSkew");
                    m_DetectedBrightness = (int)m_Settings.GetSetting("DetectedBrightness");
                    m_DetectedContrast = (int)m_Settings.GetSetting("DetectedContrast");
                    m_DetectedColor = eColorMode.eUnknown;
                    // With color input, the color-detection flag decides between color and
                    // bitonal. Otherwise, grayscale input is reported as grayscale and anything
                    // else as bitonal.
                    if (m_ScanningInColor == true)
                    {
                        bool bIsColor = (bool)m_Settings.GetSetting("ColorDetectIsColor");
                        if (bIsColor == true)
                            m_DetectedColor = eColorMode.eColor;
                        else
                            m_DetectedColor = eColorMode.eBitonal;
                    }
                    else
                    {
                        if (m_InputColor == eColorMode.eGrayscale)
                            m_DetectedColor = eColorMode.eGrayscale;
                        else
                            m_DetectedColor = eColorMode.eBitonal;
                    }
                    // Confidence is read only for color scans; otherwise it stays at 0.
                    if (m_ScanningInColor == true)
                    {
                        m_DetectedColorConfidence = (int)m_Settings.GetSetting("ColorConfidence");
                    }
                    m_SpeckleCount = (int)m_Settings.GetSetting("SpeckleCount");
                }
            }
            catch (Exception ex)
            {
                EventLogger.logException(ex);
                throw;
            }
            finally
            {
                EventLogger.log("InteractiveViewer GetStatusInformation Exit");
            }
        }
        //-----------------------------------------------------------------------------
        private void UpdateColorStatusPanel()
        {
            // Only color output reads further settings. When ColorDetectEnable is 1, it asks
            // Clarity for the displayed image color.
            if (m_OutputColor == eColorMode.eBitonal)
            {
            }
            else if (m_OutputColor == eColorMode.eGrayscale)
            {
            }
            else
            {
                int iColorDetectEnable = (int)m_Settings.GetSetting("ColorDetectEnable");
                if (iColorDetectEnable == 1)
                {
                    eColorMode eColorMode = m_Clarity.GetDisplayedImageColor( true, true );
                    if (eColorMode == eColorMode.eBitonal)
                    {
                    }
                }
            }
        }

        //-----------------------------------------------------------------------------
        private void SetupAdminMenuItems()
        {
            // The menu items are refreshed by the native services library.
            RefreshMenuItems();
        }
        //-----------------------------------------------------------------------------
        private string GetInstallDirectory()
        {
            // The native call writes the directory into a buffer with a capacity of 260
            // characters, and the text it wrote is returned.
            System.Text.StringBuilder buf = new System.Text.StringBuilder("", 260);
            KAdminServics_GetInstallDirectory(buf);
            return buf.ToString();
        }
        //-----------------------------------------------------------------------------
        private void LaunchUpdateManager()
        {
            // Determine the time the process was started

            // Get the process information
            Process process = Process.GetCurrentProcess();
            // Opens this process by its own ID so that its times can be queried. If the handle is
            // zero, the method returns without starting anything.
            IntPtr hProcess = OpenProcess(PROCESS_QUERY_INFORMATION, 0, process.Id);
            if (hProcess == IntPtr.Zero)
                return;

            long lCreationTime = 0, lExitTime = 0, lKernelTime = 0, lUserTime = 0;
            // A zero result means the call failed, and the method returns without starting the
            // update manager.
            int rc = GetProcessTimes(hProcess, ref lCreationTime, ref lExitTime, ref lKernelTime, ref lUserTime);
            if (rc == 0)
                return;

            // Convert creation time into filetime struct
            Int64 iCreationTime = lCreationTime;

            // convert to string
            String sCreationTime = iCreationTime.ToString();

            // convert process id
            String sProcessId = process.Id.ToString();

            // Start the update manager
            Process startProcess = new Process();
            startProcess.StartInfo.RedirectStandardOutput = false;
            // The executable path is built from the install directory reported by the native
            // library.
            startProcess.StartInfo.FileName = GetInstallDirectory() + "\\bin\\DRAROVIOUpdateManager.exe";
            startProcess.StartInfo.UseShellExecute = true;
            // Set the parent of the update manager as this process; so can close us when update manager runs
            startProcess.StartInfo.Arguments = sProcessId;
            // Start returns once the process is launched; nothing here waits for the update
            // manager to finish.
            startProcess.Start();
        }
        //-----------------------------------------------------------------------------
        public void ResetSkewAngle()
        {
            // Delegates to the Skew section. Reset_Click uses it before reprocessing the image.
            m_Skew.ResetSkewAngle();
        }

        //-----------------------------------------------------------------------------
        private void DisplayInteractiveViewer_Tooltip()
        {
            return;
        }

        //-----------------------------------------------------------------------------
        private bool TabAvailable(int tab)
        {
            // A section counts as available only when its Tag is set. SetupControls sets Tag to
            // this for every section, blank page included. Enabled plays no part in this
            // test.
            UserControl cur = (UserControl)m_Tabs[tab];
            return (cur != null && cur.Tag != null);
        }

        //-----------------------------------------------------------------------------
        private void SetNextAvailableTab()
        {
            // Searches forward from the index after the current one, then wraps from 0 back up to
            // the original index. If no section is available, it leaves 0.
            if (m_Tabs.Count > 0)
            {
                // Select the Nth tab
                int nOrigTab = m_CurrentTab;
                // Example: current 4 and only section 1 available. Index 5 fails, the wrap starts
                // at 0, and it stops at 1.
                ++m_CurrentTab;

                // search for the next available tab
                while (m_CurrentTab < m_Tabs.Count)
                {
                    if (TabAvailable(m_CurrentTab) == true)
                    {
                        break;
                    }
                    ++m_CurrentTab;
                }

                // Start at the beginning again
                if (m_CurrentTab >= m_Tabs.Count)
                {
                    // The wrap includes the original index, so a current section that is the only
                    // available one is kept.
                    m_CurrentTab = 0;

                    while (m_CurrentTab <= nOrigTab)
                    {
                        if (TabAvailable(m_CurrentTab) == true)
                        {
                            break;
                        }
                        ++m_CurrentTab;
                    }

                    // Only reached when nothing from 0 to the original index is available.
                    if (m_CurrentTab > nOrigTab)
                    {
                        m_CurrentTab = 0;
                    }
                }
            }
        }

        //-----------------------------------------------------------------------------
        private void MoveDownOneTab()
        {
            // Selects the next section and lays the headers out again so that the change shows.
            SetNextAvailableTab();
            LayoutTabs();
        }
        //-----------------------------------------------------------------------------
        private void SetPreviousAvailableTab()
        {
            // Searches backward from the index before the current one, then wraps from the last
            // index down to the original. If no section is found, it shows an error and keeps the
            // original index.
            int nOrigTab = m_CurrentTab;
            --m_CurrentTab;

            // search for the next available tab
            while (m_CurrentTab >= 0)
            {
                if (TabAvailable(m_CurrentTab) == true)
                {
                    break;
                }
                --m_CurrentTab;
            }

            if (m_CurrentTab < 0)
            {
                // Example: current 0 and only section 5 available. The first loop ends at -1, the
                // wrap starts at 5, and it stops there.
                m_CurrentTab = m_Tabs.Count - 1;
                while (m_CurrentTab >= nOrigTab)
                {
                    if (TabAvailable(m_CurrentTab) == true)
                    {
                        break;
                    }
                    --m_CurrentTab;
                }

                // Getting here means every index was checked without finding an available section.
                if (m_CurrentTab < nOrigTab)
                {
                    MessageBox.Show(this, Drarovio.ScanApp.Library.Properties.Resources.IV_NoTabError, Drarovio.ScanApp.Library.Properties.Resources.Viewer_TitleBarText_Interactive);
                    m_CurrentTab = nOrigTab;
                }
            }
        }
        //-----------------------------------------------------------------------------
        private void MoveUpOneTab()
        {
            // Selects the previous section and lays the headers out again.
            SetPreviousAvailableTab();
            LayoutTabs();
        }
        
        //-----------------------------------------------------------------------------
        private void InteractiveViewer_Load(object sender, System.EventArgs e)
        {
            EventLogger.log("InteractiveViewer Load Entry");
        }
        //-----------------------------------------------------------------------------
        private void EnableMultifeedPanel(bool bShowPanel)
        {
            // Showing the panel also changes the form text and the panel title. Hiding only
            // restores the title and leaves visibility and form text unchanged.
            if (bShowPanel == true)
            {
                this.Text = "Multifeed Panel Titile";
                m_AdjustmentsPanel.Visible = true;
                m_AdjustmentsPanelTitle.Text = "Multifeed Error";
            }
            else
            {
                m_AdjustmentsPanelTitle.Text = "DRAROVIO Adjustments";
            }
        }

        //-----------------------------------------------------------------------------
        ///
        ///  Form event handler
        ///
        //-----------------------------------------------------------------------------
        private void InteractiveViewer_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cease the normal process of closing the interactive viewer
            e.Cancel = true;
            // If OK or Cancel was already handled, the prompt and queuing are skipped and only
            // UserIsClosing runs.
            if (m_OKCancelButtonClicked == false)
            {
                // Check if changed & if scanning.
                if (Changed == true)
                {
                    // Answering No returns with the close still cancelled and the flag still
                    // false, so the prompt appears again next time.
                    DialogResult Result = MessageBox.Show(Drarovio.ScanApp.Library.Properties.Resources.IV_Canceling,
                                        Drarovio.ScanApp.Library.Properties.Resources.IV_Canceled,
                                        MessageBoxButtons.YesNo);
                    if (Result == DialogResult.No)
                    {
                        return;
                    }
                }
                // A running delay timer turns the close into a queued Cancel, which UserIsClosing
                // then declines to act on.
                if (SettingsDelayTimer.Enabled == false)
                {
                    if (m_Settings != null)
                    {
                    }
                }
                else
                {
                    m_DelayedButton = eDelayedButtonClick.Cancel;
                }
                // Set on both paths so that later close attempts skip the prompt.
                m_OKCancelButtonClicked = true;
            }

            // clean up and exit if nothing pending
            UserIsClosing();
        }

        //-----------------------------------------------------------------------------
        private void UserIsClosing()
        {
            // Closes only when no settings delay is pending and no button is queued; otherwise the
            // call does nothing.
            if ((SettingsDelayTimer.Enabled == false) && (m_DelayedButton == eDelayedButtonClick.None))
            {
                CloseForm();
                // The context is ended after the form is hidden and the viewer terminated.
                m_FormApplicationContext.ExitThread();
            }
        }

        //-----------------------------------------------------------------------------
        private void InteractiveViewer_Closed(object sender, System.EventArgs e)
        {
            EventLogger.log("InteractiveViewer Closed Entry");
        }

        //-----------------------------------------------------------------------------
        private void InteractiveViewer_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
            try
            {
                EventLogger.log("InteractiveViewer InteractiveViewer_Layout Entry");
            }
            finally
            {
                EventLogger.log("InteractiveViewer InteractiveViewer_Layout Exit");
            }
        }
        //-----------------------------------------------------------------------------
        private void InteractiveViewer_LocationChanged(object sender, System.EventArgs e)
        {
        }

        //-----------------------------------------------------------------------------
        private void InteractiveViewer_VisibleChanged(object sender, EventArgs e)
        {
            EventLogger.log("InteractiveViewer InteractiveViewer_VisibleChanged Entry");
            EventLogger.log("InteractiveViewer InteractiveViewer_VisibleChanged Exit");
        }

        //-----------------------------------------------------------------------------
        private void InteractiveViewer_Activated(object sender, System.EventArgs e)
        {
            EventLogger.log("InteractiveViewer InteractiveViewer_Activated Entry");

            // The control is brought to the front of its parent's z-order before it takes keyboard
            // focus.
            BringToFront();
            this.Focus();

            EventLogger.log("InteractiveViewer InteractiveViewer_Activated Exit");
        }

        //-----------------------------------------------------------------------------
        private void CommandsPanel_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
            try
            {
                EventLogger.log("InteractiveViewer CommandsPanel_Layout Entry");
            }
            catch (Exception ex)
            {
                EventLogger.logException(ex);
                MessageBox.Show( ex.Message, 
                                 string.Format(Drarovio.ScanApp.Library.Properties.Resources.IV_ResizeControlException, 
                                 Drarovio.ScanApp.Library.Properties.Resources.Viewer_TitleBarText_Interactive));
                throw;
            }
            finally
            {
                EventLogger.log("InteractiveViewer CommandsPanel_Layout Exit");
            }
        }

        //-----------------------------------------------------------------------------
        private void m_AdjustmentsPanel_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
            // InitializeComponent lays this panel out before the constructor fills the lists, and
            // this guard keeps RepositionTabs from running on empty lists.
            if (m_Tabs.Count > 0)
            {
                RepositionTabs();
            }
        }

        //-----------------------------------------------------------------------------
        private void Viewer_DblClick(object sender, System.EventArgs e)
        {
            try
            {
                EventLogger.log("InteractiveViewer axKView1_DblClick Entry");
                // This has the same effect as ZoomToLevel(0): fit the image to the window and
                // record level 0.
                FitWindow();
                UpdateZoomControls(0);
            }
            catch (Exception ex)
            {
                EventLogger.logException(ex);
                MessageBox.Show(ex.Message, 
                                string.Format(Drarovio.ScanApp.Library.Properties.Resources.IV_ResizeViewerException, 
                                Drarovio.ScanApp.Library.Properties.Resources.Viewer_TitleBarText_Interactive));
            }
            finally
            {
                EventLogger.log("InteractiveViewer axKView1_DblClick Exit");
            }
        }

        //-----------------------------------------------------------------------------
        private void Zoom_Click(object sender, System.EventArgs e)
        {
            try
            {
                EventLogger.log("InteractiveViewer ZoomClicked Entry");

                // decipher the menu item selected         
                int iZoom = 0;
                // The sender's position in m_ZoomMenus becomes the level. A sender not in the list
                // keeps 0, which fits the image to the window.
                for (int index = 0; index < m_ZoomMenus.Count; ++index)
                {
                    if (sender == m_ZoomMenus[index])
                    {
                        iZoom = index;
                        break;
                    }
                }

                // zoom to the selected factor
                ZoomToLevel(iZoom);
            }
            catch (Exception ex)
            {
                EventLogger.logException(ex);
                MessageBox.Show(ex.Message, 
                                string.Format(Drarovio.ScanApp.Library.Properties.Resources.IV_ResizeViewerException, 
                                Drarovio.ScanApp.Library.Properties.Resources.Viewer_TitleBarText_Interactive));
            }
            finally
            {
                EventLogger.log("InteractiveViewer ZoomClicked Exit");
            }
        }
        //-----------------------------------------------------------------------------
        private void EnablePlusFeaturesMenu_Click(object sender, System.EventArgs e)
        {
            // Flag the change as occuring! => enable OK & Reset buttons
            Changed = true;

            // Changed is set before the try block, so it stays true even if reprocessing throws.
            try
            {
                EventLogger.log("InteractiveViewer EnablePlusFeaturesMenu_Click Entry");

                if (m_Settings != null)
                {
                    // Tell Scan Engine to process the new image
                    m_Settings.ProcessImage();
                }
            }
            catch (Exception ex)
            {
                EventLogger.logException(ex);
                MessageBox.Show(ex.Message, 
                                string.Format(Drarovio.ScanApp.Library.Properties.Resources.IV_EnablingException, 
                                Drarovio.ScanApp.Library.Properties.Resources.Viewer_TitleBarText_Interactive));
            }
            finally
            {
                EventLogger.log("InteractiveViewer EnablePlusFeaturesMenu_Click Exit");
            }
        }
        //-----------------------------------------------------------------------------
        private void ShowAdvancedSettings_Click(object sender, System.EventArgs e)
        {
        }
        //-----------------------------------------------------------------------------
        private void AboutDRAROVIOMenu_Click(object sender, System.EventArgs e)
        {
            AboutBox aboutbox = null;
            try
            {
                aboutbox = new AboutBox();
                aboutbox.Initialize(ELicenseLevel.NONE);
                aboutbox.ShowDialog();
            }
            catch (Exception ex)
            {
                EventLogger.logException(ex);
            }
            finally
            {
                if (aboutbox != null)
                {
                    // The dialog is disposed whether or not showing it threw.
                    aboutbox.Dispose();
                }
            }
        }
        //-----------------------------------------------------------------------------
        private void DRAROVIOHelpMenu_Click(object sender, System.EventArgs e)
        {
            // Opens the product help topic with this control as the owner.
            DRAROVIOHelp.ShowHelp(this, DRAROVIOHelp.HELP_TOPIC_DRAROVIOHelp);
        }
        //-----------------------------------------------------------------------------
        private void UsersGuideMenu_Click(object sender, System.EventArgs e)
        {
            DRAROVIOHelp.ShowDocument("Docs\\DRAROVIO User Guide.pdf");
        }

        //-----------------------------------------------------------------------------
        private void ToolbarButton_Click(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
        }

        //-----------------------------------------------------------------------------
        private void Tab_Click(object sender, System.EventArgs e)
        {
            try
            {
                EventLogger.log("InteractiveViewer TabClicked Entry");

                // determine which Property type, and then switch to tab
                int nTab;
                // Finds the clicked header's index. Unavailable headers are disabled by
                // RepositionTabs, so only available sections can be chosen this way.
                for (nTab = 0; nTab < m_Buttons.Count; ++nTab)
                {
                    if (sender == (Button)m_Buttons[nTab])
                    {
                        m_CurrentTab = nTab;
                        break;
                    }
                }

                // An unknown sender leaves m_CurrentTab unchanged and only reports an error.
                if (nTab >= m_Buttons.Count)
                {
                    MessageBox.Show(this, Drarovio.ScanApp.Library.Properties.Resources.IV_ButtonError, 
                                    Drarovio.ScanApp.Library.Properties.Resources.Viewer_TitleBarText_Interactive);
                }

                ((UserControl)m_Tabs[m_CurrentTab]).Focus();
            }
            catch (Exception ex)
            {
                EventLogger.logException(ex);
                MessageBox.Show(ex.Message,string.Format(Drarovio.ScanApp.Library.Properties.Resources.IV_ResizePanelException,
                                Drarovio.ScanApp.Library.Properties.Resources.Viewer_TitleBarText_Interactive));
            }
            finally
            {
                // Runs on every path so that the headers and the controls panel match the selected
                // section.
                this.LayoutTabs();
                EventLogger.log("InteractiveViewer TabClicked Exit");
            }
        }

        //-----------------------------------------------------------------------------
        private void Tab_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs ea)
        {
            // Help on a header is passed to the matching section's own handler; a sender matching
            // no header is ignored.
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

        //-----------------------------------------------------------------------------
        private void OK_Click(object sender, System.EventArgs e)
        {
            EventLogger.log("InteractiveViewer m_OK_Click Entry");

            try
            {
                // Queued if there are pending inbound settings 
                // stop the timer until all settings are processed
                if (SettingsDelayTimer.Enabled == false)
                {
                    // With no delay pending, the OK is handled at once, and UserIsClosing below
                    // closes the form.
                    if (m_Settings != null)
                    {
                        EventLogger.log("InteractiveViewer Returning OK to Condor Central");
                    }
                    m_OKCancelButtonClicked = true;
                }
                else
                {
                    // While the timer runs, OK is only queued. SettingsDelayTimer_Expired clears
                    // the queue and hands the stored button to the main viewer.
                    m_DelayedButton = eDelayedButtonClick.OK;
                }
                // Set on both paths, which makes the closing handler skip its prompt.
                m_OKCancelButtonClicked = true;

                // wait for soure & dest to be updated before closing
                UserIsClosing();
            }
            finally
            {
                EventLogger.log("InteractiveViewer m_OK_Click Exit");
            }
        }
        //-----------------------------------------------------------------------------
        private void Cancel_Click(object sender, System.EventArgs e)
        {
            EventLogger.log("InteractiveViewer m_Cancel_Click Entry");

            try
            {
                // Works like OK_Click: Cancel is acted on at once when idle and queued while a
                // settings delay is pending.
                if (SettingsDelayTimer.Enabled == false)
                {
                    if (m_Settings != null)
                    {
                        EventLogger.log("InteractiveViewer Returning Cancel to Condor Central");
                    }
                    m_OKCancelButtonClicked = true;                    
                }
                else
                {
                    m_DelayedButton = eDelayedButtonClick.Cancel;
                }
                m_OKCancelButtonClicked = true;

                // clean up and exit application
                UserIsClosing();
            }
            finally
            {
                EventLogger.log("InteractiveViewer m_Cancel_Click Exit");
            }
        }
        //-----------------------------------------------------------------------------
        private void Reset_Click(object sender, System.EventArgs e)
        {
            try
            {
                EventLogger.log("InteractiveViewer Reset Click Entry");

                // With no delay pending and a settings interface present, the skew angle is reset,
                // Changed is cleared and the image is reprocessed. With no settings interface,
                // nothing happens.
                if (SettingsDelayTimer.Enabled == false)
                {
                    if (m_Settings != null)
                    {
                        ResetSkewAngle();
                        Changed = false;
                        m_Settings.ProcessImage();
                    }
                }
                else
                {
                    // Reset waits behind the pending section update instead of reprocessing while
                    // it runs.
                    m_DelayedButton = eDelayedButtonClick.Reset;
                }
            }
            finally
            {
                EventLogger.log("InteractiveViewer Reset Click Exit");
            }
        }

        //-----------------------------------------------------------------------------
        private void StatusBar_Clicked(object sender, System.EventArgs e)
        {
        }

        //-----------------------------------------------------------------------------
        private void ZoomToolbar_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
        {
            // The item's text must be non-empty, because its first character decides whether it is
            // a separator.
            MenuItem menu = (MenuItem)sender;

            // The width is measured with a 14-pixel serif font, while DrawItem paints with e.Font.
            // Example: text measuring 60.4 pixels gives an item width of 60 + 32 = 92.
            string sItem = menu.Text;

            // Figure out the font to use
            Font font = new Font(FontFamily.GenericSerif, 14, FontStyle.Regular, GraphicsUnit.Pixel);

            // Figure out the size of the text
            SizeF strSize = e.Graphics.MeasureString(sItem, font);

            // Add a space for the icon
            e.ItemWidth = (int)(strSize.Width) + cMenuWidthOffset;

            // Separator?
            if (sItem[0] == '-')
                e.ItemHeight = cSeparatorHeight;
            else
                e.ItemHeight = Math.Max((int)strSize.Height, cMenuHeightOffset);
        }

        //-----------------------------------------------------------------------------
        private void ZoomToolbar_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            // Paints the background, the separator line or the text, and the focus rectangle. It
            // then repaints the icon column when the item is not selected and fills the icon
            // square.
            MenuItem menu = (MenuItem)sender;
            string sItem = menu.Text;
            Font font = e.Font;

            // Setup the bounding area for the text
            Rectangle box = new Rectangle(e.Bounds.X + cMenuWidthOffset, e.Bounds.Y,
                                            e.Bounds.Width - cMenuWidthOffset, e.Bounds.Height);
            // Text is left-aligned, centered vertically, and shows the underline for an ampersand
            // hotkey.
            StringFormat fmt = new StringFormat();
            fmt.Alignment = StringAlignment.Near;
            fmt.LineAlignment = StringAlignment.Center;
            fmt.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;

            // Paint the label as required
            Brush stringBrush = null;

            // Paint the separator or the text as required
            if ((e.State & DrawItemState.Grayed) != 0)
            {
                stringBrush = new SolidBrush(SystemColors.GrayText);
            }
            else
            {
                stringBrush = new SolidBrush(e.ForeColor);
            }

            // Is the menu selected?
            e.DrawBackground();

            // A separator is a line across the middle of the item, from the end of the icon column
            // to the right edge.
            if (sItem[0] == '-')
            {
                Pen pen = new Pen(stringBrush);
                e.Graphics.DrawLine(pen,
                    e.Bounds.Left + cMenuWidthOffset, e.Bounds.Top + e.Bounds.Height / 2,
                    e.Bounds.Right, e.Bounds.Top + e.Bounds.Height / 2);
            }
            else
            {
                // Finally, paint the string
                e.Graphics.DrawString(sItem, font, stringBrush, box, fmt);
            }

            e.DrawFocusRectangle();

            // Deselect state requires re-paint of icon region separately 
            if ((e.State & DrawItemState.Selected) == 0)
            {
                // When the item is not selected, the left 30 pixels are repainted in the control
                // color so that the selection highlight does not show in the icon column.
                Brush iconRegionBrush = new SolidBrush(SystemColors.Control);
                e.Graphics.FillRectangle(iconRegionBrush, e.Bounds.X, e.Bounds.Y, cMenuHeightOffset, e.Bounds.Height);
            }

            //----[ Paint the icon for the menu item ]-----
            Image iconImage = null;
                
            if ( iconImage != null )
            {
                // Draw the image
                e.Graphics.DrawImage( iconImage, e.Bounds.X + 1, e.Bounds.Y + 1,
                                    cMenuIconWidth, cMenuIconHeight );
            }
            else
            {
                // With no icon image, the 28 by 26 square at a one-pixel inset is filled instead.
                Brush iconBrush = new SolidBrush( System.Drawing.Color.GhostWhite);
                e.Graphics.FillRectangle(iconBrush, e.Bounds.X + 1, e.Bounds.Y + 1, cMenuIconWidth, cMenuIconHeight);
            }
        }

        //-----------------------------------------------------------------------------
        private void ZoomToolbarButton_Click(object sender, System.EventArgs e)
        {
        }

        //-----------------------------------------------------------------------------
        private void InteractiveViewer_OnTooltipDelayTimer(object sender, System.EventArgs e)
        {
            return;
        }

        //-----------------------------------------------------------------------------
        private void InteractiveViewer_OnTooltipDisplayTimer(object sender, System.EventArgs e)
        {
            return;
        }

        //-----------------------------------------------------------------------------
        private void Control_DoubleClick(object sender, System.EventArgs e)
        {
            EventLogger.log("InteractiveViewer Control_DoubleClick Entry");

            try
            {
                // determine which Property type, and then switch to tab
                int nTab = 0;
                // Finds the double-clicked section by identity in m_Tabs.
                for (nTab = 0; nTab < m_Tabs.Count; ++nTab)
                {
                    if (sender == m_Tabs[nTab])
                    {
                        m_CurrentTab = nTab;
                        break;
                    }
                }

                if (nTab >= m_Tabs.Count)
                {
                    MessageBox.Show(this, Drarovio.ScanApp.Library.Properties.Resources.IV_TabError, 
                                    Drarovio.ScanApp.Library.Properties.Resources.Viewer_TitleBarText_Interactive);
                }
                else
                {
                    // The clicked section becomes current, then the next available section is
                    // selected. For example, double-clicking Skew (2) opens Color (3) if Color is
                    // available.
                    MoveDownOneTab();
                }
            }
            catch (Exception ex)
            {
                EventLogger.logException(ex);
            }
            finally
            {
                EventLogger.log("InteractiveViewer Control_DoubleClick Exit");
            }
        }

        private void InteractiveViewer_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
        }

        /// <summary>
        /// Runs on the timer tick. It stops the timer, runs the delayed work of the section that
        /// started it, clears any queued button, and asks the main viewer to click the stored
        /// button.
        /// </summary>
        private void SettingsDelayTimer_Expired(object sender, EventArgs e)
        {
            EventLogger.log("Timer Initiated by " + sender.ToString());

            // Stop the timer
            StopUpdateDelayTimer();

            // Cursors are switched for the duration of the section's work and set back to Default
            // afterwards.
            this.Cursor = Cursors.WaitCursor;
            m_Viewer.Cursor = Cursor.Current;

            // update the appropriate control being delayed
            if (m_TimingTab.Equals(m_Clarity))
            {
                m_Clarity.TimerExpired(sender, e);
            }
            else if (m_TimingTab.Equals(m_Noise))
            {
                m_Noise.TimerExpired(sender, e);
            }
            else if (m_TimingTab.Equals(m_Skew))
            {
                m_Skew.TimerExpired(sender, e);
            }
            else if (m_TimingTab.Equals(m_Color))
            {
                m_Color.TimerExpired(sender, e);
            }
            else if (m_TimingTab.Equals(m_Background))
            {
                m_Background.TimerExpired(sender, e);
            }
            else if (m_TimingTab.Equals(m_BlankPage))
            {
                m_BlankPage.TimerExpired(sender, e);
            }
            this.Cursor = Cursors.Default;
            m_Viewer.Cursor = Cursors.Default;

            // The queued OK, Cancel or Reset is cleared after the section's update and not
            // replayed here. The main viewer's button click below is the only follow-up.
            m_DelayedButton = eDelayedButtonClick.None;

            // Click the delayed button on the main viewer
            if (m_MainViewer != null && m_ViewerButtonToDelay != null)
            {
                // Requires both SetMainViewer and SetViewerDelayedButton to have been called;
                // otherwise nothing is clicked.
                m_MainViewer.ClickDelayedButton(m_ViewerButtonToDelay, sender, e);
            }
        }

        private void OnZoomButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
        }
        //---------------------------------------------------------------------
        private void SetKeyCmd(int keyCombination, KeyCmdAction action)
        {
            // Indexing a Hashtable this way adds the key or replaces the existing action.
            m_KeyCmdTable[keyCombination] = action;
        }

        //---------------------------------------------------------------------
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            // Wasn't handled until shown otherwise
            bool bHandled = false;

            // An exception from a command is logged, and the key is then reported as unhandled
            // without being passed to the base class.
            try
            {
                // See if the key is active
                m_keyData = keyData;   // Save for people who need to see what is going on inside this function
                if (msg.Msg == WM_KEYDOWN || msg.Msg == WM_SYSKEYDOWN)
                {
                    EventLogger.log("Handling key down");

                    // The first lookup uses keyData, which holds the key code OR-ed with the
                    // modifier flags, so it matches entries such as Keys.Control | Keys.Down.
                    KeyCmdAction action = m_KeyCmdTable[(int)keyData] as KeyCmdAction;
                    if (action != null)
                    {
                        action();
                        bHandled = true;
                    }

                    else if ((ModifierKeys & Keys.Shift) == 0 &&
                            (ModifierKeys & Keys.Control) == 0 &&
                            (ModifierKeys & Keys.Alt) == 0)
                    {
                        // With no modifier held, the virtual-key code in WParam is tried as a
                        // second key, so commands can also be bound to the bare key code.
                        action = m_KeyCmdTable[(int)msg.WParam] as KeyCmdAction;
                        if (action != null)
                        {
                            action();
                            bHandled = true;
                        }
                    }
                }

                // Unmatched keys go to the base class so that standard handling such as dialog
                // keys still works.
                if (bHandled == false)
                {
                    EventLogger.log("Not handled, sending to base process cmd key");
                    return base.ProcessCmdKey(ref msg, keyData);
                }

                return bHandled;
            }
            catch (Exception ex)
            {
                EventLogger.logException(ex);
                return bHandled;
            }
        }

        /// <summary>
        /// Called from Initialize; it binds Ctrl+Up and Ctrl+Down to stepping between the available
        /// sections.
        /// </summary>
        private void InitializeKeyboardCommands()
        {
            // Keys.Control is a modifier flag OR-ed with the key code, the same encoding
            // ProcessCmdKey receives in keyData.
            SetKeyCmd((int)Keys.Control | (int)Keys.Up, MoveUpOneTab);
            SetKeyCmd((int)Keys.Control | (int)Keys.Down, MoveDownOneTab);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container owns SettingsDelayTimer, so disposing the container also
            // disposes the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InteractiveViewer));
            m_AdjustmentsPanel = new System.Windows.Forms.Panel();
            m_ControlsPanel = new System.Windows.Forms.Panel();
            m_BtnBlankPage = new System.Windows.Forms.Button();
            m_BtnBackground = new System.Windows.Forms.Button();
            m_BtnColor = new System.Windows.Forms.Button();
            m_BtnSkew = new System.Windows.Forms.Button();
            m_BtnNoise = new System.Windows.Forms.Button();
            m_BtnClarity = new System.Windows.Forms.Button();
            m_AdjustmentsPanelTitle = new System.Windows.Forms.TextBox();
            SettingsDelayTimer = new System.Windows.Forms.Timer(components);
            m_Viewer = new Drarovio.ScanApp.Viewer.InteractiveViewer.ViewerControl();
            m_Noise = new Drarovio.ScanApp.Viewer.InteractiveViewer.Noise();
            m_Skew = new Drarovio.ScanApp.Viewer.InteractiveViewer.Skew();
            m_Color = new Drarovio.ScanApp.Viewer.InteractiveViewer.Color();
            m_Clarity = new Drarovio.ScanApp.Viewer.InteractiveViewer.Clarity();
            m_BlankPage = new Drarovio.ScanApp.Viewer.InteractiveViewer.BlankPage();
            m_Background = new Drarovio.ScanApp.Viewer.InteractiveViewer.Background();
            m_AdjustmentsPanel.SuspendLayout();
            m_ControlsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_AdjustmentsPanel
            // 
            m_AdjustmentsPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            m_AdjustmentsPanel.Controls.Add(m_ControlsPanel);
            m_AdjustmentsPanel.Controls.Add(m_BtnBlankPage);
            m_AdjustmentsPanel.Controls.Add(m_BtnBackground);
            m_AdjustmentsPanel.Controls.Add(m_BtnColor);
            m_AdjustmentsPanel.Controls.Add(m_BtnSkew);
            m_AdjustmentsPanel.Controls.Add(m_BtnNoise);
            m_AdjustmentsPanel.Controls.Add(m_BtnClarity);
            m_AdjustmentsPanel.Controls.Add(m_AdjustmentsPanelTitle);
            resources.ApplyResources(m_AdjustmentsPanel, "m_AdjustmentsPanel");
            m_AdjustmentsPanel.Name = "m_AdjustmentsPanel";
            m_AdjustmentsPanel.Layout += new System.Windows.Forms.LayoutEventHandler(this.m_AdjustmentsPanel_Layout);
            // 
            // m_ControlsPanel
            // 
            m_ControlsPanel.Controls.Add(m_Noise);
            m_ControlsPanel.Controls.Add(m_Skew);
            m_ControlsPanel.Controls.Add(m_Color);
            m_ControlsPanel.Controls.Add(m_Clarity);
            m_ControlsPanel.Controls.Add(m_BlankPage);
            m_ControlsPanel.Controls.Add(m_Background);
            resources.ApplyResources(m_ControlsPanel, "m_ControlsPanel");
            m_ControlsPanel.Name = "m_ControlsPanel";
            // 
            // m_BtnBlankPage
            // 
            resources.ApplyResources(m_BtnBlankPage, "m_BtnBlankPage");
            m_BtnBlankPage.Name = "m_BtnBlankPage";
            m_BtnBlankPage.UseVisualStyleBackColor = true;
            m_BtnBlankPage.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Tab_HelpRequested);
            m_BtnBlankPage.Click += new System.EventHandler(this.Tab_Click);
            // 
            // m_BtnBackground
            // 
            resources.ApplyResources(m_BtnBackground, "m_BtnBackground");
            m_BtnBackground.Name = "m_BtnBackground";
            m_BtnBackground.UseVisualStyleBackColor = true;
            m_BtnBackground.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Tab_HelpRequested);
            m_BtnBackground.Click += new System.EventHandler(this.Tab_Click);
            // 
            // m_BtnColor
            // 
            resources.ApplyResources(m_BtnColor, "m_BtnColor");
            m_BtnColor.Name = "m_BtnColor";
            m_BtnColor.UseVisualStyleBackColor = true;
            m_BtnColor.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Tab_HelpRequested);
            m_BtnColor.Click += new System.EventHandler(this.Tab_Click);
            // 
            // m_BtnSkew
            // 
            resources.ApplyResources(m_BtnSkew, "m_BtnSkew");
            m_BtnSkew.Name = "m_BtnSkew";
            m_BtnSkew.UseVisualStyleBackColor = true;
            m_BtnSkew.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Tab_HelpRequested);
            m_BtnSkew.Click += new System.EventHandler(this.Tab_Click);
            // 
            // m_BtnNoise
            // 
            resources.ApplyResources(m_BtnNoise, "m_BtnNoise");
            m_BtnNoise.Name = "m_BtnNoise";
            m_BtnNoise.UseVisualStyleBackColor = true;
            m_BtnNoise.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Tab_HelpRequested);
            m_BtnNoise.Click += new System.EventHandler(this.Tab_Click);
            // 
            // m_BtnClarity
            // 
            resources.ApplyResources(m_BtnClarity, "m_BtnClarity");
            m_BtnClarity.Name = "m_BtnClarity";
            m_BtnClarity.UseVisualStyleBackColor = true;
            m_BtnClarity.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Tab_HelpRequested);
            m_BtnClarity.Click += new System.EventHandler(this.Tab_Click);
            // 
            // m_AdjustmentsPanelTitle
            // 
            m_AdjustmentsPanelTitle.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            resources.ApplyResources(m_AdjustmentsPanelTitle, "m_AdjustmentsPanelTitle");
            m_AdjustmentsPanelTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            m_AdjustmentsPanelTitle.Name = "m_AdjustmentsPanelTitle";
            m_AdjustmentsPanelTitle.ReadOnly = true;
            // 
            // SettingsDelayTimer
            // 
            SettingsDelayTimer.Tick += new System.EventHandler(this.SettingsDelayTimer_Expired);
            // 
            // m_Viewer
            // 
            m_Viewer.BackColor = System.Drawing.Color.LightGray;
            m_Viewer.BackgroundColor = System.Drawing.Color.Gray;
            resources.ApplyResources(m_Viewer, "m_Viewer");
            m_Viewer.FitAll = false;
            m_Viewer.ImageFilename = null;
            m_Viewer.ImageID = 0;
            m_Viewer.ImageScale = 1D;
            m_Viewer.Name = "m_Viewer";
            m_Viewer.ScaleToGray = false;
            m_Viewer.ScrollBars = true;
            m_Viewer.ShowScrollbars = true;
            // 
            // m_Noise
            // 
            resources.ApplyResources(m_Noise, "m_Noise");
            m_Noise.Name = "m_Noise";
            m_Noise.ParentControl = null;
            m_Noise.RespondToUIChanges = true;
            m_Noise.SendChangesToServer = true;
            // 
            // m_Skew
            // 
            resources.ApplyResources(m_Skew, "m_Skew");
            m_Skew.Name = "m_Skew";
            m_Skew.ParentControl = null;
            m_Skew.RespondToUIChanges = true;
            m_Skew.SendChangesToServer = true;
            // 
            // m_Color
            // 
            resources.ApplyResources(m_Color, "m_Color");
            m_Color.EnableColorDetection = false;
            m_Color.Name = "m_Color";
            m_Color.ParentControl = null;
            m_Color.ParentWindow = null;
            m_Color.RespondToUIChanges = true;
            m_Color.SendChangesToServer = true;
            m_Color.SettingsMode = false;
            // 
            // m_Clarity
            // 
            resources.ApplyResources(m_Clarity, "m_Clarity");
            m_Clarity.Name = "m_Clarity";
            m_Clarity.ParentControl = null;
            m_Clarity.RespondToUIChanges = true;
            m_Clarity.SendChangesToServer = true;
            // 
            // m_BlankPage
            // 
            resources.ApplyResources(m_BlankPage, "m_BlankPage");
            m_BlankPage.Name = "m_BlankPage";
            m_BlankPage.ParentControl = null;
            m_BlankPage.RespondToUIChanges = true;
            m_BlankPage.SendChangesToServer = true;
            // 
            // m_Background
            // 
            resources.ApplyResources(m_Background, "m_Background");
            m_Background.Name = "m_Background";
            m_Background.ParentControl = null;
            m_Background.RespondToUIChanges = true;
            m_Background.SendChangesToServer = true;
            // 
            // InteractiveViewer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(m_Viewer);
            this.Controls.Add(m_AdjustmentsPanel);
            this.Name = "InteractiveViewer";
            m_AdjustmentsPanel.ResumeLayout(false);
            m_AdjustmentsPanel.PerformLayout();
            m_ControlsPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}

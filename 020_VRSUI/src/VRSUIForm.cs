/*
 * Defines the main adjustment window: it declares the menus, toolbar, status bar, viewer, six
 * adjustment tabs with their selector buttons, a multifeed panel and the native functions the form
 * imports. The constructor runs the designer setup, then builds parallel lists in a fixed order:
 * tabs, their minimum sizes and their buttons share an index, and zoom menus sit at index zoom
 * percent divided by 25. It then sets toolbar tooltips from string resources and hands the form to
 * a utility initializer. Dispose is skipped entirely while the m_FormShowing flag is set.
 */
using Microsoft.Win32;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VRSUI
{
    public partial class VRSUIForm : System.Windows.Forms.Form
    {
        #region Windows defined message constants
        /// <summary>
        /// The EntryPoint attribute binds the managed name RefreshMenuItems to the native export
        /// named KAdminServics_RefreshMenuItems, so callers use the shorter name.
        /// </summary>
        [DllImport("KAdminServices.dll", EntryPoint = "KAdminServics_RefreshMenuItems")]
        private static extern void RefreshMenuItems();

        /// <summary>
        /// No buffer length is passed, so the StringBuilder must already have enough capacity for
        /// the native side to write the directory into it.
        /// </summary>
        [DllImport("KAdminServices.dll")]
        private static extern void KAdminServics_GetInstallDirectory(System.Text.StringBuilder sbInstallDirectory);

        /// <summary>
        /// Mouse button flags; each is a separate bit, so both buttons can be combined in one
        /// value.
        /// </summary>
        const int cKViewLeftButton = 0x01;
        const int cKViewRightButton = 0x02;
        /// <summary>
        /// Modifier key flags are separate bits as well, so Shift, Ctrl and Alt can be OR-ed
        /// together and tested one at a time.
        /// </summary>
        const int cKViewShiftMask = 0x01;
        const int cKViewCtrlMask = 0x02;
        const int cKViewAltMask = 0x04;

        /// <summary>
        /// Each time is filled in as a 64-bit FILETIME count of 100-nanosecond intervals, which is
        /// why the parameters are passed by ref as long.
        /// </summary>
        [DllImport("kernel32.dll")]		// msdn Q157234
        private static extern int GetProcessTimes(IntPtr hProcess, ref long CreationTime, ref long ExitTime, ref long KernelTime, ref long UserTime);
        
        /// <summary>
        /// Returns a process handle with the access requested in dwDesiredAccess; it pairs with
        /// PROCESS_QUERY_INFORMATION so that GetProcessTimes can read the process.
        /// </summary>
        [DllImport("Kernel32.dll")]
        private static extern IntPtr OpenProcess(
              int dwDesiredAccess,      // access flag
              int bInheritHandle,       // handle inheritance option
              int dwProcessId);
        #endregion Windows defined message constants

        #region Member Variables
        /// <summary>
        /// Win32 access right that lets a process handle be used to query process information.
        /// </summary>
        const int PROCESS_QUERY_INFORMATION = 0x0400;
        /// <summary>
        /// Window message values compared against incoming messages to catch plain and Alt-modified
        /// key presses.
        /// </summary>
        const Int32 WM_KEYDOWN = 0x0100;			// Key down message.
        const Int32 WM_SYSKEYDOWN = 0x0104;		// Key was pressed (MSDN)
        const int hOffset = 1;
        const int vOffset = 1;
        const int c_ControlSpacing = 6;
        [DllImport("User32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);                       // API important Items for BringWindowToTop Fn
        /// <summary>
        /// Value passed as the cmdShow argument of ShowWindowAsync.
        /// </summary>
        const int WS_SHOWNORMAL = 1;
        [DllImport("User32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        const int cSleepTime = 500;							// Time in Ms to sleep for the window to pop up
        const int c_ProfileComboArrow = 20;

        // Minimum width's of the child windows
        const int c_MinimumViewerWidth = 150;
        /// <summary>
        /// Lower bounds, in pixels, on the control panel's size when the window is laid out.
        /// </summary>
        const int c_MinimumControlPanelWidth = 100;
        const int c_MinimumControlPanelHeight = 100;

        // Padding between the panel and the frame
        const int c_PanelFramePadding = 4;

        // Splitter Control Size
        const int c_SplitterSize = 4;

        // Min sizes for the window 
        const int c_MinimumFormWidth = 262;
        /// <summary>
        /// The form's size defaults below start at these minimums.
        /// </summary>
        const int c_MinimumFormHeight = 150;

        // vertical scroll width
        const int c_VertScrollWidth = 16;

        // Saved window settings
        const string c_VRSUISection = "VRSUI";
        /// <summary>
        /// Single-letter value names stored under the VRSUI settings section for the saved window
        /// position, size and state.
        /// </summary>
        const string c_Left = "X";
        const string c_Top = "Y";
        const string c_Width = "W";
        const string c_Height = "H";
        const string c_State = "S";
        /// <summary>
        /// Value name under which the last selected adjustment tab is saved.
        /// </summary>
        const string c_LastTab = "LastTab";

        // the width and height of the Menu icons
        const int cMenuWidthOffset = 32;
        /// <summary>
        /// Padding added around the menu icons when menu items are measured.
        /// </summary>
        const int cMenuHeightOffset = 30;
        /// <summary>
        /// Height used for a menu separator entry, which carries no icon.
        /// </summary>
        const int cSeparatorHeight = 5;
        const int cMenuIconWidth = 28;
        const int cMenuIconHeight = 26;
        #endregion

        #region Menu
        /// <summary>
        /// Main menu holding the zoom, profile, tools and help submenus.
        /// </summary>
        private System.Windows.Forms.MainMenu MainMenu;
        private System.Windows.Forms.MenuItem ZoomMenu;
        private System.Windows.Forms.MenuItem Zoom25Menu;
        private System.Windows.Forms.MenuItem Zoom50Menu;
        private System.Windows.Forms.MenuItem Zoom75Menu;
        private System.Windows.Forms.MenuItem Zoom100Menu;
        private System.Windows.Forms.MenuItem Zoom200Menu;
        private System.Windows.Forms.MenuItem ZoomFitMenu;
        private System.Windows.Forms.MenuItem ProfileMenu;
        private System.Windows.Forms.MenuItem NewProfileMenu;
        private System.Windows.Forms.MenuItem SaveProfileMenu;
        private System.Windows.Forms.MenuItem OrganizeProfilesMenu;
        private System.Windows.Forms.MenuItem ToolsMenu;
        private System.Windows.Forms.MenuItem ScannerDriverSettingsMenu;
        private System.Windows.Forms.MenuItem mnuSep1;
        private System.Windows.Forms.MenuItem EnablePlusFeaturesMenu;
        private System.Windows.Forms.MenuItem HelpMenu;
        private System.Windows.Forms.MenuItem DRAROVIOHelpMenu;
        private System.Windows.Forms.MenuItem AboutDRAROVIOMenu;

        #endregion

        #region Toolbar
        /// <summary>
        /// Toolbar with zoom and settings buttons; tbrZoom's image index decides its tooltip in the
        /// constructor.
        /// </summary>
        private System.Windows.Forms.ToolBar Toolbar;
        private System.Windows.Forms.ToolBarButton tbrZoom;
        private System.Windows.Forms.ToolBarButton tbrSettings;
        private System.Windows.Forms.ToolBarButton tbrSep1;
        private System.Windows.Forms.ToolBarButton tbrSep3;
        private System.Windows.Forms.ToolBarButton tbrSep2;
        #endregion

        #region Status bar
        /// <summary>
        /// Status bar; its panels match the detected brightness, contrast, pixel size, skew, color
        /// and speckle values kept in fields below.
        /// </summary>
        private System.Windows.Forms.StatusBar m_StatusBar;
        private System.Windows.Forms.StatusBarPanel m_StatusPanel;
        private System.Windows.Forms.StatusBarPanel m_BrightnessStatusPanel;
        private System.Windows.Forms.StatusBarPanel m_ContrastStatusPanel;
        private System.Windows.Forms.StatusBarPanel m_PixelStatusPanel;
        private System.Windows.Forms.StatusBarPanel m_SkewStatusPanel;
        private System.Windows.Forms.StatusBarPanel m_ColorStatusPanel;
        private System.Windows.Forms.StatusBarPanel m_SpeckleCountPanel;
        private System.Windows.Forms.StatusBarPanel m_EndPanel;
        #endregion

        #region Miscellaneous controls
        private System.Windows.Forms.Panel ToolbarPanel;
        private System.Windows.Forms.Panel MainToolbarPanel;
        private System.Windows.Forms.ComboBox m_ProfileCombo;
        /// <summary>
        /// Tabs, their minimum sizes and their selector buttons are added in the same order, so one
        /// index selects a matching tab, size and button.
        /// </summary>
        private ArrayList m_Tabs = new ArrayList();
        private ArrayList m_TabSizes = new ArrayList();
        private ArrayList m_Buttons = new ArrayList();
        /// <summary>
        /// Zoom menu items placed by index; some slots hold null, so any lookup must allow for a
        /// null item.
        /// </summary>
        private ArrayList m_ZoomMenus = new ArrayList();
        private System.Windows.Forms.ImageList ToolbarImageList;
        private System.Windows.Forms.Panel m_MainPanel;
        private System.Windows.Forms.Panel m_DRAROVIOAdjustmentsPanel;
        private System.Windows.Forms.Panel m_ViewerPanel;
        private System.Windows.Forms.Label m_DRAROVIOAdjustmentsLabel;
        private System.Windows.Forms.Button m_BtnClarity;
        private System.Windows.Forms.Button m_BtnNoise;
        private System.Windows.Forms.Button m_BtnSkew;
        private System.Windows.Forms.Button m_BtnColor;
        private System.Windows.Forms.Button m_BtnBackground;
        private System.Windows.Forms.Button m_BtnBlankPage;
        private System.Windows.Forms.Panel m_CommandsPanel;
        private System.Windows.Forms.Button m_OK;
        private System.Windows.Forms.Button m_Cancel;
        private System.Windows.Forms.Button m_Reset;
        private System.Windows.Forms.Panel m_ControlsPanel;
        private Clarity m_Clarity;
        private Noise m_Noise;
        private Skew m_Skew;
        private Color m_Color;
        private Background m_Background;
        private BlankPage m_BlankPage;
        private ViewerControl m_ViewerCtl;
        /// <summary>
        /// Context menu whose Fit entries mirror the zoom levels of the main Zoom menu.
        /// </summary>
        private System.Windows.Forms.ContextMenu PageFitMenu;
        private System.Windows.Forms.MenuItem FitAllMenu;
        private System.Windows.Forms.MenuItem Fit25Menu;
        private System.Windows.Forms.MenuItem Fit50Menu;
        private System.Windows.Forms.MenuItem Fit75Menu;
        private System.Windows.Forms.MenuItem Fit100Menu;
        private System.Windows.Forms.MenuItem Fit200Menu;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        #region win32 APIs

        /// <summary>
        /// Returns the color of one pixel of a device context as a COLORREF; the device context
        /// handle is passed as an int.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Gdi32.dll")]
        private static extern int GetPixel(int hdc, int x, int y);
        #endregion win32 APIs

        #region Window Level constants
        /// <summary>
        /// Panel shown for multifeed handling with accept, discard and cancel buttons.
        /// </summary>
        private System.Windows.Forms.Panel m_MultifeedPanel;
        private System.Windows.Forms.Button m_BtnMultifeedCancel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button m_BtnMultifeedAccept;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Holds the multifeed panel's designer size, recorded in the constructor before any layout
        /// can change it.
        /// </summary>
        private Size m_MultifeedPanelSize = new Size(0, 0);

        /// <summary>
        /// Timer for delayed settings work, alongside the delayed button choice kept in
        /// m_DelayedButton.
        /// </summary>
        private System.Windows.Forms.Timer VRSUIForm_SettingsDelayTimer;
        private System.Windows.Forms.FormWindowState m_WindowState = FormWindowState.Normal;
        /// <summary>
        /// Application context built around this form in the constructor.
        /// </summary>
        private System.Windows.Forms.ApplicationContext m_FormApplicationContext;
        private object                              m_TimingTab = null;
        /// <summary>
        /// Settings object typed by an interface from CONDORCENTRALLib; null until assigned.
        /// </summary>
        private CONDORCENTRALLib.ICondorAll         m_CondorSettings = null;
        #endregion

        /// <summary>
        /// The zoom level starts as fit to window, matching the first entry of m_ZoomMenus.
        /// </summary>
        private eZoomLevel                          m_ZoomLevel = eZoomLevel.eFitToWindow;
        private eLicenseLevel                       m_LicenseLevel = eLicenseLevel.eStandard;
        bool m_ScannerSettingsCapable               = true;
        bool m_HVRSColorDetectCap                   = false;
        bool m_ScanningInColor                      = false;
        bool m_ScannerColorCapable                  = false;
        bool m_InteractiveBCG                       = true;
        bool m_ViewerOnly                           = false;
        bool m_SoftwareDRAROVIO                          = true;
        bool m_PreviewMode                          = false;
        bool m_OKCancelButtonClicked                = false;
        /// <summary>
        /// While this is true, Dispose returns at once and releases nothing.
        /// </summary>
        bool m_FormShowing                          = false;
        bool m_StoppedOnFirstOrEveryPage            = false;
        bool m_TrapWithMultifeed                    = false;
        bool m_IgnoreProfileComboEvent              = false;
        bool m_ShowUpgradeMsg                       = true;
        bool m_RunAsProfileEditorOnly               = false;

        
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.MenuItem mnuSepHelp;
        private System.Windows.Forms.MenuItem UsersGuideMenu;
        private System.Windows.Forms.Button m_BtnMultifeedDiscard;

        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private eDelayedButtonClick                 m_DelayedButton;
        private eMultifeedMode                      m_MultifeedMode = eMultifeedMode.MULTIFEED_MODE_DEFAULT;
        private eColorMode                          m_InputColor = eColorMode.eBitonal;
        private eColorMode                          m_OutputColor = eColorMode.eBitonal;
        private eColorMode                          m_DialogColor = eColorMode.eBitonal;
        private eColorMode                          m_DetectedColor = eColorMode.eUnknown;

        /// <summary>
        /// Values detected for the current image, shown through the status bar panels.
        /// </summary>
        private double                              m_DetectedSkew = 0;

        private int                                 m_DetectedImageHeight = 0;
        private int                                 m_DetectedImageWidth = 0;
        private int                                 m_DetectedBrightness = 0;
        private int                                 m_DetectedContrast = 0;
        private int                                 m_DetectedColorConfidence = 0;
        /// <summary>
        /// Index into m_Tabs, m_TabSizes and m_Buttons; 0 is the Clarity tab.
        /// </summary>
        private int                                 m_CurrentTab = 0;
        private int                                 m_SpeckleCount = 0;
        private int                                 m_hID = 0;
        private int                                 m_Hint = 0;

        private System.Windows.Forms.HelpProvider m_HelpProvider;
        /// <summary>
        /// Tooltip with two timers, one for the delay before showing and one for how long it stays,
        /// tracking the control and text now shown.
        /// </summary>
        private System.Windows.Forms.ToolTip VRSUIForm_Tooltip;
        private System.Windows.Forms.Timer VRSUIForm_TooltipDelayTimer;
        private System.Windows.Forms.Timer VRSUIForm_TooltipDisplayTimer;
        /// <summary>
        /// Profile collection, created when the form is constructed.
        /// </summary>
        Profiles                                    m_Profiles = new Profiles();
        Keys                                        m_keyData;
        private int                                 m_Left = 0;
        private int                                 m_Top = 0;
        /// <summary>
        /// The form size starts at the minimum form width and height rather than zero.
        /// </summary>
        private int                                 m_Width = c_MinimumFormWidth;
        private int                                 m_Height = c_MinimumFormHeight;
        private int                                 m_MinimumHeight = c_MinimumFormHeight;
        private int                                 m_MinimumWidth = c_MinimumFormWidth;
        private int                                 m_RequiredControlPanelWidth = c_MinimumControlPanelWidth;
        private Control                             m_CurrentTooltipItem = null;
        private string                              m_CurrentTooltip = null;
        /// <summary>
        /// Table keyed by key data, filled elsewhere as a lookup from keys to commands.
        /// </summary>
        System.Collections.Hashtable                m_KeyCmdTable = new System.Collections.Hashtable();        

        public VRSUIForm()
        {
            // Must run first: it creates every control the lists below refer to, and reading
            // m_Clarity.MinSize before it would throw on a null reference.
            InitializeComponent();

            // Wraps the form in an application context so it can be run as the context's main
            // form.
            m_FormApplicationContext = new ApplicationContext(this);

            // Adjustment tabs, their minimum sizes and the buttons that select them
            m_Tabs.Add(m_Clarity);
            m_Tabs.Add(m_Noise);
            m_Tabs.Add(m_Skew);
            m_Tabs.Add(m_Color);
            m_Tabs.Add(m_Background);
            m_Tabs.Add(m_BlankPage);

            // Minimum sizes are read at construction, in the same order as the tabs above.
            m_TabSizes.Add(m_Clarity.MinSize);
            m_TabSizes.Add(m_Noise.MinSize);
            m_TabSizes.Add(m_Skew.MinSize);
            m_TabSizes.Add(m_Color.MinSize);
            m_TabSizes.Add(m_Background.MinSize);
            m_TabSizes.Add(m_BlankPage.MinSize);

            // Buttons follow the same order, so m_Buttons[2] is the Skew button for m_Tabs[2].
            m_Buttons.Add(m_BtnClarity);
            m_Buttons.Add(m_BtnNoise);
            m_Buttons.Add(m_BtnSkew);
            m_Buttons.Add(m_BtnColor);
            m_Buttons.Add(m_BtnBackground);
            m_Buttons.Add(m_BtnBlankPage);

            // Records the panel size set by InitializeComponent.
            m_MultifeedPanelSize = m_MultifeedPanel.Size;

            // Zoom menus, indexed by zoom level / 25 (fit to window first)
            m_ZoomMenus.Add(ZoomFitMenu);
            // Example: 100% gives 100 / 25 = 4, which is Zoom100Menu; 200% gives 8, which is
            // Zoom200Menu.
            m_ZoomMenus.Add(Zoom25Menu);
            m_ZoomMenus.Add(Zoom50Menu);
            m_ZoomMenus.Add(Zoom75Menu);
            m_ZoomMenus.Add(Zoom100Menu);
            // Slots 5 to 7 stand for 125%, 150% and 175%, which have no menu item; they hold the
            // place so that 200% lands at index 8.
            m_ZoomMenus.Add(null);
            m_ZoomMenus.Add(null);
            m_ZoomMenus.Add(null);
            m_ZoomMenus.Add(Zoom200Menu);

            // The settings button tooltip comes from the string resources, so it follows the
            // resource language.
            tbrSettings.ToolTipText = StringResourceManager.getString("Info.ScannerSettings.TooltipString");

            // Picks the zoom tooltip from the toolbar image currently shown, so the text matches
            // the icon at startup.
            switch (tbrZoom.ImageIndex)
            {
                // The normal and Gray forms of each zoom image share one tooltip.
                case (int)ImageIndexes.eIdxFit25:
                case (int)ImageIndexes.eIdxFit25Gray:
                    tbrZoom.ToolTipText = StringResourceManager.getString("Info.Zoom25.TooltipString");
                    break;
                case (int)ImageIndexes.eIdxFit50:
                case (int)ImageIndexes.eIdxFit50Gray:
                    tbrZoom.ToolTipText = StringResourceManager.getString("Info.Zoom50.TooltipString");
                    break;
                case (int)ImageIndexes.eIdxFit75:
                case (int)ImageIndexes.eIdxFit75Gray:
                    tbrZoom.ToolTipText = StringResourceManager.getString("Info.Zoom75.TooltipString");
                    break;
                case (int)ImageIndexes.eIdxFit100:
                case (int)ImageIndexes.eIdxFit100Gray:
                    tbrZoom.ToolTipText = StringResourceManager.getString("Info.Zoom100.TooltipString");
                    break;
                case (int)ImageIndexes.eIdxFit200:
                case (int)ImageIndexes.eIdxFit200Gray:
                    tbrZoom.ToolTipText = StringResourceManager.getString("Info.Zoom200.TooltipString");
                    break;
                // Any other image index, the fit image included, gets the fit-to-window tooltip.
                default:
                    tbrZoom.ToolTipText = StringResourceManager.getString("Info.ZoomFit.TooltipString");
                    break;
            }

            // Called last, once the lists and tooltips are set, passing the form and its
            // AcceptButton.
            Utility.InitMainFormInfo(this, AcceptButton);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // While the form is showing, nothing is released and base.Dispose is not called, so
            // its controls and components stay alive.
            if (m_FormShowing)
            {
                return;
            }

            // components can be null when the designer created no components, so it is checked
            // before use.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base form is disposed only when the early return above was not taken.
            base.Dispose(disposing);
        }
    }
}

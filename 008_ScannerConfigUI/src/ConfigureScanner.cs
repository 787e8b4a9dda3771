/*
 * Shows a dialog that lists scanners in a tree grouped by manufacturer, filters them by two check
 * boxes and a manufacturer combo, and lets the user set the default scanner, configure its sources
 * or restore its defaults through native ScannerConfig.dll calls. The constructor loads
 * ScannerData, restores the saved filter settings and calls DisplayAll, which rebuilds the tree
 * while keeping the selection by path. A nesting counter (m_suppresses) stops event handlers from
 * rebuilding the tree while the code itself is changing controls. RunFromAscent switches to a
 * reduced layout without source controls or the Other node. On close, the filter settings are
 * saved and the scanner data is serialized once.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Resources;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Text;

namespace ScannerConfigUI
{
	public class ConfigureScanner : System.Windows.Forms.Form
	{
        private System.Windows.Forms.TreeView ScannerList;
		private System.Windows.Forms.StatusBar Status;
		/// <summary>
		/// Pixel gaps used by RunFromAscent when it moves buttons next to the tree or above the
		/// Close button.
		/// </summary>
		private const int s_HorizontalControlGap = 8;
		private const int s_VerticalControlGap = 9;
		/// <summary>
		/// Capacity of the StringBuilder buffers handed to native calls; most calls pass one less
		/// than this as the size.
		/// </summary>
		private const int c_nameMax = 100;
		/// <summary>
		/// Indices into ScannerIcons. GetIconInx chooses from certified, driver-installed and
		/// is-default, and ToggleIcon swaps each index with its default or non-default partner.
		/// </summary>
		private const int c_FolderImageInx = 0;
		private const int c_FolderSelectedImageInx = 1;
		private const int c_FileImportInx = 2;
		private const int c_NotDRAROVIOCertifiedNoDriverInx = 3;
		private const int c_DRAROVIOCertifiedInx = 4;
		private const int c_DRAROVIOCertifiedDefaultInx = 5;
		private const int c_DRAROVIOCertifiedNoDriverInx = 6;
		private const int c_DRAROVIOCertifiedNoDriverDefaultInx = 7;
		private const int c_NotDRAROVIOCertifiedInx = 8;
		private const int c_NotDRAROVIOCertifiedDefaultInx = 9;
		private const int c_NotDRAROVIOCertifiedDefaultNoDriverInx = 10;
		private const int c_FileImportDefaultInx = 11;
        private System.Windows.Forms.ImageList ScannerIcons;
		private System.Windows.Forms.Button CheckForUpdates;
        private System.Windows.Forms.Label StatusLabel;
        private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox checkBoxDRAROVIOCertified;
        private System.Windows.Forms.ComboBox comboBoxMfgs;
		private System.Windows.Forms.CheckBox checkBoxConfigured;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip Scanner_Tooltip;

        /// <summary>
        /// Tells DisplayAll which steps to run: Init does everything, FilterChange refilters
        /// manufacturers and rebuilds the combo, and MfgChange only rebuilds the tree from the
        /// current qualified list.
        /// </summary>
        private enum DisplayReason
        {
            Init,
            FilterChange,
            MfgChange
        }

		private HelpProvider helpProvider1;
		private System.Windows.Forms.Button SetDefaultButton;
		private System.Windows.Forms.Button ConfigureSourcesButton;
		private System.Windows.Forms.Button RestoreDefaultsButton;
		private System.Windows.Forms.Button RefreshListButton;
		private System.Windows.Forms.StatusBarPanel statusBarPanelScanner;
		private System.Windows.Forms.StatusBarPanel statusBarPanel2;
        private System.Windows.Forms.Label labelDefaultScannerName_title;
        private System.Windows.Forms.Label defaultDeviceNameLabel;
		private System.Windows.Forms.Label labelDefaultSourceName_title;
        private System.Windows.Forms.Label defaultSourceNameLabel;
		private System.Windows.Forms.Button MyHelpButton;
		/// <summary>
		/// When true, ShowInitialSelection reports a missing default device as an error instead of
		/// offering to clear it.
		/// </summary>
		private bool m_bRunFromAscent = false;
		private bool m_bRefreshForced = false;

        /// <summary>
        /// Switches between the two layouts. True hides the source and help controls, moves Refresh
        /// and Set Default, loads the alternate texts and removes the Other node. False undoes each
        /// step, reloading texts from the form resources and adding the Other node back.
        /// </summary>
        public bool RunFromAscent
        {
            get { return m_bRunFromAscent; }
            set
            {
                m_bRunFromAscent = value;
                if (m_bRunFromAscent)
                {
                    ScannerConfigHelp.RunFromAscent = true;
                    helpProvider1.HelpNamespace = ScannerConfigHelp.getHelpFilePath();
                    c_helpTopic = StringResourceManager.getString("UI.Help.File.AddScanner.Dialog.HTM");
                    this.SuspendLayout();

                    this.ConfigureSourcesButton.Enabled = false;
                    this.ConfigureSourcesButton.Visible = false;
                    this.RestoreDefaultsButton.Enabled = false;
                    this.RestoreDefaultsButton.Visible = false;
                    this.MyHelpButton.Enabled = false;
                    this.MyHelpButton.Visible = false;
                    this.checkBoxConfigured.Enabled = false;
                    this.checkBoxConfigured.Visible = false;
                    this.labelDefaultSourceName_title.Enabled = false;
                    this.labelDefaultSourceName_title.Visible = false;
                    this.defaultSourceNameLabel.Enabled = false;
                    this.defaultSourceNameLabel.Visible = false;
                    this.MinimizeBox = false;
                    // In this layout Refresh sits beside the top of the tree, and Set Default sits
                    // one gap above Close.
                    this.RefreshListButton.Top = this.ScannerList.Top;
                    this.RefreshListButton.Left = this.ScannerList.Left + this.ScannerList.Width + ConfigureScanner.s_HorizontalControlGap;
                    this.SetDefaultButton.Top = this.CloseButton.Top - ConfigureScanner.s_VerticalControlGap - this.SetDefaultButton.Height;
                    this.SetDefaultButton.Left = this.CloseButton.Left;
                    this.Text = StringResourceManager.getString("AscentUI.Title");
                    this.lblDescription.Text = StringResourceManager.getString("AscentUI.ScannerListLabelDescription");
                    this.SetDefaultButton.Text = StringResourceManager.getString("AscentUI.SetDefaultButtonText");
                    this.CloseButton.Text = StringResourceManager.getString("AscentUI.CloseButtonText");
                    ShowOtherNode(false);

                    this.ResumeLayout(true);
                }
                else
                {
                    ScannerConfigHelp.RunFromAscent = false;
                    helpProvider1.HelpNamespace = ScannerConfigHelp.getHelpFilePath();
                    c_helpTopic = StringResourceManager.getString("UI.Help.File.SCU.Dialog1.HTM");

                    this.SuspendLayout();

                    this.ConfigureSourcesButton.Enabled = true;
                    this.ConfigureSourcesButton.Visible = true;
                    this.RestoreDefaultsButton.Enabled = true;
                    this.RestoreDefaultsButton.Visible = true;
                    this.MyHelpButton.Enabled = true;
                    this.MyHelpButton.Visible = true;
                    this.checkBoxConfigured.Enabled = true;
                    this.checkBoxConfigured.Visible = true;
                    this.labelDefaultSourceName_title.Enabled = true;
                    this.labelDefaultSourceName_title.Visible = true;
                    this.defaultSourceNameLabel.Enabled = true;
                    this.defaultSourceNameLabel.Visible = true;
                    this.MinimizeBox = true;
                    // In the normal layout Set Default takes the spot beside the tree, and Refresh
                    // goes one gap below Restore Defaults.
                    this.SetDefaultButton.Top = this.ScannerList.Top;
                    this.SetDefaultButton.Left = this.ScannerList.Left + this.ScannerList.Width + ConfigureScanner.s_HorizontalControlGap;
                    this.RefreshListButton.Top = this.RestoreDefaultsButton.Top + this.RestoreDefaultsButton.Height + ConfigureScanner.s_VerticalControlGap;
                    this.RefreshListButton.Left = this.RestoreDefaultsButton.Left;
                    ResourceManager resources = new ResourceManager(typeof(ConfigureScanner));
                    this.Text = resources.GetString("$this.Text");
                    this.lblDescription.Text = resources.GetString("lblDescription.Text");
                    this.SetDefaultButton.Text = resources.GetString("SetDefaultButton.Text");
                    this.CloseButton.Text = resources.GetString("CloseButton.Text");

                    ShowOtherNode(true);

                    this.ResumeLayout(true);
                }
            }
        }

		/// <summary>
		/// m_totalMfgList holds every manufacturer from ScannerData. m_qualifiedMfgList holds the
		/// subset FilterMfgs keeps. m_selectedNode is the tree node of the default device found
		/// during the last rebuild.
		/// </summary>
		private ScannerData m_scannerData = null;
		private ArrayList m_totalMfgList = null;
		private string m_defaultDeviceName = null;
		private ArrayList m_qualifiedMfgList = new ArrayList();
		private TreeNode m_selectedNode = null;
		/// <summary>
		/// Current manufacturer filter; equal to m_strAll when no single manufacturer is chosen.
		/// </summary>
		private string m_mfg = null;
		/// <summary>
		/// Last cursor position seen by UpdateListItemTooltip, so the tooltip is only rebuilt after
		/// the mouse moves.
		/// </summary>
		private Point m_ScannerListPrevCursorPosition;
		private string m_strAll = null;
		private string m_strScanners = null;
		private string m_strOther = null;
		/// <summary>
		/// Type suffix for the tooltip. It keeps its previous value when a driver type matches none
		/// of the known codes.
		/// </summary>
		private string m_strScannerType = new string(' ', 20);
		/// <summary>
		/// Set after the first Serialize so closing through the button and the Closed event writes
		/// only once.
		/// </summary>
		private bool m_bDonePersistent = false;
		/// <summary>
		/// Nesting depth of SuppressEvents; handlers act only when their own call raises it from 0
		/// to 1.
		/// </summary>
		private int m_suppresses = 0;
        /// <summary>
        /// Suffixes appended to a scanner's name in its tooltip, chosen from its driver type.
        /// </summary>
        const string c_strISIS = " : ISIS";
        const string c_strTWAIN = " : TWAIN";
        const string c_strKFXSCSI = " : HVRS KFXSCSI";
        const string c_strFileImport = " : File Import";

        /// <summary>
        /// Driver type codes compared with ScannerInfo.DrarovioSupportType in
        /// UpdateListItemTooltip.
        /// </summary>
        public const int c_DRAROVIO_DRIVER_TYPE_UNKNOWN = -1;
        public const int c_DRAROVIO_DRIVER_TYPE_ISIS = 1;
        public const int c_DRAROVIO_DRIVER_TYPE_TWAIN = 2;
        public const int c_DRAROVIO_DRIVER_TYPE_KPM = 3;
        public const int c_DRAROVIO_DRIVER_TYPE_ISIS_NO_AIPE = 4;
        public const int c_DRAROVIO_DRIVER_TYPE_TWAIN_HARDWARE = 5;
        public const int c_DRAROVIO_DRIVER_TYPE_TOGGLE_PATCH_I600 = 6;
        public const int c_DRAROVIO_DRIVER_TYPE_FILE_IMPORT = 7;
		/// <summary>
		/// Native entry points. The code treats a return of 0 as success for the configure,
		/// restore, reset and get calls. DeviceHasSources is read as 0 or 1, and
		/// ComponentInstallExists as positive when a path was written.
		/// </summary>
		[DllImport("ScannerConfig.dll")]
        private static extern int ScannerConfig_ConfigScanner(string scannerName, string driverName, int icDefault,
            int warnDriverNotInstalled, bool bSilent);
        [DllImport("ScannerConfig.dll")]
        private static extern int ScannerConfig_ConfigScanner_ForAscent(string scannerName, string driverName, int icDefault,
            int warnDriverNotInstalled, bool bSilent);
        [DllImport("ScannerConfig.dll")]
        private static extern int ScannerConfig_RestoreDefaults(string scannerName, string driverName);
        [DllImport("ScannerConfig.dll")]
		private static extern int ScannerConfig_ResetDefaultScanner();
        [DllImport("ScannerConfig.dll")]
        private static extern int ScannerConfig_GetDefaultScanner(StringBuilder defaultScannerName, int sz);
        [DllImport("ScannerConfig.dll")]
        private static extern int ScannerConfig_DeviceHasSources(string deviceName);
        [DllImport("ScannerConfig.dll")]
		private static extern int ScannerConfig_GetScannerDefaultSource(string scannerName,
            StringBuilder sourceName, int sz);
        [DllImport("ScannerConfig.dll")]
		private static extern int ScannerConfig_ComponentInstallExists(string scannerName,
            StringBuilder compInstallName, int compInstallNameLen);
        private System.Windows.Forms.Button CloseButton;

        /// <summary>
        /// Help topic for the Help button and F1. RunFromAscent changes it even though the name
        /// looks like a constant.
        /// </summary>
        private string c_helpTopic = null;

		/// <summary>
		/// Order matters here. InitCheckBoxes runs before InitScannerData so CheckCertifiedList can
		/// override a saved certified setting when no certified list exists. All of this runs
		/// inside SuppressEvents, so the check box changes do not trigger a rebuild before the data
		/// and m_mfg exist.
		/// </summary>
		public ConfigureScanner()
		{
			// 
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// A wait form is shown and refreshed at once because loading the scanner data blocks
			// the UI thread.
			WaitForm wfrm = new WaitForm();
            wfrm.StartPosition = FormStartPosition.CenterScreen;
            wfrm.Show();
			wfrm.Refresh();

			SuppressEvents();
			m_strAll = StringResourceManager.getString("UI.All");
			m_strScanners = StringResourceManager.getString("UI.Scanners");
			m_strOther = StringResourceManager.getString("UI.Other");
            c_helpTopic = StringResourceManager.getString("UI.Help.File.SCU.Dialog1.HTM");
            helpProvider1.HelpNamespace = ScannerConfigHelp.getHelpFilePath();

			InitCheckBoxes();
			InitScannerData();

			ConfigureScannerUI_Settings settings = new ConfigureScannerUI_Settings();
			settings.Restored();
			// An empty saved manufacturer means no filter, so the "All" entry is used.
			if (!settings.Mfg.Equals(""))
			{
				m_mfg = settings.Mfg;
			}
			else
			{
				m_mfg = m_strAll;
			}

			DisplayAll(DisplayReason.Init);

			UnSuppressEvents();

			wfrm.Hide();
			wfrm.Dispose();
        }

		/// <summary>
		/// Shows the default device and its default source. A null or empty device name clears both
		/// labels.
		/// </summary>
		private void DoDefaultLabels()
		{
			if (m_defaultDeviceName == null || m_defaultDeviceName.Equals(""))
			{
                this.defaultDeviceNameLabel.Text = "";
                this.defaultSourceNameLabel.Text = "";
            }
			else
			{
                // Ampersands are doubled so the label shows them literally rather than as a
                // mnemonic underline.
                this.defaultDeviceNameLabel.Text = m_defaultDeviceName.Replace("&", "&&");
				StringBuilder name = new StringBuilder(c_nameMax, c_nameMax);
				// Asks the native layer for the device's default source. An error or an empty
				// result leaves the source label blank.
				int err = ScannerConfig_GetScannerDefaultSource(m_defaultDeviceName, name, c_nameMax-1);
				if (err == 0 && name.Length > 0)
				{
                    this.defaultSourceNameLabel.Text = name.ToString(0, name.Length).Replace("&", "&&");
                }
				else
				{
                    this.defaultSourceNameLabel.Text = "";
                }
			}
		}
		/// <summary>
		/// Runs only after an Init rebuild. If the tree holds the default device, it is selected.
		/// If a default is named but hidden by filters, nothing happens. If the default no longer
		/// exists at all, the user is told, or offered a reset of the default. A successful reset
		/// clears m_defaultDeviceName.
		/// </summary>
		private void ShowInitialSelection()
		{
			if (m_selectedNode != null)
			{
                this.ScannerList.SelectedNode = m_selectedNode;
			}
			else
			{
				// InitScannerData always sets m_defaultDeviceName to a string, so Equals is called
				// on a non-null value here.
				if (m_defaultDeviceName.Equals(""))
				{
					return;
				}
				if (m_scannerData.ScannerExists(m_defaultDeviceName))
				{
					return;
				}
				string caption = StringResourceManager.getString("DialogTitle.Configuration.Error");
				if (m_bRefreshForced)
				{
					string msg = String.Format(StringResourceManager.getString("Error.CannotFindDefaultDevice"), m_defaultDeviceName);
					MessageBox.Show(msg, caption,
								MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					string msg = String.Format(StringResourceManager.getString("Warning.System.Clear.Default.Scanner"), m_defaultDeviceName);
					DialogResult rslt = MessageBox.Show(msg, caption,
						MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
					if (rslt == DialogResult.Yes)
					{
						int err = ScannerConfig_ResetDefaultScanner();
						if (err == 0)
						{
							m_defaultDeviceName = "";
						}

					}
				}
			}
		}
		/// <summary>
		/// Rebuilds the combo with "All" first, then the qualified manufacturers in list order.
		/// DisplayAll selects m_mfg right after this.
		/// </summary>
		private void BuildMfgComboList()
		{
            comboBoxMfgs.Items.Clear();


            comboBoxMfgs.Items.Add(m_strAll);

			int sz = m_qualifiedMfgList.Count;
			for (int i = 0; i < sz; i++)
			{
				ScannerData.Manufacturer mfg = (ScannerData.Manufacturer)m_qualifiedMfgList[i];
                comboBoxMfgs.Items.Add(mfg.Name);
			}
		}
		private void InitCheckBoxes()
		{
			ConfigureScannerUI_Settings settings = new ConfigureScannerUI_Settings();
			settings.Restored();
			checkBoxDRAROVIOCertified.Checked = settings.CertifiedChecked;
			checkBoxConfigured.Checked = settings.ConfiguredChecked;
		}
		/// <summary>
		/// With no certified list, the certified filter would hide every scanner, so the box is
		/// cleared and disabled.
		/// </summary>
		private void CheckCertifiedList()
		{
			if (!m_scannerData.CertifiedListExists())
			{
				checkBoxDRAROVIOCertified.Checked = false;
				checkBoxDRAROVIOCertified.Enabled = false;
                return;
			}
            checkBoxDRAROVIOCertified.Enabled = true;
		}
		protected override void Dispose( bool disposing )
		{
            if( disposing )
			{
                if (components != null) 
				{
                    components.Dispose();
                }
			}
			base.Dispose( disposing );
        }


		/// <summary>
		/// Designer-generated setup that loads nearly every control property from the form's
		/// resources and wires the event handlers at the end. CloseButton is also the form's
		/// CancelButton, so Esc runs Close_Click.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ResourceManager resources = new System.Resources.ResourceManager(typeof(ConfigureScanner));
            this.ScannerList = new System.Windows.Forms.TreeView();
			this.ScannerIcons = new System.Windows.Forms.ImageList(this.components);
			this.Status = new System.Windows.Forms.StatusBar();
			this.statusBarPanelScanner = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
			this.SetDefaultButton = new System.Windows.Forms.Button();
			this.ConfigureSourcesButton = new System.Windows.Forms.Button();
			this.RestoreDefaultsButton = new System.Windows.Forms.Button();
			this.CheckForUpdates = new System.Windows.Forms.Button();
			this.RefreshListButton = new System.Windows.Forms.Button();
			this.MyHelpButton = new System.Windows.Forms.Button();
			this.CloseButton = new System.Windows.Forms.Button();
			this.lblDescription = new System.Windows.Forms.Label();
			this.checkBoxDRAROVIOCertified = new System.Windows.Forms.CheckBox();
			this.comboBoxMfgs = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.checkBoxConfigured = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.labelDefaultScannerName_title = new System.Windows.Forms.Label();
			this.labelDefaultSourceName_title = new System.Windows.Forms.Label();
			this.defaultDeviceNameLabel = new System.Windows.Forms.Label();
			this.defaultSourceNameLabel = new System.Windows.Forms.Label();
			this.Scanner_Tooltip = new System.Windows.Forms.ToolTip(this.components);
			this.StatusLabel = new System.Windows.Forms.Label();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelScanner)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ScannerList
			// 
			this.ScannerList.AccessibleDescription = resources.GetString("ScannerList.AccessibleDescription");
			this.ScannerList.AccessibleName = resources.GetString("ScannerList.AccessibleName");
			this.ScannerList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ScannerList.Anchor")));
			this.ScannerList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ScannerList.BackgroundImage")));
			this.ScannerList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ScannerList.Dock")));
			this.ScannerList.Enabled = ((bool)(resources.GetObject("ScannerList.Enabled")));
			this.ScannerList.Font = ((System.Drawing.Font)(resources.GetObject("ScannerList.Font")));
            this.ScannerList.FullRowSelect = true;
			this.helpProvider1.SetHelpKeyword(this.ScannerList, resources.GetString("ScannerList.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.ScannerList, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ScannerList.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.ScannerList, resources.GetString("ScannerList.HelpString"));
            this.ScannerList.HideSelection = false;
			this.ScannerList.ImageIndex = ((int)(resources.GetObject("ScannerList.ImageIndex")));
            this.ScannerList.ImageList = this.ScannerIcons;
			this.ScannerList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ScannerList.ImeMode")));
            this.ScannerList.Indent = ((int)(resources.GetObject("ScannerList.Indent")));
            this.ScannerList.ItemHeight = ((int)(resources.GetObject("ScannerList.ItemHeight")));
			this.ScannerList.Location = ((System.Drawing.Point)(resources.GetObject("ScannerList.Location")));
            this.ScannerList.Name = "ScannerList";
			this.ScannerList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ScannerList.RightToLeft")));
            this.ScannerList.SelectedImageIndex = ((int)(resources.GetObject("ScannerList.SelectedImageIndex")));
			this.helpProvider1.SetShowHelp(this.ScannerList, ((bool)(resources.GetObject("ScannerList.ShowHelp"))));
			this.ScannerList.Size = ((System.Drawing.Size)(resources.GetObject("ScannerList.Size")));
			this.ScannerList.TabIndex = ((int)(resources.GetObject("ScannerList.TabIndex")));
			this.ScannerList.Text = resources.GetString("ScannerList.Text");
			this.Scanner_Tooltip.SetToolTip(this.ScannerList, resources.GetString("ScannerList.ToolTip"));
			this.ScannerList.Visible = ((bool)(resources.GetObject("ScannerList.Visible")));
            this.ScannerList.MouseHover += new System.EventHandler(this.TreeView_MouseHover);
            this.ScannerList.DoubleClick += new System.EventHandler(this.List_DoubleClick);
            this.ScannerList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewItem_Selected);
            this.ScannerList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TreeView_MouseMove);
			// 
			// ScannerIcons
			// 
			this.ScannerIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.ScannerIcons.ImageSize = ((System.Drawing.Size)(resources.GetObject("ScannerIcons.ImageSize")));
			this.ScannerIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ScannerIcons.ImageStream")));
			this.ScannerIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// Status
			// 
			this.Status.AccessibleDescription = resources.GetString("Status.AccessibleDescription");
			this.Status.AccessibleName = resources.GetString("Status.AccessibleName");
			this.Status.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Status.Anchor")));
			this.Status.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Status.BackgroundImage")));
			this.Status.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Status.Dock")));
			this.Status.Enabled = ((bool)(resources.GetObject("Status.Enabled")));
			this.Status.Font = ((System.Drawing.Font)(resources.GetObject("Status.Font")));
			this.helpProvider1.SetHelpKeyword(this.Status, resources.GetString("Status.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.Status, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("Status.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.Status, resources.GetString("Status.HelpString"));
			this.Status.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Status.ImeMode")));
			this.Status.Location = ((System.Drawing.Point)(resources.GetObject("Status.Location")));
            this.Status.Name = "Status";
            this.Status.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanelScanner,
            this.statusBarPanel2});
			this.Status.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Status.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.Status, ((bool)(resources.GetObject("Status.ShowHelp"))));
			this.Status.Size = ((System.Drawing.Size)(resources.GetObject("Status.Size")));
			this.Status.TabIndex = ((int)(resources.GetObject("Status.TabIndex")));
			this.Status.Text = resources.GetString("Status.Text");
			this.Scanner_Tooltip.SetToolTip(this.Status, resources.GetString("Status.ToolTip"));
			this.Status.Visible = ((bool)(resources.GetObject("Status.Visible")));
			// 
			// statusBarPanelScanner
			// 
			this.statusBarPanelScanner.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("statusBarPanelScanner.Alignment")));
			this.statusBarPanelScanner.Icon = ((System.Drawing.Icon)(resources.GetObject("statusBarPanelScanner.Icon")));
			this.statusBarPanelScanner.MinWidth = ((int)(resources.GetObject("statusBarPanelScanner.MinWidth")));
			this.statusBarPanelScanner.Text = resources.GetString("statusBarPanelScanner.Text");
			this.statusBarPanelScanner.ToolTipText = resources.GetString("statusBarPanelScanner.ToolTipText");
			this.statusBarPanelScanner.Width = ((int)(resources.GetObject("statusBarPanelScanner.Width")));
			// 
			// statusBarPanel2
			// 
			this.statusBarPanel2.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("statusBarPanel2.Alignment")));
			this.statusBarPanel2.Icon = ((System.Drawing.Icon)(resources.GetObject("statusBarPanel2.Icon")));
			this.statusBarPanel2.MinWidth = ((int)(resources.GetObject("statusBarPanel2.MinWidth")));
			this.statusBarPanel2.Text = resources.GetString("statusBarPanel2.Text");
			this.statusBarPanel2.ToolTipText = resources.GetString("statusBarPanel2.ToolTipText");
			this.statusBarPanel2.Width = ((int)(resources.GetObject("statusBarPanel2.Width")));
			// 
			// SetDefaultButton
			// 
			this.SetDefaultButton.AccessibleDescription = resources.GetString("SetDefaultButton.AccessibleDescription");
			this.SetDefaultButton.AccessibleName = resources.GetString("SetDefaultButton.AccessibleName");
			this.SetDefaultButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("SetDefaultButton.Anchor")));
			this.SetDefaultButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("SetDefaultButton.BackgroundImage")));
			this.SetDefaultButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("SetDefaultButton.Dock")));
			this.SetDefaultButton.Enabled = ((bool)(resources.GetObject("SetDefaultButton.Enabled")));
			this.SetDefaultButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("SetDefaultButton.FlatStyle")));
			this.SetDefaultButton.Font = ((System.Drawing.Font)(resources.GetObject("SetDefaultButton.Font")));
			this.helpProvider1.SetHelpKeyword(this.SetDefaultButton, resources.GetString("SetDefaultButton.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.SetDefaultButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("SetDefaultButton.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.SetDefaultButton, resources.GetString("SetDefaultButton.HelpString"));
			this.SetDefaultButton.Image = ((System.Drawing.Image)(resources.GetObject("SetDefaultButton.Image")));
			this.SetDefaultButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("SetDefaultButton.ImageAlign")));
			this.SetDefaultButton.ImageIndex = ((int)(resources.GetObject("SetDefaultButton.ImageIndex")));
			this.SetDefaultButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("SetDefaultButton.ImeMode")));
			this.SetDefaultButton.Location = ((System.Drawing.Point)(resources.GetObject("SetDefaultButton.Location")));
			this.SetDefaultButton.Name = "SetDefaultButton";
			this.SetDefaultButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("SetDefaultButton.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.SetDefaultButton, ((bool)(resources.GetObject("SetDefaultButton.ShowHelp"))));
			this.SetDefaultButton.Size = ((System.Drawing.Size)(resources.GetObject("SetDefaultButton.Size")));
			this.SetDefaultButton.TabIndex = ((int)(resources.GetObject("SetDefaultButton.TabIndex")));
			this.SetDefaultButton.Text = resources.GetString("SetDefaultButton.Text");
			this.SetDefaultButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("SetDefaultButton.TextAlign")));
			this.Scanner_Tooltip.SetToolTip(this.SetDefaultButton, resources.GetString("SetDefaultButton.ToolTip"));
			this.SetDefaultButton.Visible = ((bool)(resources.GetObject("SetDefaultButton.Visible")));
            this.SetDefaultButton.Click += new System.EventHandler(this.SetDefaultScanner_Click);
			// 
			// ConfigureSourcesButton
			// 
			this.ConfigureSourcesButton.AccessibleDescription = resources.GetString("ConfigureSourcesButton.AccessibleDescription");
			this.ConfigureSourcesButton.AccessibleName = resources.GetString("ConfigureSourcesButton.AccessibleName");
			this.ConfigureSourcesButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ConfigureSourcesButton.Anchor")));
			this.ConfigureSourcesButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ConfigureSourcesButton.BackgroundImage")));
			this.ConfigureSourcesButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ConfigureSourcesButton.Dock")));
			this.ConfigureSourcesButton.Enabled = ((bool)(resources.GetObject("ConfigureSourcesButton.Enabled")));
			this.ConfigureSourcesButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("ConfigureSourcesButton.FlatStyle")));
			this.ConfigureSourcesButton.Font = ((System.Drawing.Font)(resources.GetObject("ConfigureSourcesButton.Font")));
			this.helpProvider1.SetHelpKeyword(this.ConfigureSourcesButton, resources.GetString("ConfigureSourcesButton.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.ConfigureSourcesButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ConfigureSourcesButton.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.ConfigureSourcesButton, resources.GetString("ConfigureSourcesButton.HelpString"));
			this.ConfigureSourcesButton.Image = ((System.Drawing.Image)(resources.GetObject("ConfigureSourcesButton.Image")));
			this.ConfigureSourcesButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ConfigureSourcesButton.ImageAlign")));
			this.ConfigureSourcesButton.ImageIndex = ((int)(resources.GetObject("ConfigureSourcesButton.ImageIndex")));
			this.ConfigureSourcesButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ConfigureSourcesButton.ImeMode")));
			this.ConfigureSourcesButton.Location = ((System.Drawing.Point)(resources.GetObject("ConfigureSourcesButton.Location")));
			this.ConfigureSourcesButton.Name = "ConfigureSourcesButton";
			this.ConfigureSourcesButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ConfigureSourcesButton.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.ConfigureSourcesButton, ((bool)(resources.GetObject("ConfigureSourcesButton.ShowHelp"))));
			this.ConfigureSourcesButton.Size = ((System.Drawing.Size)(resources.GetObject("ConfigureSourcesButton.Size")));
			this.ConfigureSourcesButton.TabIndex = ((int)(resources.GetObject("ConfigureSourcesButton.TabIndex")));
			this.ConfigureSourcesButton.Text = resources.GetString("ConfigureSourcesButton.Text");
			this.ConfigureSourcesButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ConfigureSourcesButton.TextAlign")));
			this.Scanner_Tooltip.SetToolTip(this.ConfigureSourcesButton, resources.GetString("ConfigureSourcesButton.ToolTip"));
			this.ConfigureSourcesButton.Visible = ((bool)(resources.GetObject("ConfigureSourcesButton.Visible")));
            this.ConfigureSourcesButton.Click += new System.EventHandler(this.ConfigureSource_Click);
			// 
			// RestoreDefaultsButton
			// 
			this.RestoreDefaultsButton.AccessibleDescription = resources.GetString("RestoreDefaultsButton.AccessibleDescription");
			this.RestoreDefaultsButton.AccessibleName = resources.GetString("RestoreDefaultsButton.AccessibleName");
			this.RestoreDefaultsButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("RestoreDefaultsButton.Anchor")));
			this.RestoreDefaultsButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("RestoreDefaultsButton.BackgroundImage")));
			this.RestoreDefaultsButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("RestoreDefaultsButton.Dock")));
			this.RestoreDefaultsButton.Enabled = ((bool)(resources.GetObject("RestoreDefaultsButton.Enabled")));
			this.RestoreDefaultsButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("RestoreDefaultsButton.FlatStyle")));
			this.RestoreDefaultsButton.Font = ((System.Drawing.Font)(resources.GetObject("RestoreDefaultsButton.Font")));
			this.helpProvider1.SetHelpKeyword(this.RestoreDefaultsButton, resources.GetString("RestoreDefaultsButton.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.RestoreDefaultsButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("RestoreDefaultsButton.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.RestoreDefaultsButton, resources.GetString("RestoreDefaultsButton.HelpString"));
			this.RestoreDefaultsButton.Image = ((System.Drawing.Image)(resources.GetObject("RestoreDefaultsButton.Image")));
			this.RestoreDefaultsButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("RestoreDefaultsButton.ImageAlign")));
			this.RestoreDefaultsButton.ImageIndex = ((int)(resources.GetObject("RestoreDefaultsButton.ImageIndex")));
			this.RestoreDefaultsButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("RestoreDefaultsButton.ImeMode")));
			this.RestoreDefaultsButton.Location = ((System.Drawing.Point)(resources.GetObject("RestoreDefaultsButton.Location")));
			this.RestoreDefaultsButton.Name = "RestoreDefaultsButton";
			this.RestoreDefaultsButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("RestoreDefaultsButton.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.RestoreDefaultsButton, ((bool)(resources.GetObject("RestoreDefaultsButton.ShowHelp"))));
			this.RestoreDefaultsButton.Size = ((System.Drawing.Size)(resources.GetObject("RestoreDefaultsButton.Size")));
			this.RestoreDefaultsButton.TabIndex = ((int)(resources.GetObject("RestoreDefaultsButton.TabIndex")));
			this.RestoreDefaultsButton.Text = resources.GetString("RestoreDefaultsButton.Text");
			this.RestoreDefaultsButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("RestoreDefaultsButton.TextAlign")));
			this.Scanner_Tooltip.SetToolTip(this.RestoreDefaultsButton, resources.GetString("RestoreDefaultsButton.ToolTip"));
			this.RestoreDefaultsButton.Visible = ((bool)(resources.GetObject("RestoreDefaultsButton.Visible")));
            this.RestoreDefaultsButton.Click += new System.EventHandler(this.RestoreDefaults_Click);
			// 
			// CheckForUpdates
			// 
			this.CheckForUpdates.AccessibleDescription = resources.GetString("CheckForUpdates.AccessibleDescription");
			this.CheckForUpdates.AccessibleName = resources.GetString("CheckForUpdates.AccessibleName");
			this.CheckForUpdates.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CheckForUpdates.Anchor")));
			this.CheckForUpdates.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CheckForUpdates.BackgroundImage")));
			this.CheckForUpdates.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CheckForUpdates.Dock")));
			this.CheckForUpdates.Enabled = ((bool)(resources.GetObject("CheckForUpdates.Enabled")));
			this.CheckForUpdates.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("CheckForUpdates.FlatStyle")));
			this.CheckForUpdates.Font = ((System.Drawing.Font)(resources.GetObject("CheckForUpdates.Font")));
			this.helpProvider1.SetHelpKeyword(this.CheckForUpdates, resources.GetString("CheckForUpdates.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.CheckForUpdates, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("CheckForUpdates.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.CheckForUpdates, resources.GetString("CheckForUpdates.HelpString"));
			this.CheckForUpdates.Image = ((System.Drawing.Image)(resources.GetObject("CheckForUpdates.Image")));
			this.CheckForUpdates.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CheckForUpdates.ImageAlign")));
			this.CheckForUpdates.ImageIndex = ((int)(resources.GetObject("CheckForUpdates.ImageIndex")));
			this.CheckForUpdates.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CheckForUpdates.ImeMode")));
			this.CheckForUpdates.Location = ((System.Drawing.Point)(resources.GetObject("CheckForUpdates.Location")));
			this.CheckForUpdates.Name = "CheckForUpdates";
			this.CheckForUpdates.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CheckForUpdates.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.CheckForUpdates, ((bool)(resources.GetObject("CheckForUpdates.ShowHelp"))));
			this.CheckForUpdates.Size = ((System.Drawing.Size)(resources.GetObject("CheckForUpdates.Size")));
			this.CheckForUpdates.TabIndex = ((int)(resources.GetObject("CheckForUpdates.TabIndex")));
			this.CheckForUpdates.Text = resources.GetString("CheckForUpdates.Text");
			this.CheckForUpdates.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CheckForUpdates.TextAlign")));
			this.Scanner_Tooltip.SetToolTip(this.CheckForUpdates, resources.GetString("CheckForUpdates.ToolTip"));
			this.CheckForUpdates.Visible = ((bool)(resources.GetObject("CheckForUpdates.Visible")));
			// 
			// RefreshListButton
			// 
			this.RefreshListButton.AccessibleDescription = resources.GetString("RefreshListButton.AccessibleDescription");
			this.RefreshListButton.AccessibleName = resources.GetString("RefreshListButton.AccessibleName");
			this.RefreshListButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("RefreshListButton.Anchor")));
			this.RefreshListButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("RefreshListButton.BackgroundImage")));
			this.RefreshListButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("RefreshListButton.Dock")));
			this.RefreshListButton.Enabled = ((bool)(resources.GetObject("RefreshListButton.Enabled")));
			this.RefreshListButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("RefreshListButton.FlatStyle")));
			this.RefreshListButton.Font = ((System.Drawing.Font)(resources.GetObject("RefreshListButton.Font")));
			this.helpProvider1.SetHelpKeyword(this.RefreshListButton, resources.GetString("RefreshListButton.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.RefreshListButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("RefreshListButton.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.RefreshListButton, resources.GetString("RefreshListButton.HelpString"));
			this.RefreshListButton.Image = ((System.Drawing.Image)(resources.GetObject("RefreshListButton.Image")));
			this.RefreshListButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("RefreshListButton.ImageAlign")));
			this.RefreshListButton.ImageIndex = ((int)(resources.GetObject("RefreshListButton.ImageIndex")));
			this.RefreshListButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("RefreshListButton.ImeMode")));
			this.RefreshListButton.Location = ((System.Drawing.Point)(resources.GetObject("RefreshListButton.Location")));
			this.RefreshListButton.Name = "RefreshListButton";
			this.RefreshListButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("RefreshListButton.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.RefreshListButton, ((bool)(resources.GetObject("RefreshListButton.ShowHelp"))));
			this.RefreshListButton.Size = ((System.Drawing.Size)(resources.GetObject("RefreshListButton.Size")));
			this.RefreshListButton.TabIndex = ((int)(resources.GetObject("RefreshListButton.TabIndex")));
			this.RefreshListButton.Text = resources.GetString("RefreshListButton.Text");
			this.RefreshListButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("RefreshListButton.TextAlign")));
			this.Scanner_Tooltip.SetToolTip(this.RefreshListButton, resources.GetString("RefreshListButton.ToolTip"));
			this.RefreshListButton.Visible = ((bool)(resources.GetObject("RefreshListButton.Visible")));
            this.RefreshListButton.Click += new System.EventHandler(this.RefreshList_Click);
			// 
			// MyHelpButton
			// 
			this.MyHelpButton.AccessibleDescription = resources.GetString("MyHelpButton.AccessibleDescription");
			this.MyHelpButton.AccessibleName = resources.GetString("MyHelpButton.AccessibleName");
			this.MyHelpButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("MyHelpButton.Anchor")));
			this.MyHelpButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("MyHelpButton.BackgroundImage")));
			this.MyHelpButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("MyHelpButton.Dock")));
			this.MyHelpButton.Enabled = ((bool)(resources.GetObject("MyHelpButton.Enabled")));
			this.MyHelpButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("MyHelpButton.FlatStyle")));
			this.MyHelpButton.Font = ((System.Drawing.Font)(resources.GetObject("MyHelpButton.Font")));
			this.helpProvider1.SetHelpKeyword(this.MyHelpButton, resources.GetString("MyHelpButton.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.MyHelpButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("MyHelpButton.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.MyHelpButton, resources.GetString("MyHelpButton.HelpString"));
			this.MyHelpButton.Image = ((System.Drawing.Image)(resources.GetObject("MyHelpButton.Image")));
			this.MyHelpButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("MyHelpButton.ImageAlign")));
			this.MyHelpButton.ImageIndex = ((int)(resources.GetObject("MyHelpButton.ImageIndex")));
			this.MyHelpButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("MyHelpButton.ImeMode")));
			this.MyHelpButton.Location = ((System.Drawing.Point)(resources.GetObject("MyHelpButton.Location")));
			this.MyHelpButton.Name = "MyHelpButton";
			this.MyHelpButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("MyHelpButton.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.MyHelpButton, ((bool)(resources.GetObject("MyHelpButton.ShowHelp"))));
			this.MyHelpButton.Size = ((System.Drawing.Size)(resources.GetObject("MyHelpButton.Size")));
			this.MyHelpButton.TabIndex = ((int)(resources.GetObject("MyHelpButton.TabIndex")));
			this.MyHelpButton.Text = resources.GetString("MyHelpButton.Text");
			this.MyHelpButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("MyHelpButton.TextAlign")));
			this.Scanner_Tooltip.SetToolTip(this.MyHelpButton, resources.GetString("MyHelpButton.ToolTip"));
			this.MyHelpButton.Visible = ((bool)(resources.GetObject("MyHelpButton.Visible")));
			this.MyHelpButton.Click += new System.EventHandler(this.Help_Click);
			// 
			// CloseButton
			// 
			this.CloseButton.AccessibleDescription = resources.GetString("CloseButton.AccessibleDescription");
			this.CloseButton.AccessibleName = resources.GetString("CloseButton.AccessibleName");
			this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CloseButton.Anchor")));
			this.CloseButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CloseButton.BackgroundImage")));
			this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CloseButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CloseButton.Dock")));
			this.CloseButton.Enabled = ((bool)(resources.GetObject("CloseButton.Enabled")));
			this.CloseButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("CloseButton.FlatStyle")));
			this.CloseButton.Font = ((System.Drawing.Font)(resources.GetObject("CloseButton.Font")));
			this.helpProvider1.SetHelpKeyword(this.CloseButton, resources.GetString("CloseButton.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.CloseButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("CloseButton.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.CloseButton, resources.GetString("CloseButton.HelpString"));
			this.CloseButton.Image = ((System.Drawing.Image)(resources.GetObject("CloseButton.Image")));
			this.CloseButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CloseButton.ImageAlign")));
			this.CloseButton.ImageIndex = ((int)(resources.GetObject("CloseButton.ImageIndex")));
			this.CloseButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CloseButton.ImeMode")));
			this.CloseButton.Location = ((System.Drawing.Point)(resources.GetObject("CloseButton.Location")));
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CloseButton.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.CloseButton, ((bool)(resources.GetObject("CloseButton.ShowHelp"))));
			this.CloseButton.Size = ((System.Drawing.Size)(resources.GetObject("CloseButton.Size")));
			this.CloseButton.TabIndex = ((int)(resources.GetObject("CloseButton.TabIndex")));
			this.CloseButton.Text = resources.GetString("CloseButton.Text");
			this.CloseButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CloseButton.TextAlign")));
			this.Scanner_Tooltip.SetToolTip(this.CloseButton, resources.GetString("CloseButton.ToolTip"));
			this.CloseButton.Visible = ((bool)(resources.GetObject("CloseButton.Visible")));
            this.CloseButton.Click += new System.EventHandler(this.Close_Click);
			// 
			// lblDescription
			// 
			this.lblDescription.AccessibleDescription = resources.GetString("lblDescription.AccessibleDescription");
			this.lblDescription.AccessibleName = resources.GetString("lblDescription.AccessibleName");
			this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDescription.Anchor")));
			this.lblDescription.AutoSize = ((bool)(resources.GetObject("lblDescription.AutoSize")));
			this.lblDescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDescription.Dock")));
			this.lblDescription.Enabled = ((bool)(resources.GetObject("lblDescription.Enabled")));
			this.lblDescription.Font = ((System.Drawing.Font)(resources.GetObject("lblDescription.Font")));
			this.helpProvider1.SetHelpKeyword(this.lblDescription, resources.GetString("lblDescription.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.lblDescription, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblDescription.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.lblDescription, resources.GetString("lblDescription.HelpString"));
			this.lblDescription.Image = ((System.Drawing.Image)(resources.GetObject("lblDescription.Image")));
			this.lblDescription.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDescription.ImageAlign")));
			this.lblDescription.ImageIndex = ((int)(resources.GetObject("lblDescription.ImageIndex")));
			this.lblDescription.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDescription.ImeMode")));
			this.lblDescription.Location = ((System.Drawing.Point)(resources.GetObject("lblDescription.Location")));
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDescription.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.lblDescription, ((bool)(resources.GetObject("lblDescription.ShowHelp"))));
			this.lblDescription.Size = ((System.Drawing.Size)(resources.GetObject("lblDescription.Size")));
			this.lblDescription.TabIndex = ((int)(resources.GetObject("lblDescription.TabIndex")));
			this.lblDescription.Text = resources.GetString("lblDescription.Text");
			this.lblDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDescription.TextAlign")));
			this.Scanner_Tooltip.SetToolTip(this.lblDescription, resources.GetString("lblDescription.ToolTip"));
			this.lblDescription.Visible = ((bool)(resources.GetObject("lblDescription.Visible")));
			// 
			// checkBoxDRAROVIOCertified
			// 
			this.checkBoxDRAROVIOCertified.AccessibleDescription = resources.GetString("checkBoxDRAROVIOCertified.AccessibleDescription");
			this.checkBoxDRAROVIOCertified.AccessibleName = resources.GetString("checkBoxDRAROVIOCertified.AccessibleName");
			this.checkBoxDRAROVIOCertified.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxDRAROVIOCertified.Anchor")));
			this.checkBoxDRAROVIOCertified.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxDRAROVIOCertified.Appearance")));
			this.checkBoxDRAROVIOCertified.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxDRAROVIOCertified.BackgroundImage")));
			this.checkBoxDRAROVIOCertified.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxDRAROVIOCertified.CheckAlign")));
			this.checkBoxDRAROVIOCertified.Checked = true;
			this.checkBoxDRAROVIOCertified.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxDRAROVIOCertified.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxDRAROVIOCertified.Dock")));
			this.checkBoxDRAROVIOCertified.Enabled = ((bool)(resources.GetObject("checkBoxDRAROVIOCertified.Enabled")));
			this.checkBoxDRAROVIOCertified.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxDRAROVIOCertified.FlatStyle")));
			this.checkBoxDRAROVIOCertified.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxDRAROVIOCertified.Font")));
			this.helpProvider1.SetHelpKeyword(this.checkBoxDRAROVIOCertified, resources.GetString("checkBoxDRAROVIOCertified.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.checkBoxDRAROVIOCertified, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("checkBoxDRAROVIOCertified.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.checkBoxDRAROVIOCertified, resources.GetString("checkBoxDRAROVIOCertified.HelpString"));
			this.checkBoxDRAROVIOCertified.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxDRAROVIOCertified.Image")));
			this.checkBoxDRAROVIOCertified.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxDRAROVIOCertified.ImageAlign")));
			this.checkBoxDRAROVIOCertified.ImageIndex = ((int)(resources.GetObject("checkBoxDRAROVIOCertified.ImageIndex")));
			this.checkBoxDRAROVIOCertified.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxDRAROVIOCertified.ImeMode")));
			this.checkBoxDRAROVIOCertified.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxDRAROVIOCertified.Location")));
			this.checkBoxDRAROVIOCertified.Name = "checkBoxDRAROVIOCertified";
			this.checkBoxDRAROVIOCertified.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxDRAROVIOCertified.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.checkBoxDRAROVIOCertified, ((bool)(resources.GetObject("checkBoxDRAROVIOCertified.ShowHelp"))));
			this.checkBoxDRAROVIOCertified.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxDRAROVIOCertified.Size")));
			this.checkBoxDRAROVIOCertified.TabIndex = ((int)(resources.GetObject("checkBoxDRAROVIOCertified.TabIndex")));
			this.checkBoxDRAROVIOCertified.Text = resources.GetString("checkBoxDRAROVIOCertified.Text");
			this.checkBoxDRAROVIOCertified.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxDRAROVIOCertified.TextAlign")));
			this.Scanner_Tooltip.SetToolTip(this.checkBoxDRAROVIOCertified, resources.GetString("checkBoxDRAROVIOCertified.ToolTip"));
			this.checkBoxDRAROVIOCertified.Visible = ((bool)(resources.GetObject("checkBoxDRAROVIOCertified.Visible")));
			this.checkBoxDRAROVIOCertified.CheckStateChanged += new System.EventHandler(this.DRAROVIOCertified_StateChanged);
			// 
			// comboBoxMfgs
			// 
			this.comboBoxMfgs.AccessibleDescription = resources.GetString("comboBoxMfgs.AccessibleDescription");
			this.comboBoxMfgs.AccessibleName = resources.GetString("comboBoxMfgs.AccessibleName");
			this.comboBoxMfgs.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxMfgs.Anchor")));
			this.comboBoxMfgs.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBoxMfgs.BackgroundImage")));
			this.comboBoxMfgs.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxMfgs.Dock")));
			this.comboBoxMfgs.Enabled = ((bool)(resources.GetObject("comboBoxMfgs.Enabled")));
			this.comboBoxMfgs.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxMfgs.Font")));
			this.helpProvider1.SetHelpKeyword(this.comboBoxMfgs, resources.GetString("comboBoxMfgs.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.comboBoxMfgs, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("comboBoxMfgs.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.comboBoxMfgs, resources.GetString("comboBoxMfgs.HelpString"));
			this.comboBoxMfgs.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxMfgs.ImeMode")));
			this.comboBoxMfgs.IntegralHeight = ((bool)(resources.GetObject("comboBoxMfgs.IntegralHeight")));
			this.comboBoxMfgs.ItemHeight = ((int)(resources.GetObject("comboBoxMfgs.ItemHeight")));
			this.comboBoxMfgs.Location = ((System.Drawing.Point)(resources.GetObject("comboBoxMfgs.Location")));
			this.comboBoxMfgs.MaxDropDownItems = ((int)(resources.GetObject("comboBoxMfgs.MaxDropDownItems")));
			this.comboBoxMfgs.MaxLength = ((int)(resources.GetObject("comboBoxMfgs.MaxLength")));
			this.comboBoxMfgs.Name = "comboBoxMfgs";
			this.comboBoxMfgs.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxMfgs.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.comboBoxMfgs, ((bool)(resources.GetObject("comboBoxMfgs.ShowHelp"))));
			this.comboBoxMfgs.Size = ((System.Drawing.Size)(resources.GetObject("comboBoxMfgs.Size")));
			this.comboBoxMfgs.TabIndex = ((int)(resources.GetObject("comboBoxMfgs.TabIndex")));
			this.comboBoxMfgs.Text = resources.GetString("comboBoxMfgs.Text");
			this.Scanner_Tooltip.SetToolTip(this.comboBoxMfgs, resources.GetString("comboBoxMfgs.ToolTip"));
			this.comboBoxMfgs.Visible = ((bool)(resources.GetObject("comboBoxMfgs.Visible")));
			this.comboBoxMfgs.SelectedIndexChanged += new System.EventHandler(this.comboBoxMfgs_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.helpProvider1.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.Scanner_Tooltip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			// 
			// checkBoxConfigured
			// 
			this.checkBoxConfigured.AccessibleDescription = resources.GetString("checkBoxConfigured.AccessibleDescription");
			this.checkBoxConfigured.AccessibleName = resources.GetString("checkBoxConfigured.AccessibleName");
			this.checkBoxConfigured.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxConfigured.Anchor")));
			this.checkBoxConfigured.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxConfigured.Appearance")));
			this.checkBoxConfigured.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxConfigured.BackgroundImage")));
			this.checkBoxConfigured.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxConfigured.CheckAlign")));
			this.checkBoxConfigured.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxConfigured.Dock")));
			this.checkBoxConfigured.Enabled = ((bool)(resources.GetObject("checkBoxConfigured.Enabled")));
			this.checkBoxConfigured.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxConfigured.FlatStyle")));
			this.checkBoxConfigured.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxConfigured.Font")));
			this.helpProvider1.SetHelpKeyword(this.checkBoxConfigured, resources.GetString("checkBoxConfigured.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.checkBoxConfigured, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("checkBoxConfigured.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.checkBoxConfigured, resources.GetString("checkBoxConfigured.HelpString"));
			this.checkBoxConfigured.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxConfigured.Image")));
			this.checkBoxConfigured.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxConfigured.ImageAlign")));
			this.checkBoxConfigured.ImageIndex = ((int)(resources.GetObject("checkBoxConfigured.ImageIndex")));
			this.checkBoxConfigured.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxConfigured.ImeMode")));
			this.checkBoxConfigured.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxConfigured.Location")));
			this.checkBoxConfigured.Name = "checkBoxConfigured";
			this.checkBoxConfigured.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxConfigured.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.checkBoxConfigured, ((bool)(resources.GetObject("checkBoxConfigured.ShowHelp"))));
			this.checkBoxConfigured.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxConfigured.Size")));
			this.checkBoxConfigured.TabIndex = ((int)(resources.GetObject("checkBoxConfigured.TabIndex")));
			this.checkBoxConfigured.Text = resources.GetString("checkBoxConfigured.Text");
			this.checkBoxConfigured.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxConfigured.TextAlign")));
			this.Scanner_Tooltip.SetToolTip(this.checkBoxConfigured, resources.GetString("checkBoxConfigured.ToolTip"));
			this.checkBoxConfigured.Visible = ((bool)(resources.GetObject("checkBoxConfigured.Visible")));
			this.checkBoxConfigured.CheckStateChanged += new System.EventHandler(this.ConfiguredCheckBox_Changed);
			// 
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
			this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
			this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
			this.groupBox1.Controls.Add(this.checkBoxDRAROVIOCertified);
			this.groupBox1.Controls.Add(this.checkBoxConfigured);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.comboBoxMfgs);
			this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
			this.groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
			this.groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
			this.helpProvider1.SetHelpKeyword(this.groupBox1, resources.GetString("groupBox1.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.groupBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox1.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.groupBox1, resources.GetString("groupBox1.HelpString"));
			this.groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
			this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
			this.groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
			this.groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = resources.GetString("groupBox1.Text");
			this.Scanner_Tooltip.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
			this.groupBox1.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
			// 
			// labelDefaultScannerName_title
			// 
			this.labelDefaultScannerName_title.AccessibleDescription = resources.GetString("labelDefaultScannerName_title.AccessibleDescription");
			this.labelDefaultScannerName_title.AccessibleName = resources.GetString("labelDefaultScannerName_title.AccessibleName");
			this.labelDefaultScannerName_title.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDefaultScannerName_title.Anchor")));
			this.labelDefaultScannerName_title.AutoSize = ((bool)(resources.GetObject("labelDefaultScannerName_title.AutoSize")));
			this.labelDefaultScannerName_title.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDefaultScannerName_title.Dock")));
			this.labelDefaultScannerName_title.Enabled = ((bool)(resources.GetObject("labelDefaultScannerName_title.Enabled")));
			this.labelDefaultScannerName_title.Font = ((System.Drawing.Font)(resources.GetObject("labelDefaultScannerName_title.Font")));
			this.helpProvider1.SetHelpKeyword(this.labelDefaultScannerName_title, resources.GetString("labelDefaultScannerName_title.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.labelDefaultScannerName_title, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelDefaultScannerName_title.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.labelDefaultScannerName_title, resources.GetString("labelDefaultScannerName_title.HelpString"));
			this.labelDefaultScannerName_title.Image = ((System.Drawing.Image)(resources.GetObject("labelDefaultScannerName_title.Image")));
			this.labelDefaultScannerName_title.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDefaultScannerName_title.ImageAlign")));
			this.labelDefaultScannerName_title.ImageIndex = ((int)(resources.GetObject("labelDefaultScannerName_title.ImageIndex")));
			this.labelDefaultScannerName_title.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelDefaultScannerName_title.ImeMode")));
			this.labelDefaultScannerName_title.Location = ((System.Drawing.Point)(resources.GetObject("labelDefaultScannerName_title.Location")));
			this.labelDefaultScannerName_title.Name = "labelDefaultScannerName_title";
			this.labelDefaultScannerName_title.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDefaultScannerName_title.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.labelDefaultScannerName_title, ((bool)(resources.GetObject("labelDefaultScannerName_title.ShowHelp"))));
			this.labelDefaultScannerName_title.Size = ((System.Drawing.Size)(resources.GetObject("labelDefaultScannerName_title.Size")));
			this.labelDefaultScannerName_title.TabIndex = ((int)(resources.GetObject("labelDefaultScannerName_title.TabIndex")));
			this.labelDefaultScannerName_title.Text = resources.GetString("labelDefaultScannerName_title.Text");
			this.labelDefaultScannerName_title.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDefaultScannerName_title.TextAlign")));
			this.Scanner_Tooltip.SetToolTip(this.labelDefaultScannerName_title, resources.GetString("labelDefaultScannerName_title.ToolTip"));
			this.labelDefaultScannerName_title.Visible = ((bool)(resources.GetObject("labelDefaultScannerName_title.Visible")));
			// 
			// labelDefaultSourceName_title
			// 
			this.labelDefaultSourceName_title.AccessibleDescription = resources.GetString("labelDefaultSourceName_title.AccessibleDescription");
			this.labelDefaultSourceName_title.AccessibleName = resources.GetString("labelDefaultSourceName_title.AccessibleName");
			this.labelDefaultSourceName_title.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDefaultSourceName_title.Anchor")));
			this.labelDefaultSourceName_title.AutoSize = ((bool)(resources.GetObject("labelDefaultSourceName_title.AutoSize")));
			this.labelDefaultSourceName_title.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDefaultSourceName_title.Dock")));
			this.labelDefaultSourceName_title.Enabled = ((bool)(resources.GetObject("labelDefaultSourceName_title.Enabled")));
			this.labelDefaultSourceName_title.Font = ((System.Drawing.Font)(resources.GetObject("labelDefaultSourceName_title.Font")));
			this.helpProvider1.SetHelpKeyword(this.labelDefaultSourceName_title, resources.GetString("labelDefaultSourceName_title.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.labelDefaultSourceName_title, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelDefaultSourceName_title.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.labelDefaultSourceName_title, resources.GetString("labelDefaultSourceName_title.HelpString"));
			this.labelDefaultSourceName_title.Image = ((System.Drawing.Image)(resources.GetObject("labelDefaultSourceName_title.Image")));
			this.labelDefaultSourceName_title.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDefaultSourceName_title.ImageAlign")));
			this.labelDefaultSourceName_title.ImageIndex = ((int)(resources.GetObject("labelDefaultSourceName_title.ImageIndex")));
			this.labelDefaultSourceName_title.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelDefaultSourceName_title.ImeMode")));
			this.labelDefaultSourceName_title.Location = ((System.Drawing.Point)(resources.GetObject("labelDefaultSourceName_title.Location")));
			this.labelDefaultSourceName_title.Name = "labelDefaultSourceName_title";
			this.labelDefaultSourceName_title.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDefaultSourceName_title.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.labelDefaultSourceName_title, ((bool)(resources.GetObject("labelDefaultSourceName_title.ShowHelp"))));
			this.labelDefaultSourceName_title.Size = ((System.Drawing.Size)(resources.GetObject("labelDefaultSourceName_title.Size")));
			this.labelDefaultSourceName_title.TabIndex = ((int)(resources.GetObject("labelDefaultSourceName_title.TabIndex")));
			this.labelDefaultSourceName_title.Text = resources.GetString("labelDefaultSourceName_title.Text");
			this.labelDefaultSourceName_title.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDefaultSourceName_title.TextAlign")));
			this.Scanner_Tooltip.SetToolTip(this.labelDefaultSourceName_title, resources.GetString("labelDefaultSourceName_title.ToolTip"));
			this.labelDefaultSourceName_title.Visible = ((bool)(resources.GetObject("labelDefaultSourceName_title.Visible")));
			// 
			// defaultDeviceNameLabel
			// 
			this.defaultDeviceNameLabel.AccessibleDescription = resources.GetString("defaultDeviceNameLabel.AccessibleDescription");
			this.defaultDeviceNameLabel.AccessibleName = resources.GetString("defaultDeviceNameLabel.AccessibleName");
			this.defaultDeviceNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("defaultDeviceNameLabel.Anchor")));
			this.defaultDeviceNameLabel.AutoSize = ((bool)(resources.GetObject("defaultDeviceNameLabel.AutoSize")));
			this.defaultDeviceNameLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("defaultDeviceNameLabel.Dock")));
			this.defaultDeviceNameLabel.Enabled = ((bool)(resources.GetObject("defaultDeviceNameLabel.Enabled")));
			this.defaultDeviceNameLabel.Font = ((System.Drawing.Font)(resources.GetObject("defaultDeviceNameLabel.Font")));
			this.helpProvider1.SetHelpKeyword(this.defaultDeviceNameLabel, resources.GetString("defaultDeviceNameLabel.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.defaultDeviceNameLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("defaultDeviceNameLabel.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.defaultDeviceNameLabel, resources.GetString("defaultDeviceNameLabel.HelpString"));
			this.defaultDeviceNameLabel.Image = ((System.Drawing.Image)(resources.GetObject("defaultDeviceNameLabel.Image")));
			this.defaultDeviceNameLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("defaultDeviceNameLabel.ImageAlign")));
			this.defaultDeviceNameLabel.ImageIndex = ((int)(resources.GetObject("defaultDeviceNameLabel.ImageIndex")));
			this.defaultDeviceNameLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("defaultDeviceNameLabel.ImeMode")));
			this.defaultDeviceNameLabel.Location = ((System.Drawing.Point)(resources.GetObject("defaultDeviceNameLabel.Location")));
			this.defaultDeviceNameLabel.Name = "defaultDeviceNameLabel";
			this.defaultDeviceNameLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("defaultDeviceNameLabel.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.defaultDeviceNameLabel, ((bool)(resources.GetObject("defaultDeviceNameLabel.ShowHelp"))));
			this.defaultDeviceNameLabel.Size = ((System.Drawing.Size)(resources.GetObject("defaultDeviceNameLabel.Size")));
			this.defaultDeviceNameLabel.TabIndex = ((int)(resources.GetObject("defaultDeviceNameLabel.TabIndex")));
			this.defaultDeviceNameLabel.Text = resources.GetString("defaultDeviceNameLabel.Text");
			this.defaultDeviceNameLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("defaultDeviceNameLabel.TextAlign")));
			this.Scanner_Tooltip.SetToolTip(this.defaultDeviceNameLabel, resources.GetString("defaultDeviceNameLabel.ToolTip"));
			this.defaultDeviceNameLabel.Visible = ((bool)(resources.GetObject("defaultDeviceNameLabel.Visible")));
			// 
			// defaultSourceNameLabel
			// 
			this.defaultSourceNameLabel.AccessibleDescription = resources.GetString("defaultSourceNameLabel.AccessibleDescription");
			this.defaultSourceNameLabel.AccessibleName = resources.GetString("defaultSourceNameLabel.AccessibleName");
			this.defaultSourceNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("defaultSourceNameLabel.Anchor")));
			this.defaultSourceNameLabel.AutoSize = ((bool)(resources.GetObject("defaultSourceNameLabel.AutoSize")));
			this.defaultSourceNameLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("defaultSourceNameLabel.Dock")));
			this.defaultSourceNameLabel.Enabled = ((bool)(resources.GetObject("defaultSourceNameLabel.Enabled")));
			this.defaultSourceNameLabel.Font = ((System.Drawing.Font)(resources.GetObject("defaultSourceNameLabel.Font")));
			this.helpProvider1.SetHelpKeyword(this.defaultSourceNameLabel, resources.GetString("defaultSourceNameLabel.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.defaultSourceNameLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("defaultSourceNameLabel.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.defaultSourceNameLabel, resources.GetString("defaultSourceNameLabel.HelpString"));
			this.defaultSourceNameLabel.Image = ((System.Drawing.Image)(resources.GetObject("defaultSourceNameLabel.Image")));
			this.defaultSourceNameLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("defaultSourceNameLabel.ImageAlign")));
			this.defaultSourceNameLabel.ImageIndex = ((int)(resources.GetObject("defaultSourceNameLabel.ImageIndex")));
			this.defaultSourceNameLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("defaultSourceNameLabel.ImeMode")));
			this.defaultSourceNameLabel.Location = ((System.Drawing.Point)(resources.GetObject("defaultSourceNameLabel.Location")));
			this.defaultSourceNameLabel.Name = "defaultSourceNameLabel";
			this.defaultSourceNameLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("defaultSourceNameLabel.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.defaultSourceNameLabel, ((bool)(resources.GetObject("defaultSourceNameLabel.ShowHelp"))));
			this.defaultSourceNameLabel.Size = ((System.Drawing.Size)(resources.GetObject("defaultSourceNameLabel.Size")));
			this.defaultSourceNameLabel.TabIndex = ((int)(resources.GetObject("defaultSourceNameLabel.TabIndex")));
			this.defaultSourceNameLabel.Text = resources.GetString("defaultSourceNameLabel.Text");
			this.defaultSourceNameLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("defaultSourceNameLabel.TextAlign")));
			this.Scanner_Tooltip.SetToolTip(this.defaultSourceNameLabel, resources.GetString("defaultSourceNameLabel.ToolTip"));
			this.defaultSourceNameLabel.Visible = ((bool)(resources.GetObject("defaultSourceNameLabel.Visible")));
			// 
			// StatusLabel
			// 
			this.StatusLabel.AccessibleDescription = resources.GetString("StatusLabel.AccessibleDescription");
			this.StatusLabel.AccessibleName = resources.GetString("StatusLabel.AccessibleName");
			this.StatusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("StatusLabel.Anchor")));
			this.StatusLabel.AutoSize = ((bool)(resources.GetObject("StatusLabel.AutoSize")));
			this.StatusLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("StatusLabel.Dock")));
			this.StatusLabel.Enabled = ((bool)(resources.GetObject("StatusLabel.Enabled")));
			this.StatusLabel.Font = ((System.Drawing.Font)(resources.GetObject("StatusLabel.Font")));
			this.helpProvider1.SetHelpKeyword(this.StatusLabel, resources.GetString("StatusLabel.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.StatusLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("StatusLabel.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.StatusLabel, resources.GetString("StatusLabel.HelpString"));
			this.StatusLabel.Image = ((System.Drawing.Image)(resources.GetObject("StatusLabel.Image")));
			this.StatusLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("StatusLabel.ImageAlign")));
			this.StatusLabel.ImageIndex = ((int)(resources.GetObject("StatusLabel.ImageIndex")));
			this.StatusLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("StatusLabel.ImeMode")));
			this.StatusLabel.Location = ((System.Drawing.Point)(resources.GetObject("StatusLabel.Location")));
			this.StatusLabel.Name = "StatusLabel";
			this.StatusLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("StatusLabel.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.StatusLabel, ((bool)(resources.GetObject("StatusLabel.ShowHelp"))));
			this.StatusLabel.Size = ((System.Drawing.Size)(resources.GetObject("StatusLabel.Size")));
			this.StatusLabel.TabIndex = ((int)(resources.GetObject("StatusLabel.TabIndex")));
			this.StatusLabel.Text = resources.GetString("StatusLabel.Text");
			this.StatusLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("StatusLabel.TextAlign")));
			this.Scanner_Tooltip.SetToolTip(this.StatusLabel, resources.GetString("StatusLabel.ToolTip"));
			this.StatusLabel.Visible = ((bool)(resources.GetObject("StatusLabel.Visible")));
			// 
			// helpProvider1
			// 
			this.helpProvider1.HelpNamespace = resources.GetString("helpProvider1.HelpNamespace");
			// 
			// ConfigureScanner
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.CloseButton;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.StatusLabel);
			this.Controls.Add(this.defaultSourceNameLabel);
			this.Controls.Add(this.defaultDeviceNameLabel);
			this.Controls.Add(this.labelDefaultSourceName_title);
			this.Controls.Add(this.labelDefaultScannerName_title);
			this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.MyHelpButton);
			this.Controls.Add(this.RefreshListButton);
            this.Controls.Add(this.CheckForUpdates);
			this.Controls.Add(this.RestoreDefaultsButton);
			this.Controls.Add(this.ConfigureSourcesButton);
			this.Controls.Add(this.SetDefaultButton);
			this.Controls.Add(this.Status);
			this.Controls.Add(this.ScannerList);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "ConfigureScanner";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Scanner_Tooltip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.Dialog_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Dlg_HelpRequested);
            this.Closed += new System.EventHandler(this.Dialog_Closed);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelScanner)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new ConfigureScanner());
		}
		/// <summary>
		/// Builds the scanner list, takes its manufacturers, updates the certified check box and
		/// reads the system default scanner. The default name is "" if that native call fails.
		/// </summary>
		private void InitScannerData()
		{
			m_scannerData = new ScannerData();
			m_scannerData.BuildList();
			m_totalMfgList = m_scannerData.GetManufacturers();
			CheckCertifiedList();
			StringBuilder name = new StringBuilder(c_nameMax, c_nameMax);
			int err = ScannerConfig_GetDefaultScanner(name, c_nameMax-1);
			if (err == 0)
			{
				m_defaultDeviceName = name.ToString(0, name.Length);
			}
			else
			{
				m_defaultDeviceName = "";
			}
		}
		/// <summary>
		/// Returns true when a suppression was already active, meaning the caller is nested inside
		/// code that is changing controls. Each call must be paired with UnSuppressEvents whatever
		/// it returns. For example, the constructor raises the count to 1, then a check box change
		/// raises it to 2 and gets true, so the rebuild is skipped and the count drops back to 1.
		/// </summary>
		private bool SuppressEvents()
		{
            m_suppresses++;
			return m_suppresses > 1;
		}
		private void UnSuppressEvents()
		{
			m_suppresses--;
		}
		/// <summary>
		/// Rebuilds the visible state. It saves the selected node's path, refilters if needed,
		/// rebuilds the tree, restores the selection, and focuses the chosen manufacturer and
		/// buttons. The surrounding suppression keeps combo and selection changes made here from
		/// re-entering.
		/// </summary>
		private void DisplayAll(DisplayReason reason)
		{
			SuppressEvents();
			string pathToSel = null;
			bool expand = false;
            // The selection is saved as a text path because DisplayScanners clears every node, so
            // the old TreeNode objects are gone after the rebuild.
            if (reason != DisplayReason.Init)
			{
				if (this.ScannerList.SelectedNode != null)
				{
					TreeNode nodeSel = this.ScannerList.SelectedNode;
					pathToSel = nodeSel.FullPath;
					expand = nodeSel.IsExpanded;
				}
			}
			if (reason == DisplayReason.Init || reason == DisplayReason.FilterChange)
			{
				FilterMfgs();
			}
			DisplayTreeList();
            if (reason == DisplayReason.Init)
			{
				ShowInitialSelection();
			}
            if (reason == DisplayReason.Init || reason == DisplayReason.FilterChange)
			{
				BuildMfgComboList();
                // Setting SelectedItem raises SelectedIndexChanged, and the active suppression
                // turns that handler into a no-op.
                this.comboBoxMfgs.SelectedItem = m_mfg;
			}
			if (pathToSel != null)
			{
				SetSelectionByPath(pathToSel, expand);
			}
			// With a single manufacturer chosen, its folder and the root above it are expanded.
			// The folder is selected when nothing, or only the Scanners root, is selected.
			if (!m_mfg.Equals(m_strAll))
			{
				TreeNode mfgNode = FindNodeByName(m_mfg);
				if (mfgNode != null)
				{
					mfgNode.Expand();
					mfgNode.Parent.Expand();
					if (this.ScannerList.SelectedNode == null ||
						this.ScannerList.SelectedNode.Text.Equals(m_strScanners))
					{
						this.ScannerList.SelectedNode = mfgNode;
					}
				}
			}
			DoButtons();

            // Default labels are only refreshed on Init, because filter and manufacturer changes
            // do not change the default device.
            if (reason == DisplayReason.Init)
                DoDefaultLabels();

			UnSuppressEvents();
		}
		private void DisplayTreeList()
		{
			// BeginUpdate and EndUpdate keep the tree from repainting for each added node.
			ScannerList.BeginUpdate();
			DisplayScanners();
			if (!m_bRunFromAscent)
			{
				DisplayFileImport();
			}
			ScannerList.EndUpdate();
		}
		/// <summary>
		/// Adds the Other root with its single File Import child. This runs after DisplayScanners
		/// has reset m_selectedNode, so a default File Import becomes the node selected by
		/// ShowInitialSelection.
		/// </summary>
		private void DisplayFileImport()
		{
			ScannerData.FileImport fileImport = new ScannerData.FileImport();
			bool isDefault = false;
			if (fileImport.Name.Equals(m_defaultDeviceName))
			{
				isDefault = true;
			}
			TreeNode[] otherNodes = new TreeNode[1];
			int iconInx = c_FileImportInx;
			if (isDefault)
			{
				iconInx = c_FileImportDefaultInx;
			}
			otherNodes[0] = new TreeNode("File Import", iconInx, iconInx);
			DeviceListNodeTag otherTag = new DeviceListNodeTag(DeviceListNodeTag.c_fileImportNode,
				null, fileImport);
			otherNodes[0].Tag = otherTag;
			if (isDefault)
			{
				m_selectedNode = otherNodes[0];
			}
			TreeNode tn2 = new TreeNode(m_strOther, c_FolderImageInx, c_FolderSelectedImageInx, otherNodes);
			DeviceListNodeTag othersTag = new DeviceListNodeTag(DeviceListNodeTag.c_otherRootNode,
				null, null);
			tn2.Tag = othersTag;
			ScannerList.Nodes.Add(tn2);
		}
		/// <summary>
		/// Adds or removes the Other root so the tree matches the current mode. The root is matched
		/// by its text or its tag type, and it is added only when missing and removed only when
		/// present.
		/// </summary>
		private void ShowOtherNode(bool bShow)
		{
			ScannerList.BeginUpdate();
			TreeNode found = null;
			for (int i = 0; i < ScannerList.Nodes.Count; i++)
			{
				TreeNode tn = ScannerList.Nodes[i];
				// Every root node is built with a DeviceListNodeTag, so this cast holds for all
				// nodes the code adds.
				DeviceListNodeTag tag = (DeviceListNodeTag)tn.Tag;
				if (tn.Text.Equals(m_strOther) || tag.typ == DeviceListNodeTag.c_otherRootNode)
				{
					found = tn;
				}
			}
			if (bShow && found == null)
			{
				DisplayFileImport();
			}
			else if (!bShow && found != null)
			{
				ScannerList.Nodes.Remove(found);
			}
			ScannerList.EndUpdate();
		}
		/// <summary>
		/// Keeps each manufacturer that passes MfgPassFilter. If ScannerData supplied no list, the
		/// previous qualified list is left untouched.
		/// </summary>
		private void FilterMfgs()
		{
			if (m_totalMfgList == null)
			{
				return;
			}
			m_qualifiedMfgList.Clear();
			int sz = m_totalMfgList.Count;
			for (int i = 0; i < sz; i++)
			{
				ScannerData.Manufacturer mfg = (ScannerData.Manufacturer)m_totalMfgList[i];
				if (MfgPassFilter(mfg))
				{
					m_qualifiedMfgList.Add(mfg);
				}
			}
		}
		/// <summary>
		/// The selected manufacturer always passes by name, so it stays in the combo and the tree
		/// even when its scanners are all filtered out. Any other manufacturer needs at least one
		/// passing scanner.
		/// </summary>
		private bool MfgPassFilter(ScannerData.Manufacturer mfg)
		{
			if (mfg.Name.Equals(m_mfg))
			{
				return true;
			}
			int cnt = mfg.ScannerList.Count;
			for (int i = 0; i < cnt; i++)
			{
				if (ScannerPassFilter((ScannerData.ScannerInfo)mfg.ScannerList[i]))
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// A scanner must pass every active filter. The configured filter makes one native
		/// DeviceHasSources call per scanner, and DisplayScanners checks each scanner twice, so a
		/// rebuild with that box checked makes several native calls per scanner.
		/// </summary>
		private bool ScannerPassFilter(ScannerData.ScannerInfo si)
		{
			bool passed = true;
			if (checkBoxDRAROVIOCertified.Checked)
			{
				if (!si.DRAROVIOCertified)
				{
					passed = false;
				}
			}
			if (checkBoxConfigured.Checked)
			{
				int info = ScannerConfig_DeviceHasSources(si.Name);
				if (info == 0)
				{
					passed = false;
				}
			}
			return passed;
		}
		/// <summary>
		/// Maps three flags to an icon. For example, a certified scanner with its driver installed
		/// returns 5 (c_DRAROVIOCertifiedDefaultInx) when it is the default and 4 otherwise. A
		/// scanner that is neither certified nor has a driver returns 10 or 3.
		/// </summary>
		private int GetIconInx(ScannerData.ScannerInfo si)
		{
			if (si.DRAROVIOCertified)
			{
				if (si.DriverInstalled)
				{
					if (si.Name.Equals(m_defaultDeviceName))
					{
						return c_DRAROVIOCertifiedDefaultInx;
					}
					return c_DRAROVIOCertifiedInx;
				}
				if (si.Name.Equals(m_defaultDeviceName))
				{
					return c_DRAROVIOCertifiedNoDriverDefaultInx;
				}
				return c_DRAROVIOCertifiedNoDriverInx;
			}
			if (si.DriverInstalled)
			{
				if (si.Name.Equals(m_defaultDeviceName))
				{
					return c_NotDRAROVIOCertifiedDefaultInx;
				}
				return c_NotDRAROVIOCertifiedInx;
			}
			if (si.Name.Equals(m_defaultDeviceName))
			{
				return c_NotDRAROVIOCertifiedDefaultNoDriverInx;
			}
			return c_NotDRAROVIOCertifiedNoDriverInx;
		}
		/// <summary>
		/// Clears the whole tree and rebuilds the Scanners root with one folder per manufacturer
		/// shown. It also records the default device's node in m_selectedNode.
		/// </summary>
		private void DisplayScanners()
		{
            ScannerList.Nodes.Clear();
			m_selectedNode = null;
			TreeNode tn = new TreeNode(m_strScanners, c_FolderImageInx, c_FolderSelectedImageInx);
			DeviceListNodeTag scannersTag = new DeviceListNodeTag(DeviceListNodeTag.c_scannersRootNode,
				null, null);
			tn.Tag = scannersTag;
			ScannerList.Nodes.Add(tn);
			ArrayList alMfg = new ArrayList();
			string mfgName = m_mfg;
			int i, cnt;
			// A single manufacturer is shown only if it is in the qualified list. MfgPassFilter
			// keeps it there whenever it exists in the full list.
			if (mfgName != null && !mfgName.Equals(m_strAll))
			{
				cnt = m_qualifiedMfgList.Count;
				for (i = 0; i < cnt; i++)
				{
					ScannerData.Manufacturer m = (ScannerData.Manufacturer)m_qualifiedMfgList[i];
					if (m.Name.Equals(mfgName))
					{
						alMfg.Add(m);
						break;
					}
				}
			}
			else
			{
				// This assigns the same ArrayList, not a copy, and the loop below only reads it.
				alMfg = m_qualifiedMfgList;
			}
			int mfgCnt = alMfg.Count;
			for (i = 0; i < mfgCnt; i++)
			{
				ScannerData.Manufacturer mfg = (ScannerData.Manufacturer)alMfg[i];
				int sz = mfg.ScannerList.Count;
				int qualifiedScannerCnt = 0;
				int j;
				// The first pass counts passing scanners so the child array can be sized exactly.
				// The second pass fills it, repeating the filter, with each native call that
				// involves.
				for (j = 0; j < sz; j++)
				{
					if (ScannerPassFilter((ScannerData.ScannerInfo)mfg.ScannerList[j]))
					{
						qualifiedScannerCnt++;
					}
				}
				TreeNode[] scannerNodes = null;
				if (qualifiedScannerCnt > 0)
				{
					scannerNodes = new TreeNode[qualifiedScannerCnt];
				}
				qualifiedScannerCnt = 0;
				for (j = 0; j < sz; j++)
				{
					ScannerData.ScannerInfo si = (ScannerData.ScannerInfo)mfg.ScannerList[j];
					if (ScannerPassFilter(si))
					{
						int iconInx = GetIconInx(si);
						scannerNodes[qualifiedScannerCnt] = new TreeNode(si.Name, iconInx, iconInx);
						DeviceListNodeTag tag = new DeviceListNodeTag(DeviceListNodeTag.c_scannerNode,
							mfg, si);
						scannerNodes[qualifiedScannerCnt].Tag = tag;
						if (m_defaultDeviceName != null && si.Name.Equals(m_defaultDeviceName))
						{
							m_selectedNode = scannerNodes[qualifiedScannerCnt];
						}
						qualifiedScannerCnt++;
					}
				}
				TreeNode tn2 = null;
				if (qualifiedScannerCnt > 0)
				{
					tn2 = new TreeNode(mfg.Name, c_FolderImageInx, c_FolderSelectedImageInx, scannerNodes);
				}
				else
				{
					// A manufacturer with no passing scanners still gets an empty folder; per
					// MfgPassFilter this only happens for the selected manufacturer.
					tn2 = new TreeNode(mfg.Name, c_FolderImageInx, c_FolderSelectedImageInx);
				}
				DeviceListNodeTag mfgTag = new DeviceListNodeTag(DeviceListNodeTag.c_mfgNode,
					mfg, null);
				tn2.Tag = mfgTag;
				ScannerList.Nodes[0].Nodes.Add(tn2);
			}
		}
		/// <summary>
		/// Serializes the scanner data at most once per dialog. Close_Click calls it and then Close
		/// raises Closed, which calls it again, and the flag turns that second call into a no-op.
		/// </summary>
		private void DoPersist()
		{
			if (m_scannerData != null && !m_bDonePersistent)
			{
				m_scannerData.Serialize();
				m_bDonePersistent = true;
			}
		}
		private void Close_Click(object sender, System.EventArgs e)
		{
			DoPersist();
			Close();
		}
		/// <summary>
		/// Opens the modal sources dialog for the selected scanner or File Import entry. Afterwards
		/// it refreshes the labels and buttons, since the default source and the has-sources state
		/// may have changed.
		/// </summary>
		private void ConfigureSource_Click(object sender, System.EventArgs e)
		{
			ScannerData.ScannerInfo si = GetSelectedScannerInfo();
			if (si == null) 
			{
				return;
			}
			ConfigureSources dlg = new ConfigureSources(si);
            dlg.ClientIsAscent = m_bRunFromAscent;
			dlg.ShowDialog();
            DoDefaultLabels();
			DoButtons();
		}
		/// <summary>
		/// Returns the scanner stored in the tag of a scanner or File Import node. It returns null
		/// for no selection, the root folders or manufacturer folders.
		/// </summary>
		private ScannerData.ScannerInfo GetSelectedScannerInfo()
		{
			TreeNode tn = this.ScannerList.SelectedNode;
			if (tn == null)
			{
				return null;
			}
			DeviceListNodeTag tag = (DeviceListNodeTag)tn.Tag;
			if (tag.typ != DeviceListNodeTag.c_scannerNode && tag.typ != DeviceListNodeTag.c_fileImportNode)
			{
				return null;
			}
			return tag.scanner;
		}
		private void RestoreDefaults_Click(object sender, System.EventArgs e)
		{
			ScannerData.ScannerInfo si = GetSelectedScannerInfo();
			if (si == null) 
			{
				return;
			}
			// The wait cursor covers the blocking native restore. On failure the error code is
			// shown in the message.
			Cursor save = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			int err = ScannerConfig_RestoreDefaults(si.Name, si.Driver);
			if (err != 0)
			{
				string caption = StringResourceManager.getString("DialogTitle.Configuration.Error");
				string msg = String.Format(StringResourceManager.getString("Error.Restore.Defaults"), err.ToString());
				MessageBox.Show(msg, caption,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// A restore can change the system default, so the default is re-read and the icons and
			// labels are updated.
			CheckForNewDefaultDevice();
			DoButtons();
			Cursor.Current = save;
		}
		private void RefreshList_Click(object sender, System.EventArgs e)
		{
			DoRefresh();
		}
		/// <summary>
		/// Reloads the scanner data from scratch and rebuilds everything as on startup. That
		/// rebuild includes ShowInitialSelection, so a missing default can prompt again.
		/// </summary>
		private void DoRefresh()
		{
			Cursor save = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			SuppressEvents();
			// Refresh paints the status text right away, since the reload blocks the message loop.
			StatusLabel.Text = StringResourceManager.getString("Info.System.Busy.Loading");
            StatusLabel.Refresh();
			m_scannerData.DoRefresh();
            m_totalMfgList = m_scannerData.GetManufacturers();
			DisplayAll(DisplayReason.Init);
			StatusLabel.Text = StringResourceManager.getString("Info.Blank");
            StatusLabel.Refresh();
            UnSuppressEvents();
			Cursor.Current = save;
		}
		private void Help_Click(object sender, System.EventArgs e)
		{
			ScannerConfigHelp.ShowHelp(this, c_helpTopic);
        }
		/// <summary>
		/// Acts only when not nested, when an item is selected, and when that item differs from
		/// m_mfg. MfgChange rebuilds the tree without refiltering, since manufacturer qualification
		/// does not depend on m_mfg except for the selected one.
		/// </summary>
		private void comboBoxMfgs_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!SuppressEvents()
				&& this.comboBoxMfgs.SelectedIndex >= 0
				&& !m_mfg.Equals((string)this.comboBoxMfgs.SelectedItem))
			{
				m_mfg = (string)this.comboBoxMfgs.SelectedItem;
				DisplayAll(DisplayReason.MfgChange);
			}
			UnSuppressEvents();
		}
		/// <summary>
		/// Walks a FullPath one level at a time, selecting each matched node. For example,
		/// "Scanners\MfgA\ScannerB" selects and expands Scanners and MfgA, then selects ScannerB
		/// and expands it only if expand is true. If a level is missing after filtering, the walk
		/// stops with the deepest match selected.
		/// </summary>
		private void SetSelectionByPath(string path, bool expand)
		{
			if (path == null)
			{
				return;
			}
			TreeNodeCollection collection = ScannerList.Nodes;
			while (path.Length > 0 && collection != null)
			{
				string name;
				int sepInx = path.IndexOf(ScannerList.PathSeparator);
				if (sepInx >= 0)
				{
					name = path.Substring(0, sepInx);
					path = path.Substring(sepInx+1);
				}
				else
				{
					name = path;
					path = "";
				}
				TreeNode tn = FindNodeByName(collection, name);
				if (tn == null)
				{
					return;
				}
				ScannerList.SelectedNode = tn;
				if (sepInx >= 0 || expand)
				{
					ScannerList.SelectedNode.Expand();
				}
				collection = tn.Nodes;
			}
		}
		/// <summary>
		/// Depth-first search below a node, returning the first descendant whose text matches
		/// exactly.
		/// </summary>
		private TreeNode FindRecursive(TreeNode treeNode, string name)
		{
			foreach (TreeNode tn in treeNode.Nodes)
			{
				if (tn.Text.Equals(name))
				{
					return tn;
				}
				TreeNode ttn = FindRecursive(tn, name);
				if (ttn != null)
				{
					return ttn;
				}
			}
			return null;
		}
		/// <summary>
		/// Searches the whole tree, roots first in order, each followed by its subtree.
		/// Manufacturer and scanner names share one search, so the first node with that text wins.
		/// </summary>
		private TreeNode FindNodeByName(string name) 
		{
			TreeNodeCollection nodes = ScannerList.Nodes;
			foreach (TreeNode node in nodes)
			{
				if (node.Text.Equals(name))
				{
					return node;
				}
				TreeNode tn = FindRecursive(node, name);
				if (tn != null)
				{
					return tn;
				}
			}
			return null;
		}
		/// <summary>
		/// Looks only at the given level, without descending, as SetSelectionByPath needs.
		/// </summary>
		private TreeNode FindNodeByName(TreeNodeCollection nodes, string name) 
		{ 
			foreach (TreeNode node in nodes) 
			{ 
				if (node.Text == name) 
				{ 
					return node; 
				} 
			} 
			return null; 
		} 
		/// <summary>
		/// Flips a device's icon between its default and non-default form. For example, index 4
		/// becomes 5 and 5 becomes 4. Folders and devices not in the tree are ignored, and any
		/// index not listed below becomes -1.
		/// </summary>
		private void ToggleIcon(string deviceName)
		{
			TreeNode tn = FindNodeByName(deviceName);
			if (tn == null)
			{
				return;
			}
			DeviceListNodeTag tag = (DeviceListNodeTag)tn.Tag;
			if (tag.typ != DeviceListNodeTag.c_scannerNode && tag.typ != DeviceListNodeTag.c_fileImportNode)
			{
				return;
			}
			if (tag.scanner.Name.Equals(deviceName))
			{
				int curInx = tn.ImageIndex;
				int newInx = -1;
				if (curInx == c_NotDRAROVIOCertifiedNoDriverInx)
				{
					newInx = c_NotDRAROVIOCertifiedDefaultNoDriverInx;
				}
				else if (curInx == c_DRAROVIOCertifiedInx)
				{
					newInx = c_DRAROVIOCertifiedDefaultInx;
				}
				else if (curInx == c_DRAROVIOCertifiedDefaultInx)
				{
					newInx = c_DRAROVIOCertifiedInx;
				}
				else if (curInx == c_DRAROVIOCertifiedNoDriverInx)
				{
					newInx = c_DRAROVIOCertifiedNoDriverDefaultInx;
				}
				else if (curInx == c_DRAROVIOCertifiedNoDriverDefaultInx)
				{
					newInx = c_DRAROVIOCertifiedNoDriverInx;
				}
				else if (curInx == c_NotDRAROVIOCertifiedInx)
				{
					newInx = c_NotDRAROVIOCertifiedDefaultInx;
				}
				else if (curInx == c_NotDRAROVIOCertifiedDefaultInx)
				{
					newInx = c_NotDRAROVIOCertifiedInx;
				}
				else if (curInx == c_NotDRAROVIOCertifiedDefaultNoDriverInx)
				{
					newInx = c_NotDRAROVIOCertifiedNoDriverInx;
				}
				else if (curInx == c_FileImportInx)
				{
					newInx = c_FileImportDefaultInx;
				}
				else if (curInx == c_FileImportDefaultInx)
				{
					newInx = c_FileImportInx;
				}
				tn.ImageIndex = newInx;
				tn.SelectedImageIndex = newInx;
			}
		}
		/// <summary>
		/// Sets the selected device as the system default. A missing driver only triggers a
		/// warning, and the call still goes ahead. In Ascent mode a successful change also closes
		/// the dialog.
		/// </summary>
		private void SetDefaultScanner_Click(object sender, System.EventArgs e)
		{
			ScannerData.ScannerInfo si = GetSelectedScannerInfo();
			if (si == null)
			{
				return;
			}
			if (!si.DriverInstalled)
			{
                string warn = StringResourceManager.getString("Warning.ScannerDriver.NotInstalledYet");
                string msg = String.Format(warn, si.Driver, si.Name);
                string sTitle = StringResourceManager.getString("DialogTitle.ScannerDriver.NotFound");
                StringBuilder compInstallName = new StringBuilder(c_nameMax, c_nameMax);
                // A positive result means the native layer wrote a component install path into
                // compInstallName, which is added to the warning.
                int compInstallResult = ScannerConfig_ComponentInstallExists(si.Name, compInstallName, c_nameMax);
                string addInfo = "";
                if (compInstallResult > 0)
                {
                    string path = StringResourceManager.getString("Info.Component.Install.Path");
                    addInfo = "\n \n" + path + "\n" + compInstallName;
                }
                MessageBox.Show(msg + addInfo, sTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			Cursor save = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			// Zero is passed for both the icDefault and warnDriverNotInstalled arguments, and
			// bSilent is false.
			int icDefault = 0;
			int warnDriverNotInstalled = 0;
			int err = 0;
            if (m_bRunFromAscent)
            {
                err = ScannerConfig_ConfigScanner_ForAscent(si.Name, si.Driver, icDefault, warnDriverNotInstalled, false);
            }
            else
            {
                err = ScannerConfig_ConfigScanner(si.Name, si.Driver, icDefault, warnDriverNotInstalled, false);
            }
			if (err != 0)
			{
				string msg = String.Format(StringResourceManager.getString("Error.Configure.Scanner"), err.ToString());
				MessageBox.Show(msg, StringResourceManager.getString("DialogTitle.Configuration.Error"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			DoButtons();
			CheckForNewDefaultDevice();
			Cursor.Current = save;
            if (m_bRunFromAscent)
            {
                this.Close_Click(sender, e);
            }
		}
		/// <summary>
		/// Re-reads the system default (99 is c_nameMax - 1) and, when it changed, toggles the old
		/// and new device icons. This relies on the icons matching the old default. For example,
		/// old "A" and new "B" turn A's icon from 5 back to 4 and B's from 4 to 5. An empty old or
		/// new name is skipped.
		/// </summary>
		private void CheckForNewDefaultDevice()
		{
			string oldDefault = m_defaultDeviceName;
			StringBuilder name = new StringBuilder(c_nameMax, c_nameMax);
			int err = ScannerConfig_GetDefaultScanner(name, 99);
			if (err == 0)
			{
				m_defaultDeviceName = name.ToString(0, name.Length);
			}
			else
			{
				m_defaultDeviceName = "";
			}
			if (oldDefault != m_defaultDeviceName)
			{
				if (oldDefault != null && !oldDefault.Equals(""))
				{
					ToggleIcon(oldDefault);
				}
				if (m_defaultDeviceName != null && !m_defaultDeviceName.Equals(""))
				{
					ToggleIcon(m_defaultDeviceName);
				}
			}
            DoDefaultLabels();
		}
		private void DRAROVIOCertified_StateChanged(object sender, System.EventArgs e)
		{
			FiltersChanged();
		}
		/// <summary>
		/// Shared by both filter check boxes. It is skipped when the change came from the code
		/// itself inside a suppression, such as InitCheckBoxes or CheckCertifiedList.
		/// </summary>
		private void FiltersChanged()
		{
			if (!SuppressEvents())
            {
                DisplayAll(DisplayReason.FilterChange);
            }
            UnSuppressEvents();
		}
		/// <summary>
		/// Saves both check box states and the combo text for the next start, then serializes the
		/// scanner data if that has not happened yet.
		/// </summary>
		private void Dialog_Closed(object sender, System.EventArgs e)
		{
			ConfigureScannerUI_Settings settings = new ConfigureScannerUI_Settings(checkBoxDRAROVIOCertified.Checked,
                checkBoxConfigured.Checked, this.comboBoxMfgs.Text);
			settings.Saved();
			DoPersist();
		}
		private void TreeView_MouseHover(object sender, System.EventArgs e)
		{
			UpdateListItemTooltip();
		}
		/// <summary>
		/// Shows "name : type driver" for scanner and File Import nodes while the cursor is over
		/// the node's bounds, and clears the tooltip elsewhere. The text is only rebuilt once the
		/// cursor has moved since the last call. For example, a TWAIN-type scanner "ScannerB" with
		/// driver "drv" reads "ScannerB : TWAIN drv".
		/// </summary>
		private void UpdateListItemTooltip()
		{
			TreeNode node = ScannerList.GetNodeAt(this.ScannerList.PointToClient(Cursor.Position));
			if (node != null)
			{
				DeviceListNodeTag nTag = (DeviceListNodeTag)node.Tag;
				if (nTag.typ == DeviceListNodeTag.c_scannerNode || nTag.typ == DeviceListNodeTag.c_fileImportNode)
				{
					if (node.Bounds.Contains(this.ScannerList.PointToClient(Cursor.Position)))
					{
						if (m_ScannerListPrevCursorPosition != Cursor.Position)
						{
							int DrarovioDriverType = nTag.scanner.DrarovioSupportType;
							if (DrarovioDriverType == c_DRAROVIO_DRIVER_TYPE_ISIS || 
                                (DrarovioDriverType == c_DRAROVIO_DRIVER_TYPE_ISIS_NO_AIPE) || 
                                (DrarovioDriverType == c_DRAROVIO_DRIVER_TYPE_TOGGLE_PATCH_I600))
							{
								m_strScannerType = c_strISIS;
							}
                            else if ((DrarovioDriverType == c_DRAROVIO_DRIVER_TYPE_TWAIN) || 
                                (DrarovioDriverType == c_DRAROVIO_DRIVER_TYPE_TWAIN_HARDWARE))
							{
								m_strScannerType = c_strTWAIN;
							}
							else if (DrarovioDriverType == c_DRAROVIO_DRIVER_TYPE_KPM)
							{
								m_strScannerType = c_strKFXSCSI;
							}
                            else if (DrarovioDriverType == c_DRAROVIO_DRIVER_TYPE_FILE_IMPORT)
                            {
                                m_strScannerType = c_strFileImport;
                            }
							string driver = " " + nTag.scanner.Driver.ToString();
							Scanner_Tooltip.SetToolTip(this.ScannerList, nTag.scanner.Name + m_strScannerType + driver);
						}
					}
					else
					{
						Scanner_Tooltip.SetToolTip(this.ScannerList, "");
					}
				}
				else
				{
					Scanner_Tooltip.SetToolTip(this.ScannerList, "");
				}
			}
			else
			{
				Scanner_Tooltip.SetToolTip(this.ScannerList, "");
			}
			m_ScannerListPrevCursorPosition = Cursor.Position;
		}

		/// <summary>
		/// Selection changes made by DisplayAll are ignored here, and DisplayAll calls DoButtons
		/// itself when it finishes.
		/// </summary>
		private void TreeViewItem_Selected(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
            if (!SuppressEvents())
            {
                DoButtons();
            }
            UnSuppressEvents();

		}
		/// <summary>
		/// Set Default and Configure Sources are enabled for scanner and File Import nodes. Restore
		/// Defaults is enabled only for scanner nodes whose native DeviceHasSources returns exactly
		/// 1. With nothing selected, all three are disabled.
		/// </summary>
		private void DoButtons()
		{
			TreeNode tn = this.ScannerList.SelectedNode;
			if (tn == null)
			{
				this.SetDefaultButton.Enabled = false;
				this.ConfigureSourcesButton.Enabled = false;
				this.RestoreDefaultsButton.Enabled = false;
				return;
			}
			DeviceListNodeTag tag = (DeviceListNodeTag)tn.Tag;
            if ((tag.typ == DeviceListNodeTag.c_scannerNode) || (tag.typ == DeviceListNodeTag.c_fileImportNode))
			{
				this.SetDefaultButton.Enabled = true;
			}
			else
			{
				this.SetDefaultButton.Enabled = false;
			}
            if ((tag.typ == DeviceListNodeTag.c_scannerNode) || (tag.typ == DeviceListNodeTag.c_fileImportNode))
			{
				this.ConfigureSourcesButton.Enabled = true;
			}
			else
			{
				this.ConfigureSourcesButton.Enabled = false;
			}
			if (tag.typ == DeviceListNodeTag.c_scannerNode)
			{
				int info = ScannerConfig_DeviceHasSources(tag.scanner.Name);
				if (info == 1)
				{
					this.RestoreDefaultsButton.Enabled = true;
				}
				else
				{
					this.RestoreDefaultsButton.Enabled = false;
				}
			}
			else
			{
				this.RestoreDefaultsButton.Enabled = false;
			}
		}
		private void TreeView_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			UpdateListItemTooltip();
		}
		private void ConfiguredCheckBox_Changed(object sender, System.EventArgs e)
		{
			FiltersChanged();
		}

		private void Dialog_Load(object sender, System.EventArgs e)
		{

		}

        /// <summary>
        /// Shows the same topic as the Help button. Handled is set so the request is not passed on
        /// to parent controls.
        /// </summary>
        private void Dlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
			ScannerConfigHelp.ShowHelp(this, c_helpTopic);
			hlpevent.Handled = true;
		}
		/// <summary>
		/// A double-click on a node behaves like the Configure Sources button, including ignoring
		/// folder nodes.
		/// </summary>
		private void List_DoubleClick(object sender, System.EventArgs e)
		{
			ConfigureSource_Click(sender, e);
		}
    }
}

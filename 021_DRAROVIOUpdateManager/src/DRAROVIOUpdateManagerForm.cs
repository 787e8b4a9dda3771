/*
 * Runs a single-instance Windows Forms dialog that asks an update web service which updates apply
 * to the installed product, lists them, downloads the chosen one and its parent updates in chunks,
 * and then launches its installer. Main may first wait for a given process to exit.
 * RunUpdateManager then reads the schedule from configuration, runs the form, and after the form
 * closes writes the next run time back. The form moves through the user steps Load, Check,
 * Download and Install in that order, and each handler hands its update to the next through the
 * m_SelectedUpdateCtl, m_DownloadedUpdateCtl, m_DownloadingUpdateCtl and m_InstallingUpdateCtl
 * fields. Downloading runs on the UI thread and pumps messages between chunks so that Cancel can
 * set m_Cancelled, and the end of an install arrives through the installer process's Exited event.
 */
using System;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Security.Principal;
using DRAROVIOUpdateManager.GaltarixUpdateServer;
using Galtarix.DRAROVIO.UpdateClient;
using Microsoft.Win32;
using KAdminView;

namespace DRAROVIOUpdateManager
{
	public class DRAROVIOUpdateManagerForm : System.Windows.Forms.Form
	{

		/// <summary>
		/// Layout gaps in pixels, used between controls and around the form's edges when Load and
		/// LayoutForUpdateInfo position controls in code.
		/// </summary>
		public const int c_FormPadding = 12;
		public const int c_ControlPadding = 12;
		/// <summary>
		/// Added to client-coordinate bottoms when setting the form's outer Height, so the title
		/// bar does not eat the last row of controls.
		/// </summary>
		public const int c_TitleBarHeight = 28;
		/// <summary>
		/// Load places the form's top edge at 1/5 of the primary screen height.
		/// </summary>
		public const int c_ScreenDivisor = 5;
		/// <summary>
		/// Subtracted from the panel width for each update control so a vertical scroll bar does
		/// not cover it.
		/// </summary>
		public const int c_ScrollBarWidth = 24;
		private const int CSIDL_COMMON_STARTUP = 0x0018;
		/// <summary>
		/// Interval text has the form "&lt;number&gt; &lt;unit&gt;" as parsed by ParseInterval. It
		/// is used when configuration has no RunInterval, and also when the stored value cannot be
		/// parsed.
		/// </summary>
		public const string c_DefaultRunInterval = "6 weeks";
		/// <summary>
		/// Used when the registry version cannot be read. It is also sent to the server and becomes
		/// part of the download directory name.
		/// </summary>
		private const string c_DefaultVersion = "4.20";
		private const string c_SchedTaskName = "GaltarixDRAROVIOCheckForUpdates";

		[System.Runtime.InteropServices.DllImport("user32.dll")]
		public static extern IntPtr SetForegroundWindow(IntPtr WndHandle);

		/// <summary>
		/// Web service proxy. ConnectToServer leaves it non-null only after a successful Ping, and
		/// CheckForUpdates and DoDownload call through it.
		/// </summary>
		private DRAROVIOUpdateManager.GaltarixUpdateServer.UpdateServer m_server = null;

		/// <summary>
		/// Computed in Load and used by LayoutForUpdateInfo to put the group box just below the
		/// button row.
		/// </summary>
		private int m_MaxBtnBottom = 0;		// Bottom of taller row of buttons

		// State while checking for updates
		private int m_NumAvailableUpdates = 0;
		/// <summary>
		/// Most recently added update control. Each new control takes it as its predecessor so the
		/// controls stack vertically. When exactly one update exists, it is the control
		/// CheckForUpdates checks automatically.
		/// </summary>
		private UpdateCtl m_LatestUpdateCtl = null;
		/// <summary>
		/// Set and cleared by UpdateSelectionChanged, and read by BtnDownload_Click.
		/// </summary>
		private UpdateCtl m_SelectedUpdateCtl = null;
		/// <summary>
		/// Set only after a successful download. BtnInstall_Click installs it, and the Closing
		/// handler warns about it if it was never installed.
		/// </summary>
		private UpdateCtl m_DownloadedUpdateCtl = null;
		/// <summary>
		/// Non-null only while DoDownload is running. BtnCancel_Click ignores clicks when it is
		/// null.
		/// </summary>
		private UpdateCtl m_DownloadingUpdateCtl = null;
		/// <summary>
		/// Carries the update from StartInstall to InstallFinished, because the Exited event does
		/// not say which update was being installed.
		/// </summary>
		private UpdateCtl m_InstallingUpdateCtl = null;

		/// <summary>
		/// Installed-updates value read from the registry at load. It is sent to the server and
		/// compared after an install to confirm that the install succeeded.
		/// </summary>
		private UpdateNumber m_InstalledNumber = null;
		/// <summary>
		/// Set by BtnCancel_Click and polled by the DoDownload loop after each chunk request.
		/// </summary>
		private bool m_Cancelled = false;
		/// <summary>
		/// Set by InstallFinished on success so that the Closing handler no longer asks about an
		/// uninstalled download.
		/// </summary>
		private bool m_Installed = false;

		// Info from KAdmin
		private string m_Locale = null;
		/// <summary>
		/// Per-version folder under the install directory. Each update downloads into a subfolder
		/// named after its Title.
		/// </summary>
		private string m_DownloadDirectory = "";
		private string m_Version = null;

		/// <summary>
		/// ParseInterval takes the first unit in this order whose text occurs in the interval
		/// string. A plural such as "weeks" still matches "week".
		/// </summary>
		private static string[] c_Units = new string[] {"minute", "hour", "day", "week", "month"};

		/// <summary>
		/// Created when the class is first used. RunUpdateManager asks it which process holds it,
		/// and Main disposes it in a finally block.
		/// </summary>
		private static KAdminView.ProcessMutex m_Mutex = new KAdminView.ProcessMutex("GaltarixDRAROVIOUpdateManager");

		/// <summary>
		/// True whenever Main received an argument. Initialization errors are then not shown, and
		/// the run only proceeds once the stored NextRunTime has passed.
		/// </summary>
		private static bool m_Scheduled = false;
		private static DateTime m_NextRunTime = DateTime.MaxValue;
		/// <summary>
		/// Loaded from configuration in RunUpdateManager and saved back after the form closes, so
		/// any value it holds at that point is persisted.
		/// </summary>
		public static string m_RunInterval = c_DefaultRunInterval;
		/// <summary>
		/// Set to true before the form runs. It decides whether Options is shown, whether the web
		/// page is launched, and whether a next run time is scheduled.
		/// </summary>
		private static bool m_HavePlusLicense = false;

		/// <summary>
		/// A button that cannot take input focus.
		/// </summary>
		private class NonSelectableButton : Button
		{
			public NonSelectableButton() : base()
			{
				// Turning off Selectable keeps the button out of the tab order and stops a click
				// from moving focus to it.
				SetStyle(ControlStyles.Selectable, false);
			}
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.GroupBox grpAvailableUpdates;
		private System.Windows.Forms.Button BtnCheck;
		private System.Windows.Forms.Button BtnClose;
		private System.Windows.Forms.Button BtnDownload;
		private System.Windows.Forms.Button BtnInstall;
		/// <summary>
		/// Scrollable host inside grpAvailableUpdates. AddUpdateCtl adds one UpdateCtl per update
		/// to it, including nested ones.
		/// </summary>
		private System.Windows.Forms.Panel UpdatePanel;
		private System.Windows.Forms.ProgressBar DownloadProgress;
		/// <summary>
		/// Borderless read-only box that UpdateSelectionChanged fills with the list of updates that
		/// Download would fetch.
		/// </summary>
		private System.Windows.Forms.TextBox textDownloadUpdate;
		private System.Windows.Forms.Button BtnOptions;
		private DRAROVIOUpdateManagerForm.NonSelectableButton BtnCancel;
		private IntPtr lib = IntPtr.Zero;

		// Needed for GetModuleHandle and FreeLibrary.
		[System.Runtime.InteropServices.DllImport("kernel32.dll")]
		private static extern IntPtr GetModuleHandle(string fileName);
		/// <summary>
		/// Used by BtnInstall_Click to unload this process's copy of a service DLL before the
		/// installer runs.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll")]
		private static extern bool FreeLibrary(IntPtr lib);

		/// <summary>
		/// Constructor.
		/// </summary>
		public DRAROVIOUpdateManagerForm()
		{
			//
			// Required for Windows Form Designer support.
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Nearly every property is read from the form's resources, so localized text, sizes and
		/// positions come from the resource file. Load and LayoutForUpdateInfo then override
		/// positions and visibility in code.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DRAROVIOUpdateManagerForm));
			this.BtnCheck = new System.Windows.Forms.Button();
			this.lblInfo = new System.Windows.Forms.Label();
			this.BtnClose = new System.Windows.Forms.Button();
			this.grpAvailableUpdates = new System.Windows.Forms.GroupBox();
			this.UpdatePanel = new System.Windows.Forms.Panel();
			this.BtnOptions = new System.Windows.Forms.Button();
			this.BtnDownload = new System.Windows.Forms.Button();
			this.BtnInstall = new System.Windows.Forms.Button();
			this.DownloadProgress = new System.Windows.Forms.ProgressBar();
			this.textDownloadUpdate = new System.Windows.Forms.TextBox();
			this.BtnCancel = new DRAROVIOUpdateManagerForm.NonSelectableButton();
			this.grpAvailableUpdates.SuspendLayout();
			this.SuspendLayout();
			// 
			// BtnCheck
			// 
			this.BtnCheck.AccessibleDescription = resources.GetString("BtnCheck.AccessibleDescription");
			this.BtnCheck.AccessibleName = resources.GetString("BtnCheck.AccessibleName");
			this.BtnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BtnCheck.Anchor")));
			this.BtnCheck.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnCheck.BackgroundImage")));
			this.BtnCheck.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BtnCheck.Dock")));
			this.BtnCheck.Enabled = ((bool)(resources.GetObject("BtnCheck.Enabled")));
			this.BtnCheck.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("BtnCheck.FlatStyle")));
			this.BtnCheck.Font = ((System.Drawing.Font)(resources.GetObject("BtnCheck.Font")));
			this.BtnCheck.Image = ((System.Drawing.Image)(resources.GetObject("BtnCheck.Image")));
			this.BtnCheck.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnCheck.ImageAlign")));
			this.BtnCheck.ImageIndex = ((int)(resources.GetObject("BtnCheck.ImageIndex")));
			this.BtnCheck.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BtnCheck.ImeMode")));
			this.BtnCheck.Location = ((System.Drawing.Point)(resources.GetObject("BtnCheck.Location")));
			this.BtnCheck.Name = "BtnCheck";
			this.BtnCheck.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BtnCheck.RightToLeft")));
			this.BtnCheck.Size = ((System.Drawing.Size)(resources.GetObject("BtnCheck.Size")));
			this.BtnCheck.TabIndex = ((int)(resources.GetObject("BtnCheck.TabIndex")));
			this.BtnCheck.Text = resources.GetString("BtnCheck.Text");
			this.BtnCheck.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnCheck.TextAlign")));
			this.BtnCheck.Visible = ((bool)(resources.GetObject("BtnCheck.Visible")));
			this.BtnCheck.Click += new System.EventHandler(this.BtnCheck_Click);
			// 
			// lblInfo
			// 
			this.lblInfo.AccessibleDescription = resources.GetString("lblInfo.AccessibleDescription");
			this.lblInfo.AccessibleName = resources.GetString("lblInfo.AccessibleName");
			this.lblInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblInfo.Anchor")));
			this.lblInfo.AutoSize = ((bool)(resources.GetObject("lblInfo.AutoSize")));
			this.lblInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblInfo.Dock")));
			this.lblInfo.Enabled = ((bool)(resources.GetObject("lblInfo.Enabled")));
			this.lblInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblInfo.Font = ((System.Drawing.Font)(resources.GetObject("lblInfo.Font")));
			this.lblInfo.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblInfo.Image = ((System.Drawing.Image)(resources.GetObject("lblInfo.Image")));
			this.lblInfo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblInfo.ImageAlign")));
			this.lblInfo.ImageIndex = ((int)(resources.GetObject("lblInfo.ImageIndex")));
			this.lblInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblInfo.ImeMode")));
			this.lblInfo.Location = ((System.Drawing.Point)(resources.GetObject("lblInfo.Location")));
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblInfo.RightToLeft")));
			this.lblInfo.Size = ((System.Drawing.Size)(resources.GetObject("lblInfo.Size")));
			this.lblInfo.TabIndex = ((int)(resources.GetObject("lblInfo.TabIndex")));
			this.lblInfo.Text = resources.GetString("lblInfo.Text");
			this.lblInfo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblInfo.TextAlign")));
			this.lblInfo.Visible = ((bool)(resources.GetObject("lblInfo.Visible")));
			// 
			// BtnClose
			// 
			this.BtnClose.AccessibleDescription = resources.GetString("BtnClose.AccessibleDescription");
			this.BtnClose.AccessibleName = resources.GetString("BtnClose.AccessibleName");
			this.BtnClose.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BtnClose.Anchor")));
			this.BtnClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnClose.BackgroundImage")));
			this.BtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnClose.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BtnClose.Dock")));
			this.BtnClose.Enabled = ((bool)(resources.GetObject("BtnClose.Enabled")));
			this.BtnClose.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("BtnClose.FlatStyle")));
			this.BtnClose.Font = ((System.Drawing.Font)(resources.GetObject("BtnClose.Font")));
			this.BtnClose.Image = ((System.Drawing.Image)(resources.GetObject("BtnClose.Image")));
			this.BtnClose.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnClose.ImageAlign")));
			this.BtnClose.ImageIndex = ((int)(resources.GetObject("BtnClose.ImageIndex")));
			this.BtnClose.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BtnClose.ImeMode")));
			this.BtnClose.Location = ((System.Drawing.Point)(resources.GetObject("BtnClose.Location")));
			this.BtnClose.Name = "BtnClose";
			this.BtnClose.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BtnClose.RightToLeft")));
			this.BtnClose.Size = ((System.Drawing.Size)(resources.GetObject("BtnClose.Size")));
			this.BtnClose.TabIndex = ((int)(resources.GetObject("BtnClose.TabIndex")));
			this.BtnClose.Text = resources.GetString("BtnClose.Text");
			this.BtnClose.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnClose.TextAlign")));
			this.BtnClose.Visible = ((bool)(resources.GetObject("BtnClose.Visible")));
			this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
			// 
			// grpAvailableUpdates
			// 
			this.grpAvailableUpdates.AccessibleDescription = resources.GetString("grpAvailableUpdates.AccessibleDescription");
			this.grpAvailableUpdates.AccessibleName = resources.GetString("grpAvailableUpdates.AccessibleName");
			this.grpAvailableUpdates.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpAvailableUpdates.Anchor")));
			this.grpAvailableUpdates.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpAvailableUpdates.BackgroundImage")));
			this.grpAvailableUpdates.Controls.Add(this.UpdatePanel);
			this.grpAvailableUpdates.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpAvailableUpdates.Dock")));
			this.grpAvailableUpdates.Enabled = ((bool)(resources.GetObject("grpAvailableUpdates.Enabled")));
			this.grpAvailableUpdates.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpAvailableUpdates.Font = ((System.Drawing.Font)(resources.GetObject("grpAvailableUpdates.Font")));
			this.grpAvailableUpdates.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpAvailableUpdates.ImeMode")));
			this.grpAvailableUpdates.Location = ((System.Drawing.Point)(resources.GetObject("grpAvailableUpdates.Location")));
			this.grpAvailableUpdates.Name = "grpAvailableUpdates";
			this.grpAvailableUpdates.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpAvailableUpdates.RightToLeft")));
			this.grpAvailableUpdates.Size = ((System.Drawing.Size)(resources.GetObject("grpAvailableUpdates.Size")));
			this.grpAvailableUpdates.TabIndex = ((int)(resources.GetObject("grpAvailableUpdates.TabIndex")));
			this.grpAvailableUpdates.TabStop = false;
			this.grpAvailableUpdates.Text = resources.GetString("grpAvailableUpdates.Text");
			this.grpAvailableUpdates.Visible = ((bool)(resources.GetObject("grpAvailableUpdates.Visible")));
			// 
			// UpdatePanel
			// 
			this.UpdatePanel.AccessibleDescription = resources.GetString("UpdatePanel.AccessibleDescription");
			this.UpdatePanel.AccessibleName = resources.GetString("UpdatePanel.AccessibleName");
			this.UpdatePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("UpdatePanel.Anchor")));
			this.UpdatePanel.AutoScroll = ((bool)(resources.GetObject("UpdatePanel.AutoScroll")));
			this.UpdatePanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("UpdatePanel.AutoScrollMargin")));
			this.UpdatePanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("UpdatePanel.AutoScrollMinSize")));
			this.UpdatePanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("UpdatePanel.BackgroundImage")));
			this.UpdatePanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("UpdatePanel.Dock")));
			this.UpdatePanel.Enabled = ((bool)(resources.GetObject("UpdatePanel.Enabled")));
			this.UpdatePanel.Font = ((System.Drawing.Font)(resources.GetObject("UpdatePanel.Font")));
			this.UpdatePanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("UpdatePanel.ImeMode")));
			this.UpdatePanel.Location = ((System.Drawing.Point)(resources.GetObject("UpdatePanel.Location")));
			this.UpdatePanel.Name = "UpdatePanel";
			this.UpdatePanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("UpdatePanel.RightToLeft")));
			this.UpdatePanel.Size = ((System.Drawing.Size)(resources.GetObject("UpdatePanel.Size")));
			this.UpdatePanel.TabIndex = ((int)(resources.GetObject("UpdatePanel.TabIndex")));
			this.UpdatePanel.Text = resources.GetString("UpdatePanel.Text");
			this.UpdatePanel.Visible = ((bool)(resources.GetObject("UpdatePanel.Visible")));
			// 
			// BtnOptions
			// 
			this.BtnOptions.AccessibleDescription = resources.GetString("BtnOptions.AccessibleDescription");
			this.BtnOptions.AccessibleName = resources.GetString("BtnOptions.AccessibleName");
			this.BtnOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BtnOptions.Anchor")));
			this.BtnOptions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnOptions.BackgroundImage")));
			this.BtnOptions.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BtnOptions.Dock")));
			this.BtnOptions.Enabled = ((bool)(resources.GetObject("BtnOptions.Enabled")));
			this.BtnOptions.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("BtnOptions.FlatStyle")));
			this.BtnOptions.Font = ((System.Drawing.Font)(resources.GetObject("BtnOptions.Font")));
			this.BtnOptions.Image = ((System.Drawing.Image)(resources.GetObject("BtnOptions.Image")));
			this.BtnOptions.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnOptions.ImageAlign")));
			this.BtnOptions.ImageIndex = ((int)(resources.GetObject("BtnOptions.ImageIndex")));
			this.BtnOptions.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BtnOptions.ImeMode")));
			this.BtnOptions.Location = ((System.Drawing.Point)(resources.GetObject("BtnOptions.Location")));
			this.BtnOptions.Name = "BtnOptions";
			this.BtnOptions.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BtnOptions.RightToLeft")));
			this.BtnOptions.Size = ((System.Drawing.Size)(resources.GetObject("BtnOptions.Size")));
			this.BtnOptions.TabIndex = ((int)(resources.GetObject("BtnOptions.TabIndex")));
			this.BtnOptions.Text = resources.GetString("BtnOptions.Text");
			this.BtnOptions.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnOptions.TextAlign")));
			this.BtnOptions.Visible = ((bool)(resources.GetObject("BtnOptions.Visible")));
			this.BtnOptions.Click += new System.EventHandler(this.BtnOptions_Click);
			// 
			// BtnDownload
			// 
			this.BtnDownload.AccessibleDescription = resources.GetString("BtnDownload.AccessibleDescription");
			this.BtnDownload.AccessibleName = resources.GetString("BtnDownload.AccessibleName");
			this.BtnDownload.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BtnDownload.Anchor")));
			this.BtnDownload.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnDownload.BackgroundImage")));
			this.BtnDownload.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BtnDownload.Dock")));
			this.BtnDownload.Enabled = ((bool)(resources.GetObject("BtnDownload.Enabled")));
			this.BtnDownload.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("BtnDownload.FlatStyle")));
			this.BtnDownload.Font = ((System.Drawing.Font)(resources.GetObject("BtnDownload.Font")));
			this.BtnDownload.Image = ((System.Drawing.Image)(resources.GetObject("BtnDownload.Image")));
			this.BtnDownload.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnDownload.ImageAlign")));
			this.BtnDownload.ImageIndex = ((int)(resources.GetObject("BtnDownload.ImageIndex")));
			this.BtnDownload.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BtnDownload.ImeMode")));
			this.BtnDownload.Location = ((System.Drawing.Point)(resources.GetObject("BtnDownload.Location")));
			this.BtnDownload.Name = "BtnDownload";
			this.BtnDownload.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BtnDownload.RightToLeft")));
			this.BtnDownload.Size = ((System.Drawing.Size)(resources.GetObject("BtnDownload.Size")));
			this.BtnDownload.TabIndex = ((int)(resources.GetObject("BtnDownload.TabIndex")));
			this.BtnDownload.Text = resources.GetString("BtnDownload.Text");
			this.BtnDownload.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnDownload.TextAlign")));
			this.BtnDownload.Visible = ((bool)(resources.GetObject("BtnDownload.Visible")));
			this.BtnDownload.Click += new System.EventHandler(this.BtnDownload_Click);
			// 
			// BtnInstall
			// 
			this.BtnInstall.AccessibleDescription = resources.GetString("BtnInstall.AccessibleDescription");
			this.BtnInstall.AccessibleName = resources.GetString("BtnInstall.AccessibleName");
			this.BtnInstall.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BtnInstall.Anchor")));
			this.BtnInstall.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnInstall.BackgroundImage")));
			this.BtnInstall.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BtnInstall.Dock")));
			this.BtnInstall.Enabled = ((bool)(resources.GetObject("BtnInstall.Enabled")));
			this.BtnInstall.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("BtnInstall.FlatStyle")));
			this.BtnInstall.Font = ((System.Drawing.Font)(resources.GetObject("BtnInstall.Font")));
			this.BtnInstall.Image = ((System.Drawing.Image)(resources.GetObject("BtnInstall.Image")));
			this.BtnInstall.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnInstall.ImageAlign")));
			this.BtnInstall.ImageIndex = ((int)(resources.GetObject("BtnInstall.ImageIndex")));
			this.BtnInstall.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BtnInstall.ImeMode")));
			this.BtnInstall.Location = ((System.Drawing.Point)(resources.GetObject("BtnInstall.Location")));
			this.BtnInstall.Name = "BtnInstall";
			this.BtnInstall.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BtnInstall.RightToLeft")));
			this.BtnInstall.Size = ((System.Drawing.Size)(resources.GetObject("BtnInstall.Size")));
			this.BtnInstall.TabIndex = ((int)(resources.GetObject("BtnInstall.TabIndex")));
			this.BtnInstall.Text = resources.GetString("BtnInstall.Text");
			this.BtnInstall.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnInstall.TextAlign")));
			this.BtnInstall.Visible = ((bool)(resources.GetObject("BtnInstall.Visible")));
			this.BtnInstall.Click += new System.EventHandler(this.BtnInstall_Click);
			// 
			// DownloadProgress
			// 
			this.DownloadProgress.AccessibleDescription = resources.GetString("DownloadProgress.AccessibleDescription");
			this.DownloadProgress.AccessibleName = resources.GetString("DownloadProgress.AccessibleName");
			this.DownloadProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("DownloadProgress.Anchor")));
			this.DownloadProgress.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("DownloadProgress.BackgroundImage")));
			this.DownloadProgress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("DownloadProgress.Dock")));
			this.DownloadProgress.Enabled = ((bool)(resources.GetObject("DownloadProgress.Enabled")));
			this.DownloadProgress.Font = ((System.Drawing.Font)(resources.GetObject("DownloadProgress.Font")));
			this.DownloadProgress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("DownloadProgress.ImeMode")));
			this.DownloadProgress.Location = ((System.Drawing.Point)(resources.GetObject("DownloadProgress.Location")));
			this.DownloadProgress.Name = "DownloadProgress";
			this.DownloadProgress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("DownloadProgress.RightToLeft")));
			this.DownloadProgress.Size = ((System.Drawing.Size)(resources.GetObject("DownloadProgress.Size")));
			this.DownloadProgress.TabIndex = ((int)(resources.GetObject("DownloadProgress.TabIndex")));
			this.DownloadProgress.Text = resources.GetString("DownloadProgress.Text");
			this.DownloadProgress.Visible = ((bool)(resources.GetObject("DownloadProgress.Visible")));
			// 
			// textDownloadUpdate
			// 
			this.textDownloadUpdate.AccessibleDescription = resources.GetString("textDownloadUpdate.AccessibleDescription");
			this.textDownloadUpdate.AccessibleName = resources.GetString("textDownloadUpdate.AccessibleName");
			this.textDownloadUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textDownloadUpdate.Anchor")));
			this.textDownloadUpdate.AutoSize = ((bool)(resources.GetObject("textDownloadUpdate.AutoSize")));
			this.textDownloadUpdate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textDownloadUpdate.BackgroundImage")));
			this.textDownloadUpdate.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textDownloadUpdate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textDownloadUpdate.Dock")));
			this.textDownloadUpdate.Enabled = ((bool)(resources.GetObject("textDownloadUpdate.Enabled")));
			this.textDownloadUpdate.Font = ((System.Drawing.Font)(resources.GetObject("textDownloadUpdate.Font")));
			this.textDownloadUpdate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textDownloadUpdate.ImeMode")));
			this.textDownloadUpdate.Location = ((System.Drawing.Point)(resources.GetObject("textDownloadUpdate.Location")));
			this.textDownloadUpdate.MaxLength = ((int)(resources.GetObject("textDownloadUpdate.MaxLength")));
			this.textDownloadUpdate.Multiline = ((bool)(resources.GetObject("textDownloadUpdate.Multiline")));
			this.textDownloadUpdate.Name = "textDownloadUpdate";
			this.textDownloadUpdate.PasswordChar = ((char)(resources.GetObject("textDownloadUpdate.PasswordChar")));
			this.textDownloadUpdate.ReadOnly = true;
			this.textDownloadUpdate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textDownloadUpdate.RightToLeft")));
			this.textDownloadUpdate.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textDownloadUpdate.ScrollBars")));
			this.textDownloadUpdate.Size = ((System.Drawing.Size)(resources.GetObject("textDownloadUpdate.Size")));
			this.textDownloadUpdate.TabIndex = ((int)(resources.GetObject("textDownloadUpdate.TabIndex")));
			this.textDownloadUpdate.Text = resources.GetString("textDownloadUpdate.Text");
			this.textDownloadUpdate.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textDownloadUpdate.TextAlign")));
			this.textDownloadUpdate.Visible = ((bool)(resources.GetObject("textDownloadUpdate.Visible")));
			this.textDownloadUpdate.WordWrap = ((bool)(resources.GetObject("textDownloadUpdate.WordWrap")));
			// 
			// BtnCancel
			// 
			this.BtnCancel.AccessibleDescription = resources.GetString("BtnCancel.AccessibleDescription");
			this.BtnCancel.AccessibleName = resources.GetString("BtnCancel.AccessibleName");
			this.BtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BtnCancel.Anchor")));
			this.BtnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnCancel.BackgroundImage")));
			this.BtnCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BtnCancel.Dock")));
			this.BtnCancel.Enabled = ((bool)(resources.GetObject("BtnCancel.Enabled")));
			this.BtnCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("BtnCancel.FlatStyle")));
			this.BtnCancel.Font = ((System.Drawing.Font)(resources.GetObject("BtnCancel.Font")));
			this.BtnCancel.Image = ((System.Drawing.Image)(resources.GetObject("BtnCancel.Image")));
			this.BtnCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnCancel.ImageAlign")));
			this.BtnCancel.ImageIndex = ((int)(resources.GetObject("BtnCancel.ImageIndex")));
			this.BtnCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BtnCancel.ImeMode")));
			this.BtnCancel.Location = ((System.Drawing.Point)(resources.GetObject("BtnCancel.Location")));
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BtnCancel.RightToLeft")));
			this.BtnCancel.Size = ((System.Drawing.Size)(resources.GetObject("BtnCancel.Size")));
			this.BtnCancel.TabIndex = ((int)(resources.GetObject("BtnCancel.TabIndex")));
			this.BtnCancel.Text = resources.GetString("BtnCancel.Text");
			this.BtnCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnCancel.TextAlign")));
			this.BtnCancel.Visible = ((bool)(resources.GetObject("BtnCancel.Visible")));
			this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
			// 
			// DRAROVIOUpdateManagerForm
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.BtnClose;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.BtnCancel);
			this.Controls.Add(this.textDownloadUpdate);
			this.Controls.Add(this.BtnInstall);
			this.Controls.Add(this.BtnDownload);
			this.Controls.Add(this.BtnClose);
			this.Controls.Add(this.BtnCheck);
			this.Controls.Add(this.grpAvailableUpdates);
			this.Controls.Add(this.BtnOptions);
			this.Controls.Add(this.DownloadProgress);
			this.Controls.Add(this.lblInfo);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "DRAROVIOUpdateManagerForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Closing += new System.ComponentModel.CancelEventHandler(this.DRAROVIOUpdateManagerForm_Closing);
			this.Load += new System.EventHandler(this.DRAROVIOUpdateManagerForm_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DRAROVIOUpdateManagerForm_HelpRequested);
			this.Activated += new System.EventHandler(this.DRAROVIOUpdateManagerForm_Activated);
			this.grpAvailableUpdates.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Main entry point for application.
		/// </summary>
		/// <param name="args">If there is one arg, it is the process id of a running Condor process whose
		/// exit we are to wait for. (This is from an old command line arg, scheduledpid. Scheduled
		/// mode now means m_RunInterval != "never", and applies also to the specific case of the arg,
		/// OptionsPID, specifying the option dialog. But the arg still existing, it works because OptionsPID
		/// is a process Id that exists.)</param>
		[STAThread]
		static void Main(string[] args)
		{
			// Must come before any form is created for visual styles to take effect.
			Application.EnableVisualStyles();

			// Only the first argument is used, and any further arguments are ignored.
			string pidString = (args.Length > 0) ? args[0] : null;

			m_Scheduled = false;

			if (pidString != null)
			{
				m_Scheduled = true;	// Means we are working non-optional.

				int pid = 0;
				try
				{
					// A non-numeric argument shows the parse error and ends the program before any
					// update work starts.
					pid = Int32.Parse(pidString);
				}
				catch (Exception e)
				{
					MessageBox.Show(e.Message);
					return;
				}

				Process condorProcess = null;
				try
				{
					// GetProcessById throws when no process has that id. The catch then returns,
					// so a launch whose target process has already exited does nothing at all.
					condorProcess = Process.GetProcessById(pid);
					if (condorProcess == null)
					{
						// We can only wait for a process to end if it exists.
						return;
					}
				}
				catch
				{
					// This means the process doesn't exist, so just return.
					return;
				}

				// Wait on Condor's exit.
				condorProcess.WaitForExit();
				// Mono returns from WaitForExit at once for a process that it did not start.
				while (!condorProcess.HasExited)
				{
					Thread.Sleep(500);
				}
			}

			// m_Mutex was created globally at the top of the class.

			try
			{
				// The finally block releases the mutex even when RunUpdateManager returns early or
				// throws.
				RunUpdateManager();
			}
			finally
			{
				if (m_Mutex != null)
				{
					m_Mutex.Dispose();
					m_Mutex = null;
				}
			}
		}

		/// <summary>
		/// Makes sure only one instance runs, then initializes resources, configuration and logging
		/// and installs the global exception handlers. In scheduled mode it returns unless the
		/// stored run time has passed, then runs the form modally. After the form closes, it
		/// computes and saves the next run time.
		/// </summary>
		private static void RunUpdateManager()
		{
			// See if a copy of DRAROVIO Update Manager is running.
			// If that copy has a window, bring it forward.
			Process p = m_Mutex.GetHoldingProcess();
			// Another process holds the mutex. If that process has a window it is brought forward
			// and this instance quits; if no window is found, this instance carries on.
			if (p != null)
			{
				IntPtr WndHandle = Utility.FindWindow(p);
				if (WndHandle != (IntPtr) 0)
				{
					SetForegroundWindow(WndHandle);

					// Return since we're already being run.
					return;
				}

				// OK, proceed as this wasn't an update manager.
			}

			// Load the localized string resources.
			StringResourceManager.Initialize();

			// Load configuration.
			Configuration.Initialize();

			// Load the EventLogger responsible for logging exceptions, warnings and information.
			try
			{
				// A logger failure is shown only in interactive mode, and the run continues either
				// way.
				EventLogger.Initialize();
			}
			catch (Exception e)
			{
				if (m_Scheduled == false)
					MessageBox.Show(e.Message);
			}
	
			// Registered only after string resources and the logger exist, because
			// ProcessException uses both.
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(DRAROVIOUpdateManager_UnhandledException);
			Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(DRAROVIOUpdateManager_ThreadException);

			// A null default means that a missing setting falls back to c_DefaultRunInterval.
			m_RunInterval = Configuration.GetSetting("Schedule", "RunInterval", null);
			if (m_RunInterval == null)
			{
				m_RunInterval = c_DefaultRunInterval;
			}

			if (m_Scheduled == true)
			{
				// Launched from scheduler - check now if time is up. (Scheduled here means "non-optional", and is
				// kind of meaningless now.)
				string NextRunTimeStr = Configuration.GetSetting("Schedule", "NextRunTime", null);
				if (NextRunTimeStr == null)
				{
					EventLogger.logException("No scheduled runtime");
					return;
				}
				// Parsed with the current culture, which matches how the value is written with
				// ToString() at the end of this method. A missing value is logged and ends the
				// run.
				DateTime NextRunTime = DateTime.Parse(NextRunTimeStr);
				// For example, a NextRunTime six weeks after the last run makes every scheduled
				// launch before then exit silently.
				if (DateTime.Now < NextRunTime)
				{
					return;
				}
			}

			// Assume we do have a Plus license.
			KAdminServices.GetLicenseLevel();		// Update the local product level
			// The result of the license call is not used, and the flag is forced to true.
			m_HavePlusLicense = true;

			// Run an instance of this form.
			Application.Run(new DRAROVIOUpdateManagerForm());

			if (m_HavePlusLicense)
			{
				// Measured from the moment the form closes, not from when the run started.
				m_NextRunTime = GetNextRunTime(m_RunInterval);
			}
			else
			{
				m_NextRunTime = DateTime.MaxValue;
			}

			Configuration.SaveSetting("Schedule", "RunInterval", m_RunInterval);
			// DateTime.MaxValue is saved when there is no license or the interval is "never",
			// which effectively means no scheduled run.
			Configuration.SaveSetting("Schedule", "NextRunTime", m_NextRunTime.ToString());
			return;
		}

		/// <summary>
		/// Turns an interval string into an absolute time measured from now. For example, "6 weeks"
		/// parses to num 6 and unit "week", which gives now plus 42 days. "never" gives
		/// DateTime.MaxValue, and text that cannot be parsed falls back to c_DefaultRunInterval.
		/// </summary>
		private static DateTime GetNextRunTime(string runInterval)
		{
			EventLogger.log("GetNextRunTime: Entry");
			try
			{
				if (runInterval == "never")
				{
					return DateTime.MaxValue;
				}

				DateTime OldRunTime = DateTime.Now;
				DateTime NewRunTime = OldRunTime;
				int num = -1;
				string unit = "";
				if (!ParseInterval(runInterval, out num, out unit))
				{
					// Handle a bad registry value
					if (!ParseInterval(c_DefaultRunInterval, out num, out unit))
					{
						return DateTime.MaxValue;
					}
				}

				// Minutes are handled by a separate if. None of the later branches matches
				// "minute", so the value set here is kept.
				if (unit == "minute")
				{
					NewRunTime = OldRunTime.AddMinutes(num);
				}

				if (unit == "hour")
				{
					NewRunTime = OldRunTime.AddHours(num);
				}
				else if (unit == "day")
				{
					NewRunTime = OldRunTime.AddDays(num);
				}
				else if (unit == "week")
				{
					NewRunTime = OldRunTime.AddDays(num * 7);
				}
				else if (unit == "month")
				{
					NewRunTime = OldRunTime.AddMonths(num);
				}

				return NewRunTime;
			}
			finally
			{
				EventLogger.log("GetNextRunTime: Exit");
			}
		}

		/// <summary>
		/// Finds the first unit from c_Units that occurs in the string and parses everything before
		/// it as the count. For "6 weeks", IndexOf("week") is 2, so "6 " is parsed, and Int32.Parse
		/// accepts the trailing space, giving 6. The method returns false when no unit is present,
		/// when the prefix is not an integer (as in "every 2 days"), or when the count is negative.
		/// A count of 0 is accepted.
		/// </summary>
		public static bool ParseInterval(string interval, out int num, out string unit)
		{
			int i = -1;
			num = 0;
			unit = "";
			foreach (string s in c_Units)
			{
				i = interval.IndexOf(s);
				if (i >= 0)
				{
					unit = s;
					break;
				}
			}
			if (unit == "")
			{
				return false;
			}
			string numString = interval.Substring(0, i);
			try
			{
				num = Int32.Parse(numString);
			}
			catch
			{
				return false;
			}
			if (num < 0)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Handler for exceptions that escape any thread. It passes the runtime's IsTerminating
		/// flag on to ProcessException.
		/// </summary>
		private static void DRAROVIOUpdateManager_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			Exception ex = e.ExceptionObject as Exception;
			ProcessException(ex, e.IsTerminating);
		}

		private static void DRAROVIOUpdateManager_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			Exception ex = e.Exception;
			// No such flag in ThreadException args, so just assume it's not a terminating exception.
			ProcessException(ex, false);
		}

		/// <summary>
		/// Logs the exception and shows it in an error box. This also happens in scheduled mode,
		/// and the box waits for the user.
		/// </summary>
		private static void ProcessException(Exception ex, bool bIsTerminating)
		{
			DRAROVIOUpdateManager_Exception drarovioEx = null;
			string ErrorMessage = "";
			string DebugMessage = "";			

			if (ex != null)
			{
				// We can extract a lot of information...
				if (ex.GetType() == typeof(DRAROVIOUpdateManager_Exception))
				{
					// Exact type comparison, so subclasses of this exception type fall through to
					// the generic branch and show Message instead of MessageUnformatted.
					drarovioEx = (DRAROVIOUpdateManager_Exception)ex;

					Errors Error = drarovioEx.Error;
					ErrorMessage = drarovioEx.MessageUnformatted;
				}
				else
				{
					ErrorMessage = ex.Message;
				}
				DebugMessage = "\n\nDebug Information:\n\n";
				DebugMessage += ex.ToString();
				EventLogger.logException(ex);
			}
			else
			{
				// We can extract very little information...
				ErrorMessage = String.Format(StringResourceManager.getString("Error.Exception.NonCLS"));
				EventLogger.logException(ErrorMessage);
			}

			string strErrorCaption = StringResourceManager.getString("Info.DRAROVIOUpdateManager.GlobalName");
			if (bIsTerminating == true)
			{
				// Adds a localized line telling the user that the process is about to end.
				ErrorMessage = ErrorMessage + "\n" + StringResourceManager.getString("Error.Exception.Terminating") + "\n";
			}
			MessageBox.Show(ErrorMessage, strErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}



		/// <summary>
		/// Reads the product version and locale, subscribes to update-control selection events, and
		/// lays out the first screen in code. That screen has the info label and the Options, Check
		/// and Close buttons, sized and centred from the controls' resource sizes. It then records
		/// the download directory in the registry and reads the installed update number.
		/// </summary>
		private void DRAROVIOUpdateManagerForm_Load(object sender, System.EventArgs e)
		{
			try 
			{
				EventLogger.log("FormLoad: Entry");
				this.SuspendLayout();

				m_Version = GetVersionNumber();
				if (m_Version == null)
				{
					// If can't get version number, just use default.
					MessageBox.Show(this, String.Format(StringResourceManager.getString("Error.DRAROVIOUpdateManager.BadVersion"), c_DefaultVersion), 
						StringResourceManager.getString("Info.DRAROVIOUpdateManager.ErrorCaption"));
					m_Version = c_DefaultVersion;
				}

				m_Locale = CultureInfo.CurrentUICulture.Name;

				// The event is static, so a selection change in any UpdateCtl calls
				// UpdateSelectionChanged on this form.
				UpdateCtl.UpdateSelectEvent += new UpdateCtl.UpdateSelectEventHandler(this.UpdateSelectionChanged);

				this.lblInfo.Top = c_ControlPadding;
				this.BtnCheck.Top = this.lblInfo.Top + this.lblInfo.Height + c_ControlPadding;
				this.BtnOptions.Top = this.BtnCheck.Top;
				this.BtnClose.Top = this.BtnCheck.Top;
				this.BtnDownload.Top = this.BtnCheck.Top;
				this.BtnInstall.Top = this.BtnCheck.Top;
				this.BtnCancel.Top = this.BtnCheck.Top;
				// The tallest of the six buttons, so that m_MaxBtnBottom clears whichever button
				// is shown in the row.
				int maxBtnHeight = Math.Max(Math.Max(Math.Max(this.BtnOptions.Height, this.BtnClose.Height), Math.Max(this.BtnCheck.Height, this.BtnCancel.Height)), Math.Max(this.BtnDownload.Height, this.BtnInstall.Height));
				m_MaxBtnBottom = this.BtnCheck.Top + maxBtnHeight;
											 
				// The form is as wide as the label plus padding, or as wide as the Options, Check
				// and Close row, whichever is larger. For example, a 300-pixel label and 75-pixel
				// buttons give max(24+300, 24+75+12+75+12+12+75) = max(324, 285) = 324.
				this.Width = Math.Max(2 * c_ControlPadding + this.lblInfo.Width, 
					2 * c_ControlPadding + this.BtnOptions.Width + c_ControlPadding + this.BtnCheck.Width + c_ControlPadding + c_ControlPadding + this.BtnClose.Width);
				this.lblInfo.Left = c_ControlPadding;
				this.BtnClose.Left = this.Width - c_ControlPadding - this.BtnClose.Width;
				this.BtnCheck.Left = this.BtnClose.Left - c_ControlPadding - this.BtnCheck.Width;
				this.BtnOptions.Left = c_ControlPadding;

				// The button row starts one padding below the label, so the client height is the
				// label bottom plus padding, the tallest button and a final padding.
				this.Height = c_TitleBarHeight + this.lblInfo.Bottom + c_ControlPadding + maxBtnHeight + c_ControlPadding;
				// Top sits one fifth of the way down the primary screen, and the form is centred
				// horizontally.
				this.Top = Screen.PrimaryScreen.Bounds.Height / c_ScreenDivisor;
				this.Left = Screen.PrimaryScreen.Bounds.Width / 2 - this.Width / 2;

				this.grpAvailableUpdates.Visible = false;
				this.BtnDownload.Visible = false;
				this.BtnCancel.Visible = false;
				this.BtnInstall.Visible = false;
				this.textDownloadUpdate.Visible = false;
				this.DownloadProgress.Visible = false;

				this.lblInfo.Text = StringResourceManager.getString("Info.DRAROVIOUpdateManager.Information");
				this.lblInfo.Visible = true;
				this.BtnCheck.Visible = true;
				// Always true here, because RunUpdateManager sets the flag before it starts the
				// form.
				this.BtnOptions.Visible = m_HavePlusLicense;
				this.BtnClose.Visible = true;

				// Only installed updates are under INSTALLDIR\Updates
				m_DownloadDirectory = KAdminServices.GetInstallDirectory() + "\\Updates\\" + "DRAROVIO " + m_Version;

				EventLogger.log("DownloadDirectory is " + m_DownloadDirectory);

				// Writes the directory to the product's registry key. It is skipped when that key
				// does not exist.
				SetUpdatesDir(m_DownloadDirectory);
				// Read before any check, because CheckForUpdates sends this number to the server.
				m_InstalledNumber = GetInstalledUpdateNumber();

				m_DownloadedUpdateCtl = null;
				m_DownloadingUpdateCtl = null;
				m_Installed = false;
				m_Cancelled = false;
				m_LatestUpdateCtl = null;
				m_server = null;

				this.Text = StringResourceManager.getString("Info.DRAROVIOUpdateManager.Caption");
			}
			finally
			{
				this.ResumeLayout(true);
				EventLogger.log("FormLoad:Exit");
			}
		}

		/// <summary>
		/// Reads the product's registry Version value and keeps characters 1 to 4. For example,
		/// "V4.20_B123" becomes "4.20". A value shorter than 5 characters, a value not starting
		/// with 'V', a missing value, or any exception (including a missing key) returns null, and
		/// Load then uses c_DefaultVersion.
		/// </summary>
		private string GetVersionNumber()
		{
			string version = null;
			try
			{
				EventLogger.log("GetVersionNumber: Enter");
				RegistryKey regKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Galtarix\\Condor");
				version = (string)regKey.GetValue("Version");
				regKey.Close();
				if (version != null && version.Length >= 5 && version[0] == 'V')
				{
					// Registry value "Version" is Vn.nn_Bbbb. Extract n.nn
					version = version.Substring(1, 4);
				}
				else
				{
					version = null;
				}
			}
			catch (Exception ex)
			{
				EventLogger.logException(ex);
				version = null;
			}
			finally
			{
				EventLogger.log("GetVersionNumber: Exit");
			}
			return version;
		}

		private void DRAROVIOUpdateManagerForm_Activated(object sender, System.EventArgs e)
		{
			// Each time the form is activated it is pushed to the foreground.
			SetForegroundWindow(Handle);
		}

		/// <summary>
		/// Switches the form to the update list layout, connects to the server and asks it for
		/// updates. If connecting or checking fails, it may open the product web page and then ends
		/// the application. On success the form stays open for the user to pick an update.
		/// </summary>
		private void BtnCheck_Click(object sender, System.EventArgs e)
		{
			try 
			{
				EventLogger.log("BtnCheck_Click: Entry");

				this.Text = StringResourceManager.getString("Info.DRAROVIOUpdateManager.CheckingForUpdates");
				LayoutForUpdateInfo();

				this.Cursor = Cursors.WaitCursor;
				ConnectToServer();
				if (m_server != null && CheckForUpdates())
				{
					this.Text = StringResourceManager.getString("Info.DRAROVIOUpdateManager.AvailableUpdates");
					// Only a run without a Plus license and with nothing found opens the web page.
					// Otherwise the form stays open.
					if (m_NumAvailableUpdates == 0 && !m_HavePlusLicense)
					{
						// Launch the web site we checked.
						ShowWebPage();
					}
					// else leave open
				}
				else
				{
					// failed to connect or check for updates
					// Launch the web site we would have checked
					if (!m_HavePlusLicense)
					{
						ShowWebPage();
					}

					// User must first be able to dismiss error dialog. In the background, scheduled case nobody to do that.
					Application.Exit();
				}
			}
			finally
			{
				this.Cursor = Cursors.Default;
				EventLogger.log("BtnCheck_Click: Exit");
			}
		}

		/// <summary>
		/// Opens the fixed update web page through the shell, which hands the address to the
		/// default browser.
		/// </summary>
		private void ShowWebPage()
		{
			Process p = new Process();
			p.StartInfo.UseShellExecute = true;	
			p.StartInfo.FileName = "http://www.vendor.example/products/virtualrescan/update.asp";
			p.StartInfo.RedirectStandardOutput = false;
			p.Start();
		}

		/// <summary>
		/// Hides Check and Options, grows the form to show the update group box under the button
		/// row, and places the disabled Download button left of Close with the description text box
		/// to its left.
		/// </summary>
		private void LayoutForUpdateInfo()
		{
			try
			{
				this.SuspendLayout();
				EventLogger.log("LayoutForUpdateInfo: Entry");
				this.BtnCheck.Visible = false;
				this.BtnOptions.Visible = false;

				this.Text = StringResourceManager.getString("Info.DRAROVIOUpdateManager.CheckingForUpdates");
				this.lblInfo.Text = StringResourceManager.getString("Info.DRAROVIOUpdateManager.CheckingPleaseWait");

				// The group box starts half a form padding below the tallest button.
				this.grpAvailableUpdates.Top = m_MaxBtnBottom + c_FormPadding / 2;
				this.Height = c_TitleBarHeight + this.grpAvailableUpdates.Top + this.grpAvailableUpdates.Height + c_ControlPadding;
				this.grpAvailableUpdates.Left = c_ControlPadding;
				this.grpAvailableUpdates.Width = this.Width - c_ControlPadding - this.grpAvailableUpdates.Left;

				this.BtnDownload.Left = this.BtnClose.Left - c_ControlPadding - this.BtnDownload.Width;
				// Centres the text box vertically on the Download button and stretches it from the
				// left padding to one padding before that button.
				this.textDownloadUpdate.Top = this.BtnDownload.Top + this.BtnDownload.Height / 2 - this.textDownloadUpdate.Height / 2;
				this.textDownloadUpdate.Left = c_ControlPadding;
				this.textDownloadUpdate.Width = this.BtnDownload.Left - c_ControlPadding - c_ControlPadding;

				this.BtnClose.Visible = true;
				this.BtnClose.Focus();
				this.BtnDownload.Visible = true;
				// Stays disabled until UpdateSelectionChanged reports a checked update.
				this.BtnDownload.Enabled = false;
				this.grpAvailableUpdates.Visible = true;
			}
			finally
			{
				this.ResumeLayout(true);
				EventLogger.log("LayoutForUpdateInfo: Exit");
			}
		}

		/// <summary>
		/// Sends product, version, installed update number, locale, license level and environment
		/// details to the server and adds a control for each returned update. It then sets the info
		/// text for one update, several updates, none, or an error. It returns false on a server
		/// error or an exception, after showing a message box, and true otherwise.
		/// </summary>
		private bool CheckForUpdates()
		{
			try
			{
				EventLogger.log("CheckForUpdates: Entry");
				LicenseLevel level = KAdminServices.GetProductLevel();
				// A present dongle overrides the licensed product level with the professional
				// level.
				if (KAdminServices.HaveDongle())
				{
					level = LicenseLevel.LEVEL_PROFESSIONAL;
				}

				UpdateDescriptor[] updates;
				string ErrorMessage;
				UpdateError err = m_server.FindUpdates_4_1("VirtualReScan",
					"",
					m_Version,
					m_InstalledNumber.ToString(),
					m_Locale,
					KAdminServices.GetBuild(),
					KAdminServices.GetOEMName(),
					KAdminServices.GetScannerID(),
					KAdminServices.GetAscentVersion(),
					KAdminServices.GetAscentServicePack(),
					System.Environment.OSVersion.ToString(),
					KAdminServices.GetWinVersion(),
					level.ToString(),
					KAdminServices.GetUpgradeLevel().ToString(),
					out updates,
					out ErrorMessage);
				// Controls are added only for an OK reply with a non-empty list. An OK reply with
				// nothing in it falls through to the no-updates text below.
				if (err == UpdateError.OK && updates.Length > 0)
				{
					EventLogger.log(updates.Length.ToString() + " Updates Returned");
					this.SuspendLayout();
					try
					{
						AddUpdateCtls(updates, null);
					}
					finally
					{
						this.ResumeLayout();
					}
				}

				// The count includes nested updates, because AddUpdateCtl counts each control it
				// adds at any depth.
				if (m_NumAvailableUpdates > 0)
				{
					EventLogger.log("NumAvailableUpdates = " + m_NumAvailableUpdates.ToString());
					if (m_NumAvailableUpdates == 1)
					{
						this.lblInfo.Text = StringResourceManager.getString("Info.DRAROVIOUpdateManager.UpdateAvailable");
						// With a single update it is checked at once, which saves the user a click
						// before Download.
						m_LatestUpdateCtl.Checked = true;
					}
					else
					{
						this.lblInfo.Text = StringResourceManager.getString("Info.DRAROVIOUpdateManager.UpdatesAvailable");
					}
				}
				else if (err == UpdateError.OK)
				{
					EventLogger.log("No available updates.");
					if (m_HavePlusLicense)
					{
						// A zero-length installed number means no update has been installed yet,
						// which selects a different message than "no newer updates".
						if (m_InstalledNumber.Length == 0)
						{
							this.lblInfo.Text = StringResourceManager.getString("Info.DRAROVIOUpdateManager.NoUpdatesAvailable");
						}
						else
						{
							this.lblInfo.Text = StringResourceManager.getString("Info.DRAROVIOUpdateManager.NoNewUpdatesAvailable");
						}
					}
					else
					{
						this.lblInfo.Text = StringResourceManager.getString("Info.DRAROVIOUpdateManager.NoCriticalUpdates");
					}
				}
				else
				{
					EventLogger.log("Error occurred");
					EventLogger.log(err.ToString() + " : " + ErrorMessage);
					string errMsg = String.Format(StringResourceManager.getString("Error.DRAROVIOUpdateManager.ErrorDuringUpdateCheck"), err.ToString(), ErrorMessage);
					MessageBox.Show(this, errMsg, StringResourceManager.getString("Info.DRAROVIOUpdateManager.ErrorCaption"));
					// Returning false makes BtnCheck_Click end the application.
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				EventLogger.logException(ex);
				MessageBox.Show(this, StringResourceManager.getString("Error.DRAROVIOUpdateManager.CannotDownloadFromServer") + "\n" + ex.Message,
					StringResourceManager.getString("Info.DRAROVIOUpdateManager.ErrorCaption"));

				return false;
			}
			finally
			{
				EventLogger.log("CheckForUpdates: Exit");
			}
		}

		/// <summary>
		/// Adds controls depth first, so each update's nested updates appear directly below it. For
		/// example, A containing B, followed by C, lays out as A, B, C.
		/// </summary>
		private void AddUpdateCtls(UpdateDescriptor[] updates, UpdateCtl parentUpdateCtl)
		{
			foreach (UpdateDescriptor update in updates)
			{
				AddUpdateCtl(update, parentUpdateCtl);
			}
		}

		/// <summary>
		/// Creates the control, links it after m_LatestUpdateCtl, and stacks it half a padding from
		/// the top or one padding below the previous control's bottom. It then adds the control's
		/// own nested updates with this control as their parent.
		/// </summary>
		private UpdateCtl AddUpdateCtl(UpdateDescriptor update, UpdateCtl parentUpdateCtl)
		{
			EventLogger.log("AddUpdate: Entry");
			try 
			{
				UpdateCtl updateCtl = new UpdateCtl(update, parentUpdateCtl, m_LatestUpdateCtl, m_Version);
				m_LatestUpdateCtl = updateCtl;
				++m_NumAvailableUpdates;

				EventLogger.log("updateNumber = " + updateCtl.StrNumber);
				this.UpdatePanel.Controls.Add(updateCtl);
				if (updateCtl.PreviousCtl == null)
				{
					updateCtl.Top = c_ControlPadding / 2;
				}
				else
				{
					updateCtl.Top = updateCtl.PreviousCtl.Bottom + c_ControlPadding;
				}
				updateCtl.Left = 0;
				// Panel width minus the scroll bar allowance, so that a long list can scroll
				// without covering the controls.
				updateCtl.SetWidth(this.UpdatePanel.Width - c_ScrollBarWidth);
				updateCtl.FinishSetup();      // Need another control known before deciding whether our Title is active

				AddUpdateCtls(update.Updates, updateCtl);

				return updateCtl;
			}
			finally
			{
				EventLogger.log("AddUpdate: Exit");
			}
		}

		/// <summary>
		/// Tries the secure address from configuration first and then the plain one, each with a
		/// built-in default. The first server that answers Ping is kept in m_server. After each
		/// failure the error is logged, the proxy is disposed, and the next address is tried. If
		/// none answers, a message shows the last error and m_server is left null.
		/// </summary>
		private void ConnectToServer()
		{
			EventLogger.log("ConnectToServer: Entry");
			string ErrorMessage = "";
			string[] servers = new string[2] {
				Configuration.GetSetting("UpdateServer", "SecureUrl", "https://updates.vendor.example/drarovio/UpdateServer.asmx"), 
				Configuration.GetSetting("UpdateServer", "Url", "http://updates.vendor.example/drarovio/UpdateServer.asmx")
			};

			try
			{
				foreach (string strServer in servers)
				{
					try
					{
						m_server = new DRAROVIOUpdateManager.GaltarixUpdateServer.UpdateServer(strServer);
						if (m_server == null)
						{
							// If that failed, skip the ping.
							if (strServer == servers[servers.Length - 1])
							{
								// We've run out of choices.
								break;
							}
							else
							{
								// Keep trying...
								continue;
							}
						}
						EventLogger.log("Pinging Server");
						m_server.Ping();
						// Leaving the loop here skips the dispose below, so the proxy that
						// answered stays in m_server.
						break;
					}
					catch (Exception ex)
					{
						EventLogger.logException(ex);
						ErrorMessage = ex.Message;
					}
					
					if (m_server != null)
					{
						m_server.Dispose();
					}
					m_server = null;
				}

				if (m_server == null)
				{
					MessageBox.Show(this, StringResourceManager.getString("Error.DRAROVIOUpdateManager.CannotContactServer")
						+ "\n" + ErrorMessage,
						StringResourceManager.getString("Info.DRAROVIOUpdateManager.ErrorCaption"));
				}
			}
			finally
			{
				EventLogger.log("ConnectToServer: Exit");
			}
		}

		/// <summary>
		/// Called for every selection change in an update control. A check enables Download,
		/// remembers the control and shows which updates would be downloaded. An uncheck clears the
		/// selection and hides that text.
		/// </summary>
		private void UpdateSelectionChanged(UpdateCtl updateCtl, bool isChecked)
		{
			this.BtnDownload.Enabled = isChecked;
			if (isChecked)
			{
				this.BtnDownload.Focus();
				m_SelectedUpdateCtl = updateCtl;
				// DownloadUpdates() supplies the list shown, so the text names every update that
				// Download will fetch for this selection.
				this.textDownloadUpdate.Text = StringResourceManager.getString("Info.DRAROVIOUpdateManager.DownloadUpdate") + " " + UpdateCtl.UpdateListText(updateCtl.DownloadUpdates());
				this.textDownloadUpdate.Visible = true;
			}
			else
			{
				this.BtnClose.Focus();
				m_SelectedUpdateCtl = null;
				this.textDownloadUpdate.Visible = false;
			}
		}

		/// <summary>
		/// Result of a download: OK, Failed after a reported error, or Cancelled by the user.
		/// </summary>
		private enum eDownloadStatus
		{
			OK,
			Failed,
			Cancelled
		};

		/// <summary>
		/// Requires administrator rights and a selected update. It then swaps Download for Cancel
		/// and a progress bar and downloads the selection and its parents synchronously. On success
		/// it shows Install and a done message; on failure or cancel it restores the earlier texts
		/// and Download. Any exception that reaches this handler is shown and ends the application.
		/// </summary>
		private void BtnDownload_Click(object sender, System.EventArgs e)
		{
			try 
			{
				EventLogger.log("BtnDownload_Click: Entry");

				// must be an administrator
				WindowsPrincipal p = new WindowsPrincipal(WindowsIdentity.GetCurrent());
				if (!p.IsInRole(WindowsBuiltInRole.Administrator))
				{
					MessageBox.Show(this, StringResourceManager.getString("Error.DRAROVIOUpdateManager.NotAdministrator"),
						StringResourceManager.getString("Info.DRAROVIOUpdateManager.ErrorCaption"));
					return;
				}

				UpdateCtl updateCtl = m_SelectedUpdateCtl;
				if (updateCtl == null)
				{
					MessageBox.Show(this, StringResourceManager.getString("Info.DRAROVIOUpdateManager.NoUpdateSelected"),
						StringResourceManager.getString("Info.DRAROVIOUpdateManager.ErrorCaption"));
					return;
				}

				EventLogger.log("Downloading update " + updateCtl.Title);
				
				// save controls that will need to be restored
				string savedFormText = this.Text;
				string savedInfoText = this.lblInfo.Text;

				this.Text = StringResourceManager.getString("Info.DRAROVIOUpdateManager.DownloadingUpdate");
				this.grpAvailableUpdates.Enabled = false;
				this.textDownloadUpdate.Visible = false;
				this.BtnDownload.Visible = false;
				this.BtnClose.Enabled = false;
				// Cancel takes Download's place left of Close, and the progress bar fills the rest
				// of that row at the same height.
				this.BtnCancel.Left = this.BtnClose.Left - c_ControlPadding - this.BtnCancel.Width;
				this.BtnCancel.Visible = true;
				this.BtnCancel.Enabled = true;
				this.DownloadProgress.Left = c_ControlPadding;
				this.DownloadProgress.Top = this.BtnCancel.Top;
				this.DownloadProgress.Width = this.BtnCancel.Left - c_ControlPadding - this.DownloadProgress.Left;
				this.DownloadProgress.Height = this.BtnCancel.Height;
				this.DownloadProgress.Value = 0;	// forces progress control to repaint
				this.DownloadProgress.Visible = true;

				// Runs on the UI thread. DoDownload pumps messages between chunks, so the form
				// repaints and Cancel can be clicked.
				eDownloadStatus status = DownloadUpdateAndParents(updateCtl);

				this.DownloadProgress.Visible = false;
				this.BtnCancel.Visible = false;
				this.BtnClose.Enabled = true;
				
				if (status == eDownloadStatus.OK)
				{
					m_DownloadedUpdateCtl = updateCtl;

					// Move the Install button into position
					this.BtnInstall.Left = this.BtnClose.Left - c_ControlPadding - this.BtnClose.Width;
					this.BtnInstall.Visible = true;
					this.BtnInstall.Focus();
					this.Text = StringResourceManager.getString("Info.DRAROVIOUpdateManager.UpdatesDownloaded");
					this.lblInfo.Text = String.Format(StringResourceManager.getString("Info.DRAROVIOUpdateManager.DownloadDone"),
						updateCtl.Title, updateCtl.DownloadDirectory);
				}
				else
				{
					// Restore controls
					this.grpAvailableUpdates.Enabled = true;
					this.BtnDownload.Visible = true;
					this.BtnDownload.Focus();
					this.Text = savedFormText;
					this.lblInfo.Text = savedInfoText;
				}
			}
			catch (Exception ex)
			{
				EventLogger.logException(ex);
				MessageBox.Show(this, String.Format(StringResourceManager.getString("Error.DRAROVIOUpdateManager.ErrorDownloadingUpdate"),
					ex.Message), StringResourceManager.getString("Info.DRAROVIOUpdateManager.ErrorCaption"));
				
				Application.Exit();
			}
			finally
			{
				EventLogger.log("BtnDownload_Click: Exit");
			}
		}

		/// <summary>
		/// Downloads the update if it is not already marked Downloaded, then recurses up the
		/// ParentCtl chain and stops at the first result that is not OK. For example, choosing B
		/// inside A fetches B and then A. On an IOException the user may retry; Cancel rethrows the
		/// exception to BtnDownload_Click, which ends the application.
		/// </summary>
		private DRAROVIOUpdateManagerForm.eDownloadStatus DownloadUpdateAndParents(UpdateCtl updateCtl)
		{
			eDownloadStatus status = eDownloadStatus.OK;
			if (!updateCtl.Downloaded)
			{
				bool bTryAgain;
				do
				{
					bTryAgain = false;
					try
					{
						status = DownloadUpdate(updateCtl);
					}
					catch (IOException ex)
					{
						EventLogger.logException(ex);
						if (MessageBox.Show(this,
								String.Format(StringResourceManager.getString("Error.DRAROVIOUpdateManager.ErrorDownloadingUpdateRetry"), ex.Message),
								StringResourceManager.getString("Info.DRAROVIOUpdateManager.ErrorCaption"),
								MessageBoxButtons.RetryCancel) == DialogResult.Retry)
						{
							bTryAgain = true;
						}
						else
						{
							throw ex;
						}
					}
				} while (bTryAgain);
			}
			if ((status == eDownloadStatus.OK) && (updateCtl.ParentCtl != null))
			{
				status = DownloadUpdateAndParents(updateCtl.ParentCtl);
			}
			return status;
		}

		/// <summary>
		/// Prepares the update's own folder and its description file, then downloads the installer
		/// executable into it. An existing executable whose length equals the descriptor's Size
		/// lets the user keep it. Any other existing folder is deleted and recreated. The folder is
		/// removed again if the download is not OK or throws.
		/// </summary>
		private DRAROVIOUpdateManagerForm.eDownloadStatus DownloadUpdate(UpdateCtl updateCtl)
		{
			this.lblInfo.Text = String.Format(StringResourceManager.getString("Info.DRAROVIOUpdateManager.DownloadingHelp"), updateCtl.Title);

			string updateDir = this.m_DownloadDirectory + "\\" + updateCtl.Title;	// also UpdateCtl arg of FilesChanged
			updateCtl.DownloadDirectory = updateDir;
			string exeFile = updateCtl.Title + ".exe";
			string exeFilePath = updateDir + "\\" + exeFile;

			if (File.Exists(exeFilePath))
			{
				bool bValidCheckFile = false;
				FileStream exeFileStream = null;
				try
				{
					exeFileStream = new FileStream(exeFilePath, FileMode.Open, FileAccess.Read);
					// A matching length is the only test for a previous complete download. A
					// shorter file, or one that cannot be opened, is overwritten without asking.
					if (exeFileStream.Length == updateCtl.UpdateDesc.Size)
					{
						bValidCheckFile = true;
					}
				}
				catch (Exception )
				{
					// do nothing, just write over it
				}
				finally
				{
					if (exeFileStream != null)
					{
						exeFileStream.Close();
					}
				}

				if (bValidCheckFile)
				{
					if (MessageBox.Show(this, String.Format(StringResourceManager.getString("Info.DRAROVIOUpdateManager.PreviouslyDownloaded"), 
						updateCtl.Title), "", MessageBoxButtons.YesNo) == DialogResult.No)
					{
						// No keeps the earlier file and reports OK without downloading again.
						return eDownloadStatus.OK;
					}
				}
			}

			if (Directory.Exists(updateDir))
			{
				// Deleting the whole folder keeps stale files from an earlier attempt out of the
				// new download.
				Directory.Delete(updateDir, true);
			}
			Directory.CreateDirectory(updateDir);

			eDownloadStatus status;
			try
			{
				CreateDescriptionFile(updateCtl, updateDir);

				status = DoDownload(updateCtl, exeFilePath);
				if (status != eDownloadStatus.OK)
				{
					Directory.Delete(updateDir, true);
				}
			}
			catch (Exception exc)
			{
				Directory.Delete(updateDir, true);
				throw exc;
			}
			return status;
		}


		/// <summary>
		/// Requests 65536-byte chunks by byte offset until the descriptor's Size has arrived,
		/// appending each chunk to the file and moving the progress bar. Each chunk gets up to 2
		/// attempts, and exceptions from the call are turned into UnexpectedException. The loop
		/// ends early on cancel, on a remaining error, or when a read returns no bytes. A size
		/// mismatch at the end is reported as a failure.
		/// </summary>
		private eDownloadStatus DoDownload(UpdateCtl updateCtl, string exeFilePath)
		{
			EventLogger.log("DoDownload Entry " + updateCtl.Title);
			eDownloadStatus status = eDownloadStatus.OK;
			string strMessage = null;
			try 
			{
				EventLogger.log("Creating file " + exeFilePath);
				FileStream exeFileStream = new FileStream(exeFilePath, FileMode.Create, FileAccess.Write, FileShare.Read);

				long totalSize = updateCtl.UpdateDesc.Size;
				long bytesSoFar = 0;
				int read;
				byte[] chunk;

				DRAROVIOUpdateManager.GaltarixUpdateServer.UpdateError err = DRAROVIOUpdateManager.GaltarixUpdateServer.UpdateError.OK;

				int min = this.DownloadProgress.Minimum;
				int max = this.DownloadProgress.Maximum;
				this.m_DownloadingUpdateCtl = updateCtl;
				this.m_Cancelled = false;
				while (bytesSoFar < totalSize)
				{
					EventLogger.log("Getting chunk of data ...");
					// Two attempts per chunk. A success or a cancel ends the retries early.
					int countLeft = 2;
					do
					{
						read = 0;
						chunk = null;
						strMessage = null;
						try
						{
							err = m_server.GetUpdateChunk_4_1( "VirtualReScan",
								"", m_Version, m_Locale, updateCtl.StrNumber, bytesSoFar,
								65536, out read, out chunk, out strMessage);
						}
						catch (Exception ex)
						{
							EventLogger.logException(ex);
							err = DRAROVIOUpdateManager.GaltarixUpdateServer.UpdateError.UnexpectedException;
							strMessage = ex.Message;
						}
						// Processes pending UI messages so that a Cancel click can set m_Cancelled
						// between requests.
						Application.DoEvents();
						if (m_Cancelled || err == DRAROVIOUpdateManager.GaltarixUpdateServer.UpdateError.OK)
						{
							break;
						}
						--countLeft;
					} while (countLeft > 0);

					if (m_Cancelled || err != DRAROVIOUpdateManager.GaltarixUpdateServer.UpdateError.OK || (read <= 0))
					{
						// Stopped for reason 
						break;
					}

					bytesSoFar += read;
					exeFileStream.Write(chunk, 0, read);

					// The multiplication is done in long because bytesSoFar is long. For example,
					// min 0, max 100, totalSize 1,000,000 and bytesSoFar 262,144 give 26. Math.Min
					// caps the value at max.
					this.DownloadProgress.Value = Math.Min((int)(min + (max - min)*bytesSoFar/totalSize), max );
				}
				exeFileStream.Close();
				this.m_DownloadingUpdateCtl = null;
				if (m_Cancelled)
				{
					status = eDownloadStatus.Cancelled;
				}
				else if (err != DRAROVIOUpdateManager.GaltarixUpdateServer.UpdateError.OK)
				{
					// With no server text, the update title is used, so the error box always names
					// something.
					if (strMessage == null || strMessage == "")
					{
						strMessage = updateCtl.Title;
					}
					strMessage = err.ToString() + "-" + strMessage;
					MessageBox.Show(this, String.Format(StringResourceManager.getString("Error.DRAROVIOUpdateManager.ErrorDownloadingUpdate"), strMessage),
						StringResourceManager.getString("Info.DRAROVIOUpdateManager.ErrorCaption"));
					status = eDownloadStatus.Failed;
				}
				else if (bytesSoFar != totalSize)
				{
					strMessage = StringResourceManager.getString("Error.DRAROVIOUpdateManager.DownloadSizeIncorrect");
					EventLogger.logException("Download failure: " + strMessage);
					MessageBox.Show(this, String.Format(StringResourceManager.getString("Error.DRAROVIOUpdateManager.ErrorDownloadingUpdate"), strMessage),
						StringResourceManager.getString("Info.DRAROVIOUpdateManager.ErrorCaption"));
					status = eDownloadStatus.Failed;
				}
				if (status == eDownloadStatus.OK)
				{
					this.DownloadProgress.Value = max;
					// Marks the update as fetched, so DownloadUpdateAndParents skips it if it is
					// needed again.
					updateCtl.Downloaded = true;
				}
				return status;
			}
			finally
			{
				this.m_DownloadingUpdateCtl = null;
				EventLogger.log("DoDownload Exit " + updateCtl.Title);
			}
		}

		/// <summary>
		/// Writes a text file next to the executable with install instructions, the title and
		/// description, any required earlier updates, and the title and description of each
		/// included update. An existing file is deleted first.
		/// </summary>
		private void CreateDescriptionFile(UpdateCtl updateCtl, string updateDir)
		{
			string crlf = Environment.NewLine;
			string descFile = "Description of " + updateCtl.Title + ".txt";
			string descPath = updateDir + "\\" + descFile;
			EventLogger.log("Creating file " + descPath);

			string txt = 
				String.Format(StringResourceManager.getString("Info.DRAROVIOUpdateManager.ToInstall"), "\"" + updateCtl.Title + ".exe\"") + crlf +
				crlf +
				updateCtl.Title + ":" + crlf +
				updateCtl.Description + crlf;

			// Walks ever shorter prefixes of the update number by removing one suffix at a time.
			// Each prefix whose last part (IntSuffix) is non-zero is listed as a required update.
			UpdateNumber updateNumber = updateCtl.Number.PopSuffix();
			ArrayList aReqUpdList = new ArrayList(4);

			while (updateNumber.Length > 0)
			{
				if (updateNumber.IntSuffix() != 0)
				{
					aReqUpdList.Add(updateNumber.ToString());
				}
				updateNumber = updateNumber.PopSuffix();
			}
			if (aReqUpdList.Count > 0)
			{
				txt = txt + crlf +
					"(" +
					StringResourceManager.getString("Info.DRAROVIOUpdateManager.RequiresUpdate") + " ";
				string[] reqUpdList = (string[])aReqUpdList.ToArray(typeof(string));
				txt = txt + UpdateCtl.ListText(reqUpdList) +
					")" + crlf;
			}

			// An empty IncludesText means there is no included-updates section.
			if (updateCtl.IncludesText != "")
			{
				txt = txt + crlf + updateCtl.IncludesText + crlf;
				foreach (UpdateCtl u in updateCtl.IncludedUpdates())
				{
					txt = txt + crlf +
						u.Title + ":" + crlf +
						u.Description + crlf;
				}
			}

			if (File.Exists(descPath))
			{
				File.Delete(descPath);
			}
			StreamWriter descFileStream = new StreamWriter(new FileStream(descPath, FileMode.Create, FileAccess.Write, FileShare.Read));
			descFileStream.Write(txt);
			descFileStream.Close();
		}

		/// <summary>
		/// Acts only while a download is running and has not already been cancelled. After the user
		/// confirms, it sets m_Cancelled and disables itself. DoDownload notices the flag once its
		/// current chunk request returns.
		/// </summary>
		private void BtnCancel_Click(object sender, System.EventArgs e)
		{
			try 
			{
				EventLogger.log("BtnCancel_Click Entry");

				if (this.m_DownloadingUpdateCtl != null && !this.m_Cancelled)
				{
					if (MessageBox.Show(this, String.Format(StringResourceManager.getString("Info.DRAROVIOUpdateManager.WantToCancel"), this.m_DownloadingUpdateCtl.Title),
														StringResourceManager.getString("Info.DRAROVIOUpdateManager.Caption"),
							MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						EventLogger.log("Download cancelled");
						this.m_Cancelled = true;
						this.BtnCancel.Enabled = false;
					}
				}
			}
			finally
			{
				EventLogger.log("BtnCancel_Click Exit");
			}

		}

		/// <summary>
		/// Waits until the product's files are free, then frees this process's service DLL and
		/// starts the installer of the downloaded update. Completion is handled later in
		/// InstallFinished. If the installer cannot start, the application ends.
		/// </summary>
		private void BtnInstall_Click(object sender, System.EventArgs e)
		{
			try 
			{
				EventLogger.log("BtnInstallClick: Entry");
				// True means the user gave up while a product file was still in use, so nothing is
				// installed.
				if (CheckDRAROVIORunning())
				{
					return;
				}

				this.Text = StringResourceManager.getString("Info.DRAROVIOUpdateManager.InstallingUpdate");
				
				UpdateCtl updateCtl = m_DownloadedUpdateCtl;
				// display text
				this.lblInfo.Text = String.Format(StringResourceManager.getString("Info.DRAROVIOUpdateManager.InstallingUpdateTitle"), updateCtl.Title);
				this.BtnInstall.Enabled = false;
				this.BtnClose.Enabled = false;
				// NOTE: During install, the InstallModule should load its copy of kadminsvcs, and we should
				// free ours. Otherwise the merge module will hang with a file in use
				IntPtr lib = GetModuleHandle("KAdminServices.dll");
				FreeLibrary(lib);
				// StartInstall returns as soon as the installer has started. The wait cursor and
				// the disabled buttons stay as they are until InstallFinished runs.
				if (StartInstall(updateCtl))
				{						// don't allow updates while install in progress
					this.Cursor = Cursors.WaitCursor;
				}
				else
				{
					Application.Exit();
				}
			}
			finally
			{
				EventLogger.log("BtnInstallClick: Exit");
			}
		}

		/// <summary>
		/// Rebuilds the executable path from the update's DownloadDirectory and Title and starts it
		/// with event raising on. SynchronizingObject makes Exited run InstallFinished on this
		/// form's UI thread. A missing file or a start error shows a message and ends the
		/// application, and the method then returns false.
		/// </summary>
		private bool StartInstall(UpdateCtl updateCtl)
		{
			try 
			{
				EventLogger.log("StartInstall Entry " + updateCtl.Title);
				this.m_InstallingUpdateCtl = updateCtl;
				string exeFilePath = updateCtl.DownloadDirectory + "\\" + updateCtl.Title + ".exe";

				if (File.Exists(exeFilePath))
				{
					EventLogger.log("Launching install from " + exeFilePath);
					Process p = new Process();
					p.StartInfo.RedirectStandardOutput = false;
					p.StartInfo.FileName = exeFilePath;
					p.StartInfo.UseShellExecute = false;
					p.EnableRaisingEvents = true;
					p.SynchronizingObject = this;
					p.Exited += new System.EventHandler(this.InstallFinished);
					p.Start();

					return true;
				}

				EventLogger.logException("File " + exeFilePath + " does not exist");
				MessageBox.Show(this, string.Format(StringResourceManager.getString("Error.DRAROVIOUpdateManager.InstallFileNotFound"), exeFilePath),
					StringResourceManager.getString("Info.DRAROVIOUpdateManager.ErrorCaption"));
				Application.Exit();
			}
			catch (Exception ex)
			{
				EventLogger.logException(ex);
				MessageBox.Show(this, String.Format(StringResourceManager.getString("Error.DRAROVIOUpdateManager.ErrorInstallingUpdate"), ex.Message),
					StringResourceManager.getString("Info.DRAROVIOUpdateManager.ErrorCaption"));
				Application.Exit();
			}
			finally
			{
				EventLogger.log("StartInstall Exit " + updateCtl.Title);
			}
			return false;
		}

		/// <summary>
		/// Success is judged by re-reading the installed update number from the registry and
		/// comparing it with this update's Number. A match sets m_Installed, reports success and
		/// ends the application. Any other value reports an error and re-enables Install and Close
		/// so the user can retry or leave.
		/// </summary>
		private void InstallFinished(object sender, System.EventArgs e)
		{
			UpdateCtl updateCtl = m_InstallingUpdateCtl;
			m_InstallingUpdateCtl = null;

			try 
			{
				EventLogger.log("InstallFinished Enter: " + updateCtl.Title);
				this.Cursor = Cursors.Default;
				Process ourProcess = Process.GetCurrentProcess();
				SetForegroundWindow(Utility.FindWindow(ourProcess));
				if (GetInstalledUpdateNumber() == updateCtl.Number)
				{
					m_Installed = true;
					MessageBox.Show(this, String.Format(StringResourceManager.getString("Info.DRAROVIOUpdateManager.InstallationDone"), updateCtl.Title),
						StringResourceManager.getString("Info.DRAROVIOUpdateManager.Caption"));
					Application.Exit();
				}
				else
				{
					MessageBox.Show(this, String.Format(StringResourceManager.getString("Error.DRAROVIOUpdateManager.InstallError"), updateCtl.Title),
						StringResourceManager.getString("Info.DRAROVIOUpdateManager.ErrorCaption"));
					this.BtnInstall.Enabled = true;
					this.BtnClose.Enabled = true;
					this.BtnClose.Focus();
				}
			}
			finally
			{
				EventLogger.log("InstallFinished Exit: " + updateCtl.Title);
			}
		}

		/// <summary>
		/// Returns an UpdateNumber built from the registry "updates" value. A missing key or value
		/// gives an UpdateNumber built from an empty string.
		/// </summary>
		private UpdateNumber GetInstalledUpdateNumber()
		{
			string str = "";
			try 
			{
				EventLogger.log("GetInstalledUpdateNumber: Entry");
				RegistryKey regKey = Registry.LocalMachine.OpenSubKey("Software\\Galtarix\\Condor");
				if (regKey != null)
				{
					object val = regKey.GetValue("updates");
					if (val != null)
					{
						str = (string)val;
					}
					// Closed, so that the next read sees what the installer wrote (Mono keeps an
					// open key's values).
					regKey.Close();
				}
				return new UpdateNumber(str);
			}
			finally
			{
				EventLogger.log("InstalledUpdate returned is " + str.ToString());
				EventLogger.log("GetInstalledUpdateNumber: Exit");
			}
		}

		/// <summary>
		/// Opens the product key writable and stores the path. Nothing is written if the key is
		/// missing.
		/// </summary>
		private void SetUpdatesDir(string dirPath)
		{
			RegistryKey regKey = Registry.LocalMachine.OpenSubKey("Software\\Galtarix\\Condor", true);
			if (regKey != null)
			{
				regKey.SetValue("UpdatesDir", dirPath);
				regKey.Close();
			}
		}

		/// <summary>
		/// Probes a product DLL in the install's bin folder by opening it for read and write, and
		/// treats an IOException as the product still running. Retry waits 500 ms and probes again.
		/// Cancel returns true, and a successful open returns false.
		/// </summary>
		private bool CheckDRAROVIORunning()
		{
			FileStream check;
			DialogResult result = 0;
			try 
			{
				EventLogger.log("CheckDRAROVIORunning: Entry");
				string filePath = KAdminServices.GetInstallDirectory() + "\\bin\\IPL310.dll";
				do
				{
					try
					{
						check = new FileStream(filePath, FileMode.Open, FileAccess.ReadWrite);
						check.Close();
						return false;
					}
					catch (IOException )
					{
						result = MessageBox.Show(this, StringResourceManager.getString("Error.DRAROVIOUpdateManager.DRAROVIORunning"),
							StringResourceManager.getString("Info.DRAROVIOUpdateManager.ErrorCaption"), MessageBoxButtons.RetryCancel);
						if (result == DialogResult.Retry)
						{
							Thread.Sleep(500);
						}
					}
				
				} while (result == DialogResult.Retry);
				return true;
			}
			finally
			{
				EventLogger.log("CheckDRAROVIORunning: Exit");
			}
		}

		private void BtnOptions_Click(object sender, System.EventArgs e)
		{
			EventLogger.log("Options button clicked");

			Options optionsForm = new Options();
			// Modal, so the main form waits until the options dialog closes.
			optionsForm.ShowDialog();
		}

		private void BtnClose_Click(object sender, System.EventArgs e)
		{
			EventLogger.log("Close button clicked");
			Close();
		}

		private void DRAROVIOUpdateManagerForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try 
			{
				EventLogger.log("DRAROVIOUpdateManagerForm_Closing: Entry");
				
				// Closing after a download that was never installed asks for confirmation. Any
				// answer other than Yes keeps the form open.
				if (m_DownloadedUpdateCtl != null && !m_Installed)
				{
					if (MessageBox.Show(this, String.Format(StringResourceManager.getString("Info.DRAROVIOUpdateManager.NotInstalled"),
						m_DownloadedUpdateCtl.DownloadDirectory),
						StringResourceManager.getString("Info.DRAROVIOUpdateManager.Caption"), MessageBoxButtons.YesNo) != DialogResult.Yes)
					{
						e.Cancel = true;
					}
				}
			}
			finally
			{
				EventLogger.log("DRAROVIOUpdateManagerForm_Closing: Exit");
			}
		}

		private void DRAROVIOUpdateManagerForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			KHelp.ShowHelp(this, KHelp.HELP_TOPIC_UpdateManagerHelp);
			// Marking the event handled stops the default help processing after the product help
			// topic is shown.
			hlpevent.Handled = true;
		}
	}
}

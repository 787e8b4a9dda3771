/*
 * A WinForms panel that shows and edits blank-page detection settings held in a
 * CONDORCENTRALLib.ICondorAll object: whether detection is on, whether blank pages are deleted or
 * only flagged, a 0–100 content sensitivity and an ignore-holes option. Initialize stores the
 * settings object and GetSettings copies the server values into the controls, with two guard flags
 * switched off so that these programmatic changes are not treated as user edits. User edits update
 * the private fields and call StartTimer, which asks the parent VRSUIForm to start a delayed
 * update. TimerExpired, which handles the DelayedUpdateTimer tick, calls OnSetSettings. That
 * method moves onto the UI thread and writes every setting back before calling Apply. Initialize
 * must run before anything is loaded or sent, and after Terminate the read and write paths do
 * nothing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace VRSUI
{
    public class BlankPage : DRAROVIOUserControl
    {
        #region Constructs
        /// <summary>
        /// Lets OnSetSettings pass itself to Control.Invoke so that the write runs on the thread
        /// that owns the controls.
        /// </summary>
        public delegate void SetSettingsDelegate();

        /// <summary>
        /// Converts between the 0–100 UI scale and the server threshold. 100 becomes 100 × 2.55 =
        /// 255 on save, and a server value of 128 becomes 128 / 2.55 + 0.5 ≈ 50.7, which truncates
        /// to 50 on load.
        /// </summary>
        const double c_ContentSensitivityAdjustmentFactor = 2.55;
        /// <summary>
        /// Pixel margin at each end of the slider, used by ContentSensitivitySlider_MouseUp to turn
        /// a click position into a value.
        /// </summary>
        const int c_TrackerOffset = 14;

        private System.Windows.Forms.GroupBox grpBlankPage;
        private System.Windows.Forms.TrackBar ContentSensitivitySlider;
        private System.Windows.Forms.Label lblContentSensitivity;
        private System.Windows.Forms.Label lblHigh;
        private System.Windows.Forms.NumericUpDown ContentSensitivityCounter;
        private System.Windows.Forms.Label lblLow;
        private System.Windows.Forms.Timer DelayedUpdateTimer;
        private System.Windows.Forms.Timer ForcedUpdateTimer;
        private System.Windows.Forms.Label lblBlankPageDetermination;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox chkIgnoreHolesEnable;
        private System.Windows.Forms.CheckBox chkEnableDetection;
        private System.Windows.Forms.CheckBox chkDeleteBlankPages;

        /// <summary>
        /// Null before Initialize and after Terminate; GetSettings, SetSettings and IsBlank each
        /// check for null before using it.
        /// </summary>
        CONDORCENTRALLib.ICondorAll m_CondorSettings = null;

        bool m_EnableBlankPageDetection = false;
        /// <summary>
        /// Set by TimerExpired just before a write and cleared by SetSettings, so ticks that arrive
        /// while a write is running are skipped.
        /// </summary>
        bool m_RescanInProgress = false;
        bool m_DeleteBlankPages = false;

        /// <summary>
        /// While false, the checkbox, slider and counter handlers ignore changes; GetSettings turns
        /// it off while it fills the controls.
        /// </summary>
        VRSUIBoolean m_RespondToUIChanges = new VRSUIBoolean();
        /// <summary>
        /// While false, edits start no timer and SetSettings writes nothing to the server.
        /// </summary>
        VRSUIBoolean m_SendChangesToServer = new VRSUIBoolean();
        
        /// <summary>
        /// Holds the UI-scale value (0–100) that SetSettings scales and sends; it stays at 50 until
        /// GetSettings loads a server value.
        /// </summary>
        int m_ContentSensitivity = 50;

        /// <summary>
        /// Bound to OnSetSettings in the constructor.
        /// </summary>
        public SetSettingsDelegate m_SetSettingsDelegate = null;

        public BlankPage()
        {
            InitializeComponent();

            // Keeps the timer from ticking until an edit has actually been made.
            DelayedUpdateTimer.Enabled = false;
            m_SetSettingsDelegate = new SetSettingsDelegate(OnSetSettings);
        }

        /// <summary>
        /// The components container owns both timers, so disposing it also disposes them.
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

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BlankPage));
			this.grpBlankPage = new System.Windows.Forms.GroupBox();
			this.chkDeleteBlankPages = new System.Windows.Forms.CheckBox();
			this.chkIgnoreHolesEnable = new System.Windows.Forms.CheckBox();
			this.ContentSensitivitySlider = new System.Windows.Forms.TrackBar();
			this.chkEnableDetection = new System.Windows.Forms.CheckBox();
			this.lblContentSensitivity = new System.Windows.Forms.Label();
			this.lblHigh = new System.Windows.Forms.Label();
			this.ContentSensitivityCounter = new System.Windows.Forms.NumericUpDown();
			this.lblLow = new System.Windows.Forms.Label();
			this.lblBlankPageDetermination = new System.Windows.Forms.Label();
			this.DelayedUpdateTimer = new System.Windows.Forms.Timer(this.components);
			this.ForcedUpdateTimer = new System.Windows.Forms.Timer(this.components);
			this.grpBlankPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ContentSensitivitySlider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ContentSensitivityCounter)).BeginInit();
			this.SuspendLayout();
			// 
			// grpBlankPage
			// 
			this.grpBlankPage.AccessibleDescription = ((string)(resources.GetObject("grpBlankPage.AccessibleDescription")));
			this.grpBlankPage.AccessibleName = ((string)(resources.GetObject("grpBlankPage.AccessibleName")));
			this.grpBlankPage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpBlankPage.Anchor")));
			this.grpBlankPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpBlankPage.BackgroundImage")));
			this.grpBlankPage.Controls.Add(this.chkDeleteBlankPages);
			this.grpBlankPage.Controls.Add(this.chkIgnoreHolesEnable);
			this.grpBlankPage.Controls.Add(this.ContentSensitivitySlider);
			this.grpBlankPage.Controls.Add(this.chkEnableDetection);
			this.grpBlankPage.Controls.Add(this.lblContentSensitivity);
			this.grpBlankPage.Controls.Add(this.lblHigh);
			this.grpBlankPage.Controls.Add(this.ContentSensitivityCounter);
			this.grpBlankPage.Controls.Add(this.lblLow);
			this.grpBlankPage.Controls.Add(this.lblBlankPageDetermination);
			this.grpBlankPage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpBlankPage.Dock")));
			this.grpBlankPage.Enabled = ((bool)(resources.GetObject("grpBlankPage.Enabled")));
			this.grpBlankPage.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpBlankPage.Font = ((System.Drawing.Font)(resources.GetObject("grpBlankPage.Font")));
			this.grpBlankPage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpBlankPage.ImeMode")));
			this.grpBlankPage.Location = ((System.Drawing.Point)(resources.GetObject("grpBlankPage.Location")));
			this.grpBlankPage.Name = "grpBlankPage";
			this.grpBlankPage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpBlankPage.RightToLeft")));
			this.grpBlankPage.Size = ((System.Drawing.Size)(resources.GetObject("grpBlankPage.Size")));
			this.grpBlankPage.TabIndex = ((int)(resources.GetObject("grpBlankPage.TabIndex")));
			this.grpBlankPage.TabStop = false;
			this.grpBlankPage.Text = resources.GetString("grpBlankPage.Text");
			this.grpBlankPage.Visible = ((bool)(resources.GetObject("grpBlankPage.Visible")));
			// 
			// chkDeleteBlankPages
			// 
			this.chkDeleteBlankPages.AccessibleDescription = ((string)(resources.GetObject("chkDeleteBlankPages.AccessibleDescription")));
			this.chkDeleteBlankPages.AccessibleName = ((string)(resources.GetObject("chkDeleteBlankPages.AccessibleName")));
			this.chkDeleteBlankPages.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkDeleteBlankPages.Anchor")));
			this.chkDeleteBlankPages.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkDeleteBlankPages.Appearance")));
			this.chkDeleteBlankPages.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkDeleteBlankPages.BackgroundImage")));
			this.chkDeleteBlankPages.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDeleteBlankPages.CheckAlign")));
			this.chkDeleteBlankPages.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkDeleteBlankPages.Dock")));
			this.chkDeleteBlankPages.Enabled = ((bool)(resources.GetObject("chkDeleteBlankPages.Enabled")));
			this.chkDeleteBlankPages.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkDeleteBlankPages.FlatStyle")));
			this.chkDeleteBlankPages.Font = ((System.Drawing.Font)(resources.GetObject("chkDeleteBlankPages.Font")));
			this.chkDeleteBlankPages.Image = ((System.Drawing.Image)(resources.GetObject("chkDeleteBlankPages.Image")));
			this.chkDeleteBlankPages.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDeleteBlankPages.ImageAlign")));
			this.chkDeleteBlankPages.ImageIndex = ((int)(resources.GetObject("chkDeleteBlankPages.ImageIndex")));
			this.chkDeleteBlankPages.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkDeleteBlankPages.ImeMode")));
			this.chkDeleteBlankPages.Location = ((System.Drawing.Point)(resources.GetObject("chkDeleteBlankPages.Location")));
			this.chkDeleteBlankPages.Name = "chkDeleteBlankPages";
			this.chkDeleteBlankPages.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkDeleteBlankPages.RightToLeft")));
			this.chkDeleteBlankPages.Size = ((System.Drawing.Size)(resources.GetObject("chkDeleteBlankPages.Size")));
			this.chkDeleteBlankPages.TabIndex = ((int)(resources.GetObject("chkDeleteBlankPages.TabIndex")));
			this.chkDeleteBlankPages.Text = resources.GetString("chkDeleteBlankPages.Text");
			this.chkDeleteBlankPages.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDeleteBlankPages.TextAlign")));
			this.chkDeleteBlankPages.Visible = ((bool)(resources.GetObject("chkDeleteBlankPages.Visible")));
			this.chkDeleteBlankPages.CheckedChanged += new System.EventHandler(this.chkDeleteBlankPages_CheckedChanged);
			// 
			// chkIgnoreHolesEnable
			// 
			this.chkIgnoreHolesEnable.AccessibleDescription = ((string)(resources.GetObject("chkIgnoreHolesEnable.AccessibleDescription")));
			this.chkIgnoreHolesEnable.AccessibleName = ((string)(resources.GetObject("chkIgnoreHolesEnable.AccessibleName")));
			this.chkIgnoreHolesEnable.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkIgnoreHolesEnable.Anchor")));
			this.chkIgnoreHolesEnable.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkIgnoreHolesEnable.Appearance")));
			this.chkIgnoreHolesEnable.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIgnoreHolesEnable.BackgroundImage")));
			this.chkIgnoreHolesEnable.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkIgnoreHolesEnable.CheckAlign")));
			this.chkIgnoreHolesEnable.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkIgnoreHolesEnable.Dock")));
			this.chkIgnoreHolesEnable.Enabled = ((bool)(resources.GetObject("chkIgnoreHolesEnable.Enabled")));
			this.chkIgnoreHolesEnable.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkIgnoreHolesEnable.FlatStyle")));
			this.chkIgnoreHolesEnable.Font = ((System.Drawing.Font)(resources.GetObject("chkIgnoreHolesEnable.Font")));
			this.chkIgnoreHolesEnable.Image = ((System.Drawing.Image)(resources.GetObject("chkIgnoreHolesEnable.Image")));
			this.chkIgnoreHolesEnable.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkIgnoreHolesEnable.ImageAlign")));
			this.chkIgnoreHolesEnable.ImageIndex = ((int)(resources.GetObject("chkIgnoreHolesEnable.ImageIndex")));
			this.chkIgnoreHolesEnable.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkIgnoreHolesEnable.ImeMode")));
			this.chkIgnoreHolesEnable.Location = ((System.Drawing.Point)(resources.GetObject("chkIgnoreHolesEnable.Location")));
			this.chkIgnoreHolesEnable.Name = "chkIgnoreHolesEnable";
			this.chkIgnoreHolesEnable.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkIgnoreHolesEnable.RightToLeft")));
			this.chkIgnoreHolesEnable.Size = ((System.Drawing.Size)(resources.GetObject("chkIgnoreHolesEnable.Size")));
			this.chkIgnoreHolesEnable.TabIndex = ((int)(resources.GetObject("chkIgnoreHolesEnable.TabIndex")));
			this.chkIgnoreHolesEnable.Text = resources.GetString("chkIgnoreHolesEnable.Text");
			this.chkIgnoreHolesEnable.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkIgnoreHolesEnable.TextAlign")));
			this.chkIgnoreHolesEnable.Visible = ((bool)(resources.GetObject("chkIgnoreHolesEnable.Visible")));
			this.chkIgnoreHolesEnable.CheckedChanged += new System.EventHandler(this.chkIgnoreHolesEnable_CheckedChanged);
			// 
			// ContentSensitivitySlider
			// 
			this.ContentSensitivitySlider.AccessibleDescription = ((string)(resources.GetObject("ContentSensitivitySlider.AccessibleDescription")));
			this.ContentSensitivitySlider.AccessibleName = ((string)(resources.GetObject("ContentSensitivitySlider.AccessibleName")));
			this.ContentSensitivitySlider.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ContentSensitivitySlider.Anchor")));
			this.ContentSensitivitySlider.AutoSize = false;
			this.ContentSensitivitySlider.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ContentSensitivitySlider.BackgroundImage")));
			this.ContentSensitivitySlider.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ContentSensitivitySlider.Dock")));
			this.ContentSensitivitySlider.Enabled = ((bool)(resources.GetObject("ContentSensitivitySlider.Enabled")));
			this.ContentSensitivitySlider.Font = ((System.Drawing.Font)(resources.GetObject("ContentSensitivitySlider.Font")));
			this.ContentSensitivitySlider.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ContentSensitivitySlider.ImeMode")));
			this.ContentSensitivitySlider.LargeChange = 0;
			this.ContentSensitivitySlider.Location = ((System.Drawing.Point)(resources.GetObject("ContentSensitivitySlider.Location")));
			this.ContentSensitivitySlider.Maximum = 100;
			this.ContentSensitivitySlider.Name = "ContentSensitivitySlider";
			this.ContentSensitivitySlider.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("ContentSensitivitySlider.Orientation")));
			this.ContentSensitivitySlider.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ContentSensitivitySlider.RightToLeft")));
			this.ContentSensitivitySlider.Size = ((System.Drawing.Size)(resources.GetObject("ContentSensitivitySlider.Size")));
			this.ContentSensitivitySlider.TabIndex = ((int)(resources.GetObject("ContentSensitivitySlider.TabIndex")));
			this.ContentSensitivitySlider.Text = resources.GetString("ContentSensitivitySlider.Text");
			this.ContentSensitivitySlider.TickFrequency = 10;
			this.ContentSensitivitySlider.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.ContentSensitivitySlider.Visible = ((bool)(resources.GetObject("ContentSensitivitySlider.Visible")));
			this.ContentSensitivitySlider.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ContentSensitivitySlider_MouseUp);
			this.ContentSensitivitySlider.ValueChanged += new System.EventHandler(this.ContentSensitivitySlider_ValueChanged);
			// 
			// chkEnableDetection
			// 
			this.chkEnableDetection.AccessibleDescription = ((string)(resources.GetObject("chkEnableDetection.AccessibleDescription")));
			this.chkEnableDetection.AccessibleName = ((string)(resources.GetObject("chkEnableDetection.AccessibleName")));
			this.chkEnableDetection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkEnableDetection.Anchor")));
			this.chkEnableDetection.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkEnableDetection.Appearance")));
			this.chkEnableDetection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkEnableDetection.BackgroundImage")));
			this.chkEnableDetection.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEnableDetection.CheckAlign")));
			this.chkEnableDetection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkEnableDetection.Dock")));
			this.chkEnableDetection.Enabled = ((bool)(resources.GetObject("chkEnableDetection.Enabled")));
			this.chkEnableDetection.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkEnableDetection.FlatStyle")));
			this.chkEnableDetection.Font = ((System.Drawing.Font)(resources.GetObject("chkEnableDetection.Font")));
			this.chkEnableDetection.Image = ((System.Drawing.Image)(resources.GetObject("chkEnableDetection.Image")));
			this.chkEnableDetection.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEnableDetection.ImageAlign")));
			this.chkEnableDetection.ImageIndex = ((int)(resources.GetObject("chkEnableDetection.ImageIndex")));
			this.chkEnableDetection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkEnableDetection.ImeMode")));
			this.chkEnableDetection.Location = ((System.Drawing.Point)(resources.GetObject("chkEnableDetection.Location")));
			this.chkEnableDetection.Name = "chkEnableDetection";
			this.chkEnableDetection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkEnableDetection.RightToLeft")));
			this.chkEnableDetection.Size = ((System.Drawing.Size)(resources.GetObject("chkEnableDetection.Size")));
			this.chkEnableDetection.TabIndex = ((int)(resources.GetObject("chkEnableDetection.TabIndex")));
			this.chkEnableDetection.Text = resources.GetString("chkEnableDetection.Text");
			this.chkEnableDetection.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEnableDetection.TextAlign")));
			this.chkEnableDetection.Visible = ((bool)(resources.GetObject("chkEnableDetection.Visible")));
			this.chkEnableDetection.CheckedChanged += new System.EventHandler(this.chkEnableDetection_CheckedChanged);
			// 
			// lblContentSensitivity
			// 
			this.lblContentSensitivity.AccessibleDescription = ((string)(resources.GetObject("lblContentSensitivity.AccessibleDescription")));
			this.lblContentSensitivity.AccessibleName = ((string)(resources.GetObject("lblContentSensitivity.AccessibleName")));
			this.lblContentSensitivity.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblContentSensitivity.Anchor")));
			this.lblContentSensitivity.AutoSize = ((bool)(resources.GetObject("lblContentSensitivity.AutoSize")));
			this.lblContentSensitivity.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblContentSensitivity.Dock")));
			this.lblContentSensitivity.Enabled = ((bool)(resources.GetObject("lblContentSensitivity.Enabled")));
			this.lblContentSensitivity.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblContentSensitivity.Font = ((System.Drawing.Font)(resources.GetObject("lblContentSensitivity.Font")));
			this.lblContentSensitivity.Image = ((System.Drawing.Image)(resources.GetObject("lblContentSensitivity.Image")));
			this.lblContentSensitivity.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblContentSensitivity.ImageAlign")));
			this.lblContentSensitivity.ImageIndex = ((int)(resources.GetObject("lblContentSensitivity.ImageIndex")));
			this.lblContentSensitivity.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblContentSensitivity.ImeMode")));
			this.lblContentSensitivity.Location = ((System.Drawing.Point)(resources.GetObject("lblContentSensitivity.Location")));
			this.lblContentSensitivity.Name = "lblContentSensitivity";
			this.lblContentSensitivity.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblContentSensitivity.RightToLeft")));
			this.lblContentSensitivity.Size = ((System.Drawing.Size)(resources.GetObject("lblContentSensitivity.Size")));
			this.lblContentSensitivity.TabIndex = ((int)(resources.GetObject("lblContentSensitivity.TabIndex")));
			this.lblContentSensitivity.Text = resources.GetString("lblContentSensitivity.Text");
			this.lblContentSensitivity.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblContentSensitivity.TextAlign")));
			this.lblContentSensitivity.Visible = ((bool)(resources.GetObject("lblContentSensitivity.Visible")));
			// 
			// lblHigh
			// 
			this.lblHigh.AccessibleDescription = ((string)(resources.GetObject("lblHigh.AccessibleDescription")));
			this.lblHigh.AccessibleName = ((string)(resources.GetObject("lblHigh.AccessibleName")));
			this.lblHigh.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblHigh.Anchor")));
			this.lblHigh.AutoSize = ((bool)(resources.GetObject("lblHigh.AutoSize")));
			this.lblHigh.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblHigh.Dock")));
			this.lblHigh.Enabled = ((bool)(resources.GetObject("lblHigh.Enabled")));
			this.lblHigh.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblHigh.Font = ((System.Drawing.Font)(resources.GetObject("lblHigh.Font")));
			this.lblHigh.Image = ((System.Drawing.Image)(resources.GetObject("lblHigh.Image")));
			this.lblHigh.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHigh.ImageAlign")));
			this.lblHigh.ImageIndex = ((int)(resources.GetObject("lblHigh.ImageIndex")));
			this.lblHigh.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblHigh.ImeMode")));
			this.lblHigh.Location = ((System.Drawing.Point)(resources.GetObject("lblHigh.Location")));
			this.lblHigh.Name = "lblHigh";
			this.lblHigh.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblHigh.RightToLeft")));
			this.lblHigh.Size = ((System.Drawing.Size)(resources.GetObject("lblHigh.Size")));
			this.lblHigh.TabIndex = ((int)(resources.GetObject("lblHigh.TabIndex")));
			this.lblHigh.Text = resources.GetString("lblHigh.Text");
			this.lblHigh.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHigh.TextAlign")));
			this.lblHigh.Visible = ((bool)(resources.GetObject("lblHigh.Visible")));
			// 
			// ContentSensitivityCounter
			// 
			this.ContentSensitivityCounter.AccessibleDescription = ((string)(resources.GetObject("ContentSensitivityCounter.AccessibleDescription")));
			this.ContentSensitivityCounter.AccessibleName = ((string)(resources.GetObject("ContentSensitivityCounter.AccessibleName")));
			this.ContentSensitivityCounter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ContentSensitivityCounter.Anchor")));
			this.ContentSensitivityCounter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ContentSensitivityCounter.Dock")));
			this.ContentSensitivityCounter.Enabled = ((bool)(resources.GetObject("ContentSensitivityCounter.Enabled")));
			this.ContentSensitivityCounter.Font = ((System.Drawing.Font)(resources.GetObject("ContentSensitivityCounter.Font")));
			this.ContentSensitivityCounter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ContentSensitivityCounter.ImeMode")));
			this.ContentSensitivityCounter.Location = ((System.Drawing.Point)(resources.GetObject("ContentSensitivityCounter.Location")));
			this.ContentSensitivityCounter.Name = "ContentSensitivityCounter";
			this.ContentSensitivityCounter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ContentSensitivityCounter.RightToLeft")));
			this.ContentSensitivityCounter.Size = ((System.Drawing.Size)(resources.GetObject("ContentSensitivityCounter.Size")));
			this.ContentSensitivityCounter.TabIndex = ((int)(resources.GetObject("ContentSensitivityCounter.TabIndex")));
			this.ContentSensitivityCounter.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("ContentSensitivityCounter.TextAlign")));
			this.ContentSensitivityCounter.ThousandsSeparator = ((bool)(resources.GetObject("ContentSensitivityCounter.ThousandsSeparator")));
			this.ContentSensitivityCounter.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("ContentSensitivityCounter.UpDownAlign")));
			this.ContentSensitivityCounter.Visible = ((bool)(resources.GetObject("ContentSensitivityCounter.Visible")));
			this.ContentSensitivityCounter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ContentSensitivityCounter_KeyPress);
			this.ContentSensitivityCounter.LostFocus += new System.EventHandler(this.ContentSensitivityCounter_ValueChanged);
			this.ContentSensitivityCounter.ValueChanged += new System.EventHandler(this.ContentSensitivityCounter_ValueChanged);
			// 
			// lblLow
			// 
			this.lblLow.AccessibleDescription = ((string)(resources.GetObject("lblLow.AccessibleDescription")));
			this.lblLow.AccessibleName = ((string)(resources.GetObject("lblLow.AccessibleName")));
			this.lblLow.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblLow.Anchor")));
			this.lblLow.AutoSize = ((bool)(resources.GetObject("lblLow.AutoSize")));
			this.lblLow.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblLow.Dock")));
			this.lblLow.Enabled = ((bool)(resources.GetObject("lblLow.Enabled")));
			this.lblLow.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblLow.Font = ((System.Drawing.Font)(resources.GetObject("lblLow.Font")));
			this.lblLow.Image = ((System.Drawing.Image)(resources.GetObject("lblLow.Image")));
			this.lblLow.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLow.ImageAlign")));
			this.lblLow.ImageIndex = ((int)(resources.GetObject("lblLow.ImageIndex")));
			this.lblLow.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblLow.ImeMode")));
			this.lblLow.Location = ((System.Drawing.Point)(resources.GetObject("lblLow.Location")));
			this.lblLow.Name = "lblLow";
			this.lblLow.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblLow.RightToLeft")));
			this.lblLow.Size = ((System.Drawing.Size)(resources.GetObject("lblLow.Size")));
			this.lblLow.TabIndex = ((int)(resources.GetObject("lblLow.TabIndex")));
			this.lblLow.Text = resources.GetString("lblLow.Text");
			this.lblLow.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLow.TextAlign")));
			this.lblLow.Visible = ((bool)(resources.GetObject("lblLow.Visible")));
			// 
			// lblBlankPageDetermination
			// 
			this.lblBlankPageDetermination.AccessibleDescription = ((string)(resources.GetObject("lblBlankPageDetermination.AccessibleDescription")));
			this.lblBlankPageDetermination.AccessibleName = ((string)(resources.GetObject("lblBlankPageDetermination.AccessibleName")));
			this.lblBlankPageDetermination.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblBlankPageDetermination.Anchor")));
			this.lblBlankPageDetermination.AutoSize = ((bool)(resources.GetObject("lblBlankPageDetermination.AutoSize")));
			this.lblBlankPageDetermination.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblBlankPageDetermination.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblBlankPageDetermination.Dock")));
			this.lblBlankPageDetermination.Enabled = ((bool)(resources.GetObject("lblBlankPageDetermination.Enabled")));
			this.lblBlankPageDetermination.Font = ((System.Drawing.Font)(resources.GetObject("lblBlankPageDetermination.Font")));
			this.lblBlankPageDetermination.Image = ((System.Drawing.Image)(resources.GetObject("lblBlankPageDetermination.Image")));
			this.lblBlankPageDetermination.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBlankPageDetermination.ImageAlign")));
			this.lblBlankPageDetermination.ImageIndex = ((int)(resources.GetObject("lblBlankPageDetermination.ImageIndex")));
			this.lblBlankPageDetermination.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblBlankPageDetermination.ImeMode")));
			this.lblBlankPageDetermination.Location = ((System.Drawing.Point)(resources.GetObject("lblBlankPageDetermination.Location")));
			this.lblBlankPageDetermination.Name = "lblBlankPageDetermination";
			this.lblBlankPageDetermination.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblBlankPageDetermination.RightToLeft")));
			this.lblBlankPageDetermination.Size = ((System.Drawing.Size)(resources.GetObject("lblBlankPageDetermination.Size")));
			this.lblBlankPageDetermination.TabIndex = ((int)(resources.GetObject("lblBlankPageDetermination.TabIndex")));
			this.lblBlankPageDetermination.Text = resources.GetString("lblBlankPageDetermination.Text");
			this.lblBlankPageDetermination.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBlankPageDetermination.TextAlign")));
			this.lblBlankPageDetermination.Visible = ((bool)(resources.GetObject("lblBlankPageDetermination.Visible")));
			// 
			// DelayedUpdateTimer
			// 
			this.DelayedUpdateTimer.Interval = 300;
			this.DelayedUpdateTimer.Tick += new System.EventHandler(this.TimerExpired);
			// 
			// ForcedUpdateTimer
			// 
			this.ForcedUpdateTimer.Interval = 900;
			// 
			// BlankPage
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.grpBlankPage);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "BlankPage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.EnabledChanged += new System.EventHandler(this.BlankPage_EnabledChanged);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.BlankPage_HelpRequested);
			this.grpBlankPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ContentSensitivitySlider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ContentSensitivityCounter)).EndInit();
			this.ResumeLayout(false);
        }
		#endregion 
        #endregion
        #region Properties
        
        /// <summary>
        /// The setter locks the flag object while it writes, but the getter reads it without a
        /// lock.
        /// </summary>
        public bool RespondToUIChanges
        {
            get
            {
                return m_RespondToUIChanges.Value;
            }
            set
            {
                Monitor.Enter(m_RespondToUIChanges);
                m_RespondToUIChanges.Value = value;
                Monitor.Exit(m_RespondToUIChanges);
            }
        }

        public bool SendChangesToServer
        {
            get
            {
                return m_SendChangesToServer.Value;
            }
            set
            {
                Monitor.Enter(m_SendChangesToServer);
                m_SendChangesToServer.Value = value;
                Monitor.Exit(m_SendChangesToServer);
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Reloads the controls from the settings object that is already stored; it does not
        /// replace that object.
        /// </summary>
        public void UpdateControls()
        {
            try
            {
                EventLogger.log("BlankPage UpdateControls Entry");
                GetSettings();
            }
            finally
            {
                EventLogger.log("BlankPage UpdateControls Exit");
            }
        }
      
        /// <summary>
        /// If CondorSettings is null, GetSettings loads nothing, but it still turns both guard
        /// flags back on.
        /// </summary>
        public void Initialize(CONDORCENTRALLib.ICondorAll CondorSettings)
        {
            try
            {
                EventLogger.log("BlankPage Initialize Entry");

                m_CondorSettings = CondorSettings;
                GetSettings();
            }
            finally
            {
                EventLogger.log("BlankPage Initialize Exit");
            }
        }

        /// <summary>
        /// Drops the reference only; the controls keep the values they last showed.
        /// </summary>
        public void Terminate()
        {
            try
            {
                EventLogger.log("BlankPage Terminate Entry");

                m_CondorSettings = null;
            }
            finally
            {
                EventLogger.log("BlankPage Terminate Exit");
            }
        }

        /// <summary>
        /// Builds a new ResourceManager on every read and returns the designed size of the control
        /// from its resources.
        /// </summary>
        public System.Drawing.Size MinSize
        {
            get
            {
                System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BlankPage));
                return (Size)resources.GetObject("$this.Size");
            }
        }

        /// <summary>
        /// Any nonzero value of the operator-definable Boolean2 setting (live values excluded)
        /// counts as blank; with no settings object the result is false.
        /// </summary>
        public bool IsBlank()
        {
            //
            // To whom it may concern, this is not really OO, I know. 
            // But with all the DLL separations current in use, this is the only current way to get this simple information.
            // That functionality overrides my need to maintain OO methodology.
            // Aka, this is pragmatic programming.

            int iBlank = 0;
            if (null != m_CondorSettings)
            {
                iBlank = (int)m_CondorSettings.GetSetting(
                CONDORCENTRALLib.eCondor_SettingID.eCondor_OperatorDefinable_Boolean2,
                0,
                (int)CONDORCENTRALLib.eCondor_SettingFlags.eCondor_ExcludeLive);
            }
            return (iBlank == 0) ? false : true;
        }

        /// <summary>
        /// Write-only; it switches the whole group box, while EnableControlsPerRules still decides
        /// the state of each detail control.
        /// </summary>
        public bool EnableControls
        {
            set
            {
                grpBlankPage.Enabled = value;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Loads Controls with values from Condor Server
        /// </summary>
        private void GetSettings()
        {
            // The finally block turns both guard flags back on even if a GetSettings call throws
            // or m_CondorSettings is null.
            try
            {
                EventLogger.log("BlankPage GetSettings Entry");

                if (null != m_CondorSettings)
                {
                    RespondToUIChanges = false;
                    SendChangesToServer = false;

                    int iBlankPageEnabled = (int)m_CondorSettings.GetSetting(
                       CONDORCENTRALLib.eCondor_SettingID.eCondor_AutoQuality_Detection_Mode,
                       0,
                       (int)CONDORCENTRALLib.eCondor_SettingFlags.eCondor_ExcludeLive);

                    // Only a value of 1 counts as enabled; any other value disables detection.
                    if (iBlankPageEnabled == 1)
                    {
                        m_EnableBlankPageDetection = true;
                    }
                    else
                    {
                        m_EnableBlankPageDetection = false;
                    }

                    chkEnableDetection.Checked = m_EnableBlankPageDetection;

                    EventLogger.log("Blank page Detection enable = " + m_EnableBlankPageDetection.ToString());

                    //
                    // Retrieve delete setting
                    //
                    int DetectOnly = (int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.eCondor_DetectOnly,
                       0,
                       (int)CONDORCENTRALLib.eCondor_SettingFlags.eCondor_ExcludeLive);

                    // The server stores the inverse of the delete option: DetectOnly of 1 means
                    // pages are kept, and any other value means they are deleted.
                    if (DetectOnly == 1)
                    {
                        m_DeleteBlankPages = false;
                    }
                    else
                    {
                        m_DeleteBlankPages = true;
                    }

                    chkDeleteBlankPages.Checked = m_DeleteBlankPages;
                    EventLogger.log("Blank page Delete = " + m_DeleteBlankPages.ToString());

                    int Sensitivity = (int)m_CondorSettings.GetSetting(
                        CONDORCENTRALLib.eCondor_SettingID.eCondor_AutoQuality_DetectionThreshold,
                        0,
                        (int)CONDORCENTRALLib.eCondor_SettingFlags.eCondor_ExcludeLive);

                    // Adding 0.5 before truncating rounds to the nearest value. A server value
                    // above 255 gives more than 100, which is beyond the slider's Maximum of 100.
                    m_ContentSensitivity = (int)((double)Sensitivity/c_ContentSensitivityAdjustmentFactor + 0.5);
                    // The counter is set before the slider. With RespondToUIChanges false, neither
                    // value-changed handler updates the field or starts a timer.
                    ContentSensitivityCounter.Value = m_ContentSensitivity;
                    ContentSensitivitySlider.Value = m_ContentSensitivity;
                    EventLogger.log("Page Content Sensitivity = " + m_ContentSensitivity);

                    iBlankPageEnabled = (int)m_CondorSettings.GetSetting(
                        CONDORCENTRALLib.eCondor_SettingID.eCondor_AutoQuality_BlankIgnoreHoles,
                        0,
                        (int)CONDORCENTRALLib.eCondor_SettingFlags.eCondor_ExcludeLive);

                    // Uses the same rule as detection mode: only 1 checks the box.
                    if (iBlankPageEnabled == 1)
                    {
                        chkIgnoreHolesEnable.Checked = true;
                    }
                    else
                    {
                        chkIgnoreHolesEnable.Checked = false;
                    }
                    EventLogger.log("Ignore Holes Enable = " + chkIgnoreHolesEnable.Checked.ToString());

                    // Update Page determination Text
                    string strMessage;
                    System.Drawing.Color messageColor;

                    // Red text warns that blank pages will be deleted; black text is used when
                    // they are only detected or the page is not blank. The cast requires that the
                    // hosting form is a VRSUIForm.
                    if (true == IsBlank())
                    {
                        lblBlankPageDetermination.Text = StringResourceManager.getString("Info.BlankPage.PageIsBlank");

                        if( chkDeleteBlankPages.Checked == true )
                        {
                            strMessage = StringResourceManager.getString("Info.BlankPage.Viewer.Warning.BlankAndDelete");
                            messageColor = System.Drawing.Color.Red;
                        }
                        else
                        {
                            strMessage = StringResourceManager.getString("Info.BlankPage.Viewer.Warning.BlankDetectOnly");
                            messageColor = System.Drawing.Color.Black;
                        }
                        ((VRSUIForm)ParentForm).ShowMessageInViewer(true, strMessage, messageColor);
                    }
                    else
                    {
                        lblBlankPageDetermination.Text = StringResourceManager.getString("Info.BlankPage.PageIsNotBlank");
                        ((VRSUIForm)ParentForm).ShowMessageInViewer(false, lblBlankPageDetermination.Text, System.Drawing.Color.Black);
                    }



                    // Called after m_EnableBlankPageDetection has been refreshed, because the
                    // rules read that field and not the checkbox.
                    EnableControlsPerRules();
                }
            }
            finally
            {
                RespondToUIChanges = true;
                SendChangesToServer = true;

                EventLogger.log("BlankPage GetSettings Exit");
            }
        }

        /// <summary>
        /// Enables or disables the five detail controls together. In this file it is called only
        /// from GetSettings, so ticking the detection box changes their state only on the next
        /// load.
        /// </summary>
        void EnableControlsPerRules()
        {
            try
            {
                EventLogger.log("BlankPage EnableControlsPerRules Entry");

                if (m_EnableBlankPageDetection)
                {
                    ContentSensitivitySlider.Enabled = true;
                    ContentSensitivityCounter.Enabled = true;
                    lblBlankPageDetermination.Enabled = true;
                    chkIgnoreHolesEnable.Enabled = true;
                    chkDeleteBlankPages.Enabled = true;

                    EventLogger.log("Content Sensitivity Slider and Counter enabled");
                }
                else
                {
                    ContentSensitivitySlider.Enabled = false;
                    ContentSensitivityCounter.Enabled = false;
                    lblBlankPageDetermination.Enabled = false;
                    chkIgnoreHolesEnable.Enabled = false;
                    chkDeleteBlankPages.Enabled = false;
                    EventLogger.log("Content Sensitivity Slider and Counter disabled");
                }
            }
            finally
            {
                EventLogger.log("BlankPage EnableControlsPerRules Exit");
            }
        }

        /// <summary>
        /// Saves values to Condor Server
        /// </summary>
        void SetSettings()
        {
            // Saved here so the finally block can restore it even when the write throws.
            Cursor OrgCursor = Cursor.Current;

            try
            {
                EventLogger.log("BlankPage SetSettings Entry");

                // Both conditions must hold; the else branch logs only the SendChangesToServer
                // value.
                if( SendChangesToServer && null != m_CondorSettings )
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // Set before any write, so the flag stays raised even if a later SetSetting
                    // call fails.
                    VRSUIForm.Changed = true;          // Application wide indication these setting changes have occurred
                    object orgVal;

                    EventLogger.log("Blank Page Detection enable (UI) = " + m_EnableBlankPageDetection.ToString());
                    EventLogger.log("Blank Page Delete (UI) = " + m_DeleteBlankPages.ToString());

                    bool bDetectionEnabled = m_EnableBlankPageDetection;

                    orgVal = Utility.ConvertToObject(bDetectionEnabled);
                    EventLogger.log("Blank page Deletion enable = " + bDetectionEnabled.ToString());
                    m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.eCondor_AutoQuality_Detection_Mode, ref orgVal);

                    //
                    // Save delete setting
                    //
                    bool bDetectOnly = !m_DeleteBlankPages;

                    orgVal = Utility.ConvertToObject(bDetectOnly);
                    EventLogger.log("Blank Page Detect Only = " + bDetectOnly.ToString());
                    m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.eCondor_DetectOnly, ref orgVal);

                    //// Sensitivity
                    EventLogger.log("Page Content Sensitivity = " + m_ContentSensitivity.ToString());
                    // Reverses the load scaling: 50 gives 127.5 + 0.5 = 128, 100 gives 255 and 0
                    // gives 0. A value of 128 then reloads as 50.
                    int Sensitivity = (int)(m_ContentSensitivity * c_ContentSensitivityAdjustmentFactor + 0.5);
                    orgVal = Utility.ConvertToObject(Sensitivity);
                    m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.eCondor_AutoQuality_DetectionThreshold, ref orgVal);

                    EventLogger.log("Ignore Holes Enable = " + chkIgnoreHolesEnable.Checked.ToString());
                    // The ignore-holes option has no backing field and is read straight from the
                    // checkbox.
                    orgVal = Utility.ConvertToObject(chkIgnoreHolesEnable.Checked);
                    m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.eCondor_AutoQuality_BlankIgnoreHoles, ref orgVal);


                    EventLogger.log("Performing a rescan");
                    // Apply triggers the rescan; the in-progress flag is cleared after it returns,
                    // so timer ticks during the call are ignored, and again in the finally block
                    // so a skipped or failed write does not leave it set.
                    m_CondorSettings.Apply();
                    m_RescanInProgress = false;
                }
                else
                {
                    EventLogger.log("Blank Page SetSettings not executed. SendChangesToServer = " + m_SendChangesToServer.Value.ToString());
                }
            }
            finally
            {
                m_RescanInProgress = false;
                EventLogger.log("BlankPage SetSettings Exit");

                Cursor.Current = OrgCursor;
            }
        }
        #endregion

        #region Control Event Handlers

        /// <summary>
        /// Records the choice and schedules a delayed write instead of writing at once.
        /// </summary>
        private void chkEnableDetection_CheckedChanged(object sender, System.EventArgs e)
        {
            if (true == RespondToUIChanges)
            {
                m_EnableBlankPageDetection = chkEnableDetection.Checked;

                if (SendChangesToServer)
                {
                    StartTimer(Utility.SingleEventDelayTime);
                }
            }
        }
        /// <summary>
        /// Mirrors the slider into the counter, whose handler updates the field and schedules the
        /// write. The equality check stops the two handlers from setting each other back and forth.
        /// </summary>
        private void ContentSensitivitySlider_ValueChanged(object sender, System.EventArgs e)
        {
            if (true == RespondToUIChanges)
            {
                if( (decimal)ContentSensitivitySlider.Value != ContentSensitivityCounter.Value )
                {
                    ContentSensitivityCounter.Value = (decimal)ContentSensitivitySlider.Value;
                }
            }
        }
        /// <summary>
        /// Also runs on LostFocus and on Return in the KeyPress handler. It acts only when the
        /// counter differs from m_ContentSensitivity, so repeated calls with the same value start
        /// no timer.
        /// </summary>
        private void ContentSensitivityCounter_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (true == RespondToUIChanges)
                {
                    if (m_ContentSensitivity != (int)ContentSensitivityCounter.Value)
                    {
                        m_ContentSensitivity = (int)ContentSensitivityCounter.Value;

                        if (ContentSensitivitySlider.Value != m_ContentSensitivity)
                        {
                            ContentSensitivitySlider.Value = m_ContentSensitivity;
                        }

                        // Uses the multi-event delay while the accept button is enabled, and the
                        // single-event delay otherwise.
                        if (Utility.AcceptButtonEnabled)
                        {
                            StartTimer(Utility.MultiEventDelayTime);
                        }
                        else
                        {
                            StartTimer(Utility.SingleEventDelayTime);
                        }
                    }
                }
            }
            finally
            {
                // Runs on every call, even when RespondToUIChanges is false, so the accept button
                // disabled by KeyPress is turned back on.
                Utility.EnableAcceptButton(true);
            }
        }

        /// <summary>
        /// Off the UI thread, Invoke re-enters this method on the UI thread, where InvokeRequired
        /// is false and SetSettings runs; Invoke waits until it finishes.
        /// </summary>
        private void OnSetSettings()
        {
            if (InvokeRequired && m_SetSettingsDelegate != null)
            {
                Invoke(m_SetSettingsDelegate);
            }
            else
            {    
                SetSettings();
            }
        }

        /// <summary>
        /// The parent form starts the delay; DelayedUpdateTimer only serves as the lock object it
        /// shares with StopTimer. Exceptions are logged and not rethrown.
        /// </summary>
        private void StartTimer(int DelayTime)
        {
            try
            {
                Monitor.Enter(DelayedUpdateTimer);
                ((VRSUIForm)ParentForm).StartUpdateDelayTimer(DelayTime, this);
            }
            catch (Exception ex)
            {
                EventLogger.logException(ex);
            }
            finally
            {
                Monitor.Exit(DelayedUpdateTimer);
            }
        }

        /// <summary>
        /// Stop the timer
        /// </summary>
        private void StopTimer()
        {
            try
            {
                Monitor.Enter(DelayedUpdateTimer);
                // Stops further ticks, so a burst of edits leads to one write.
                DelayedUpdateTimer.Enabled = false;
            }
            catch (Exception ex)
            {
                EventLogger.logException(ex);
            }
            finally
            {
                Monitor.Exit(DelayedUpdateTimer);
            }
        }

        /// <summary>
        /// Skips ticks while a write is running. Otherwise it stops the timer and, if sending is
        /// allowed, sets the in-progress flag before the write.
        /// </summary>
        public void TimerExpired(object sender, System.EventArgs e)
        {
            if (false == m_RescanInProgress)
            {
                StopTimer();

                if (SendChangesToServer)
                {
                    m_RescanInProgress = true;
                    OnSetSettings();
                }
            }
        }

        /// <summary>
        /// General purpose slider code used in Auxiliary Background Removal, Blank Page removal, Background Removal and Annotation removal
        /// Do Not Touch Without Testing any changes against all 4 sections listed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContentSensitivitySlider_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Moves the thumb straight to the released position. Clicks within 14 px of either end
            // snap to Minimum or Maximum.
            int x = e.X;
            int iTempValue;

            if (x < c_TrackerOffset)
            {
                ContentSensitivitySlider.Value = ContentSensitivitySlider.Minimum;
            }
            else if (x >= ContentSensitivitySlider.Width - c_TrackerOffset)
            {
                ContentSensitivitySlider.Value = ContentSensitivitySlider.Maximum;

            }
            else
            {
                // Scales the position across the track width less both margins. For example, with
                // a width of 228 and x = 114: (114 − 14) × 100 / 200 + 0.5 = 50.5, which truncates
                // to 50.
                iTempValue = (int)((double)(x - c_TrackerOffset) * (double)(ContentSensitivitySlider.Maximum - ContentSensitivitySlider.Minimum) / (double)(ContentSensitivitySlider.Width - (2 * c_TrackerOffset)) + 0.5);
                ContentSensitivitySlider.Value = ContentSensitivitySlider.Minimum + iTempValue;
            }
        }

        /// <summary>
        /// Any key disables the accept button. Return runs the counter handler at once, and its
        /// finally block re-enables the button.
        /// </summary>
        private void ContentSensitivityCounter_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                Utility.EnableAcceptButton(false);
                if (e.KeyChar == (char)Keys.Return)  // The standard touch screen does not send a return character. Use the Validate method
                {
                    ContentSensitivityCounter_ValueChanged(sender, e);
                }
            }
            catch (Exception ex)
            {
                // Re-enables the button before the exception leaves, so a failure does not leave
                // it disabled.
                Utility.EnableAcceptButton(true);
                throw ex;
            }

        }
        private void BlankPage_EnabledChanged(object sender, System.EventArgs e)
        {
            // Passes the control's Enabled state to the group box.
            EnableControls = Enabled;
        }
        public void BlankPage_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            DRAROVIOHelp.ShowHelp(this, "Connectivity_Use/Blank_Page_Panel.htm");
            // Marks the request as handled so it is not passed on to the parent.
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Does not check RespondToUIChanges. While GetSettings runs, SendChangesToServer is false,
        /// so setting the box starts no timer.
        /// </summary>
        private void chkIgnoreHolesEnable_CheckedChanged(object sender, System.EventArgs e)
        {
            if (SendChangesToServer)
            {
                StartTimer(Utility.SingleEventDelayTime);
            }
        }
        #endregion 

        /// <summary>
        /// Records the delete choice; SetSettings sends its inverse as DetectOnly.
        /// </summary>
        private void chkDeleteBlankPages_CheckedChanged(object sender, System.EventArgs e)
        {
            if (true == RespondToUIChanges)
            {
                m_DeleteBlankPages = chkDeleteBlankPages.Checked;

                if (SendChangesToServer)
                {
                    StartTimer(Utility.SingleEventDelayTime);
                }
            }
        
        }
     }
}

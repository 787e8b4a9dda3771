/*
 * Shows and edits the blank-page settings: a deletion check box, a 0–100 content sensitivity
 * slider and counter kept in step, and an ignore-holes check box. Initialize stores the settings
 * interface, and GetSettings loads the values into fields and controls with both change flags off,
 * so the load does not echo back as edits. User edits update the fields and ask the parent
 * viewer's delay timer for an update through StartTimer. SetSettings, reached through TimerExpired
 * and OnSetSettings, writes all three settings and reprocesses the image. If processing does not
 * complete, it rolls the fields back to the values last read.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Drarovio.ScanApp.Utility;
using System.Threading;

namespace Drarovio.ScanApp.Viewer.InteractiveViewer
{
	/// <summary>
	/// Summary description for BlankPage.
	/// </summary>
	public class BlankPage : DRAROVIOUserControl
	{
		public delegate void SetSettingsDelegate();
		/// <summary>
		/// Ratio between the settings-side sensitivity (0–255) and the 0–100 slider. Reading
		/// divides, writing multiplies, and each adds 0.5 before truncating. Example: 128 reads as
		/// 128/2.55 + 0.5 = 50.7, giving 50; 50 writes back as 127.5 + 0.5, giving 128.
		/// </summary>
		private const double c_ContentSensitivityAdjustmentFactor = 2.55; //100% --> 255
		/// <summary>
		/// Pixels at each end of the slider that ContentSensitivitySlider_MouseUp treats as thumb
		/// margin when it maps a click position to a value.
		/// </summary>
		private const int c_TrackerOffset = 14; //Aproximate width/height of thumb of slider

		// Settings interface
		private SettingsInterface	m_Settings = null;
		private GroupBox			grpBlankPage;
		private TrackBar			ContentSensitivitySlider;
		private CheckBox			chkEnableDeletion;
		private Label				lblContentSensitivity;
		private Label				lblHigh;
		private NumericUpDown		ContentSensitivityCounter;
		private Label				lblLow;
		private System.Windows.Forms.Timer DelayedUpdateTimer;
		private System.Windows.Forms.Timer ForcedUpdateTimer;
		
		//
		// True if we are to send the changes we make in the control to the hardware 
		// as we make them.  Normally false.

		private VRSUIBoolean	m_SendChangesToServer = new VRSUIBoolean();

		//
		// True if we are to update our settings when the hardware makes changes to its 
		// settings.  We will want to set false when we are fetching settings from the hardware
		// and thus are changing our settings ourselves.

		private VRSUIBoolean	m_RespondToUIChanges = new VRSUIBoolean();
		
		/// <summary>
		/// Current sensitivity on the 0–100 scale. The counter handler compares against it, so only
		/// a real change starts an update.
		/// </summary>
		private int				m_ContentSensitivity = 50;
		private bool			m_EnableBlankPageDeletion;
		/// <summary>
		/// The _Saved fields hold the values last read by GetSettings; RestoreSettings copies them
		/// back when image processing does not complete.
		/// </summary>
		private bool			m_EnableBlankPageDeletion_Saved;
		private bool			m_IgnoreHoles;
		private bool			m_IgnoreHoles_Saved;
		private int				m_ContentSensitivity_Saved;
		private System.Windows.Forms.Label lblBlankPageDetermination;
		private System.Windows.Forms.CheckBox chkIgnoreHolesEnable;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Created in the constructor; OnSetSettings passes it to Invoke so that OnSetSettings runs
		/// again on the control's thread.
		/// </summary>
		public SetSettingsDelegate m_SetSettingsDelegate=null;
		private InteractiveViewer	m_Parent = null;

		public BlankPage()
		{
			// Call the normal initialization
			InitializeComponent();

			DelayedUpdateTimer.Enabled = false;
			
			m_SetSettingsDelegate = new SetSettingsDelegate(OnSetSettings);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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
			this.chkIgnoreHolesEnable = new System.Windows.Forms.CheckBox();
			this.ContentSensitivitySlider = new System.Windows.Forms.TrackBar();
			this.chkEnableDeletion = new System.Windows.Forms.CheckBox();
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
			this.grpBlankPage.AccessibleDescription = resources.GetString("grpBlankPage.AccessibleDescription");
			this.grpBlankPage.AccessibleName = resources.GetString("grpBlankPage.AccessibleName");
			this.grpBlankPage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpBlankPage.Anchor")));
			this.grpBlankPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpBlankPage.BackgroundImage")));
			this.grpBlankPage.Controls.Add(this.chkIgnoreHolesEnable);
			this.grpBlankPage.Controls.Add(this.ContentSensitivitySlider);
			this.grpBlankPage.Controls.Add(this.chkEnableDeletion);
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
			// chkIgnoreHolesEnable
			// 
			this.chkIgnoreHolesEnable.AccessibleDescription = resources.GetString("chkIgnoreHolesEnable.AccessibleDescription");
			this.chkIgnoreHolesEnable.AccessibleName = resources.GetString("chkIgnoreHolesEnable.AccessibleName");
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
			this.ContentSensitivitySlider.AccessibleDescription = resources.GetString("ContentSensitivitySlider.AccessibleDescription");
			this.ContentSensitivitySlider.AccessibleName = resources.GetString("ContentSensitivitySlider.AccessibleName");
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
			// chkEnableDeletion
			// 
			this.chkEnableDeletion.AccessibleDescription = resources.GetString("chkEnableDeletion.AccessibleDescription");
			this.chkEnableDeletion.AccessibleName = resources.GetString("chkEnableDeletion.AccessibleName");
			this.chkEnableDeletion.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkEnableDeletion.Anchor")));
			this.chkEnableDeletion.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkEnableDeletion.Appearance")));
			this.chkEnableDeletion.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkEnableDeletion.BackgroundImage")));
			this.chkEnableDeletion.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEnableDeletion.CheckAlign")));
			this.chkEnableDeletion.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkEnableDeletion.Dock")));
			this.chkEnableDeletion.Enabled = ((bool)(resources.GetObject("chkEnableDeletion.Enabled")));
			this.chkEnableDeletion.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkEnableDeletion.FlatStyle")));
			this.chkEnableDeletion.Font = ((System.Drawing.Font)(resources.GetObject("chkEnableDeletion.Font")));
			this.chkEnableDeletion.Image = ((System.Drawing.Image)(resources.GetObject("chkEnableDeletion.Image")));
			this.chkEnableDeletion.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEnableDeletion.ImageAlign")));
			this.chkEnableDeletion.ImageIndex = ((int)(resources.GetObject("chkEnableDeletion.ImageIndex")));
			this.chkEnableDeletion.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkEnableDeletion.ImeMode")));
			this.chkEnableDeletion.Location = ((System.Drawing.Point)(resources.GetObject("chkEnableDeletion.Location")));
			this.chkEnableDeletion.Name = "chkEnableDeletion";
			this.chkEnableDeletion.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkEnableDeletion.RightToLeft")));
			this.chkEnableDeletion.Size = ((System.Drawing.Size)(resources.GetObject("chkEnableDeletion.Size")));
			this.chkEnableDeletion.TabIndex = ((int)(resources.GetObject("chkEnableDeletion.TabIndex")));
			this.chkEnableDeletion.Text = resources.GetString("chkEnableDeletion.Text");
			this.chkEnableDeletion.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEnableDeletion.TextAlign")));
			this.chkEnableDeletion.Visible = ((bool)(resources.GetObject("chkEnableDeletion.Visible")));
			this.chkEnableDeletion.CheckedChanged += new System.EventHandler(this.chkEnableDeletion_CheckedChanged);
			// 
			// lblContentSensitivity
			// 
			this.lblContentSensitivity.AccessibleDescription = resources.GetString("lblContentSensitivity.AccessibleDescription");
			this.lblContentSensitivity.AccessibleName = resources.GetString("lblContentSensitivity.AccessibleName");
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
			this.lblHigh.AccessibleDescription = resources.GetString("lblHigh.AccessibleDescription");
			this.lblHigh.AccessibleName = resources.GetString("lblHigh.AccessibleName");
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
			this.ContentSensitivityCounter.AccessibleDescription = resources.GetString("ContentSensitivityCounter.AccessibleDescription");
			this.ContentSensitivityCounter.AccessibleName = resources.GetString("ContentSensitivityCounter.AccessibleName");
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
			this.lblLow.AccessibleDescription = resources.GetString("lblLow.AccessibleDescription");
			this.lblLow.AccessibleName = resources.GetString("lblLow.AccessibleName");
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
			this.lblBlankPageDetermination.AccessibleDescription = resources.GetString("lblBlankPageDetermination.AccessibleDescription");
			this.lblBlankPageDetermination.AccessibleName = resources.GetString("lblBlankPageDetermination.AccessibleName");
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
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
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

		/// <summary>
		/// Set/Get whether or not the monitor is to respond to changes from the hardware.
		/// </summary>
		public bool RespondToUIChanges
		{
			set 
			{
				// The setter holds the object's monitor around the write; the getter reads without
				// it.
				Monitor.Enter(m_RespondToUIChanges);
				m_RespondToUIChanges.Value = value;
				Monitor.Exit(m_RespondToUIChanges);
			}
			get {	return m_RespondToUIChanges.Value; }
		}

		/// <summary>
		/// Determine if the changes made to the control are to be passed to the hardware.
		/// </summary>
		public bool SendChangesToServer
		{
			set 
			{
				Monitor.Enter(m_SendChangesToServer);
				m_SendChangesToServer.Value = value;
				Monitor.Exit(m_SendChangesToServer);
			}
			get { return m_SendChangesToServer.Value; }
		}

		/// <summary>
		/// Parent viewer used by StartTimer and RestoreSettings; while it is null, neither
		/// schedules an update nor refreshes the viewer.
		/// </summary>
		public InteractiveViewer ParentControl
		{
			get {return m_Parent;}
			set {m_Parent = value;}
		}

		/// <summary>
		/// Update the controls to reflect changes elsewhere.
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
		/// Perform necessary initialization tasks.
		/// </summary>
		public void Initialize(SettingsInterface SettingsIF)
		{
			try
			{
				EventLogger.log("BlankPage Initialize Entry");
				// Until this runs, m_Settings is null, so GetSettings, SetSettings and IsBlank do
				// nothing.
				m_Settings = SettingsIF;
				GetSettings();
			}
			finally
			{
				EventLogger.log("BlankPage Initialize Exit");
			}
		}

		/// <summary>
		/// Perform necessary termination tasks.
		/// </summary>
		public void Terminate()
		{
			try
			{
				EventLogger.log("BlankPage Terminate Entry");
				// After this, SetSettings and IsBlank do nothing and GetSettings no longer reads.
				m_Settings = null;
			}
			finally
			{
				EventLogger.log("BlankPage Terminate Exit");
			}
		}

		/// <summary>
		/// Determine the minimum size of the form that will fit in the area.
		/// </summary>
		public Size MinSize
		{ get 
			{
				// Reads the designer size from the same resources InitializeComponent uses, so the
				// result is the laid-out size, not the current size.
				System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BlankPage));
				return ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			}
		}

		/// <summary>
		/// Determine if its blank page
		/// </summary>
		public bool IsBlank()
		{
			int nBlank = 0;
			// With no settings interface the page reports not blank; any nonzero value counts as
			// blank.
			if (m_Settings != null) nBlank = (int) m_Settings.GetSetting("BlankPageIsBlank");
			return nBlank != 0;
		}

		/// <summary>
		/// Enable or disable the controls of the panel.
		/// </summary>
		public bool EnableControls
		{
			set { grpBlankPage.Enabled = value; }
		}

		/// <summary>
		/// Read the current settings and show them in the controls.
		/// </summary>
		private void GetSettings()
		{
			try
			{
				EventLogger.log("BlankPage GetSettings Entry");
				if (m_Settings != null)
				{
					// Both flags go false so the control updates below do not make the change
					// handlers record values or start an update. The finally turns them back on,
					// even when m_Settings is null or a read throws.
					RespondToUIChanges = false;
					SendChangesToServer = false;

					int nValue = (int) m_Settings.GetSetting("BlankPageDeletionEnable");
					// Only exactly 1 counts as enabled; any other value reads as disabled.
					m_EnableBlankPageDeletion = (nValue == 1);
					m_EnableBlankPageDeletion_Saved = m_EnableBlankPageDeletion;
					chkEnableDeletion.Checked = m_EnableBlankPageDeletion;
					EventLogger.log("Blank page deletion enable = " + 
						m_EnableBlankPageDeletion.ToString());

					// convert BI setting to slider setting
					int nContentSensitivity = (int) m_Settings.GetSetting("BlankPageSensitivity");
					// Converts to the 0–100 scale with rounding (see the factor's example). The
					// counter is set before the slider; with RespondToUIChanges off, neither
					// handler reacts.
					m_ContentSensitivity = (int) (nContentSensitivity / c_ContentSensitivityAdjustmentFactor + 0.5);
					m_ContentSensitivity_Saved = m_ContentSensitivity;
					ContentSensitivityCounter.Value = m_ContentSensitivity;
					ContentSensitivitySlider.Value = m_ContentSensitivity;
					EventLogger.log("Page Content Sensitivity = " + m_ContentSensitivity.ToString());

					nValue = (int) m_Settings.GetSetting("IgnoreHolesEnable");
					m_IgnoreHoles = (nValue == 1);
					m_IgnoreHoles_Saved = m_IgnoreHoles;
					chkIgnoreHolesEnable.Checked = m_IgnoreHoles;
					EventLogger.log("Ignore Holes Enable = " + m_IgnoreHoles.ToString());

					// Brings the enabled state of the sensitivity controls in line with the
					// deletion value just read.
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
		/// Enable the sensitivity controls only while blank page deletion is enabled.
		/// </summary>
		private void EnableControlsPerRules()
		{
			try
			{
				EventLogger.log("BlankPage EnableControlsPerRules Entry");
				// Within this class this runs from GetSettings and when the check box is
				// toggled, so the controls follow the deletion setting.
				if (m_EnableBlankPageDeletion)
				{
					ContentSensitivitySlider.Enabled = true;
					ContentSensitivityCounter.Enabled = true;
					lblBlankPageDetermination.Enabled = true;
					chkIgnoreHolesEnable.Enabled = true;
					EventLogger.log("Content Sensitivity Slider and Counter enabled");
				}
				else
				{
					ContentSensitivitySlider.Enabled = false;
					ContentSensitivityCounter.Enabled = false;
					lblBlankPageDetermination.Enabled = false;
					chkIgnoreHolesEnable.Enabled = false;
					EventLogger.log("Content Sensitivity Slider and Counter disabled");
				}
			}
			finally
			{
				EventLogger.log("BlankPage EnableControlsPerRules Exit");
			}
		}

		/// <summary>
		/// Pass the settings to the hardware and reprocess the image.
		/// </summary>
		private void SetSettings()
		{
			System.Windows.Forms.Cursor OldCursor = System.Windows.Forms.Cursor.Current;
			try
			{
				EventLogger.log("BlankPage SetSettings Entry");
				// Skips the whole update while sending is off, as during GetSettings, or after
				// Terminate has cleared m_Settings.
				if (SendChangesToServer && m_Settings != null)
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					InteractiveViewer.Changed = true;
					SetBlankPageSettings();

					EventLogger.log("Performing a rescan");
					// m_Settings is checked again before ProcessCompleted is read. An incomplete
					// result rolls the fields back to the last-read values.
					m_Settings.ProcessImage();
					if (m_Settings != null && !m_Settings.ProcessCompleted)
						RestoreSettings();
				}
				else
				{
					EventLogger.log("Blank Page SetSettings not executed. SendChangesToServer = " + 
						m_SendChangesToServer.Value.ToString());
				}
			}
			finally
			{
				EventLogger.log("BlankPage SetSettings Exit");
				// Runs in the finally, so the cursor comes back even if writing a setting or
				// reprocessing throws.
				System.Windows.Forms.Cursor.Current = OldCursor;
			}
		}

		private void chkEnableDeletion_CheckedChanged(object sender, System.EventArgs e)
		{
			if (RespondToUIChanges)
			{
				m_EnableBlankPageDeletion = chkEnableDeletion.Checked;
				EnableControlsPerRules();
				// Deletion changes are scheduled with the single-event delay.
				if (SendChangesToServer) StartTimer(Utility.SingleEventDelayTime);
			}
		}

		private void ContentSensitivitySlider_ValueChanged(object sender, System.EventArgs e)
		{
			if (RespondToUIChanges)
			{
				// Pushes slider moves into the counter, whose ValueChanged handler does the real
				// work. The equality test avoids writing the same value again.
				if (ContentSensitivityCounter.Value != ContentSensitivitySlider.Value)
					ContentSensitivityCounter.Value = ContentSensitivitySlider.Value;
			}
		}

		private void ContentSensitivityCounter_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (RespondToUIChanges)
				{
					// This handler is also wired to LostFocus and is called from KeyPress on
					// Enter, so this comparison keeps repeated calls with an unchanged value from
					// starting the timer.
					if (m_ContentSensitivity != (int) ContentSensitivityCounter.Value) 
					{
						m_ContentSensitivity = (int) ContentSensitivityCounter.Value;

						// Updating the value of the slider causes another SetSetting call
						// eventually.  Prevent this call, while we are in the middle of
						// one in progress.
						
						if (ContentSensitivitySlider.Value != m_ContentSensitivity)
							ContentSensitivitySlider.Value = m_ContentSensitivity;

						// We want to adjust this directly from the keyboard, but not 
						// update it while its scrolling due to a continuous click.
						if (Utility.AcceptButtonEnabled)
							StartTimer(Utility.MultiEventDelayTime);
						else 
							StartTimer(Utility.SingleEventDelayTime);
					}
				}
			}
			finally
			{
				// Re-enables the accept button that ContentSensitivityCounter_KeyPress disables.
				// An Enter press therefore takes the single-event delay, since the button is still
				// off when the delay is chosen.
				Utility.EnableAcceptButton (true);
			}
		}

		private void OnSetSettings()
		{
			// Marshals to the control's thread when called from another thread; Invoke blocks
			// until SetSettings has returned there.
			if (this.InvokeRequired)
			{
				if (m_SetSettingsDelegate != null) this.Invoke(m_SetSettingsDelegate);
			}
			else SetSettings();
		}

		private void StartTimer(int DelayTime)
		{
			try
			{
				// Holds the timer object's monitor while handing the delay and this page to the
				// parent's StartUpdateDelayTimer. Without a parent nothing is scheduled.
				// Exceptions are logged, not rethrown.
				Monitor.Enter(DelayedUpdateTimer);
                if (m_Parent != null)
                {
                    m_Parent.StartUpdateDelayTimer(DelayTime, this);
                }
			}
            catch (System.Exception Error)
            {
                EventLogger.logException(Error);
            }
            finally
			{
				Monitor.Exit(DelayedUpdateTimer);
			}
		}

		private void StopTimer()
		{
			try 
			{
				Monitor.Enter(DelayedUpdateTimer);
				// Stops the local timer so a tick is handled once per schedule.
				DelayedUpdateTimer.Enabled = false;
			}
            catch (System.Exception Error)
            {
                EventLogger.logException(Error);
            }
			finally
			{
				Monitor.Exit(DelayedUpdateTimer);
			}
		}

		public void TimerExpired(object sender, System.EventArgs e)
		{
			// Stops the timer first so it does not tick again while SetSettings reprocesses;
			// nothing is sent while sending is off.
			StopTimer();
			if (SendChangesToServer) OnSetSettings();
		}
		private void ContentSensitivitySlider_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Sets the value from the click position using only e.X and the slider Width. Example:
			// Width 200 and range 0–100 give a span of 200 − 28 = 172; x = 100 gives 86·100/172 +
			// 0.5 = 50.5, so 50. Below 14 gives the minimum, and 186 or more gives the maximum.
			// The new value flows through the slider and counter handlers to the timer.
			int xPos = e.X;
			if (xPos < c_TrackerOffset)
				ContentSensitivitySlider.Value = ContentSensitivitySlider.Minimum;
			else if (xPos >= ContentSensitivitySlider.Width-c_TrackerOffset)
				ContentSensitivitySlider.Value = ContentSensitivitySlider.Maximum;
			else
				ContentSensitivitySlider.Value = ContentSensitivitySlider.Minimum + 
                    (int)((xPos - c_TrackerOffset) * 
						(double)(ContentSensitivitySlider.Maximum-ContentSensitivitySlider.Minimum)
						/(ContentSensitivitySlider.Width-2*c_TrackerOffset) + 0.5);
		}

		/// <summary>
		/// Trag key presses if they are numeric, let them through if they are
		/// a special key.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ContentSensitivityCounter_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{ 
				// Disable the accept button from the dialog until the focus returns
				// or any key except return is pressed (we don't want the Dialog closed
				// until the proper value is committed.
				Utility.EnableAcceptButton (false);
				// Key code 13 is Enter, which commits the typed value by running the counter's
				// change handler directly. On failure the accept button is re-enabled before the
				// exception propagates.
				if ((e.KeyChar == 13)) ContentSensitivityCounter_ValueChanged(sender, e); 
			}
			catch (Exception Ex)
			{
				Utility.EnableAcceptButton (true);
				throw Ex;
			}
		}


		private void BlankPage_EnabledChanged(object sender, System.EventArgs e)
		{
			// Mirrors this control's enabled state onto the group box that holds all the inner
			// controls.
			this.EnableControls = this.Enabled;
		}

		public void BlankPage_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			DRAROVIOHelp.ShowHelp(this, "Connectivity_Use/Blank_Page_Panel.htm");
			// Marks the request handled so it is not passed on after the help page is shown.
			hlpevent.Handled = true;
		}

		private void chkIgnoreHolesEnable_CheckedChanged(object sender, System.EventArgs e)
		{
			// Don't set anything while the settings are being read.
			if (SendChangesToServer)
			{
				// Unlike the deletion handler, this does not call EnableControlsPerRules; the
				// check box is itself disabled whenever deletion is off.
				m_IgnoreHoles = chkIgnoreHolesEnable.Checked;
				StartTimer(Utility.SingleEventDelayTime);
			}
		}

		/// <summary>
		/// Interface to the Setting function on the top levle service interface
		/// </summary>
		private void SetBlankPageSettings()
		{
			object vObj;

			// All three settings are written on every update, whichever one changed. The flags go
			// through Utility.ConvertToObject, while GetSettings treats a read value of 1 as true.
			vObj = Utility.ConvertToObject(m_EnableBlankPageDeletion);
			EventLogger.log("Blank page deletion enable = " + 
                m_EnableBlankPageDeletion.ToString());
			m_Settings.SetSetting("BlankPageDeletionEnable", ref vObj);

			// convert slider setting to BI setting
			EventLogger.log("Page Content Sensitivity = " + m_ContentSensitivity.ToString());
			// Maps back to 0–255 with rounding; for example, 100 gives 255 + 0.5 = 255.5, which
			// truncates to 255.
			int nContentSensitivity = (int) (m_ContentSensitivity * c_ContentSensitivityAdjustmentFactor + 0.5);
			vObj = Utility.ConvertToObject(nContentSensitivity);
			m_Settings.SetSetting("BlankPageSensitivity", ref vObj);

			EventLogger.log("Ignore Holes Enable = " + m_IgnoreHoles.ToString());
			vObj = Utility.ConvertToObject(m_IgnoreHoles);
			m_Settings.SetSetting("IgnoreHolesEnable", ref vObj);
		}


		/// <summary>
		/// Rolls back only the fields and nothing is written to the settings here. The controls are
		/// refreshed only through m_Parent.UpdateInteractiveViewer, when both the settings
		/// interface and the parent are present.
		/// </summary>
		private void RestoreSettings()
		{
			EventLogger.log("Restoring settings...");
			m_EnableBlankPageDeletion = m_EnableBlankPageDeletion_Saved;
			m_ContentSensitivity = m_ContentSensitivity_Saved;
			m_IgnoreHoles = m_IgnoreHoles_Saved;

			if (m_Settings != null && m_Parent != null) 
			{
				m_Parent.UpdateInteractiveViewer();
			}
			EventLogger.log("Restored settings");
		}
	}
}

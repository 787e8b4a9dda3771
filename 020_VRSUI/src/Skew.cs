/*
 * Shows deskew, auto-crop, edge-cleanup and auto-orientation check boxes plus an angle chart, and
 * keeps them in step with settings held by an ICondorAll object. Initialize stores that object,
 * and GetSettings fills the controls from it with change handling switched off. Terminate drops
 * the object and unsubscribes from the static angle event. Each check box or angle change updates
 * a field and calls StartTimer, which asks the parent form to schedule an update. TimerExpired,
 * the Tick handler of DelayedUpdateTimer, calls OnSetSettings, which moves to the UI thread and
 * lets SetSettings write every field back and call Apply; RespondToUIChanges and
 * SendChangesToServer gate this path.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace VRSUI
{
	/// <summary>
	/// Summary description for Skew.
	/// </summary>
	public class Skew : DRAROVIOUserControl
	{
		private const int c_TrackerOffset = 14;
		private System.Windows.Forms.GroupBox grpDeskewAndCrop;
		private System.Windows.Forms.CheckBox chkEdgeCleanup;
		private System.Windows.Forms.CheckBox chkAutoCrop;
		private System.Windows.Forms.CheckBox chkDeskew;
		private SkewAngle AngleChart;
		private System.Windows.Forms.CheckBox chkAutoOrientation;
		private System.Windows.Forms.Timer DelayedUpdateTimer;
		private System.Windows.Forms.Timer ForcedUpdateTimer;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Settings object read by GetSettings and written by SetSettings. While it is null both
		/// methods do nothing, so Initialize must run before any change can reach it.
		/// </summary>
		CONDORCENTRALLib.ICondorAll m_CondorSettings = null;
		/// <summary>
		/// When false, every check box and angle handler ignores its event. GetSettings clears it
		/// while it sets Checked values, so its own updates are not treated as user edits.
		/// </summary>
		private bool m_RespondToUIChanges = true;
		/// <summary>
		/// When false, the handlers still record values but start no timer, TimerExpired skips the
		/// write, and SetSettings only logs.
		/// </summary>
		private bool m_SendChangesToServer = true;
		private bool m_CropCapable = true;
		private bool m_EnableDeskew = true;
		private bool m_EnableCrop = true;
		private bool m_EnableEdgeCleanup = true;
		/// <summary>
		/// Set by TimerExpired just before a write and cleared by SetSettings, so a Tick that
		/// arrives while a write is still running does nothing.
		/// </summary>
		private bool m_RescanInProgress = false;
		private bool m_EnableAutoOrientation = false;
		/// <summary>
		/// Chart angle in degrees, kept from 0 to 360 by SkewAngleChanged. m_PrevSkewAngle holds
		/// the value last written, and rotation settings are sent only when the two differ.
		/// </summary>
		private double m_SkewAngle = 0;
		private double m_PrevSkewAngle = 0;
		private bool m_PlusFeaturesEnabled = false;
		/// <summary>
		/// Created in the constructor so that OnSetSettings can re-run itself on the control's
		/// thread through Invoke.
		/// </summary>
		public SetSettingsDelegate m_SetSettingsDelegate = null;
		public delegate void SetSettingsDelegate();
		//This declaration is used to invoke the event handler from the 
		// built in controls.
		public SkewAngle.SkewAngleEventHandler m_SkewAngleChangedHandler = null;
		public Skew()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_SkewAngleChangedHandler = new SkewAngle.SkewAngleEventHandler(SkewAngleChanged);
			// SkewAngleEvent is reached through the type, so this subscription stays in place
			// until Terminate removes it.
			SkewAngle.SkewAngleEvent += m_SkewAngleChangedHandler;
			DelayedUpdateTimer.Enabled = false;
			m_SetSettingsDelegate		  = new SetSettingsDelegate (this.OnSetSettings);
		}
		public void ResetSkewAngle()
		{
			// Only the chart is reset here; m_SkewAngle changes only in SkewAngleChanged and
			// chkDeskew_CheckedChanged.
			AngleChart.Angle = 0;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Skew));
			this.grpDeskewAndCrop = new System.Windows.Forms.GroupBox();
			this.chkAutoOrientation = new System.Windows.Forms.CheckBox();
			this.chkEdgeCleanup = new System.Windows.Forms.CheckBox();
			this.chkAutoCrop = new System.Windows.Forms.CheckBox();
			this.chkDeskew = new System.Windows.Forms.CheckBox();
			this.AngleChart = new VRSUI.SkewAngle();
			this.DelayedUpdateTimer = new System.Windows.Forms.Timer(this.components);
			this.ForcedUpdateTimer = new System.Windows.Forms.Timer(this.components);
			this.grpDeskewAndCrop.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpDeskewAndCrop
			// 
			this.grpDeskewAndCrop.AccessibleDescription = resources.GetString("grpDeskewAndCrop.AccessibleDescription");
			this.grpDeskewAndCrop.AccessibleName = resources.GetString("grpDeskewAndCrop.AccessibleName");
			this.grpDeskewAndCrop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpDeskewAndCrop.Anchor")));
			this.grpDeskewAndCrop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpDeskewAndCrop.BackgroundImage")));
			this.grpDeskewAndCrop.Controls.Add(this.chkAutoOrientation);
			this.grpDeskewAndCrop.Controls.Add(this.chkEdgeCleanup);
			this.grpDeskewAndCrop.Controls.Add(this.chkAutoCrop);
			this.grpDeskewAndCrop.Controls.Add(this.chkDeskew);
			this.grpDeskewAndCrop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpDeskewAndCrop.Dock")));
			this.grpDeskewAndCrop.Enabled = ((bool)(resources.GetObject("grpDeskewAndCrop.Enabled")));
			this.grpDeskewAndCrop.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpDeskewAndCrop.Font = ((System.Drawing.Font)(resources.GetObject("grpDeskewAndCrop.Font")));
			this.grpDeskewAndCrop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpDeskewAndCrop.ImeMode")));
			this.grpDeskewAndCrop.Location = ((System.Drawing.Point)(resources.GetObject("grpDeskewAndCrop.Location")));
			this.grpDeskewAndCrop.Name = "grpDeskewAndCrop";
			this.grpDeskewAndCrop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpDeskewAndCrop.RightToLeft")));
			this.grpDeskewAndCrop.Size = ((System.Drawing.Size)(resources.GetObject("grpDeskewAndCrop.Size")));
			this.grpDeskewAndCrop.TabIndex = ((int)(resources.GetObject("grpDeskewAndCrop.TabIndex")));
			this.grpDeskewAndCrop.TabStop = false;
			this.grpDeskewAndCrop.Text = resources.GetString("grpDeskewAndCrop.Text");
			this.grpDeskewAndCrop.Visible = ((bool)(resources.GetObject("grpDeskewAndCrop.Visible")));
			// 
			// chkAutoOrientation
			// 
			this.chkAutoOrientation.AccessibleDescription = resources.GetString("chkAutoOrientation.AccessibleDescription");
			this.chkAutoOrientation.AccessibleName = resources.GetString("chkAutoOrientation.AccessibleName");
			this.chkAutoOrientation.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkAutoOrientation.Anchor")));
			this.chkAutoOrientation.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkAutoOrientation.Appearance")));
			this.chkAutoOrientation.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkAutoOrientation.BackgroundImage")));
			this.chkAutoOrientation.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAutoOrientation.CheckAlign")));
			this.chkAutoOrientation.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkAutoOrientation.Dock")));
			this.chkAutoOrientation.Enabled = ((bool)(resources.GetObject("chkAutoOrientation.Enabled")));
			this.chkAutoOrientation.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkAutoOrientation.FlatStyle")));
			this.chkAutoOrientation.Font = ((System.Drawing.Font)(resources.GetObject("chkAutoOrientation.Font")));
			this.chkAutoOrientation.Image = ((System.Drawing.Image)(resources.GetObject("chkAutoOrientation.Image")));
			this.chkAutoOrientation.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAutoOrientation.ImageAlign")));
			this.chkAutoOrientation.ImageIndex = ((int)(resources.GetObject("chkAutoOrientation.ImageIndex")));
			this.chkAutoOrientation.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkAutoOrientation.ImeMode")));
			this.chkAutoOrientation.Location = ((System.Drawing.Point)(resources.GetObject("chkAutoOrientation.Location")));
			this.chkAutoOrientation.Name = "chkAutoOrientation";
			this.chkAutoOrientation.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkAutoOrientation.RightToLeft")));
			this.chkAutoOrientation.Size = ((System.Drawing.Size)(resources.GetObject("chkAutoOrientation.Size")));
			this.chkAutoOrientation.TabIndex = ((int)(resources.GetObject("chkAutoOrientation.TabIndex")));
			this.chkAutoOrientation.Text = resources.GetString("chkAutoOrientation.Text");
			this.chkAutoOrientation.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAutoOrientation.TextAlign")));
			this.chkAutoOrientation.Visible = ((bool)(resources.GetObject("chkAutoOrientation.Visible")));
			this.chkAutoOrientation.CheckedChanged += new System.EventHandler(this.chkAutoOrientation_CheckedChanged);
			// 
			// chkEdgeCleanup
			// 
			this.chkEdgeCleanup.AccessibleDescription = resources.GetString("chkEdgeCleanup.AccessibleDescription");
			this.chkEdgeCleanup.AccessibleName = resources.GetString("chkEdgeCleanup.AccessibleName");
			this.chkEdgeCleanup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkEdgeCleanup.Anchor")));
			this.chkEdgeCleanup.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkEdgeCleanup.Appearance")));
			this.chkEdgeCleanup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkEdgeCleanup.BackgroundImage")));
			this.chkEdgeCleanup.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEdgeCleanup.CheckAlign")));
			this.chkEdgeCleanup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkEdgeCleanup.Dock")));
			this.chkEdgeCleanup.Enabled = ((bool)(resources.GetObject("chkEdgeCleanup.Enabled")));
			this.chkEdgeCleanup.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkEdgeCleanup.FlatStyle")));
			this.chkEdgeCleanup.Font = ((System.Drawing.Font)(resources.GetObject("chkEdgeCleanup.Font")));
			this.chkEdgeCleanup.Image = ((System.Drawing.Image)(resources.GetObject("chkEdgeCleanup.Image")));
			this.chkEdgeCleanup.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEdgeCleanup.ImageAlign")));
			this.chkEdgeCleanup.ImageIndex = ((int)(resources.GetObject("chkEdgeCleanup.ImageIndex")));
			this.chkEdgeCleanup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkEdgeCleanup.ImeMode")));
			this.chkEdgeCleanup.Location = ((System.Drawing.Point)(resources.GetObject("chkEdgeCleanup.Location")));
			this.chkEdgeCleanup.Name = "chkEdgeCleanup";
			this.chkEdgeCleanup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkEdgeCleanup.RightToLeft")));
			this.chkEdgeCleanup.Size = ((System.Drawing.Size)(resources.GetObject("chkEdgeCleanup.Size")));
			this.chkEdgeCleanup.TabIndex = ((int)(resources.GetObject("chkEdgeCleanup.TabIndex")));
			this.chkEdgeCleanup.Text = resources.GetString("chkEdgeCleanup.Text");
			this.chkEdgeCleanup.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEdgeCleanup.TextAlign")));
			this.chkEdgeCleanup.Visible = ((bool)(resources.GetObject("chkEdgeCleanup.Visible")));
			this.chkEdgeCleanup.CheckedChanged += new System.EventHandler(this.chkEdgeCleanup_CheckedChanged);
			// 
			// chkAutoCrop
			// 
			this.chkAutoCrop.AccessibleDescription = resources.GetString("chkAutoCrop.AccessibleDescription");
			this.chkAutoCrop.AccessibleName = resources.GetString("chkAutoCrop.AccessibleName");
			this.chkAutoCrop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkAutoCrop.Anchor")));
			this.chkAutoCrop.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkAutoCrop.Appearance")));
			this.chkAutoCrop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkAutoCrop.BackgroundImage")));
			this.chkAutoCrop.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAutoCrop.CheckAlign")));
			this.chkAutoCrop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkAutoCrop.Dock")));
			this.chkAutoCrop.Enabled = ((bool)(resources.GetObject("chkAutoCrop.Enabled")));
			this.chkAutoCrop.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkAutoCrop.FlatStyle")));
			this.chkAutoCrop.Font = ((System.Drawing.Font)(resources.GetObject("chkAutoCrop.Font")));
			this.chkAutoCrop.Image = ((System.Drawing.Image)(resources.GetObject("chkAutoCrop.Image")));
			this.chkAutoCrop.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAutoCrop.ImageAlign")));
			this.chkAutoCrop.ImageIndex = ((int)(resources.GetObject("chkAutoCrop.ImageIndex")));
			this.chkAutoCrop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkAutoCrop.ImeMode")));
			this.chkAutoCrop.Location = ((System.Drawing.Point)(resources.GetObject("chkAutoCrop.Location")));
			this.chkAutoCrop.Name = "chkAutoCrop";
			this.chkAutoCrop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkAutoCrop.RightToLeft")));
			this.chkAutoCrop.Size = ((System.Drawing.Size)(resources.GetObject("chkAutoCrop.Size")));
			this.chkAutoCrop.TabIndex = ((int)(resources.GetObject("chkAutoCrop.TabIndex")));
			this.chkAutoCrop.Text = resources.GetString("chkAutoCrop.Text");
			this.chkAutoCrop.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAutoCrop.TextAlign")));
			this.chkAutoCrop.Visible = ((bool)(resources.GetObject("chkAutoCrop.Visible")));
			this.chkAutoCrop.CheckedChanged += new System.EventHandler(this.chkAutoCrop_CheckedChanged);
			// 
			// chkDeskew
			// 
			this.chkDeskew.AccessibleDescription = resources.GetString("chkDeskew.AccessibleDescription");
			this.chkDeskew.AccessibleName = resources.GetString("chkDeskew.AccessibleName");
			this.chkDeskew.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkDeskew.Anchor")));
			this.chkDeskew.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkDeskew.Appearance")));
			this.chkDeskew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkDeskew.BackgroundImage")));
			this.chkDeskew.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDeskew.CheckAlign")));
			this.chkDeskew.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkDeskew.Dock")));
			this.chkDeskew.Enabled = ((bool)(resources.GetObject("chkDeskew.Enabled")));
			this.chkDeskew.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkDeskew.FlatStyle")));
			this.chkDeskew.Font = ((System.Drawing.Font)(resources.GetObject("chkDeskew.Font")));
			this.chkDeskew.Image = ((System.Drawing.Image)(resources.GetObject("chkDeskew.Image")));
			this.chkDeskew.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDeskew.ImageAlign")));
			this.chkDeskew.ImageIndex = ((int)(resources.GetObject("chkDeskew.ImageIndex")));
			this.chkDeskew.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkDeskew.ImeMode")));
			this.chkDeskew.Location = ((System.Drawing.Point)(resources.GetObject("chkDeskew.Location")));
			this.chkDeskew.Name = "chkDeskew";
			this.chkDeskew.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkDeskew.RightToLeft")));
			this.chkDeskew.Size = ((System.Drawing.Size)(resources.GetObject("chkDeskew.Size")));
			this.chkDeskew.TabIndex = ((int)(resources.GetObject("chkDeskew.TabIndex")));
			this.chkDeskew.Text = resources.GetString("chkDeskew.Text");
			this.chkDeskew.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDeskew.TextAlign")));
			this.chkDeskew.Visible = ((bool)(resources.GetObject("chkDeskew.Visible")));
			this.chkDeskew.CheckedChanged += new System.EventHandler(this.chkDeskew_CheckedChanged);
			// 
			// AngleChart
			// 
			this.AngleChart.AccessibleDescription = resources.GetString("AngleChart.AccessibleDescription");
			this.AngleChart.AccessibleName = resources.GetString("AngleChart.AccessibleName");
			this.AngleChart.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("AngleChart.Anchor")));
			this.AngleChart.Angle = 0;
			this.AngleChart.AutoScroll = ((bool)(resources.GetObject("AngleChart.AutoScroll")));
			this.AngleChart.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("AngleChart.AutoScrollMargin")));
			this.AngleChart.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("AngleChart.AutoScrollMinSize")));
			this.AngleChart.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("AngleChart.BackgroundImage")));
			this.AngleChart.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("AngleChart.Dock")));
			this.AngleChart.Enabled = ((bool)(resources.GetObject("AngleChart.Enabled")));
			this.AngleChart.Font = ((System.Drawing.Font)(resources.GetObject("AngleChart.Font")));
			this.AngleChart.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("AngleChart.ImeMode")));
			this.AngleChart.Location = ((System.Drawing.Point)(resources.GetObject("AngleChart.Location")));
			this.AngleChart.Name = "AngleChart";
			this.AngleChart.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("AngleChart.RightToLeft")));
			this.AngleChart.Size = ((System.Drawing.Size)(resources.GetObject("AngleChart.Size")));
			this.AngleChart.TabIndex = ((int)(resources.GetObject("AngleChart.TabIndex")));
			this.AngleChart.Visible = ((bool)(resources.GetObject("AngleChart.Visible")));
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
			// Skew
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.AngleChart);
			this.Controls.Add(this.grpDeskewAndCrop);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "Skew";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Skew_HelpRequested);
			this.grpDeskewAndCrop.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region Public Properties
		public bool RespondToUIChanges
		{
			get
			{
				return m_RespondToUIChanges;
			}
			set
			{
				m_RespondToUIChanges = value;
			}
		}
		public bool SendChangesToServer
		{
			set
			{
				m_SendChangesToServer = value;
			}
			get
			{
				return m_SendChangesToServer;
			}
		}
		public bool PlusFeaturesEnabled
		{
			set
			{
				m_PlusFeaturesEnabled = value;
				EventLogger.log("Skew Professional features enabled = " + m_PlusFeaturesEnabled.ToString());
				// The auto-orientation box is enabled only when the device reported deskew
				// capability and the plus features are on, the same rule GetSettings applies.
				chkAutoOrientation.Enabled = m_EnableDeskew && m_PlusFeaturesEnabled;
			}
		}
		#endregion
		#region public methods
		/// <summary>
		/// Resets all state to its defaults, restarts the chart and then reads the current values,
		/// so any edits not yet written are discarded.
		/// </summary>
		public void Initialize(CONDORCENTRALLib.ICondorAll CondorSettings, bool PlusFeaturesEnabled)
		{
			try
			{
				EventLogger.log("Skew Initialize Entry");
				m_CondorSettings = CondorSettings;
				m_PlusFeaturesEnabled = PlusFeaturesEnabled;
				m_RespondToUIChanges = true;
				m_SendChangesToServer = true;
				m_SkewAngle = 0;
				m_PrevSkewAngle = 0;
				m_CropCapable = true;
				m_EnableDeskew = true;
				m_EnableCrop = true;
				m_EnableEdgeCleanup = true;
				m_EnableAutoOrientation = false;
				AngleChart.Initialize();
				GetSettings();
			}
			finally
			{
				EventLogger.log("Skew Initialize Exit");
			}
		}
		public void Terminate()
		{
			try
			{
				EventLogger.log("Skew Terminate Entry");
				m_CondorSettings = null;
				// Removes the handler added in the constructor, so the static event no longer
				// calls this control.
				SkewAngle.SkewAngleEvent -= m_SkewAngleChangedHandler;
			}
			finally
			{
				EventLogger.log("Skew Terminate Exit");
			}
		}
		public System.Drawing.Size MinSize
		{
			get
			{
				// A new ResourceManager is built on each read. The result is the designed size
				// from the resources, not the control's current Size.
				System.Resources.ResourceManager resources = 
					new System.Resources.ResourceManager(typeof(Skew));
				return ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			}
		}
		public void UpdateControls()
		{
			try
			{
				EventLogger.log("Skew UpdateControls Entry");
				// Re-reads the check box fields from the settings object and overwrites any of
				// them not yet written; m_SkewAngle is left as it is.
				GetSettings();
			}
			finally
			{
				EventLogger.log("Skew UpdateControls Exit");
			}
		}
		#endregion
		#region private methods
		private void GetSettings()
		{
			try
			{
				EventLogger.log("Skew GetSettings Entry");
				if(m_CondorSettings != null)
				{
					// Both flags are cleared before any Checked value is set, so the
					// CheckedChanged handlers this triggers return at once. The finally block sets
					// both back to true whatever they held on entry, even when m_CondorSettings is
					// null.
					SendChangesToServer= false;
					RespondToUIChanges = false;
					// Each value counts as on only when it equals 1; any other number reads as
					// off.
					int Value = (int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.v8_Capability_Grayscale_AutoDeskew, 0, 0);
					m_EnableDeskew = (Value == 1) ? true : false;
					EventLogger.log("Grayscale Deskew = " + m_EnableDeskew.ToString());
					Value = (int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.v8_Capability_Grayscale_AutoCrop, 0, 0);
					m_CropCapable = (Value == 1) ? true : false;
					EventLogger.log("Crop Capable = " + m_CropCapable.ToString());
					Value = (int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.v8_Grayscale_AutoOrientationEnable, 0, 0);
					m_EnableAutoOrientation = (Value == 1) ? true : false;
					EventLogger.log(" Enable Auto Orientation = " + m_EnableAutoOrientation.ToString());
					chkAutoOrientation.Enabled = m_EnableDeskew && m_PlusFeaturesEnabled;
					chkAutoOrientation.Checked = m_EnableAutoOrientation;
					chkDeskew.Checked = m_EnableDeskew; 
					// The crop and edge cleanup boxes are shown and filled only when the device
					// reports crop capability. Otherwise they are disabled and their fields keep
					// their earlier values.
					if (m_CropCapable)
					{
						chkAutoCrop.Visible = true;
						chkEdgeCleanup.Visible = true;
						//Allow the user to decide whether to crop or not.
						Value = (int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.v8_Grayscale_AutoCropEnable, 0, 0);
						m_EnableCrop = (Value == 1) ? true : false;
						chkAutoCrop.Checked = m_EnableCrop;
						EventLogger.log(" Enable Crop = " + m_EnableCrop.ToString());
						if (m_EnableDeskew)
						{
							chkAutoCrop.Enabled = true;
						}
						else
						{
							chkAutoCrop.Enabled = false;
						}
						// Edge cleanup needs both deskew and crop. With deskew on and crop off it
						// is disabled, but it still shows the stored value read below.
						if (m_EnableDeskew && m_EnableCrop)
						{
							chkEdgeCleanup.Enabled = true;
						}
						else
						{
							chkEdgeCleanup.Enabled = false;
						}
						Value = (int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.v8_Grayscale_EdgeCleanupEnable, 0, 0);
						m_EnableEdgeCleanup = (Value == 1) ? true : false;
						EventLogger.log(" Enable Edge Cleanup = " + m_EnableEdgeCleanup.ToString());
						chkEdgeCleanup.Checked = m_EnableEdgeCleanup;
					}
					else
					{
						chkAutoCrop.Enabled = false;
						chkEdgeCleanup.Enabled = false;
						EventLogger.log(" Not AutoCrop or Edge Cleanup Capable");
					}
				}
			}
			finally
			{
				SendChangesToServer = true;
				RespondToUIChanges = true;
				EventLogger.log("Skew GetSettings Exit");
			}
		}
		private void SetSettings()
		{
			// The current cursor is saved and handed to the chart first, so the finally block can
			// restore both even if a write throws.
			System.Windows.Forms.Cursor Oldcursor = System.Windows.Forms.Cursor.Current;
			bool BusySetHere = false;
			AngleChart.CursorSet(System.Windows.Forms.Cursor.Current);
			try
			{
				EventLogger.log("Skew SetSettings Entry");
				if(m_CondorSettings != null && m_SendChangesToServer)
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					VRSUIForm.Changed = true;
					// CondorBusy is a shared guard across panels. If another panel holds it, this
					// call writes nothing; m_RescanInProgress is still cleared in the finally block.
					if (!CVRSUI.CondorBusy)  
					{
						CVRSUI.CondorBusy = true;
						BusySetHere = true;
						EventLogger.log("Deskew enabled = " + m_EnableDeskew.ToString());
						// SetSetting takes its value by ref as an Object, so each value is
						// converted first; the one Value variable is reused for every call.
						Object Value = Utility.ConvertToObject(m_EnableDeskew);
						m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.v8_Capability_Grayscale_AutoDeskew, ref Value, 0, 0);
						// m_PrevSkewAngle is updated only at the end of this block, so if a
						// SetSetting throws before then, the next call sends the rotation again.
						if (m_SkewAngle != m_PrevSkewAngle)
						{
							EventLogger.log("Rotate enabled = true");
							Value = Utility.ConvertToObject(true);
							m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.v8_Grayscale_AutoDeskewRotateEnable, ref Value, 0, 0);
							EventLogger.log("Polar Rotate enabled = true");
							Value = Utility.ConvertToObject(true);
							m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.v8_Grayscale_AutoDeskewPolarRotateEnable, ref Value, 0, 0);
							// The angle is scaled to hundredths of a degree and truncated, so
							// 12.345 becomes 1234. The range checks then pick an origin and an
							// offset: 350.0 gives 35000, origin 1, offset -1000; 100.0 gives
							// origin 2, offset 1000; 200.0 gives origin 4, offset 2000; 300.0
							// gives origin 8, offset 3000.
							int iAngle = (int)(m_SkewAngle * 100);
							int iOffsetAngle = 0;
							int iPolarOrigin = 1;
							if (iAngle > 31500 || iAngle <= 4500)
							{
								iPolarOrigin = 1;
								if(iAngle >= 31500)
									iOffsetAngle = iAngle - 36000;
								else
									iOffsetAngle = iAngle;
							}
							else if(iAngle > 4500 && iAngle < 13500)
							{
								iPolarOrigin = 2;
								iOffsetAngle = iAngle - 9000;
							}
							else if(iAngle <= 22500 && iAngle >= 13500)
							{
								iPolarOrigin = 4;
								iOffsetAngle = iAngle - 18000;
							}
							else
							{
								iPolarOrigin = 8;
								iOffsetAngle = iAngle - 27000;
							}
							EventLogger.log("Polar origin = " + iPolarOrigin.ToString());
							Value = Utility.ConvertToObject(iPolarOrigin);
							m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.v8_Grayscale_AutoDeskewRotateOrigin, ref Value, 0, 0);
							EventLogger.log("Offset skew angle = " + iOffsetAngle.ToString());
							Value = Utility.ConvertToObject(iOffsetAngle);
							m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.v8_Grayscale_AutoDeskewRotateAngle, ref Value, 0, 0);
							// Set the Refresh factor to ensure that transforms are recomputed
							EventLogger.log("Rescan refresh factor = 100");
							Value = Utility.ConvertToObject(100);
							m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.v8_Internal_Refresh_Factor, ref Value, 0, 0);
							m_PrevSkewAngle = m_SkewAngle;
						}
						// Crop and edge cleanup are written only for crop-capable devices, as in
						// GetSettings.
						if (m_CropCapable)
						{
							EventLogger.log("Auto Crop enabled = " + m_EnableCrop.ToString());
							Value = Utility.ConvertToObject(m_EnableCrop);
							m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.v8_Grayscale_AutoCropEnable, ref Value, 0, 0);
							EventLogger.log("Edge Cleanup enabled = " + m_EnableEdgeCleanup.ToString());
							Value = Utility.ConvertToObject(m_EnableEdgeCleanup);
							m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.v8_Grayscale_EdgeCleanupEnable, ref Value, 0, 0);
						}
						EventLogger.log("Auto Orientation Enable = " + m_EnableAutoOrientation.ToString());
						Value = Utility.ConvertToObject(m_EnableAutoOrientation);
						m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.v8_Grayscale_AutoOrientationEnable, ref Value, 0, 0);
						EventLogger.log("Performing rescan");
						// Apply runs after every SetSetting call. This method has no catch, so an
						// exception from any write or from Apply reaches the caller after the
						// finally block runs.
						m_CondorSettings.Apply();
						m_RescanInProgress = false;
					}
				}
				else
				{
					EventLogger.log("Skew SetSettings not executed. SendChangesToServer = " + m_SendChangesToServer.ToString());
				}
			}
			finally
			{
				// CondorBusy is cleared only when this call set it, so a guard held by another
				// caller stays.
				if (BusySetHere)
					CVRSUI.CondorBusy = false;
				// Cleared on every path, including when another panel held CondorBusy and nothing
				// was written, so the next Tick can try again.
				m_RescanInProgress = false;
				EventLogger.log("Skew SetSettings Exit");
				System.Windows.Forms.Cursor.Current = Oldcursor;
				AngleChart.CursorReset();
			}
		}
		#endregion
		#region Event Handlers
	
		private void chkAutoOrientation_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(RespondToUIChanges)
				{
					// Each check box handler records the new state and, when sending is on, asks
					// the parent form to schedule an update instead of writing at once.
					m_EnableAutoOrientation = chkAutoOrientation.Checked;
					if(m_SendChangesToServer)
					{
						StartTimer(Utility.SingleEventDelayTime);
					}
				}
			}
			catch(Exception ex)
			{
				EventLogger.logException(ex);
				System.Windows.Forms.MessageBox.Show(ex.Message, StringResourceManager.getString("Info.VRSUI.ErrorCaption") + StringResourceManager.getString("Info.VRSUI.WhileAutoOrienting"));
			}
		}
		private void chkEdgeCleanup_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(RespondToUIChanges)
				{
					m_EnableEdgeCleanup = chkEdgeCleanup.Checked;
					if(m_SendChangesToServer)
					{
						StartTimer(Utility.SingleEventDelayTime);
					}
				}
			}
			catch(Exception ex)
			{
				EventLogger.logException(ex);
				System.Windows.Forms.MessageBox.Show(ex.Message, StringResourceManager.getString("Info.VRSUI.ErrorCaption") + StringResourceManager.getString("Info.VRSUI.WhileCleaningUpEdges"));
			}
		}
		private void chkAutoCrop_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(RespondToUIChanges)
				{
					m_EnableCrop = chkAutoCrop.Checked;
					// Edge cleanup follows the crop box only; the deskew state is not checked
					// here.
					if (m_EnableCrop)
					{
						chkEdgeCleanup.Enabled = true;
					}
					else
					{
						chkEdgeCleanup.Enabled = false;
					}
					if(m_SendChangesToServer)
					{
						StartTimer(Utility.SingleEventDelayTime);
					}
				}
			}
			catch(Exception ex)
			{
				EventLogger.logException(ex);
				System.Windows.Forms.MessageBox.Show(ex.Message, StringResourceManager.getString("Info.VRSUI.ErrorCaption") + StringResourceManager.getString("Info.VRSUI.WhileAutoCropping"));
			}
		}
	
		private void chkDeskew_CheckedChanged(object sender, System.EventArgs e)
		{
			// Sending is switched off while the angle is reset and the other boxes are re-enabled,
			// and it is put back before the timer decision. The catch also puts it back if
			// anything throws.
			bool PrevSendChanges = SendChangesToServer;
			SendChangesToServer = false;
			try
			{
				if(RespondToUIChanges)
				{
					m_EnableDeskew = chkDeskew.Checked;
					// Turning deskew on or off resets the manual angle. If 10 was the angle last
					// written, the next SetSettings compares 0 with 10 and writes a rotation with
					// origin 1 and offset 0.
					m_SkewAngle = 0;
					AngleChart.Angle = 0;
					chkAutoCrop.Enabled = false;
					chkEdgeCleanup.Enabled = false;
					chkAutoOrientation.Enabled = false;
					if (m_EnableDeskew)
					{
						if (m_CropCapable)
						{
							chkAutoCrop.Enabled = true;
							chkEdgeCleanup.Enabled = m_EnableCrop;
						}
						chkAutoOrientation.Enabled = m_PlusFeaturesEnabled;
					}
					SendChangesToServer = PrevSendChanges;
					if(m_SendChangesToServer)
					{
						StartTimer(Utility.SingleEventDelayTime);
					}
				}
			}
			catch(Exception ex)
			{
				EventLogger.logException(ex);
				System.Windows.Forms.MessageBox.Show(ex.Message, StringResourceManager.getString("Info.VRSUI.ErrorCaption") + StringResourceManager.getString("Info.Skew.WhileAutoDeskewing"));
				SendChangesToServer = PrevSendChanges;
			}
		}
		private void SkewAngleChanged(Object sender, SkewAngle.SkewAngleEventArgs e)
		{
			try
			{
				if(RespondToUIChanges)
				{
					// A manual angle turns the auto deskew field off, so the next write sends
					// deskew as disabled along with the rotation. The deskew check box itself is
					// not changed here.
					m_EnableDeskew = false;
					m_SkewAngle = AngleChart.Angle;
					// Negative chart angles are mapped into 0 to 360. For example, -5 becomes 355,
					// which SetSettings places at origin 1 with offset -500.
					if (m_SkewAngle < 0)
					{
						m_SkewAngle = 360 + m_SkewAngle;
					}
					EventLogger.log("Skew Angle is " + m_SkewAngle);
					// If the UI is busy, delay processing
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
			catch(Exception ex)
			{
				EventLogger.logException(ex);
				System.Windows.Forms.MessageBox.Show(ex.Message, StringResourceManager.getString("Info.VRSUI.ErrorCaption") + StringResourceManager.getString("Info.Skew.WhileDeskewing"));
			}
		}
		private void OnSetSettings()
		{
			// When called from a thread other than the control's, the delegate runs synchronously
			// on the UI thread. It re-enters this method there and takes the else branch.
			if (this.InvokeRequired && m_SetSettingsDelegate != null)
			{
				this.Invoke( m_SetSettingsDelegate );
			} 
			else
			{
				// Set the skew angle
				this.SetSettings();
			}
		}
		//Timer function started.
		private void StartTimer( int DelayTime )
		{
			try
			{
				// The lock on DelayedUpdateTimer keeps StartTimer and StopTimer from running at
				// the same time. ParentForm is cast to VRSUIForm, so a missing parent or one of
				// another type throws, the catch logs it, and no update is scheduled.
				Monitor.Enter(DelayedUpdateTimer);
				((VRSUIForm)ParentForm).StartUpdateDelayTimer( DelayTime, this );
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
		//Timer function stopped.
		private void StopTimer()
		{
			try
			{
				Monitor.Enter(DelayedUpdateTimer);
				// Only the local DelayedUpdateTimer is disabled here.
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
		//Timer function called once time expires.
		public void TimerExpired( object sender, System.EventArgs e )
		{
			// Ticks are ignored while a write is in progress. The flag is set just before
			// OnSetSettings and cleared in the finally block of SetSettings.
			if (!m_RescanInProgress)
			{
				// After a Crop/Deskew adjustment is completed, always stop the timer to ensure
				// that only one Rescan is performed.  Should a change be made while the Rescan is
				// being performed, the timer will be reset accordingly.
				StopTimer();
				if(SendChangesToServer)
				{
					m_RescanInProgress = true;
					OnSetSettings();
				}
			}
		}
		#endregion

		public void Skew_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// Setting Handled stops the help request from passing on to parent controls.
			DRAROVIOHelp.ShowHelp(this, "Connectivity_Use/Skew_Panel.htm");
			hlpevent.Handled = true;
		}

	}
}

/*
 * A WinForms user control that shows and edits background settings on an ICondorAll object:
 * whether the feature is on, a sensitivity, a black/white/automatic choice and snap-to-white.
 * Initialize stores the settings object and GetSettings copies server values into the fields and
 * controls while both VRSUIBoolean flags are off, so handlers fired by those assignments do
 * nothing. User edits update the fields and ask the parent VRSUIForm to start a delay timer. When
 * TimerExpired runs, OnSetSettings moves the call to the UI thread and SetSettings writes every
 * value back and calls Apply. Which setting IDs are used depends on capability flags on VRSUIForm,
 * with saturation checked before bleach.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

using CONDORCENTRALLib;
using VelnetoDRAROVIO.KfxConfigIOCls;

namespace VRSUI
{
	/// <summary>
	/// Summary description for Background.
	/// </summary>
	public class Background : DRAROVIOUserControl
	{
		#region Member Variables
		/// <summary>
		/// Signature of OnSetSettings's target, so that SetSettings can be passed to Control.Invoke
		/// when the timer path runs off the UI thread.
		/// </summary>
		public delegate void SetSettingsDelegate();
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.Windows.Forms.RadioButton optAutomatic;
		private System.Windows.Forms.RadioButton optBlack;
		private System.Windows.Forms.RadioButton optWhite;
		private System.Windows.Forms.Label lblBackgroundColor;
		private System.Windows.Forms.CheckBox chkSmoothing;
		private System.Windows.Forms.Label lblHigh;
		private System.Windows.Forms.NumericUpDown BackgroundSensitivityCounter;
		private System.Windows.Forms.Label lblBackgroundSensitivity;
		private System.Windows.Forms.Label lblLow;
		private System.Windows.Forms.TrackBar BackgroundSensitivitySlider;
		private System.Windows.Forms.GroupBox grpBackground;
		private System.Windows.Forms.CheckBox chkSnapToWhite;
		/// <summary>
		/// Its Tick calls TimerExpired, and its object is also the monitor that StartTimer and
		/// StopTimer lock on.
		/// </summary>
		private System.Windows.Forms.Timer DelayedUpdateTimer;
		private System.Windows.Forms.Timer ForcedUpdateTimer;

		private System.ComponentModel.IContainer components;

		#region Constants
		/// <summary>
		/// Converts the 0–100 UI scale to the 0–255 server scale and back: 100 * 2.55 = 255, and
		/// 255 / 2.55 + 0.5 = 100.5, which truncates to 100.
		/// </summary>
		private const double c_BackgroundSensitivityAdjustmentFactor = 2.55; // go from 1 - 255
		/// <summary>
		/// Pixel margin at each end of the slider track, used by
		/// BackgroundSensitivitySlider_MouseUp when mapping a click position to a value.
		/// </summary>
		private const int c_TrackerOffset = 14;
		#endregion

		#region Private Enums
		/// <summary>
		/// The numeric values are exactly what is read from and written to the Choice settings, via
		/// casts to and from int.
		/// </summary>
		private enum eColorChoice { eAutomatic=1, eWhite=2, eBlack=3 }
		#endregion

		#region Private Member Variables
		/// <summary>
		/// Null until Initialize and again after Terminate; GetSettings and SetSettings skip all
		/// server work while it is null.
		/// </summary>
		private CONDORCENTRALLib.ICondorAll m_CondorSettings = null;
		private	bool m_EnableColorSaturation = true;
		private bool m_SnapToWhite = false;
		/// <summary>
		/// Set by TimerExpired before a write and cleared by SetSettings; while it is true, further
		/// timer ticks are ignored.
		/// </summary>
		private bool m_RescanInProgress = false;
		private eColorChoice m_ColorSelection = eColorChoice.eAutomatic;
		private int	m_BackgroundSensitivity = 50;

		/// <summary>
		/// When false, the UI event handlers ignore control changes; it is cleared while code sets
		/// control values itself.
		/// </summary>
		private VRSUIBoolean m_RespondToUIChanges  = new VRSUIBoolean();
		/// <summary>
		/// When false, handlers do not start the timer, TimerExpired does not write, and
		/// SetSettings skips the server calls.
		/// </summary>
		private VRSUIBoolean m_SendChangesToServer = new VRSUIBoolean();
		#endregion

		#region Public Member Variables
		/// <summary>
		/// Bound to OnSetSettings in the constructor; OnSetSettings invokes it to re-enter itself
		/// on the UI thread.
		/// </summary>
		public SetSettingsDelegate m_SetSettingsDelegate = null;
		#endregion

		#endregion

		#region Constructor
		public Background()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The timer stays off until the update path enables it.
			DelayedUpdateTimer.Enabled = false;

			m_SetSettingsDelegate = new SetSettingsDelegate(this.OnSetSettings);
		}
		#endregion

		#region Properties
		// Have do it this way because the overrides collide with the InitializeComponent() method..
		public bool RespondToUIChanges {
			// The getter reads without taking the lock that the setter uses.
			get {
				return m_RespondToUIChanges.Value;
			}
			set {
				// Locks on the wrapper object itself, which is never replaced.
				lock(this.m_RespondToUIChanges) {
					this.m_RespondToUIChanges.Value = value;
				}
			}
		}

		public bool SendChangesToServer {
			get {
				return m_SendChangesToServer.Value;
			}
			set {
				lock(this.m_SendChangesToServer) {
					this.m_SendChangesToServer.Value = value;
				}
			}
		}
		#endregion

		#region Overrides to dispose the component
		/// <summary>
		/// Disposing components also disposes both timers, which were created with it as their
		/// container.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Background));
			this.optAutomatic = new System.Windows.Forms.RadioButton();
			this.optBlack = new System.Windows.Forms.RadioButton();
			this.optWhite = new System.Windows.Forms.RadioButton();
			this.lblBackgroundColor = new System.Windows.Forms.Label();
			this.chkSmoothing = new System.Windows.Forms.CheckBox();
			this.lblHigh = new System.Windows.Forms.Label();
			this.BackgroundSensitivityCounter = new System.Windows.Forms.NumericUpDown();
			this.lblBackgroundSensitivity = new System.Windows.Forms.Label();
			this.lblLow = new System.Windows.Forms.Label();
			this.BackgroundSensitivitySlider = new System.Windows.Forms.TrackBar();
			this.grpBackground = new System.Windows.Forms.GroupBox();
			this.chkSnapToWhite = new System.Windows.Forms.CheckBox();
			this.DelayedUpdateTimer = new System.Windows.Forms.Timer(this.components);
			this.ForcedUpdateTimer = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.BackgroundSensitivityCounter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BackgroundSensitivitySlider)).BeginInit();
			this.grpBackground.SuspendLayout();
			this.SuspendLayout();
			// 
			// optAutomatic
			// 
			this.optAutomatic.AccessibleDescription = resources.GetString("optAutomatic.AccessibleDescription");
			this.optAutomatic.AccessibleName = resources.GetString("optAutomatic.AccessibleName");
			this.optAutomatic.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("optAutomatic.Anchor")));
			this.optAutomatic.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("optAutomatic.Appearance")));
			this.optAutomatic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("optAutomatic.BackgroundImage")));
			this.optAutomatic.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optAutomatic.CheckAlign")));
			this.optAutomatic.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("optAutomatic.Dock")));
			this.optAutomatic.Enabled = ((bool)(resources.GetObject("optAutomatic.Enabled")));
			this.optAutomatic.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("optAutomatic.FlatStyle")));
			this.optAutomatic.Font = ((System.Drawing.Font)(resources.GetObject("optAutomatic.Font")));
			this.optAutomatic.Image = ((System.Drawing.Image)(resources.GetObject("optAutomatic.Image")));
			this.optAutomatic.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optAutomatic.ImageAlign")));
			this.optAutomatic.ImageIndex = ((int)(resources.GetObject("optAutomatic.ImageIndex")));
			this.optAutomatic.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("optAutomatic.ImeMode")));
			this.optAutomatic.Location = ((System.Drawing.Point)(resources.GetObject("optAutomatic.Location")));
			this.optAutomatic.Name = "optAutomatic";
			this.optAutomatic.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("optAutomatic.RightToLeft")));
			this.optAutomatic.Size = ((System.Drawing.Size)(resources.GetObject("optAutomatic.Size")));
			this.optAutomatic.TabIndex = ((int)(resources.GetObject("optAutomatic.TabIndex")));
			this.optAutomatic.Text = resources.GetString("optAutomatic.Text");
			this.optAutomatic.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optAutomatic.TextAlign")));
			this.optAutomatic.Visible = ((bool)(resources.GetObject("optAutomatic.Visible")));
			this.optAutomatic.Click += new System.EventHandler(this.optAutomatic_Click);
			// 
			// optBlack
			// 
			this.optBlack.AccessibleDescription = resources.GetString("optBlack.AccessibleDescription");
			this.optBlack.AccessibleName = resources.GetString("optBlack.AccessibleName");
			this.optBlack.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("optBlack.Anchor")));
			this.optBlack.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("optBlack.Appearance")));
			this.optBlack.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("optBlack.BackgroundImage")));
			this.optBlack.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optBlack.CheckAlign")));
			this.optBlack.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("optBlack.Dock")));
			this.optBlack.Enabled = ((bool)(resources.GetObject("optBlack.Enabled")));
			this.optBlack.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("optBlack.FlatStyle")));
			this.optBlack.Font = ((System.Drawing.Font)(resources.GetObject("optBlack.Font")));
			this.optBlack.Image = ((System.Drawing.Image)(resources.GetObject("optBlack.Image")));
			this.optBlack.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optBlack.ImageAlign")));
			this.optBlack.ImageIndex = ((int)(resources.GetObject("optBlack.ImageIndex")));
			this.optBlack.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("optBlack.ImeMode")));
			this.optBlack.Location = ((System.Drawing.Point)(resources.GetObject("optBlack.Location")));
			this.optBlack.Name = "optBlack";
			this.optBlack.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("optBlack.RightToLeft")));
			this.optBlack.Size = ((System.Drawing.Size)(resources.GetObject("optBlack.Size")));
			this.optBlack.TabIndex = ((int)(resources.GetObject("optBlack.TabIndex")));
			this.optBlack.Text = resources.GetString("optBlack.Text");
			this.optBlack.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optBlack.TextAlign")));
			this.optBlack.Visible = ((bool)(resources.GetObject("optBlack.Visible")));
			this.optBlack.Click += new System.EventHandler(this.optBlack_Click);
			// 
			// optWhite
			// 
			this.optWhite.AccessibleDescription = resources.GetString("optWhite.AccessibleDescription");
			this.optWhite.AccessibleName = resources.GetString("optWhite.AccessibleName");
			this.optWhite.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("optWhite.Anchor")));
			this.optWhite.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("optWhite.Appearance")));
			this.optWhite.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("optWhite.BackgroundImage")));
			this.optWhite.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optWhite.CheckAlign")));
			this.optWhite.Checked = true;
			this.optWhite.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("optWhite.Dock")));
			this.optWhite.Enabled = ((bool)(resources.GetObject("optWhite.Enabled")));
			this.optWhite.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("optWhite.FlatStyle")));
			this.optWhite.Font = ((System.Drawing.Font)(resources.GetObject("optWhite.Font")));
			this.optWhite.Image = ((System.Drawing.Image)(resources.GetObject("optWhite.Image")));
			this.optWhite.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optWhite.ImageAlign")));
			this.optWhite.ImageIndex = ((int)(resources.GetObject("optWhite.ImageIndex")));
			this.optWhite.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("optWhite.ImeMode")));
			this.optWhite.Location = ((System.Drawing.Point)(resources.GetObject("optWhite.Location")));
			this.optWhite.Name = "optWhite";
			this.optWhite.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("optWhite.RightToLeft")));
			this.optWhite.Size = ((System.Drawing.Size)(resources.GetObject("optWhite.Size")));
			this.optWhite.TabIndex = ((int)(resources.GetObject("optWhite.TabIndex")));
			this.optWhite.TabStop = true;
			this.optWhite.Text = resources.GetString("optWhite.Text");
			this.optWhite.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optWhite.TextAlign")));
			this.optWhite.Visible = ((bool)(resources.GetObject("optWhite.Visible")));
			this.optWhite.Click += new System.EventHandler(this.optWhite_Click);
			// 
			// lblBackgroundColor
			// 
			this.lblBackgroundColor.AccessibleDescription = resources.GetString("lblBackgroundColor.AccessibleDescription");
			this.lblBackgroundColor.AccessibleName = resources.GetString("lblBackgroundColor.AccessibleName");
			this.lblBackgroundColor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblBackgroundColor.Anchor")));
			this.lblBackgroundColor.AutoSize = ((bool)(resources.GetObject("lblBackgroundColor.AutoSize")));
			this.lblBackgroundColor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblBackgroundColor.Dock")));
			this.lblBackgroundColor.Enabled = ((bool)(resources.GetObject("lblBackgroundColor.Enabled")));
			this.lblBackgroundColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblBackgroundColor.Font = ((System.Drawing.Font)(resources.GetObject("lblBackgroundColor.Font")));
			this.lblBackgroundColor.Image = ((System.Drawing.Image)(resources.GetObject("lblBackgroundColor.Image")));
			this.lblBackgroundColor.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBackgroundColor.ImageAlign")));
			this.lblBackgroundColor.ImageIndex = ((int)(resources.GetObject("lblBackgroundColor.ImageIndex")));
			this.lblBackgroundColor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblBackgroundColor.ImeMode")));
			this.lblBackgroundColor.Location = ((System.Drawing.Point)(resources.GetObject("lblBackgroundColor.Location")));
			this.lblBackgroundColor.Name = "lblBackgroundColor";
			this.lblBackgroundColor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblBackgroundColor.RightToLeft")));
			this.lblBackgroundColor.Size = ((System.Drawing.Size)(resources.GetObject("lblBackgroundColor.Size")));
			this.lblBackgroundColor.TabIndex = ((int)(resources.GetObject("lblBackgroundColor.TabIndex")));
			this.lblBackgroundColor.Text = resources.GetString("lblBackgroundColor.Text");
			this.lblBackgroundColor.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBackgroundColor.TextAlign")));
			this.lblBackgroundColor.Visible = ((bool)(resources.GetObject("lblBackgroundColor.Visible")));
			// 
			// chkSmoothing
			// 
			this.chkSmoothing.AccessibleDescription = resources.GetString("chkSmoothing.AccessibleDescription");
			this.chkSmoothing.AccessibleName = resources.GetString("chkSmoothing.AccessibleName");
			this.chkSmoothing.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkSmoothing.Anchor")));
			this.chkSmoothing.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkSmoothing.Appearance")));
			this.chkSmoothing.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkSmoothing.BackgroundImage")));
			this.chkSmoothing.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSmoothing.CheckAlign")));
			this.chkSmoothing.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkSmoothing.Dock")));
			this.chkSmoothing.Enabled = ((bool)(resources.GetObject("chkSmoothing.Enabled")));
			this.chkSmoothing.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkSmoothing.FlatStyle")));
			this.chkSmoothing.Font = ((System.Drawing.Font)(resources.GetObject("chkSmoothing.Font")));
			this.chkSmoothing.Image = ((System.Drawing.Image)(resources.GetObject("chkSmoothing.Image")));
			this.chkSmoothing.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSmoothing.ImageAlign")));
			this.chkSmoothing.ImageIndex = ((int)(resources.GetObject("chkSmoothing.ImageIndex")));
			this.chkSmoothing.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkSmoothing.ImeMode")));
			this.chkSmoothing.Location = ((System.Drawing.Point)(resources.GetObject("chkSmoothing.Location")));
			this.chkSmoothing.Name = "chkSmoothing";
			this.chkSmoothing.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkSmoothing.RightToLeft")));
			this.chkSmoothing.Size = ((System.Drawing.Size)(resources.GetObject("chkSmoothing.Size")));
			this.chkSmoothing.TabIndex = ((int)(resources.GetObject("chkSmoothing.TabIndex")));
			this.chkSmoothing.Text = resources.GetString("chkSmoothing.Text");
			this.chkSmoothing.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSmoothing.TextAlign")));
			this.chkSmoothing.Visible = ((bool)(resources.GetObject("chkSmoothing.Visible")));
			this.chkSmoothing.CheckedChanged += new System.EventHandler(this.chkSmoothing_CheckedChanged);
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
			// BackgroundSensitivityCounter
			// 
			this.BackgroundSensitivityCounter.AccessibleDescription = resources.GetString("BackgroundSensitivityCounter.AccessibleDescription");
			this.BackgroundSensitivityCounter.AccessibleName = resources.GetString("BackgroundSensitivityCounter.AccessibleName");
			this.BackgroundSensitivityCounter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BackgroundSensitivityCounter.Anchor")));
			this.BackgroundSensitivityCounter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BackgroundSensitivityCounter.Dock")));
			this.BackgroundSensitivityCounter.Enabled = ((bool)(resources.GetObject("BackgroundSensitivityCounter.Enabled")));
			this.BackgroundSensitivityCounter.Font = ((System.Drawing.Font)(resources.GetObject("BackgroundSensitivityCounter.Font")));
			this.BackgroundSensitivityCounter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BackgroundSensitivityCounter.ImeMode")));
			this.BackgroundSensitivityCounter.Location = ((System.Drawing.Point)(resources.GetObject("BackgroundSensitivityCounter.Location")));
			this.BackgroundSensitivityCounter.Name = "BackgroundSensitivityCounter";
			this.BackgroundSensitivityCounter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BackgroundSensitivityCounter.RightToLeft")));
			this.BackgroundSensitivityCounter.Size = ((System.Drawing.Size)(resources.GetObject("BackgroundSensitivityCounter.Size")));
			this.BackgroundSensitivityCounter.TabIndex = ((int)(resources.GetObject("BackgroundSensitivityCounter.TabIndex")));
			this.BackgroundSensitivityCounter.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("BackgroundSensitivityCounter.TextAlign")));
			this.BackgroundSensitivityCounter.ThousandsSeparator = ((bool)(resources.GetObject("BackgroundSensitivityCounter.ThousandsSeparator")));
			this.BackgroundSensitivityCounter.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("BackgroundSensitivityCounter.UpDownAlign")));
			this.BackgroundSensitivityCounter.Visible = ((bool)(resources.GetObject("BackgroundSensitivityCounter.Visible")));
			this.BackgroundSensitivityCounter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BackgroundSensitivityCounter_KeyPress);
			this.BackgroundSensitivityCounter.LostFocus += new System.EventHandler(this.BackgroundSensitivityCounter_ValueChanged);
			this.BackgroundSensitivityCounter.ValueChanged += new System.EventHandler(this.BackgroundSensitivityCounter_ValueChanged);
			// 
			// lblBackgroundSensitivity
			// 
			this.lblBackgroundSensitivity.AccessibleDescription = resources.GetString("lblBackgroundSensitivity.AccessibleDescription");
			this.lblBackgroundSensitivity.AccessibleName = resources.GetString("lblBackgroundSensitivity.AccessibleName");
			this.lblBackgroundSensitivity.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblBackgroundSensitivity.Anchor")));
			this.lblBackgroundSensitivity.AutoSize = ((bool)(resources.GetObject("lblBackgroundSensitivity.AutoSize")));
			this.lblBackgroundSensitivity.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblBackgroundSensitivity.Dock")));
			this.lblBackgroundSensitivity.Enabled = ((bool)(resources.GetObject("lblBackgroundSensitivity.Enabled")));
			this.lblBackgroundSensitivity.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblBackgroundSensitivity.Font = ((System.Drawing.Font)(resources.GetObject("lblBackgroundSensitivity.Font")));
			this.lblBackgroundSensitivity.Image = ((System.Drawing.Image)(resources.GetObject("lblBackgroundSensitivity.Image")));
			this.lblBackgroundSensitivity.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBackgroundSensitivity.ImageAlign")));
			this.lblBackgroundSensitivity.ImageIndex = ((int)(resources.GetObject("lblBackgroundSensitivity.ImageIndex")));
			this.lblBackgroundSensitivity.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblBackgroundSensitivity.ImeMode")));
			this.lblBackgroundSensitivity.Location = ((System.Drawing.Point)(resources.GetObject("lblBackgroundSensitivity.Location")));
			this.lblBackgroundSensitivity.Name = "lblBackgroundSensitivity";
			this.lblBackgroundSensitivity.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblBackgroundSensitivity.RightToLeft")));
			this.lblBackgroundSensitivity.Size = ((System.Drawing.Size)(resources.GetObject("lblBackgroundSensitivity.Size")));
			this.lblBackgroundSensitivity.TabIndex = ((int)(resources.GetObject("lblBackgroundSensitivity.TabIndex")));
			this.lblBackgroundSensitivity.Text = resources.GetString("lblBackgroundSensitivity.Text");
			this.lblBackgroundSensitivity.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBackgroundSensitivity.TextAlign")));
			this.lblBackgroundSensitivity.Visible = ((bool)(resources.GetObject("lblBackgroundSensitivity.Visible")));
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
			// BackgroundSensitivitySlider
			// 
			this.BackgroundSensitivitySlider.AccessibleDescription = resources.GetString("BackgroundSensitivitySlider.AccessibleDescription");
			this.BackgroundSensitivitySlider.AccessibleName = resources.GetString("BackgroundSensitivitySlider.AccessibleName");
			this.BackgroundSensitivitySlider.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BackgroundSensitivitySlider.Anchor")));
			this.BackgroundSensitivitySlider.AutoSize = false;
			this.BackgroundSensitivitySlider.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BackgroundSensitivitySlider.BackgroundImage")));
			this.BackgroundSensitivitySlider.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BackgroundSensitivitySlider.Dock")));
			this.BackgroundSensitivitySlider.Enabled = ((bool)(resources.GetObject("BackgroundSensitivitySlider.Enabled")));
			this.BackgroundSensitivitySlider.Font = ((System.Drawing.Font)(resources.GetObject("BackgroundSensitivitySlider.Font")));
			this.BackgroundSensitivitySlider.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BackgroundSensitivitySlider.ImeMode")));
			this.BackgroundSensitivitySlider.LargeChange = 0;
			this.BackgroundSensitivitySlider.Location = ((System.Drawing.Point)(resources.GetObject("BackgroundSensitivitySlider.Location")));
			this.BackgroundSensitivitySlider.Maximum = 100;
			this.BackgroundSensitivitySlider.Name = "BackgroundSensitivitySlider";
			this.BackgroundSensitivitySlider.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("BackgroundSensitivitySlider.Orientation")));
			this.BackgroundSensitivitySlider.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BackgroundSensitivitySlider.RightToLeft")));
			this.BackgroundSensitivitySlider.Size = ((System.Drawing.Size)(resources.GetObject("BackgroundSensitivitySlider.Size")));
			this.BackgroundSensitivitySlider.TabIndex = ((int)(resources.GetObject("BackgroundSensitivitySlider.TabIndex")));
			this.BackgroundSensitivitySlider.Text = resources.GetString("BackgroundSensitivitySlider.Text");
			this.BackgroundSensitivitySlider.TickFrequency = 10;
			this.BackgroundSensitivitySlider.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.BackgroundSensitivitySlider.Visible = ((bool)(resources.GetObject("BackgroundSensitivitySlider.Visible")));
			this.BackgroundSensitivitySlider.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BackgroundSensitivitySlider_MouseUp);
			this.BackgroundSensitivitySlider.ValueChanged += new System.EventHandler(this.BackgroundSensitivitySlider_ValueChanged);
			// 
			// grpBackground
			// 
			this.grpBackground.AccessibleDescription = resources.GetString("grpBackground.AccessibleDescription");
			this.grpBackground.AccessibleName = resources.GetString("grpBackground.AccessibleName");
			this.grpBackground.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpBackground.Anchor")));
			this.grpBackground.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpBackground.BackgroundImage")));
			this.grpBackground.Controls.Add(this.chkSnapToWhite);
			this.grpBackground.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpBackground.Dock")));
			this.grpBackground.Enabled = ((bool)(resources.GetObject("grpBackground.Enabled")));
			this.grpBackground.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpBackground.Font = ((System.Drawing.Font)(resources.GetObject("grpBackground.Font")));
			this.grpBackground.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpBackground.ImeMode")));
			this.grpBackground.Location = ((System.Drawing.Point)(resources.GetObject("grpBackground.Location")));
			this.grpBackground.Name = "grpBackground";
			this.grpBackground.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpBackground.RightToLeft")));
			this.grpBackground.Size = ((System.Drawing.Size)(resources.GetObject("grpBackground.Size")));
			this.grpBackground.TabIndex = ((int)(resources.GetObject("grpBackground.TabIndex")));
			this.grpBackground.TabStop = false;
			this.grpBackground.Text = resources.GetString("grpBackground.Text");
			this.grpBackground.Visible = ((bool)(resources.GetObject("grpBackground.Visible")));
			// 
			// chkSnapToWhite
			// 
			this.chkSnapToWhite.AccessibleDescription = resources.GetString("chkSnapToWhite.AccessibleDescription");
			this.chkSnapToWhite.AccessibleName = resources.GetString("chkSnapToWhite.AccessibleName");
			this.chkSnapToWhite.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkSnapToWhite.Anchor")));
			this.chkSnapToWhite.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkSnapToWhite.Appearance")));
			this.chkSnapToWhite.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkSnapToWhite.BackgroundImage")));
			this.chkSnapToWhite.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSnapToWhite.CheckAlign")));
			this.chkSnapToWhite.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkSnapToWhite.Dock")));
			this.chkSnapToWhite.Enabled = ((bool)(resources.GetObject("chkSnapToWhite.Enabled")));
			this.chkSnapToWhite.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkSnapToWhite.FlatStyle")));
			this.chkSnapToWhite.Font = ((System.Drawing.Font)(resources.GetObject("chkSnapToWhite.Font")));
			this.chkSnapToWhite.Image = ((System.Drawing.Image)(resources.GetObject("chkSnapToWhite.Image")));
			this.chkSnapToWhite.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSnapToWhite.ImageAlign")));
			this.chkSnapToWhite.ImageIndex = ((int)(resources.GetObject("chkSnapToWhite.ImageIndex")));
			this.chkSnapToWhite.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkSnapToWhite.ImeMode")));
			this.chkSnapToWhite.Location = ((System.Drawing.Point)(resources.GetObject("chkSnapToWhite.Location")));
			this.chkSnapToWhite.Name = "chkSnapToWhite";
			this.chkSnapToWhite.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkSnapToWhite.RightToLeft")));
			this.chkSnapToWhite.Size = ((System.Drawing.Size)(resources.GetObject("chkSnapToWhite.Size")));
			this.chkSnapToWhite.TabIndex = ((int)(resources.GetObject("chkSnapToWhite.TabIndex")));
			this.chkSnapToWhite.Text = resources.GetString("chkSnapToWhite.Text");
			this.chkSnapToWhite.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSnapToWhite.TextAlign")));
			this.chkSnapToWhite.Visible = ((bool)(resources.GetObject("chkSnapToWhite.Visible")));
			this.chkSnapToWhite.CheckedChanged += new System.EventHandler(this.chkSnapToWhite_CheckedChanged);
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
			// Background
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.BackgroundSensitivitySlider);
			this.Controls.Add(this.optAutomatic);
			this.Controls.Add(this.optBlack);
			this.Controls.Add(this.optWhite);
			this.Controls.Add(this.lblBackgroundColor);
			this.Controls.Add(this.chkSmoothing);
			this.Controls.Add(this.lblHigh);
			this.Controls.Add(this.BackgroundSensitivityCounter);
			this.Controls.Add(this.lblBackgroundSensitivity);
			this.Controls.Add(this.lblLow);
			this.Controls.Add(this.grpBackground);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "Background";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.EnabledChanged += new System.EventHandler(this.Background_EnabledChanged);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Background_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.BackgroundSensitivityCounter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BackgroundSensitivitySlider)).EndInit();
			this.grpBackground.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Public Member Function
		/// <summary>
		/// Re-reads all values from the server; does nothing if Initialize has not supplied a
		/// settings object.
		/// </summary>
		public void UpdateControls()
		{
			try {
				EventLogger.log("Background UpdateControls Entry");
				GetSettings();
			} finally {
				EventLogger.log("Background UpdateControls Exit");
			}
		}

		/// <summary>
		/// Must be called before any reads or writes reach the server; it immediately loads the
		/// current values into the controls.
		/// </summary>
		public void Initialize(CONDORCENTRALLib.ICondorAll CondorSettings) {
			try {
				EventLogger.log("Background Initialize Entry");
				m_CondorSettings = CondorSettings;
				GetSettings();
			} finally {
				EventLogger.log("Background Initialize Exit");
			}
		}

		/// <summary>
		/// After this, SetSettings and GetSettings skip their server calls until Initialize is
		/// called again.
		/// </summary>
		public void Terminate() {
			try {
				EventLogger.log("Background Terminate Entry");
				m_CondorSettings = null;
			} finally {
				EventLogger.log("Background Terminate Exit");
			}
		}

		/// <summary>
		/// Returns the designed size from the resources on each call, not the control's current
		/// Size.
		/// </summary>
		public Size MinSize {
			get {
				System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Background));
				return(Size)resources.GetObject("$this.Size");
			}
		}

		/// <summary>
		/// Only the group box is switched here; the other controls are enabled by
		/// EnableControlsPerRules.
		/// </summary>
		public bool EnableControls {
			set {
				grpBackground.Enabled = value;
			}
		}
		#endregion

		#region Private Member Functions
		/// <summary>
		/// Loads each setting, stores it in its field and mirrors it into the matching control,
		/// then applies the enabling rules. Nothing happens when no settings object is present, but
		/// the finally block still turns both flags back on.
		/// </summary>
		private void GetSettings() {
			try {
				EventLogger.log("Background GetSettings Entry");

				if(m_CondorSettings != null) {
					// Both flags are off so that the Checked and Value assignments below do not
					// start the timer and send the same values straight back.
					this.RespondToUIChanges = false;
					this.SendChangesToServer = false;
					int theResult = 0;

					// Get the background color saturation value..
					if (VRSUIForm.BackgroundSaturationCapable) {
						// If neither capability flag is set, theResult stays 0 and the feature
						// shows as off.
						theResult = (int)m_CondorSettings.GetSetting((eCondor_SettingID)DRAROVIOUserInterface.eCondorSettingID.BackgroundColorSaturationOn,0,0);
					}
					else if (VRSUIForm.BackgroundBleachCapable) {
						theResult = (int)m_CondorSettings.GetSetting((eCondor_SettingID)DRAROVIOUserInterface.eCondorSettingID.BackgroundBleachOn,0,0);
					}

					m_EnableColorSaturation = theResult == 1;

					EventLogger.log("Enable Color Saturation = " + m_EnableColorSaturation.ToString());

					chkSmoothing.Checked = m_EnableColorSaturation;

					EventLogger.log("Smoothing checkbox checked = " + chkSmoothing.Checked.ToString());

					// Get the background sensitivity value..
					int theResultBackgroundSaturation = 0;

					if (VRSUIForm.BackgroundSaturationCapable) {
						theResultBackgroundSaturation = (int)m_CondorSettings.GetSetting((eCondor_SettingID)DRAROVIOUserInterface.eCondorSettingID.BackgroundColorSaturationTol,0,0);
					}
					else if (VRSUIForm.BackgroundBleachCapable) {
						theResultBackgroundSaturation = (int)m_CondorSettings.GetSetting((eCondor_SettingID)DRAROVIOUserInterface.eCondorSettingID.BackgroundBleachTol,0,0);
					}

					// Scales 0–255 down to 0–100 with rounding: a server value of 128 gives 128 /
					// 2.55 + 0.5 = 50.69, which truncates to 50.
					m_BackgroundSensitivity = (int)((theResultBackgroundSaturation) / c_BackgroundSensitivityAdjustmentFactor + 0.5);
					BackgroundSensitivityCounter.Value = m_BackgroundSensitivity;

					BackgroundSensitivitySlider.Value = m_BackgroundSensitivity;
					BackgroundSensitivitySlider.Value = m_BackgroundSensitivity;
					EventLogger.log("Background Sensitivity = " + m_BackgroundSensitivity.ToString());
					EventLogger.log("Slider and counter updated");

					// Get the background color choice value..

					theResult = 1; // Set the Default to Automatic.
					
					m_ColorSelection = eColorChoice.eAutomatic;

					if (VRSUIForm.BackgroundSaturationCapable) {
						theResult = (int)m_CondorSettings.GetSetting((eCondor_SettingID)DRAROVIOUserInterface.eCondorSettingID.BackgroundColorSaturationChoice,0,0);
					}
					else if (VRSUIForm.BackgroundBleachCapable) {
						theResult = (int)m_CondorSettings.GetSetting((eCondor_SettingID)DRAROVIOUserInterface.eCondorSettingID.BackgroundBleachChoice,0,0);
					}

					// Only 3 selects black and only 2 selects white; 1 or any other value falls
					// through to automatic.
					if(theResult == (int)eColorChoice.eBlack) {
						optBlack.Checked = true;
						optWhite.Checked = false;
						optAutomatic.Checked = false;
						m_ColorSelection = eColorChoice.eBlack;
					} else if(theResult == (int)eColorChoice.eWhite) {
						optBlack.Checked = false;
						optWhite.Checked = true;
						optAutomatic.Checked = false;
						m_ColorSelection = eColorChoice.eWhite;
					} else { // default to automatic
						optBlack.Checked = false;
						optWhite.Checked = false;
						optAutomatic.Checked = true;
						m_ColorSelection = eColorChoice.eAutomatic;
					}

					EventLogger.log("Background Color Choice = " + m_ColorSelection.ToString());
					EventLogger.log("Option boxes updated");

					// Get the snap to white value..
                    if (((VRSUIForm)this.ParentForm).HVRSColorDetectCap) {
						// Color-detect capability is checked before snap-to-white capability and
						// uses a different setting ID; this requires ParentForm to be a VRSUIForm,
						// or the cast throws.
						theResult = (int)m_CondorSettings.GetSetting((eCondor_SettingID)DRAROVIOUserInterface.eCondorSettingID.ColorDetectOn,0,0);
						m_SnapToWhite = theResult == 1;
                    } else if (VRSUIForm.SnapToWhiteCapable) {
						theResult = (int)m_CondorSettings.GetSetting((eCondor_SettingID)DRAROVIOUserInterface.eCondorSettingID.BackgroundBleachSnapToWhiteOn,0,0);
						m_SnapToWhite = theResult == 1;
					} else {
						m_SnapToWhite = false;
					}
					
					chkSnapToWhite.Checked = m_SnapToWhite;
					EventLogger.log("Snap to white checkbox value = " + m_SnapToWhite.ToString());

					// Enable controls per the rules...
					EnableControlsPerRules();
				}

			} finally {
				// Restored even if a read throws, so the control never stays deaf to user input.
				this.RespondToUIChanges = true;
				this.SendChangesToServer = true;
				EventLogger.log("Background GetSettings Exit");
			}
		}

		/// <summary>
		/// Writes the on/off state, the sensitivity, the color choice and, when supported,
		/// snap-to-white, then calls Apply. It only does so when sending is enabled and a settings
		/// object exists. The cursor is always restored and m_RescanInProgress is always cleared.
		/// </summary>
		void SetSettings() {
			Cursor OriginalCursor = Cursor.Current;
			try {
				EventLogger.log("Background SetSettings Entry");

				if (this.SendChangesToServer && m_CondorSettings != null) {
					// The wait cursor covers the server writes; the finally block puts back the
					// cursor captured above.
					Cursor.Current = Cursors.WaitCursor;

					// Flags the form as having changes.
					VRSUIForm.Changed = true;
					EventLogger.log("Enable Color Saturation = " + m_EnableColorSaturation.ToString());
					object tempValue = Utility.ConvertToObject(m_EnableColorSaturation);

					if (VRSUIForm.BackgroundSaturationCapable) {
						m_CondorSettings.SetSetting((eCondor_SettingID)DRAROVIOUserInterface.eCondorSettingID.BackgroundColorSaturationOn, ref tempValue, 0,0);
					}
					else if (VRSUIForm.BackgroundBleachCapable) {
						m_CondorSettings.SetSetting((eCondor_SettingID)DRAROVIOUserInterface.eCondorSettingID.BackgroundBleachOn, ref tempValue, 0,0);
					}

					EventLogger.log("Background sensitivity = " + m_BackgroundSensitivity.ToString());
					// scale the argument, because the UI is only accepting 0 - 100
					int sensitivity = (int)((m_BackgroundSensitivity) * (c_BackgroundSensitivityAdjustmentFactor) + 0.5);

					// Scales 0–100 up to 0–255 with rounding: 50 * 2.55 + 0.5 = 128.0, so 128 is
					// sent.
					tempValue = Utility.ConvertToObject(sensitivity);
					if (VRSUIForm.BackgroundSaturationCapable) {
						m_CondorSettings.SetSetting((eCondor_SettingID)DRAROVIOUserInterface.eCondorSettingID.BackgroundColorSaturationTol, ref tempValue, 0,0);
					}
					else if (VRSUIForm.BackgroundBleachCapable) {
						m_CondorSettings.SetSetting((eCondor_SettingID)DRAROVIOUserInterface.eCondorSettingID.BackgroundBleachTol, ref tempValue, 0,0);
					}

					EventLogger.log("Background color choice = " + m_ColorSelection.ToString());
					tempValue = Utility.ConvertToObject( (int)m_ColorSelection);

					if (VRSUIForm.BackgroundSaturationCapable) {
						m_CondorSettings.SetSetting((eCondor_SettingID)DRAROVIOUserInterface.eCondorSettingID.BackgroundColorSaturationChoice, ref tempValue, 0,0);
					}
					else if (VRSUIForm.BackgroundBleachCapable) {
						m_CondorSettings.SetSetting((eCondor_SettingID)DRAROVIOUserInterface.eCondorSettingID.BackgroundBleachChoice, ref tempValue, 0,0);
					}

                    if (((VRSUIForm)this.ParentForm).HVRSColorDetectCap) {
						EventLogger.log("Snap to white = " + chkSnapToWhite.Checked.ToString());
						tempValue = Utility.ConvertToObject(m_SnapToWhite);
						m_CondorSettings.SetSetting((eCondor_SettingID)DRAROVIOUserInterface.eCondorSettingID.ColorDetectOn, ref tempValue, 0,0);
                    } else if (VRSUIForm.SnapToWhiteCapable) {
						EventLogger.log("Snap to white = " + chkSnapToWhite.Checked.ToString());
						tempValue = Utility.ConvertToObject(m_SnapToWhite);
						m_CondorSettings.SetSetting((eCondor_SettingID)DRAROVIOUserInterface.eCondorSettingID.BackgroundBleachSnapToWhiteOn, ref tempValue, 0,0);
					}

					EventLogger.log("Performing a rescan");
					// Apply performs the rescan. m_RescanInProgress is cleared after it returns,
					// and again in the finally block so a failed or skipped write does not leave
					// it set.
					m_CondorSettings.Apply();
					m_RescanInProgress = false;
				} else {
					EventLogger.log("Background SetSettings not executed. SendChangesToServer = " + m_SendChangesToServer.Value.ToString());
				}
			} finally {
				m_RescanInProgress = false;
				EventLogger.log("Background SetSettings Exit");
				Cursor.Current = OriginalCursor;
			}
		}

		/// <summary>
		/// With the feature off, every dependent control is disabled. With it on, sensitivity and
		/// color options are enabled, and snap-to-white is enabled only when it is supported and
		/// the choice is automatic. RespondToUIChanges is off meanwhile so enabling changes cannot
		/// trigger handlers.
		/// </summary>
		private void EnableControlsPerRules() {
			try {
				EventLogger.log("Background EnableControlsPerRules Entry");
				this.RespondToUIChanges = false;

				if(m_EnableColorSaturation) {
					EventLogger.log("Enabling Saturation Controls");
					this.BackgroundSensitivityCounter.Enabled	= true;
					this.BackgroundSensitivitySlider.Enabled	= true;
					this.optBlack.Enabled						= true;
					this.optWhite.Enabled						= true;
					this.optAutomatic.Enabled					= true;
					if (((VRSUIForm)this.ParentForm).HVRSColorDetectCap || VRSUIForm.SnapToWhiteCapable) {
						if (m_ColorSelection == eColorChoice.eAutomatic) {
							this.chkSnapToWhite.Enabled = true;
						} else {
							this.chkSnapToWhite.Enabled = false;
						}
					} else {
						this.chkSnapToWhite.Enabled = false;
					}
				} else {
					EventLogger.log("Disabling Saturation Controls");
					this.BackgroundSensitivityCounter.Enabled	= false;
					this.BackgroundSensitivitySlider.Enabled	= false;
					this.optBlack.Enabled						= false;
					this.optWhite.Enabled						= false;
					this.optAutomatic.Enabled					= false;
					this.chkSnapToWhite.Enabled					= false;
				}
			} finally {
				this.RespondToUIChanges = true;
				EventLogger.log("Background EnableControlsPerRules Exit");
			}
		}

		#region Event Handlers
		/// <summary>
		/// Each color handler compares against the current choice, so clicking the option already
		/// selected does not start another update.
		/// </summary>
		private void optAutomatic_Click(object sender, System.EventArgs e) {
			if(this.RespondToUIChanges) {
				EventLogger.log("Background Automatic option selected");

				if(m_ColorSelection != eColorChoice.eAutomatic) {
					EventLogger.log("Background color selection set to automatic");
					m_ColorSelection = eColorChoice.eAutomatic;
					if(this.SendChangesToServer ) { StartTimer(Utility.SingleEventDelayTime); }
				}
			}
		}

		private void optBlack_Click(object sender, System.EventArgs e) {
			if(this.RespondToUIChanges) {
				EventLogger.log("Background Black option selected");

				if(m_ColorSelection != eColorChoice.eBlack) {
					EventLogger.log("Background color selection set to black");
					m_ColorSelection = eColorChoice.eBlack;
					if(this.SendChangesToServer ) { StartTimer(Utility.SingleEventDelayTime); }
				}
			}
		}

		private void optWhite_Click(object sender, System.EventArgs e) {
			if(this.RespondToUIChanges) {
				EventLogger.log("Background White option selected");

				if(m_ColorSelection != eColorChoice.eWhite) {
					EventLogger.log("Background color selection set to white");
					m_ColorSelection = eColorChoice.eWhite;
					if(this.SendChangesToServer ) { StartTimer(Utility.SingleEventDelayTime); }
				}
			}
		}

		/// <summary>
		/// Only stores the new state and schedules the write; control enabling is recalculated on
		/// the next GetSettings.
		/// </summary>
		private void chkSmoothing_CheckedChanged(object sender, System.EventArgs e)	{
			if(this.RespondToUIChanges) {
				m_EnableColorSaturation = chkSmoothing.Checked;
				if(this.SendChangesToServer ) { StartTimer(Utility.SingleEventDelayTime); }
			}
		}

		/// <summary>
		/// Only copies into the counter; the counter's handler records the value and starts the
		/// timer, so one drag leads to one update path.
		/// </summary>
		private void BackgroundSensitivitySlider_ValueChanged(object sender, System.EventArgs e) {
			if(this.RespondToUIChanges) {
				if(BackgroundSensitivityCounter.Value != BackgroundSensitivitySlider.Value) {
					BackgroundSensitivityCounter.Value = BackgroundSensitivitySlider.Value;
				}
			}
		}

		/// <summary>
		/// Also wired to LostFocus and called on Enter. It acts only when the value differs from
		/// m_BackgroundSensitivity, syncs the slider, and picks the longer multi-event delay while
		/// the accept button is enabled. Unlike the other handlers it starts the timer without
		/// checking SendChangesToServer; TimerExpired and SetSettings still check it.
		/// </summary>
		private void BackgroundSensitivityCounter_ValueChanged(object sender, System.EventArgs e) {
			try {
				if(this.RespondToUIChanges) {
					if(m_BackgroundSensitivity != (int)BackgroundSensitivityCounter.Value) {
						m_BackgroundSensitivity = (int)BackgroundSensitivityCounter.Value;
						if(BackgroundSensitivitySlider.Value != m_BackgroundSensitivity) {
							BackgroundSensitivitySlider.Value = m_BackgroundSensitivity;
						}
						if(Utility.AcceptButtonEnabled) {
							StartTimer(Utility.MultiEventDelayTime);
						} else {
							StartTimer(Utility.SingleEventDelayTime);
						}
					}
				}
			} finally {
				// Runs on every call, re-enabling the accept button that
				// BackgroundSensitivityCounter_KeyPress disables on each key.
				Utility.EnableAcceptButton(true);
			}
		}

		private void chkSnapToWhite_CheckedChanged(object sender, System.EventArgs e) {
			if(this.RespondToUIChanges) {
				m_SnapToWhite = chkSnapToWhite.Checked;
				if(this.SendChangesToServer ) { StartTimer(Utility.SingleEventDelayTime); }
			}
		}

		/// <summary>
		/// When called from a thread other than the control's, Invoke runs this same method on the
		/// UI thread, where InvokeRequired is false and SetSettings runs directly.
		/// </summary>
		private void OnSetSettings() {
			if(this.InvokeRequired && m_SetSettingsDelegate != null) {
				this.Invoke(m_SetSettingsDelegate);
			} else {
				SetSettings();
			}
		}

		/// <summary>
		/// The parent form owns the actual scheduling; any exception is logged and swallowed so a
		/// UI handler never fails here.
		/// </summary>
		private void StartTimer(int DelayTime) {
			try {
				Monitor.Enter(this.DelayedUpdateTimer);
				((VRSUIForm)this.ParentForm).StartUpdateDelayTimer(DelayTime, this);
			} catch(Exception e) {
				EventLogger.logException(e);
			} finally {
				Monitor.Exit(this.DelayedUpdateTimer);
			}
		}

		private void StopTimer() {
			try {
				Monitor.Enter(this.DelayedUpdateTimer);
				this.DelayedUpdateTimer.Enabled = false;
			} catch(Exception e) {
				EventLogger.logException(e);
			} finally {
				Monitor.Exit(this.DelayedUpdateTimer);
			}
		}

		/// <summary>
		/// Skips the tick entirely while a write is in progress; otherwise stops the timer and, if
		/// sending is enabled, starts the write.
		/// </summary>
		public void TimerExpired(object sender, System.EventArgs e) {
			if(!m_RescanInProgress) {
				StopTimer();
				if(this.SendChangesToServer) {
					// Set before the write starts, and cleared by SetSettings when it finishes.
					m_RescanInProgress = true;
					OnSetSettings();
				}
			}
		}

		/// <summary>
		/// Maps the click X to a value across the track between the two margins. With a width of
		/// 228, the usable span is 200 px: x = 114 gives (100 * 100) / 200 + 0.5 = 50.5, which
		/// truncates to 50. Setting Value raises ValueChanged, which updates the counter.
		/// </summary>
		private void BackgroundSensitivitySlider_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			int x = e.X;
 
			// Clicks inside the left margin snap to Minimum. This also keeps x - c_TrackerOffset
			// from going negative in the formula below.
			if(x < c_TrackerOffset) {
				BackgroundSensitivitySlider.Value = BackgroundSensitivitySlider.Minimum;
				return;
			}

			// Clicks inside the right margin snap to Maximum.
			if(x >= this.BackgroundSensitivitySlider.Width - c_TrackerOffset) {
				BackgroundSensitivitySlider.Value = BackgroundSensitivitySlider.Maximum;
				return;
			}

			BackgroundSensitivitySlider.Value = BackgroundSensitivitySlider.Minimum + (int)(((double)(x - c_TrackerOffset) * (double)(BackgroundSensitivitySlider.Maximum - BackgroundSensitivitySlider.Minimum)) / (this.BackgroundSensitivitySlider.Width - (2*c_TrackerOffset)) +0.5);
		}

		/// <summary>
		/// Every key disables the accept button. Return runs the value handler at once, and its
		/// finally re-enables the button. On an exception the button is re-enabled before
		/// rethrowing.
		/// </summary>
		private void BackgroundSensitivityCounter_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			try {
				Utility.EnableAcceptButton(false);
				if(e.KeyChar == Convert.ToChar(Keys.Return)) {
					BackgroundSensitivityCounter_ValueChanged(sender, e);
				}
			} catch(Exception ex) {
				Utility.EnableAcceptButton(true);
				throw ex;
			}
		}

		/// <summary>
		/// Keeps the group box in step with the control's own Enabled state.
		/// </summary>
		private void Background_EnabledChanged(object sender, System.EventArgs e) {
			EnableControls = this.Enabled;
		}

		/// <summary>
		/// Marking the event handled stops the help request from reaching parent controls.
		/// </summary>
		public void Background_HelpRequested(object sender, HelpEventArgs hlpevent) {
			DRAROVIOHelp.ShowHelp(this,"Connectivity_Use/Background_Panel.htm");
			hlpevent.Handled = true;
		}
		#endregion
		#endregion
	}
}

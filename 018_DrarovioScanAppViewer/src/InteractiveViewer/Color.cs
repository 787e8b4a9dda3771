/*
 * Edits color-detection settings for scanned images: an on/off switch, a color sensitivity,
 * small-area detection with its own sensitivity, an output format and a drop-background flag.
 * GetSettings, run by Initialize and UpdateControls, loads each value into fields and controls
 * with both guard flags lowered, so the handlers ignore the events this raises. Handlers update
 * the fields and call the parent's StartUpdateDelayTimer. TimerExpired, the DelayedUpdateTimer
 * Tick handler, reaches SetSettings on the UI thread, which writes all six values, calls
 * ProcessImage and writes back the last loaded values if processing did not complete. Terminate
 * detaches the settings, after which loading and saving do nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Drarovio.ScanApp;
using Drarovio.ScanApp.Utility;

namespace Drarovio.ScanApp.Viewer.InteractiveViewer
{
	/// <summary>
	/// Summary description for Color.
	/// </summary>
	public class Color : DRAROVIOUserControl
	{
		#region Constants
		 
		/// <summary>
		/// Ratio between the 0..100 scale shown in the sliders and counters and the scale stored in
		/// the settings: 100 × 2.55 = 255. GetSettings divides by it and SetColorSettings
		/// multiplies, both rounding by adding 0.5 before truncating.
		/// </summary>
		const double c_ColorSensitivityAdjustmentFactor = 2.55;
		/// <summary>
		/// Pixels at each end of a slider that the MouseUp handlers treat as margin before the
		/// track; releases inside it snap to Minimum or Maximum.
		/// </summary>
		const int    c_TrackerOffset                    = 14;
		#endregion

		#region Delegates
		/// <summary>
		/// Parameterless callback that OnSetSettings uses to re-enter itself on the control's
		/// thread through Invoke.
		/// </summary>
		public delegate void SetSettingsDelegate();
		#endregion

		#region Labels
		private System.Windows.Forms.CheckBox chkEnableColorDetection;
		private System.Windows.Forms.Label    lblColorSensitivity;
		private System.Windows.Forms.Label    lblColorSensitivityLow;
		private System.Windows.Forms.Label    lblColorSensitivityHigh;
		private System.Windows.Forms.NumericUpDown ColorSensitivityCounter;
		private System.Windows.Forms.Label    lblColorAreaSensitivity;
		private System.Windows.Forms.NumericUpDown ColorAreaSensitivityCounter;
		private System.Windows.Forms.Label    lblColorAreaSensitivityLow;
		private System.Windows.Forms.Label    lblColorAreaSensitivityHigh;
		private System.Windows.Forms.CheckBox chkDetectSmallAreas;
		private System.Windows.Forms.GroupBox grpColorDetection;
		private System.Windows.Forms.TrackBar ColorSensitivitySlider;
		private System.Windows.Forms.TrackBar ColorAreaSensitivitySlider;
		#endregion

		#region Color Choices

		public enum eColorChoice
		{
			/// <summary>
			/// eBitonal takes the value 3 implicitly; these numbers are read from and written to
			/// the ColorDetectColorChoice setting, so GetSettings and SetColorSettings depend on
			/// them.
			/// </summary>
			eAutomatic = 1,				// Color Choices are based on customer's choice - DO NOT CHANGE THE VALUES.
			eColor     = 2,
			eBitonal
		}
		#endregion
		
		#region Members
		private System.Windows.Forms.IWin32Window m_ParentWindow;
		private System.Windows.Forms.GroupBox grpOutputFormat;
		private System.Windows.Forms.RadioButton optOutputAsDetected;
		private System.Windows.Forms.RadioButton optOutputBitonal;
		private System.Windows.Forms.RadioButton optOutputColor;
		private System.Windows.Forms.GroupBox grpForegroundBitonal;
		private System.Windows.Forms.CheckBox chkDropBGForBitonalFG;
		/// <summary>
		/// Its Tick goes to TimerExpired; StopTimer switches it off, and both StartTimer and
		/// StopTimer lock on it.
		/// </summary>
		private System.Windows.Forms.Timer DelayedUpdateTimer;
		private System.Windows.Forms.Timer ForcedUpdateTimer;
		private System.ComponentModel.IContainer components;
		
		private SettingsInterface     m_Settings                   = null;

		private bool				  m_EnableColorDetection       = false;
		/// <summary>
		/// Each _Saved field holds the value last loaded by GetSettings; RestoreSettings copies
		/// them back when processing does not complete.
		/// </summary>
		private bool				  m_EnableColorDetection_Saved = false;
		private bool				  m_EnableColorAreaDetection   = true;
		private bool				  m_EnableColorAreaDetection_Saved = true;

		private bool                  m_DropBGForBitonalFG         = false;
		private bool				  m_DropBGForBitonalFG_Saved   = false;

		/// <summary>
		/// Both guards are reference objects so the property setters can lock on them with Monitor;
		/// GetSettings and EnableControlsPerRules lower them while setting controls so the handlers
		/// ignore the events that causes.
		/// </summary>
		private VRSUIBoolean		  m_RespondToUIChanges         = new VRSUIBoolean();
		private VRSUIBoolean		  m_SendChangesToServer        = new VRSUIBoolean();
		/// <summary>
		/// Read only by EnableControlsPerRules, where true keeps the output format radio buttons
		/// and their group disabled.
		/// </summary>
		private bool				  m_SettingsMode               = false;

		/// <summary>
		/// Points at OnSetSettings; assigned in the constructor.
		/// </summary>
		public  Color.SetSettingsDelegate m_SetSettingsDelegate;

		/// <summary>
		/// Sensitivities are kept on the 0..100 UI scale, not the stored scale.
		/// </summary>
		private int				      m_ColorSensitivity           = 0;
		private int				      m_ColorSensitivity_Saved     = 0;
		private int                   m_ColorAreaSensitivity_Saved = 0;
		private int                   m_ColorAreaSensitivity       = 0;

		private eColorChoice          m_ColorSelection             =  eColorChoice.eAutomatic;
		private eColorChoice          m_ColorSelection_Saved       =  eColorChoice.eAutomatic;

		/// <summary>
		/// Set through ParentControl; StartTimer and RestoreSettings skip the parent calls while
		/// this is null.
		/// </summary>
		private InteractiveViewer                  m_Parent = null;
		#endregion

		#region Construction
		public Color()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();

			DelayedUpdateTimer.Enabled    = false;

			m_SetSettingsDelegate         = new SetSettingsDelegate(OnSetSettings);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components, including both timers, are released only on explicit disposal,
			// not from the finalizer path.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Color));
			this.chkEnableColorDetection = new System.Windows.Forms.CheckBox();
			this.lblColorSensitivity = new System.Windows.Forms.Label();
			this.lblColorSensitivityLow = new System.Windows.Forms.Label();
			this.lblColorSensitivityHigh = new System.Windows.Forms.Label();
			this.ColorSensitivityCounter = new System.Windows.Forms.NumericUpDown();
			this.lblColorAreaSensitivity = new System.Windows.Forms.Label();
			this.ColorAreaSensitivityCounter = new System.Windows.Forms.NumericUpDown();
			this.lblColorAreaSensitivityLow = new System.Windows.Forms.Label();
			this.lblColorAreaSensitivityHigh = new System.Windows.Forms.Label();
			this.chkDetectSmallAreas = new System.Windows.Forms.CheckBox();
			this.grpColorDetection = new System.Windows.Forms.GroupBox();
			this.ColorSensitivitySlider = new System.Windows.Forms.TrackBar();
			this.ColorAreaSensitivitySlider = new System.Windows.Forms.TrackBar();
			this.grpOutputFormat = new System.Windows.Forms.GroupBox();
			this.optOutputAsDetected = new System.Windows.Forms.RadioButton();
			this.optOutputBitonal = new System.Windows.Forms.RadioButton();
			this.optOutputColor = new System.Windows.Forms.RadioButton();
			this.grpForegroundBitonal = new System.Windows.Forms.GroupBox();
			this.chkDropBGForBitonalFG = new System.Windows.Forms.CheckBox();
			this.DelayedUpdateTimer = new System.Windows.Forms.Timer(this.components);
			this.ForcedUpdateTimer = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.ColorSensitivityCounter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ColorAreaSensitivityCounter)).BeginInit();
			this.grpColorDetection.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ColorSensitivitySlider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ColorAreaSensitivitySlider)).BeginInit();
			this.grpOutputFormat.SuspendLayout();
			this.grpForegroundBitonal.SuspendLayout();
			this.SuspendLayout();
			// 
			// chkEnableColorDetection
			// 
			this.chkEnableColorDetection.AccessibleDescription = resources.GetString("chkEnableColorDetection.AccessibleDescription");
			this.chkEnableColorDetection.AccessibleName = resources.GetString("chkEnableColorDetection.AccessibleName");
			this.chkEnableColorDetection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkEnableColorDetection.Anchor")));
			this.chkEnableColorDetection.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkEnableColorDetection.Appearance")));
			this.chkEnableColorDetection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkEnableColorDetection.BackgroundImage")));
			this.chkEnableColorDetection.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEnableColorDetection.CheckAlign")));
			this.chkEnableColorDetection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkEnableColorDetection.Dock")));
			this.chkEnableColorDetection.Enabled = ((bool)(resources.GetObject("chkEnableColorDetection.Enabled")));
			this.chkEnableColorDetection.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkEnableColorDetection.FlatStyle")));
			this.chkEnableColorDetection.Font = ((System.Drawing.Font)(resources.GetObject("chkEnableColorDetection.Font")));
			this.chkEnableColorDetection.Image = ((System.Drawing.Image)(resources.GetObject("chkEnableColorDetection.Image")));
			this.chkEnableColorDetection.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEnableColorDetection.ImageAlign")));
			this.chkEnableColorDetection.ImageIndex = ((int)(resources.GetObject("chkEnableColorDetection.ImageIndex")));
			this.chkEnableColorDetection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkEnableColorDetection.ImeMode")));
			this.chkEnableColorDetection.Location = ((System.Drawing.Point)(resources.GetObject("chkEnableColorDetection.Location")));
			this.chkEnableColorDetection.Name = "chkEnableColorDetection";
			this.chkEnableColorDetection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkEnableColorDetection.RightToLeft")));
			this.chkEnableColorDetection.Size = ((System.Drawing.Size)(resources.GetObject("chkEnableColorDetection.Size")));
			this.chkEnableColorDetection.TabIndex = ((int)(resources.GetObject("chkEnableColorDetection.TabIndex")));
			this.chkEnableColorDetection.Text = resources.GetString("chkEnableColorDetection.Text");
			this.chkEnableColorDetection.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEnableColorDetection.TextAlign")));
			this.chkEnableColorDetection.Visible = ((bool)(resources.GetObject("chkEnableColorDetection.Visible")));
			this.chkEnableColorDetection.CheckedChanged += new System.EventHandler(this.chkEnableColorDetection_CheckedChanged);
			// 
			// lblColorSensitivity
			// 
			this.lblColorSensitivity.AccessibleDescription = resources.GetString("lblColorSensitivity.AccessibleDescription");
			this.lblColorSensitivity.AccessibleName = resources.GetString("lblColorSensitivity.AccessibleName");
			this.lblColorSensitivity.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblColorSensitivity.Anchor")));
			this.lblColorSensitivity.AutoSize = ((bool)(resources.GetObject("lblColorSensitivity.AutoSize")));
			this.lblColorSensitivity.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblColorSensitivity.Dock")));
			this.lblColorSensitivity.Enabled = ((bool)(resources.GetObject("lblColorSensitivity.Enabled")));
			this.lblColorSensitivity.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblColorSensitivity.Font = ((System.Drawing.Font)(resources.GetObject("lblColorSensitivity.Font")));
			this.lblColorSensitivity.Image = ((System.Drawing.Image)(resources.GetObject("lblColorSensitivity.Image")));
			this.lblColorSensitivity.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblColorSensitivity.ImageAlign")));
			this.lblColorSensitivity.ImageIndex = ((int)(resources.GetObject("lblColorSensitivity.ImageIndex")));
			this.lblColorSensitivity.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblColorSensitivity.ImeMode")));
			this.lblColorSensitivity.Location = ((System.Drawing.Point)(resources.GetObject("lblColorSensitivity.Location")));
			this.lblColorSensitivity.Name = "lblColorSensitivity";
			this.lblColorSensitivity.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblColorSensitivity.RightToLeft")));
			this.lblColorSensitivity.Size = ((System.Drawing.Size)(resources.GetObject("lblColorSensitivity.Size")));
			this.lblColorSensitivity.TabIndex = ((int)(resources.GetObject("lblColorSensitivity.TabIndex")));
			this.lblColorSensitivity.Text = resources.GetString("lblColorSensitivity.Text");
			this.lblColorSensitivity.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblColorSensitivity.TextAlign")));
			this.lblColorSensitivity.Visible = ((bool)(resources.GetObject("lblColorSensitivity.Visible")));
			// 
			// lblColorSensitivityLow
			// 
			this.lblColorSensitivityLow.AccessibleDescription = resources.GetString("lblColorSensitivityLow.AccessibleDescription");
			this.lblColorSensitivityLow.AccessibleName = resources.GetString("lblColorSensitivityLow.AccessibleName");
			this.lblColorSensitivityLow.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblColorSensitivityLow.Anchor")));
			this.lblColorSensitivityLow.AutoSize = ((bool)(resources.GetObject("lblColorSensitivityLow.AutoSize")));
			this.lblColorSensitivityLow.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblColorSensitivityLow.Dock")));
			this.lblColorSensitivityLow.Enabled = ((bool)(resources.GetObject("lblColorSensitivityLow.Enabled")));
			this.lblColorSensitivityLow.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblColorSensitivityLow.Font = ((System.Drawing.Font)(resources.GetObject("lblColorSensitivityLow.Font")));
			this.lblColorSensitivityLow.Image = ((System.Drawing.Image)(resources.GetObject("lblColorSensitivityLow.Image")));
			this.lblColorSensitivityLow.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblColorSensitivityLow.ImageAlign")));
			this.lblColorSensitivityLow.ImageIndex = ((int)(resources.GetObject("lblColorSensitivityLow.ImageIndex")));
			this.lblColorSensitivityLow.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblColorSensitivityLow.ImeMode")));
			this.lblColorSensitivityLow.Location = ((System.Drawing.Point)(resources.GetObject("lblColorSensitivityLow.Location")));
			this.lblColorSensitivityLow.Name = "lblColorSensitivityLow";
			this.lblColorSensitivityLow.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblColorSensitivityLow.RightToLeft")));
			this.lblColorSensitivityLow.Size = ((System.Drawing.Size)(resources.GetObject("lblColorSensitivityLow.Size")));
			this.lblColorSensitivityLow.TabIndex = ((int)(resources.GetObject("lblColorSensitivityLow.TabIndex")));
			this.lblColorSensitivityLow.Text = resources.GetString("lblColorSensitivityLow.Text");
			this.lblColorSensitivityLow.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblColorSensitivityLow.TextAlign")));
			this.lblColorSensitivityLow.Visible = ((bool)(resources.GetObject("lblColorSensitivityLow.Visible")));
			// 
			// lblColorSensitivityHigh
			// 
			this.lblColorSensitivityHigh.AccessibleDescription = resources.GetString("lblColorSensitivityHigh.AccessibleDescription");
			this.lblColorSensitivityHigh.AccessibleName = resources.GetString("lblColorSensitivityHigh.AccessibleName");
			this.lblColorSensitivityHigh.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblColorSensitivityHigh.Anchor")));
			this.lblColorSensitivityHigh.AutoSize = ((bool)(resources.GetObject("lblColorSensitivityHigh.AutoSize")));
			this.lblColorSensitivityHigh.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblColorSensitivityHigh.Dock")));
			this.lblColorSensitivityHigh.Enabled = ((bool)(resources.GetObject("lblColorSensitivityHigh.Enabled")));
			this.lblColorSensitivityHigh.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblColorSensitivityHigh.Font = ((System.Drawing.Font)(resources.GetObject("lblColorSensitivityHigh.Font")));
			this.lblColorSensitivityHigh.Image = ((System.Drawing.Image)(resources.GetObject("lblColorSensitivityHigh.Image")));
			this.lblColorSensitivityHigh.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblColorSensitivityHigh.ImageAlign")));
			this.lblColorSensitivityHigh.ImageIndex = ((int)(resources.GetObject("lblColorSensitivityHigh.ImageIndex")));
			this.lblColorSensitivityHigh.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblColorSensitivityHigh.ImeMode")));
			this.lblColorSensitivityHigh.Location = ((System.Drawing.Point)(resources.GetObject("lblColorSensitivityHigh.Location")));
			this.lblColorSensitivityHigh.Name = "lblColorSensitivityHigh";
			this.lblColorSensitivityHigh.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblColorSensitivityHigh.RightToLeft")));
			this.lblColorSensitivityHigh.Size = ((System.Drawing.Size)(resources.GetObject("lblColorSensitivityHigh.Size")));
			this.lblColorSensitivityHigh.TabIndex = ((int)(resources.GetObject("lblColorSensitivityHigh.TabIndex")));
			this.lblColorSensitivityHigh.Text = resources.GetString("lblColorSensitivityHigh.Text");
			this.lblColorSensitivityHigh.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblColorSensitivityHigh.TextAlign")));
			this.lblColorSensitivityHigh.Visible = ((bool)(resources.GetObject("lblColorSensitivityHigh.Visible")));
			// 
			// ColorSensitivityCounter
			// 
			this.ColorSensitivityCounter.AccessibleDescription = resources.GetString("ColorSensitivityCounter.AccessibleDescription");
			this.ColorSensitivityCounter.AccessibleName = resources.GetString("ColorSensitivityCounter.AccessibleName");
			this.ColorSensitivityCounter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ColorSensitivityCounter.Anchor")));
			this.ColorSensitivityCounter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ColorSensitivityCounter.Dock")));
			this.ColorSensitivityCounter.Enabled = ((bool)(resources.GetObject("ColorSensitivityCounter.Enabled")));
			this.ColorSensitivityCounter.Font = ((System.Drawing.Font)(resources.GetObject("ColorSensitivityCounter.Font")));
			this.ColorSensitivityCounter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ColorSensitivityCounter.ImeMode")));
			this.ColorSensitivityCounter.Location = ((System.Drawing.Point)(resources.GetObject("ColorSensitivityCounter.Location")));
			this.ColorSensitivityCounter.Name = "ColorSensitivityCounter";
			this.ColorSensitivityCounter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ColorSensitivityCounter.RightToLeft")));
			this.ColorSensitivityCounter.Size = ((System.Drawing.Size)(resources.GetObject("ColorSensitivityCounter.Size")));
			this.ColorSensitivityCounter.TabIndex = ((int)(resources.GetObject("ColorSensitivityCounter.TabIndex")));
			this.ColorSensitivityCounter.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("ColorSensitivityCounter.TextAlign")));
			this.ColorSensitivityCounter.ThousandsSeparator = ((bool)(resources.GetObject("ColorSensitivityCounter.ThousandsSeparator")));
			this.ColorSensitivityCounter.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("ColorSensitivityCounter.UpDownAlign")));
			this.ColorSensitivityCounter.Visible = ((bool)(resources.GetObject("ColorSensitivityCounter.Visible")));
			this.ColorSensitivityCounter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ColorSensitivityCounter_KeyPress);
			this.ColorSensitivityCounter.LostFocus += new System.EventHandler(this.ColorSensitivityCounter_ValueChanged);
			this.ColorSensitivityCounter.ValueChanged += new System.EventHandler(this.ColorSensitivityCounter_ValueChanged);
			// 
			// lblColorAreaSensitivity
			// 
			this.lblColorAreaSensitivity.AccessibleDescription = resources.GetString("lblColorAreaSensitivity.AccessibleDescription");
			this.lblColorAreaSensitivity.AccessibleName = resources.GetString("lblColorAreaSensitivity.AccessibleName");
			this.lblColorAreaSensitivity.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblColorAreaSensitivity.Anchor")));
			this.lblColorAreaSensitivity.AutoSize = ((bool)(resources.GetObject("lblColorAreaSensitivity.AutoSize")));
			this.lblColorAreaSensitivity.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblColorAreaSensitivity.Dock")));
			this.lblColorAreaSensitivity.Enabled = ((bool)(resources.GetObject("lblColorAreaSensitivity.Enabled")));
			this.lblColorAreaSensitivity.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblColorAreaSensitivity.Font = ((System.Drawing.Font)(resources.GetObject("lblColorAreaSensitivity.Font")));
			this.lblColorAreaSensitivity.Image = ((System.Drawing.Image)(resources.GetObject("lblColorAreaSensitivity.Image")));
			this.lblColorAreaSensitivity.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblColorAreaSensitivity.ImageAlign")));
			this.lblColorAreaSensitivity.ImageIndex = ((int)(resources.GetObject("lblColorAreaSensitivity.ImageIndex")));
			this.lblColorAreaSensitivity.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblColorAreaSensitivity.ImeMode")));
			this.lblColorAreaSensitivity.Location = ((System.Drawing.Point)(resources.GetObject("lblColorAreaSensitivity.Location")));
			this.lblColorAreaSensitivity.Name = "lblColorAreaSensitivity";
			this.lblColorAreaSensitivity.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblColorAreaSensitivity.RightToLeft")));
			this.lblColorAreaSensitivity.Size = ((System.Drawing.Size)(resources.GetObject("lblColorAreaSensitivity.Size")));
			this.lblColorAreaSensitivity.TabIndex = ((int)(resources.GetObject("lblColorAreaSensitivity.TabIndex")));
			this.lblColorAreaSensitivity.Text = resources.GetString("lblColorAreaSensitivity.Text");
			this.lblColorAreaSensitivity.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblColorAreaSensitivity.TextAlign")));
			this.lblColorAreaSensitivity.Visible = ((bool)(resources.GetObject("lblColorAreaSensitivity.Visible")));
			// 
			// ColorAreaSensitivityCounter
			// 
			this.ColorAreaSensitivityCounter.AccessibleDescription = resources.GetString("ColorAreaSensitivityCounter.AccessibleDescription");
			this.ColorAreaSensitivityCounter.AccessibleName = resources.GetString("ColorAreaSensitivityCounter.AccessibleName");
			this.ColorAreaSensitivityCounter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ColorAreaSensitivityCounter.Anchor")));
			this.ColorAreaSensitivityCounter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ColorAreaSensitivityCounter.Dock")));
			this.ColorAreaSensitivityCounter.Enabled = ((bool)(resources.GetObject("ColorAreaSensitivityCounter.Enabled")));
			this.ColorAreaSensitivityCounter.Font = ((System.Drawing.Font)(resources.GetObject("ColorAreaSensitivityCounter.Font")));
			this.ColorAreaSensitivityCounter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ColorAreaSensitivityCounter.ImeMode")));
			this.ColorAreaSensitivityCounter.Location = ((System.Drawing.Point)(resources.GetObject("ColorAreaSensitivityCounter.Location")));
			this.ColorAreaSensitivityCounter.Name = "ColorAreaSensitivityCounter";
			this.ColorAreaSensitivityCounter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ColorAreaSensitivityCounter.RightToLeft")));
			this.ColorAreaSensitivityCounter.Size = ((System.Drawing.Size)(resources.GetObject("ColorAreaSensitivityCounter.Size")));
			this.ColorAreaSensitivityCounter.TabIndex = ((int)(resources.GetObject("ColorAreaSensitivityCounter.TabIndex")));
			this.ColorAreaSensitivityCounter.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("ColorAreaSensitivityCounter.TextAlign")));
			this.ColorAreaSensitivityCounter.ThousandsSeparator = ((bool)(resources.GetObject("ColorAreaSensitivityCounter.ThousandsSeparator")));
			this.ColorAreaSensitivityCounter.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("ColorAreaSensitivityCounter.UpDownAlign")));
			this.ColorAreaSensitivityCounter.Visible = ((bool)(resources.GetObject("ColorAreaSensitivityCounter.Visible")));
			this.ColorAreaSensitivityCounter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ColorAreaSensitivityCounter_KeyPress);
			this.ColorAreaSensitivityCounter.LostFocus += new System.EventHandler(this.ColorAreaSensitivityCounter_ValueChanged);
			this.ColorAreaSensitivityCounter.ValueChanged += new System.EventHandler(this.ColorAreaSensitivityCounter_ValueChanged);
			// 
			// lblColorAreaSensitivityLow
			// 
			this.lblColorAreaSensitivityLow.AccessibleDescription = resources.GetString("lblColorAreaSensitivityLow.AccessibleDescription");
			this.lblColorAreaSensitivityLow.AccessibleName = resources.GetString("lblColorAreaSensitivityLow.AccessibleName");
			this.lblColorAreaSensitivityLow.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblColorAreaSensitivityLow.Anchor")));
			this.lblColorAreaSensitivityLow.AutoSize = ((bool)(resources.GetObject("lblColorAreaSensitivityLow.AutoSize")));
			this.lblColorAreaSensitivityLow.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblColorAreaSensitivityLow.Dock")));
			this.lblColorAreaSensitivityLow.Enabled = ((bool)(resources.GetObject("lblColorAreaSensitivityLow.Enabled")));
			this.lblColorAreaSensitivityLow.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblColorAreaSensitivityLow.Font = ((System.Drawing.Font)(resources.GetObject("lblColorAreaSensitivityLow.Font")));
			this.lblColorAreaSensitivityLow.Image = ((System.Drawing.Image)(resources.GetObject("lblColorAreaSensitivityLow.Image")));
			this.lblColorAreaSensitivityLow.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblColorAreaSensitivityLow.ImageAlign")));
			this.lblColorAreaSensitivityLow.ImageIndex = ((int)(resources.GetObject("lblColorAreaSensitivityLow.ImageIndex")));
			this.lblColorAreaSensitivityLow.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblColorAreaSensitivityLow.ImeMode")));
			this.lblColorAreaSensitivityLow.Location = ((System.Drawing.Point)(resources.GetObject("lblColorAreaSensitivityLow.Location")));
			this.lblColorAreaSensitivityLow.Name = "lblColorAreaSensitivityLow";
			this.lblColorAreaSensitivityLow.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblColorAreaSensitivityLow.RightToLeft")));
			this.lblColorAreaSensitivityLow.Size = ((System.Drawing.Size)(resources.GetObject("lblColorAreaSensitivityLow.Size")));
			this.lblColorAreaSensitivityLow.TabIndex = ((int)(resources.GetObject("lblColorAreaSensitivityLow.TabIndex")));
			this.lblColorAreaSensitivityLow.Text = resources.GetString("lblColorAreaSensitivityLow.Text");
			this.lblColorAreaSensitivityLow.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblColorAreaSensitivityLow.TextAlign")));
			this.lblColorAreaSensitivityLow.Visible = ((bool)(resources.GetObject("lblColorAreaSensitivityLow.Visible")));
			// 
			// lblColorAreaSensitivityHigh
			// 
			this.lblColorAreaSensitivityHigh.AccessibleDescription = resources.GetString("lblColorAreaSensitivityHigh.AccessibleDescription");
			this.lblColorAreaSensitivityHigh.AccessibleName = resources.GetString("lblColorAreaSensitivityHigh.AccessibleName");
			this.lblColorAreaSensitivityHigh.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblColorAreaSensitivityHigh.Anchor")));
			this.lblColorAreaSensitivityHigh.AutoSize = ((bool)(resources.GetObject("lblColorAreaSensitivityHigh.AutoSize")));
			this.lblColorAreaSensitivityHigh.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblColorAreaSensitivityHigh.Dock")));
			this.lblColorAreaSensitivityHigh.Enabled = ((bool)(resources.GetObject("lblColorAreaSensitivityHigh.Enabled")));
			this.lblColorAreaSensitivityHigh.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblColorAreaSensitivityHigh.Font = ((System.Drawing.Font)(resources.GetObject("lblColorAreaSensitivityHigh.Font")));
			this.lblColorAreaSensitivityHigh.Image = ((System.Drawing.Image)(resources.GetObject("lblColorAreaSensitivityHigh.Image")));
			this.lblColorAreaSensitivityHigh.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblColorAreaSensitivityHigh.ImageAlign")));
			this.lblColorAreaSensitivityHigh.ImageIndex = ((int)(resources.GetObject("lblColorAreaSensitivityHigh.ImageIndex")));
			this.lblColorAreaSensitivityHigh.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblColorAreaSensitivityHigh.ImeMode")));
			this.lblColorAreaSensitivityHigh.Location = ((System.Drawing.Point)(resources.GetObject("lblColorAreaSensitivityHigh.Location")));
			this.lblColorAreaSensitivityHigh.Name = "lblColorAreaSensitivityHigh";
			this.lblColorAreaSensitivityHigh.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblColorAreaSensitivityHigh.RightToLeft")));
			this.lblColorAreaSensitivityHigh.Size = ((System.Drawing.Size)(resources.GetObject("lblColorAreaSensitivityHigh.Size")));
			this.lblColorAreaSensitivityHigh.TabIndex = ((int)(resources.GetObject("lblColorAreaSensitivityHigh.TabIndex")));
			this.lblColorAreaSensitivityHigh.Text = resources.GetString("lblColorAreaSensitivityHigh.Text");
			this.lblColorAreaSensitivityHigh.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblColorAreaSensitivityHigh.TextAlign")));
			this.lblColorAreaSensitivityHigh.Visible = ((bool)(resources.GetObject("lblColorAreaSensitivityHigh.Visible")));
			// 
			// chkDetectSmallAreas
			// 
			this.chkDetectSmallAreas.AccessibleDescription = resources.GetString("chkDetectSmallAreas.AccessibleDescription");
			this.chkDetectSmallAreas.AccessibleName = resources.GetString("chkDetectSmallAreas.AccessibleName");
			this.chkDetectSmallAreas.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkDetectSmallAreas.Anchor")));
			this.chkDetectSmallAreas.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkDetectSmallAreas.Appearance")));
			this.chkDetectSmallAreas.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkDetectSmallAreas.BackgroundImage")));
			this.chkDetectSmallAreas.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDetectSmallAreas.CheckAlign")));
			this.chkDetectSmallAreas.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkDetectSmallAreas.Dock")));
			this.chkDetectSmallAreas.Enabled = ((bool)(resources.GetObject("chkDetectSmallAreas.Enabled")));
			this.chkDetectSmallAreas.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkDetectSmallAreas.FlatStyle")));
			this.chkDetectSmallAreas.Font = ((System.Drawing.Font)(resources.GetObject("chkDetectSmallAreas.Font")));
			this.chkDetectSmallAreas.Image = ((System.Drawing.Image)(resources.GetObject("chkDetectSmallAreas.Image")));
			this.chkDetectSmallAreas.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDetectSmallAreas.ImageAlign")));
			this.chkDetectSmallAreas.ImageIndex = ((int)(resources.GetObject("chkDetectSmallAreas.ImageIndex")));
			this.chkDetectSmallAreas.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkDetectSmallAreas.ImeMode")));
			this.chkDetectSmallAreas.Location = ((System.Drawing.Point)(resources.GetObject("chkDetectSmallAreas.Location")));
			this.chkDetectSmallAreas.Name = "chkDetectSmallAreas";
			this.chkDetectSmallAreas.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkDetectSmallAreas.RightToLeft")));
			this.chkDetectSmallAreas.Size = ((System.Drawing.Size)(resources.GetObject("chkDetectSmallAreas.Size")));
			this.chkDetectSmallAreas.TabIndex = ((int)(resources.GetObject("chkDetectSmallAreas.TabIndex")));
			this.chkDetectSmallAreas.Text = resources.GetString("chkDetectSmallAreas.Text");
			this.chkDetectSmallAreas.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDetectSmallAreas.TextAlign")));
			this.chkDetectSmallAreas.Visible = ((bool)(resources.GetObject("chkDetectSmallAreas.Visible")));
			this.chkDetectSmallAreas.CheckedChanged += new System.EventHandler(this.chkDetectSmallAreas_CheckedChanged);
			// 
			// grpColorDetection
			// 
			this.grpColorDetection.AccessibleDescription = resources.GetString("grpColorDetection.AccessibleDescription");
			this.grpColorDetection.AccessibleName = resources.GetString("grpColorDetection.AccessibleName");
			this.grpColorDetection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpColorDetection.Anchor")));
			this.grpColorDetection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpColorDetection.BackgroundImage")));
			this.grpColorDetection.Controls.Add(this.ColorSensitivitySlider);
			this.grpColorDetection.Controls.Add(this.ColorAreaSensitivityCounter);
			this.grpColorDetection.Controls.Add(this.ColorAreaSensitivitySlider);
			this.grpColorDetection.Controls.Add(this.lblColorSensitivityHigh);
			this.grpColorDetection.Controls.Add(this.chkEnableColorDetection);
			this.grpColorDetection.Controls.Add(this.lblColorSensitivity);
			this.grpColorDetection.Controls.Add(this.ColorSensitivityCounter);
			this.grpColorDetection.Controls.Add(this.chkDetectSmallAreas);
			this.grpColorDetection.Controls.Add(this.lblColorAreaSensitivityLow);
			this.grpColorDetection.Controls.Add(this.lblColorAreaSensitivity);
			this.grpColorDetection.Controls.Add(this.lblColorAreaSensitivityHigh);
			this.grpColorDetection.Controls.Add(this.lblColorSensitivityLow);
			this.grpColorDetection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpColorDetection.Dock")));
			this.grpColorDetection.Enabled = ((bool)(resources.GetObject("grpColorDetection.Enabled")));
			this.grpColorDetection.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpColorDetection.Font = ((System.Drawing.Font)(resources.GetObject("grpColorDetection.Font")));
			this.grpColorDetection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpColorDetection.ImeMode")));
			this.grpColorDetection.Location = ((System.Drawing.Point)(resources.GetObject("grpColorDetection.Location")));
			this.grpColorDetection.Name = "grpColorDetection";
			this.grpColorDetection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpColorDetection.RightToLeft")));
			this.grpColorDetection.Size = ((System.Drawing.Size)(resources.GetObject("grpColorDetection.Size")));
			this.grpColorDetection.TabIndex = ((int)(resources.GetObject("grpColorDetection.TabIndex")));
			this.grpColorDetection.TabStop = false;
			this.grpColorDetection.Text = resources.GetString("grpColorDetection.Text");
			this.grpColorDetection.Visible = ((bool)(resources.GetObject("grpColorDetection.Visible")));
			// 
			// ColorSensitivitySlider
			// 
			this.ColorSensitivitySlider.AccessibleDescription = resources.GetString("ColorSensitivitySlider.AccessibleDescription");
			this.ColorSensitivitySlider.AccessibleName = resources.GetString("ColorSensitivitySlider.AccessibleName");
			this.ColorSensitivitySlider.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ColorSensitivitySlider.Anchor")));
			this.ColorSensitivitySlider.AutoSize = false;
			this.ColorSensitivitySlider.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ColorSensitivitySlider.BackgroundImage")));
			this.ColorSensitivitySlider.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ColorSensitivitySlider.Dock")));
			this.ColorSensitivitySlider.Enabled = ((bool)(resources.GetObject("ColorSensitivitySlider.Enabled")));
			this.ColorSensitivitySlider.Font = ((System.Drawing.Font)(resources.GetObject("ColorSensitivitySlider.Font")));
			this.ColorSensitivitySlider.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ColorSensitivitySlider.ImeMode")));
			this.ColorSensitivitySlider.LargeChange = 0;
			this.ColorSensitivitySlider.Location = ((System.Drawing.Point)(resources.GetObject("ColorSensitivitySlider.Location")));
			this.ColorSensitivitySlider.Maximum = 100;
			this.ColorSensitivitySlider.Name = "ColorSensitivitySlider";
			this.ColorSensitivitySlider.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("ColorSensitivitySlider.Orientation")));
			this.ColorSensitivitySlider.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ColorSensitivitySlider.RightToLeft")));
			this.ColorSensitivitySlider.Size = ((System.Drawing.Size)(resources.GetObject("ColorSensitivitySlider.Size")));
			this.ColorSensitivitySlider.TabIndex = ((int)(resources.GetObject("ColorSensitivitySlider.TabIndex")));
			this.ColorSensitivitySlider.Text = resources.GetString("ColorSensitivitySlider.Text");
			this.ColorSensitivitySlider.TickFrequency = 10;
			this.ColorSensitivitySlider.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.ColorSensitivitySlider.Visible = ((bool)(resources.GetObject("ColorSensitivitySlider.Visible")));
			this.ColorSensitivitySlider.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ColorSensitivitySlider_MouseUp);
			this.ColorSensitivitySlider.ValueChanged += new System.EventHandler(this.ColorSensitivitySlider_ValueChanged);
			// 
			// ColorAreaSensitivitySlider
			// 
			this.ColorAreaSensitivitySlider.AccessibleDescription = resources.GetString("ColorAreaSensitivitySlider.AccessibleDescription");
			this.ColorAreaSensitivitySlider.AccessibleName = resources.GetString("ColorAreaSensitivitySlider.AccessibleName");
			this.ColorAreaSensitivitySlider.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ColorAreaSensitivitySlider.Anchor")));
			this.ColorAreaSensitivitySlider.AutoSize = false;
			this.ColorAreaSensitivitySlider.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ColorAreaSensitivitySlider.BackgroundImage")));
			this.ColorAreaSensitivitySlider.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ColorAreaSensitivitySlider.Dock")));
			this.ColorAreaSensitivitySlider.Enabled = ((bool)(resources.GetObject("ColorAreaSensitivitySlider.Enabled")));
			this.ColorAreaSensitivitySlider.Font = ((System.Drawing.Font)(resources.GetObject("ColorAreaSensitivitySlider.Font")));
			this.ColorAreaSensitivitySlider.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ColorAreaSensitivitySlider.ImeMode")));
			this.ColorAreaSensitivitySlider.LargeChange = 0;
			this.ColorAreaSensitivitySlider.Location = ((System.Drawing.Point)(resources.GetObject("ColorAreaSensitivitySlider.Location")));
			this.ColorAreaSensitivitySlider.Maximum = 100;
			this.ColorAreaSensitivitySlider.Name = "ColorAreaSensitivitySlider";
			this.ColorAreaSensitivitySlider.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("ColorAreaSensitivitySlider.Orientation")));
			this.ColorAreaSensitivitySlider.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ColorAreaSensitivitySlider.RightToLeft")));
			this.ColorAreaSensitivitySlider.Size = ((System.Drawing.Size)(resources.GetObject("ColorAreaSensitivitySlider.Size")));
			this.ColorAreaSensitivitySlider.TabIndex = ((int)(resources.GetObject("ColorAreaSensitivitySlider.TabIndex")));
			this.ColorAreaSensitivitySlider.Text = resources.GetString("ColorAreaSensitivitySlider.Text");
			this.ColorAreaSensitivitySlider.TickFrequency = 10;
			this.ColorAreaSensitivitySlider.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.ColorAreaSensitivitySlider.Visible = ((bool)(resources.GetObject("ColorAreaSensitivitySlider.Visible")));
			this.ColorAreaSensitivitySlider.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ColorAreaSensitivitySlider_MouseUp);
			this.ColorAreaSensitivitySlider.ValueChanged += new System.EventHandler(this.ColorAreaSensitivitySlider_ValueChanged);
			// 
			// grpOutputFormat
			// 
			this.grpOutputFormat.AccessibleDescription = resources.GetString("grpOutputFormat.AccessibleDescription");
			this.grpOutputFormat.AccessibleName = resources.GetString("grpOutputFormat.AccessibleName");
			this.grpOutputFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpOutputFormat.Anchor")));
			this.grpOutputFormat.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpOutputFormat.BackgroundImage")));
			this.grpOutputFormat.Controls.Add(this.optOutputAsDetected);
			this.grpOutputFormat.Controls.Add(this.optOutputBitonal);
			this.grpOutputFormat.Controls.Add(this.optOutputColor);
			this.grpOutputFormat.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpOutputFormat.Dock")));
			this.grpOutputFormat.Enabled = ((bool)(resources.GetObject("grpOutputFormat.Enabled")));
			this.grpOutputFormat.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpOutputFormat.Font = ((System.Drawing.Font)(resources.GetObject("grpOutputFormat.Font")));
			this.grpOutputFormat.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpOutputFormat.ImeMode")));
			this.grpOutputFormat.Location = ((System.Drawing.Point)(resources.GetObject("grpOutputFormat.Location")));
			this.grpOutputFormat.Name = "grpOutputFormat";
			this.grpOutputFormat.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpOutputFormat.RightToLeft")));
			this.grpOutputFormat.Size = ((System.Drawing.Size)(resources.GetObject("grpOutputFormat.Size")));
			this.grpOutputFormat.TabIndex = ((int)(resources.GetObject("grpOutputFormat.TabIndex")));
			this.grpOutputFormat.TabStop = false;
			this.grpOutputFormat.Text = resources.GetString("grpOutputFormat.Text");
			this.grpOutputFormat.Visible = ((bool)(resources.GetObject("grpOutputFormat.Visible")));
			// 
			// optOutputAsDetected
			// 
			this.optOutputAsDetected.AccessibleDescription = resources.GetString("optOutputAsDetected.AccessibleDescription");
			this.optOutputAsDetected.AccessibleName = resources.GetString("optOutputAsDetected.AccessibleName");
			this.optOutputAsDetected.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("optOutputAsDetected.Anchor")));
			this.optOutputAsDetected.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("optOutputAsDetected.Appearance")));
			this.optOutputAsDetected.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("optOutputAsDetected.BackgroundImage")));
			this.optOutputAsDetected.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optOutputAsDetected.CheckAlign")));
			this.optOutputAsDetected.Checked = true;
			this.optOutputAsDetected.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("optOutputAsDetected.Dock")));
			this.optOutputAsDetected.Enabled = ((bool)(resources.GetObject("optOutputAsDetected.Enabled")));
			this.optOutputAsDetected.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("optOutputAsDetected.FlatStyle")));
			this.optOutputAsDetected.Font = ((System.Drawing.Font)(resources.GetObject("optOutputAsDetected.Font")));
			this.optOutputAsDetected.Image = ((System.Drawing.Image)(resources.GetObject("optOutputAsDetected.Image")));
			this.optOutputAsDetected.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optOutputAsDetected.ImageAlign")));
			this.optOutputAsDetected.ImageIndex = ((int)(resources.GetObject("optOutputAsDetected.ImageIndex")));
			this.optOutputAsDetected.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("optOutputAsDetected.ImeMode")));
			this.optOutputAsDetected.Location = ((System.Drawing.Point)(resources.GetObject("optOutputAsDetected.Location")));
			this.optOutputAsDetected.Name = "optOutputAsDetected";
			this.optOutputAsDetected.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("optOutputAsDetected.RightToLeft")));
			this.optOutputAsDetected.Size = ((System.Drawing.Size)(resources.GetObject("optOutputAsDetected.Size")));
			this.optOutputAsDetected.TabIndex = ((int)(resources.GetObject("optOutputAsDetected.TabIndex")));
			this.optOutputAsDetected.TabStop = true;
			this.optOutputAsDetected.Text = resources.GetString("optOutputAsDetected.Text");
			this.optOutputAsDetected.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optOutputAsDetected.TextAlign")));
			this.optOutputAsDetected.Visible = ((bool)(resources.GetObject("optOutputAsDetected.Visible")));
			this.optOutputAsDetected.Click += new System.EventHandler(this.optOutputAsDetected_Click);
			// 
			// optOutputBitonal
			// 
			this.optOutputBitonal.AccessibleDescription = resources.GetString("optOutputBitonal.AccessibleDescription");
			this.optOutputBitonal.AccessibleName = resources.GetString("optOutputBitonal.AccessibleName");
			this.optOutputBitonal.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("optOutputBitonal.Anchor")));
			this.optOutputBitonal.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("optOutputBitonal.Appearance")));
			this.optOutputBitonal.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("optOutputBitonal.BackgroundImage")));
			this.optOutputBitonal.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optOutputBitonal.CheckAlign")));
			this.optOutputBitonal.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("optOutputBitonal.Dock")));
			this.optOutputBitonal.Enabled = ((bool)(resources.GetObject("optOutputBitonal.Enabled")));
			this.optOutputBitonal.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("optOutputBitonal.FlatStyle")));
			this.optOutputBitonal.Font = ((System.Drawing.Font)(resources.GetObject("optOutputBitonal.Font")));
			this.optOutputBitonal.Image = ((System.Drawing.Image)(resources.GetObject("optOutputBitonal.Image")));
			this.optOutputBitonal.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optOutputBitonal.ImageAlign")));
			this.optOutputBitonal.ImageIndex = ((int)(resources.GetObject("optOutputBitonal.ImageIndex")));
			this.optOutputBitonal.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("optOutputBitonal.ImeMode")));
			this.optOutputBitonal.Location = ((System.Drawing.Point)(resources.GetObject("optOutputBitonal.Location")));
			this.optOutputBitonal.Name = "optOutputBitonal";
			this.optOutputBitonal.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("optOutputBitonal.RightToLeft")));
			this.optOutputBitonal.Size = ((System.Drawing.Size)(resources.GetObject("optOutputBitonal.Size")));
			this.optOutputBitonal.TabIndex = ((int)(resources.GetObject("optOutputBitonal.TabIndex")));
			this.optOutputBitonal.Text = resources.GetString("optOutputBitonal.Text");
			this.optOutputBitonal.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optOutputBitonal.TextAlign")));
			this.optOutputBitonal.Visible = ((bool)(resources.GetObject("optOutputBitonal.Visible")));
			this.optOutputBitonal.Click += new System.EventHandler(this.optOutputBitonal_Click);
			// 
			// optOutputColor
			// 
			this.optOutputColor.AccessibleDescription = resources.GetString("optOutputColor.AccessibleDescription");
			this.optOutputColor.AccessibleName = resources.GetString("optOutputColor.AccessibleName");
			this.optOutputColor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("optOutputColor.Anchor")));
			this.optOutputColor.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("optOutputColor.Appearance")));
			this.optOutputColor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("optOutputColor.BackgroundImage")));
			this.optOutputColor.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optOutputColor.CheckAlign")));
			this.optOutputColor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("optOutputColor.Dock")));
			this.optOutputColor.Enabled = ((bool)(resources.GetObject("optOutputColor.Enabled")));
			this.optOutputColor.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("optOutputColor.FlatStyle")));
			this.optOutputColor.Font = ((System.Drawing.Font)(resources.GetObject("optOutputColor.Font")));
			this.optOutputColor.Image = ((System.Drawing.Image)(resources.GetObject("optOutputColor.Image")));
			this.optOutputColor.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optOutputColor.ImageAlign")));
			this.optOutputColor.ImageIndex = ((int)(resources.GetObject("optOutputColor.ImageIndex")));
			this.optOutputColor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("optOutputColor.ImeMode")));
			this.optOutputColor.Location = ((System.Drawing.Point)(resources.GetObject("optOutputColor.Location")));
			this.optOutputColor.Name = "optOutputColor";
			this.optOutputColor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("optOutputColor.RightToLeft")));
			this.optOutputColor.Size = ((System.Drawing.Size)(resources.GetObject("optOutputColor.Size")));
			this.optOutputColor.TabIndex = ((int)(resources.GetObject("optOutputColor.TabIndex")));
			this.optOutputColor.Text = resources.GetString("optOutputColor.Text");
			this.optOutputColor.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("optOutputColor.TextAlign")));
			this.optOutputColor.Visible = ((bool)(resources.GetObject("optOutputColor.Visible")));
			this.optOutputColor.Click += new System.EventHandler(this.optOutputColor_Click);
			// 
			// grpForegroundBitonal
			// 
			this.grpForegroundBitonal.AccessibleDescription = resources.GetString("grpForegroundBitonal.AccessibleDescription");
			this.grpForegroundBitonal.AccessibleName = resources.GetString("grpForegroundBitonal.AccessibleName");
			this.grpForegroundBitonal.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpForegroundBitonal.Anchor")));
			this.grpForegroundBitonal.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpForegroundBitonal.BackgroundImage")));
			this.grpForegroundBitonal.Controls.Add(this.chkDropBGForBitonalFG);
			this.grpForegroundBitonal.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpForegroundBitonal.Dock")));
			this.grpForegroundBitonal.Enabled = ((bool)(resources.GetObject("grpForegroundBitonal.Enabled")));
			this.grpForegroundBitonal.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpForegroundBitonal.Font = ((System.Drawing.Font)(resources.GetObject("grpForegroundBitonal.Font")));
			this.grpForegroundBitonal.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpForegroundBitonal.ImeMode")));
			this.grpForegroundBitonal.Location = ((System.Drawing.Point)(resources.GetObject("grpForegroundBitonal.Location")));
			this.grpForegroundBitonal.Name = "grpForegroundBitonal";
			this.grpForegroundBitonal.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpForegroundBitonal.RightToLeft")));
			this.grpForegroundBitonal.Size = ((System.Drawing.Size)(resources.GetObject("grpForegroundBitonal.Size")));
			this.grpForegroundBitonal.TabIndex = ((int)(resources.GetObject("grpForegroundBitonal.TabIndex")));
			this.grpForegroundBitonal.TabStop = false;
			this.grpForegroundBitonal.Text = resources.GetString("grpForegroundBitonal.Text");
			this.grpForegroundBitonal.Visible = ((bool)(resources.GetObject("grpForegroundBitonal.Visible")));
			// 
			// chkDropBGForBitonalFG
			// 
			this.chkDropBGForBitonalFG.AccessibleDescription = resources.GetString("chkDropBGForBitonalFG.AccessibleDescription");
			this.chkDropBGForBitonalFG.AccessibleName = resources.GetString("chkDropBGForBitonalFG.AccessibleName");
			this.chkDropBGForBitonalFG.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkDropBGForBitonalFG.Anchor")));
			this.chkDropBGForBitonalFG.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkDropBGForBitonalFG.Appearance")));
			this.chkDropBGForBitonalFG.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkDropBGForBitonalFG.BackgroundImage")));
			this.chkDropBGForBitonalFG.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDropBGForBitonalFG.CheckAlign")));
			this.chkDropBGForBitonalFG.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkDropBGForBitonalFG.Dock")));
			this.chkDropBGForBitonalFG.Enabled = ((bool)(resources.GetObject("chkDropBGForBitonalFG.Enabled")));
			this.chkDropBGForBitonalFG.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkDropBGForBitonalFG.FlatStyle")));
			this.chkDropBGForBitonalFG.Font = ((System.Drawing.Font)(resources.GetObject("chkDropBGForBitonalFG.Font")));
			this.chkDropBGForBitonalFG.Image = ((System.Drawing.Image)(resources.GetObject("chkDropBGForBitonalFG.Image")));
			this.chkDropBGForBitonalFG.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDropBGForBitonalFG.ImageAlign")));
			this.chkDropBGForBitonalFG.ImageIndex = ((int)(resources.GetObject("chkDropBGForBitonalFG.ImageIndex")));
			this.chkDropBGForBitonalFG.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkDropBGForBitonalFG.ImeMode")));
			this.chkDropBGForBitonalFG.Location = ((System.Drawing.Point)(resources.GetObject("chkDropBGForBitonalFG.Location")));
			this.chkDropBGForBitonalFG.Name = "chkDropBGForBitonalFG";
			this.chkDropBGForBitonalFG.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkDropBGForBitonalFG.RightToLeft")));
			this.chkDropBGForBitonalFG.Size = ((System.Drawing.Size)(resources.GetObject("chkDropBGForBitonalFG.Size")));
			this.chkDropBGForBitonalFG.TabIndex = ((int)(resources.GetObject("chkDropBGForBitonalFG.TabIndex")));
			this.chkDropBGForBitonalFG.Text = resources.GetString("chkDropBGForBitonalFG.Text");
			this.chkDropBGForBitonalFG.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDropBGForBitonalFG.TextAlign")));
			this.chkDropBGForBitonalFG.Visible = ((bool)(resources.GetObject("chkDropBGForBitonalFG.Visible")));
			this.chkDropBGForBitonalFG.CheckedChanged += new System.EventHandler(this.chkDropBGForBitonalFG_CheckedChanged);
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
			// Color
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.grpForegroundBitonal);
			this.Controls.Add(this.grpOutputFormat);
			this.Controls.Add(this.grpColorDetection);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "Color";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.EnabledChanged += new System.EventHandler(this.Color_EnabledChanged);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Color_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.ColorSensitivityCounter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ColorAreaSensitivityCounter)).EndInit();
			this.grpColorDetection.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ColorSensitivitySlider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ColorAreaSensitivitySlider)).EndInit();
			this.grpOutputFormat.ResumeLayout(false);
			this.grpForegroundBitonal.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Attributes
		/// <summary>
		/// Setting this only changes the field; the controls follow at the next
		/// EnableControlsPerRules and the server at the next SetSettings.
		/// </summary>
		public bool EnableColorDetection
		{
			get
			{
				return m_EnableColorDetection;
			}

			set
			{
				m_EnableColorDetection = value;
			}
		}	
		

		public System.Windows.Forms.IWin32Window ParentWindow
		{
			get
			{
				return m_ParentWindow;
			}

			set
			{
				m_ParentWindow = value;
			}
		}
	    #region RespondToUIChanges
		/// <summary>
		/// Sets and gets the flag that controls whether changes to the UI
		/// will call the appropriate settings to do the real work.
		/// The idea here is that we are going to update the UI based on 
		/// changes to the settings. We need to break this loop. The
		/// setting to this flag is a semaphore that accomplishes this.
		/// </summary>
		public bool RespondToUIChanges
		{
			get
			{
				return m_RespondToUIChanges.Value;
			}

			// Writes are serialized with a lock on the guard object; the getter takes no lock.
			set
			{
				Monitor.Enter(m_RespondToUIChanges);
				m_RespondToUIChanges.Value = value;
				Monitor.Exit(m_RespondToUIChanges);
			}
		}
		#endregion

		#region SendChangesToServer
		/// <summary>
		/// Sets and gets the flag that controls whether changes to the UI
		/// will be sent to the server as setting changes.
		/// The idea here is that we are going to update the UI that mimics
		/// the settings, this will cause our OnChange code to be hit if the
		/// control is enabled. We need to keep this from happening on occasion
		/// so we've added this semaphore and a setting control.
		/// </summary>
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

		/// <summary>
		/// Reads the designed panel size from the resources, building a new ResourceManager on each
		/// call.
		/// </summary>
		public System.Drawing.Size MinSize
		{
			get
			{
				System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Color));
				return ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			}
		}

		/// <summary>
		/// Write-only: enables or disables all three groups together without consulting
		/// m_EnableColorDetection or SettingsMode, so it can re-enable groups that
		/// EnableControlsPerRules had disabled; the inner controls keep their own Enabled flags.
		/// </summary>
		public bool EnableControls
		{
			set
			{
				grpColorDetection.Enabled = value;
				grpForegroundBitonal.Enabled = value;
				grpOutputFormat.Enabled = value;
			}
		}
		/// <summary>
		/// Changing this does not refresh the controls; it takes effect at the next
		/// EnableControlsPerRules, which runs from GetSettings and when color detection is toggled.
		/// </summary>
		public bool SettingsMode
		{
			get
			{
				return m_SettingsMode;
			}

			set
			{
				m_SettingsMode = value;
			}
		}





		#endregion

		#region Operations
		/// <summary>
		/// Reloads every value from the settings into the fields and controls; does nothing while
		/// no settings interface is attached.
		/// </summary>
		public void UpdateControls()
		{
			try
			{
				EventLogger.log("Color UpdateControls Entry");

				GetSettings();
			}
			finally
			{
				EventLogger.log("Color UpdateControls Exit");
			}
		}


		/// <summary>
		/// The settings reference must be stored before GetSettings, which loads nothing when it is
		/// null. The guards are raised directly here, without the lock the properties use.
		/// </summary>
		public void Initialize(SettingsInterface SettingsIF)
		{
			try
			{
				EventLogger.log("Color Initialize Entry");

				m_Settings                        = SettingsIF;
				m_DropBGForBitonalFG              = false;
				m_RespondToUIChanges.Value        = true;
				m_SendChangesToServer.Value       = true;
				 
				GetSettings();
			}
			finally
			{
				EventLogger.log("Color Initialize Exit");
			}

		}

		/// <summary>
		/// After this, GetSettings and SetSettings skip their work because m_Settings is null.
		/// </summary>
		public void Terminate()
		{
			try
			{
				EventLogger.log("Color Terminate Entry");

				m_Settings = null;
			}
			finally
			{
				EventLogger.log("Color Terminate Exit");
			}

		}

		#endregion

		#region Internals

		/// <summary>
		/// Loads each setting in turn into its field, its _Saved copy and its control, then applies
		/// the enabling rules. Each GetSetting result is unboxed straight to int, so the settings
		/// must return boxed ints. The guards stay lowered throughout so the Checked and Value
		/// changes do not feed back into the handlers, and the finally raises them again even if a
		/// read throws.
		/// </summary>
		private void GetSettings()
		{
			try
			{
				EventLogger.log("Color GetSettings Entry");
				if (m_Settings != null)
				{
					int iSetting = 0;

					RespondToUIChanges  = false;
					SendChangesToServer = false;

					// Get Color detection stuff.
					iSetting                     = (int) m_Settings.GetSetting("ColorDetectEnable");
					m_EnableColorDetection       = iSetting == 1;
					m_EnableColorDetection_Saved = m_EnableColorDetection;
					
					chkEnableColorDetection.Checked = m_EnableColorDetection;
					EventLogger.log("Enable Color Detection = " + m_EnableColorDetection.ToString());

					
					m_ColorSensitivity               = (int) m_Settings.GetSetting("ColorDetectSensitivity");
					// Converts the stored value to the 0..100 UI scale with rounding: 128 / 2.55 =
					// 50.2, + 0.5 = 50.7, truncated to 50. A stored 1 becomes 0. The slider's
					// Maximum is 100, so a result above that makes the Value assignments below
					// throw.
					m_ColorSensitivity               = (int) ((m_ColorSensitivity /c_ColorSensitivityAdjustmentFactor) + 0.5);
					m_ColorSensitivity_Saved         = m_ColorSensitivity;

					ColorSensitivityCounter.Value    = m_ColorSensitivity;
					ColorSensitivitySlider.Value     = m_ColorSensitivity;
					EventLogger.log("Color Sensitivity = " + m_ColorSensitivity.ToString());


					iSetting                         = (int) m_Settings.GetSetting("SmallObjColorDetEnable");
					m_EnableColorAreaDetection       = iSetting == 1;
					m_EnableColorAreaDetection_Saved = m_EnableColorAreaDetection;

					chkDetectSmallAreas.Checked      = m_EnableColorAreaDetection;
					EventLogger.log("Enable Color Area Detection = " + m_EnableColorAreaDetection.ToString());

					
					m_ColorAreaSensitivity               = (int) m_Settings.GetSetting("SmallObjSensitivity");
					m_ColorAreaSensitivity               = (int) ((m_ColorAreaSensitivity / c_ColorSensitivityAdjustmentFactor) + 0.5);
					m_ColorAreaSensitivity_Saved         = m_ColorAreaSensitivity;

					ColorAreaSensitivityCounter.Value    = m_ColorAreaSensitivity;
					ColorAreaSensitivitySlider.Value     = m_ColorAreaSensitivity;
					EventLogger.log("Color Area Sensitivity = " + m_ColorAreaSensitivity.ToString());


					int iSetting2            = 2;
					
					m_ColorSelection            = eColorChoice.eColor;
					iSetting2                   = (int) m_Settings.GetSetting("ColorDetectColorChoice");
					// 3 selects bitonal, 2 selects color, and any other stored number, including
					// 1, falls back to automatic.
					if (iSetting2 == (int)eColorChoice.eBitonal)
					{
						m_ColorSelection            = eColorChoice.eBitonal;	
						optOutputBitonal.Checked    = true;
						optOutputColor.Checked      = false;
						optOutputAsDetected.Checked = false;
					}
					else if (iSetting2 == (int)eColorChoice.eColor)
					{
						m_ColorSelection            = eColorChoice.eColor;
						optOutputColor.Checked      = true;
						optOutputBitonal.Checked    = false;
						optOutputAsDetected.Checked = false;
					}
					else
					{
						m_ColorSelection            = eColorChoice.eAutomatic;
						optOutputAsDetected.Checked = true;
						optOutputBitonal.Checked    = false;
						optOutputColor.Checked      = false;
					}
					m_ColorSelection_Saved = m_ColorSelection;
					EventLogger.log("Color Selection = " + (iSetting2 == (int)eColorChoice.eBitonal ? "Bitonal" : iSetting2 == (int)eColorChoice.eColor ? "Color" : "As Detected"));

					iSetting                         = (int) m_Settings.GetSetting("DropBGColorForBitonalFG");
					m_DropBGForBitonalFG             = iSetting == 1;
					if (m_DropBGForBitonalFG)
					{
						chkDropBGForBitonalFG.Checked    = true;
					}
					else
					{
						chkDropBGForBitonalFG.Checked    = false;
					}
						
					m_DropBGForBitonalFG_Saved       = m_DropBGForBitonalFG;
					EventLogger.log("Drop BG for bitonal FG Enable = " + m_DropBGForBitonalFG.ToString());


					// Runs last because its finally raises RespondToUIChanges again;
					// SendChangesToServer stays lowered until the finally below.
					EnableControlsPerRules();


				}
			}
			finally
			{
				RespondToUIChanges  = true;
				SendChangesToServer = true;
				EventLogger.log("Color GetSettings Exit");
			}	
		}

		/// <summary>
		/// Enables or disables the dependent controls from m_EnableColorDetection,
		/// m_EnableColorAreaDetection and m_SettingsMode. With detection off, everything below the
		/// master checkbox is disabled; with it on, the sensitivity and small-area controls come
		/// back, the area sensitivity follows its checkbox, and the output format controls are
		/// enabled only outside settings mode.
		/// </summary>
		private void EnableControlsPerRules()
		{
			try
			{
				EventLogger.log("Color EnableControlsPerRules Entry");

				RespondToUIChanges  = false;
				if (!m_EnableColorDetection)
				{
					ColorSensitivitySlider.Enabled = false;
					ColorSensitivityCounter.Enabled = false;
					chkDetectSmallAreas.Enabled = false;
					ColorAreaSensitivityCounter.Enabled = false;
					ColorAreaSensitivitySlider.Enabled = false;
					grpForegroundBitonal.Enabled = false;
					optOutputColor.Enabled = false;
					optOutputBitonal.Enabled = false;
					optOutputAsDetected.Enabled = false;
					grpOutputFormat.Enabled = false;

					EventLogger.log("Color detection disabled. Controls disabled");
				}
				else
				{
					ColorSensitivitySlider.Enabled              = true;
					ColorSensitivityCounter.Enabled             = true;
					grpForegroundBitonal.Enabled                = true;
					chkDropBGForBitonalFG.Enabled               = true;
					chkDetectSmallAreas.Enabled                 = true;

					if (m_EnableColorAreaDetection)
					{
						ColorAreaSensitivityCounter.Enabled = true;
						ColorAreaSensitivitySlider.Enabled = true;
					}
					else
					{
						ColorAreaSensitivityCounter.Enabled = false;
						ColorAreaSensitivitySlider.Enabled = false;
					}
					optOutputColor.Enabled = ! m_SettingsMode;
					optOutputBitonal.Enabled = ! m_SettingsMode;
					optOutputAsDetected.Enabled = ! m_SettingsMode;
					grpOutputFormat.Enabled = ! m_SettingsMode;
					EventLogger.log("Color detection enabled. Controls enabled");
				}


			}
			finally
			{
				RespondToUIChanges  = true;
				EventLogger.log("Color EnableControlsPerRules Exit");
			}	
		}




		/// <summary>
		/// Pushes the current fields to the server and reprocesses the image, showing a wait cursor
		/// that the finally puts back. The whole step is skipped while SendChangesToServer is
		/// lowered or no settings are attached.
		/// </summary>
		private void SetSettings()
		{
			System.Windows.Forms.Cursor cursorSave = Cursor.Current;
			try
			{
				EventLogger.log("Color SetSettings Entry");

                if (SendChangesToServer && m_Settings != null)
				{
					Cursor.Current = Cursors.WaitCursor;
                    InteractiveViewer.Changed = true;
                    SetColorSettings();

					m_Settings.ProcessImage();
				    // m_Settings is checked again because Terminate can clear it; when
				    // ProcessCompleted is false, the last loaded values are written back.
				    if (m_Settings != null && !m_Settings.ProcessCompleted)
					{
						RestoreSettings();
					}
				}
				else
				{
					EventLogger.log("Color SetSettings not executed. SendChangesToServer = " + m_SendChangesToServer.Value.ToString());
				}
			}
			finally
			{
				EventLogger.log("Color SetSettings Exit");
				Cursor.Current = cursorSave;
			}
		}

	    /// <summary>
	    /// When called from another thread, Invoke runs this same method on the control's thread,
	    /// where InvokeRequired is false and SetSettings runs; the return after Invoke keeps
	    /// SetSettings from running twice.
	    /// </summary>
	    private void OnSetSettings()
	    {
			if (InvokeRequired && m_SetSettingsDelegate != null)
			{
				Invoke(m_SetSettingsDelegate );
				return;
			}

			SetSettings();  
  
	    }

		/// <summary>
		/// Hands the delay to the parent's StartUpdateDelayTimer along with this panel while
		/// holding the DelayedUpdateTimer lock. Without a parent nothing happens, and exceptions
		/// are logged, not rethrown.
		/// </summary>
		private void StartTimer(int DelayTime)
		{
			try
			{
				Monitor.Enter(DelayedUpdateTimer);

				if (m_Parent != null)
				{
					m_Parent.StartUpdateDelayTimer(DelayTime, this);
				}
			}
			catch (Exception e)
			{
				EventLogger.logException(e);
			}
			finally
			{
				Monitor.Exit(DelayedUpdateTimer);
			}

		}

		/// <summary>
		/// Switching the timer off keeps TimerExpired from firing again on later ticks; errors are
		/// logged and swallowed.
		/// </summary>
		private void StopTimer()
		{
			try
			{
				Monitor.Enter(DelayedUpdateTimer);

				DelayedUpdateTimer.Enabled = false;

			}
			catch (Exception e)
			{
				EventLogger.logException(e);
			}
			finally
			{
				Monitor.Exit(DelayedUpdateTimer);
			}
		}

		 
		/// <summary>
		/// Writes all six values in a fixed order; m_Settings must be non-null, which both callers
		/// check first.
		/// </summary>
		private void SetColorSettings()
		{
			EventLogger.log("Enable Color Detection = " + m_EnableColorDetection.ToString());
			object oSetting = Utility.ConvertToObject(m_EnableColorDetection);
			m_Settings.SetSetting("ColorDetectEnable", ref oSetting);
				
			EventLogger.log("Color Sensitivity = " + m_ColorSensitivity.ToString());
			// For example, 50 × 2.55 = 127.5, + 0.5 = 128.
			int iSetting = (int) ((m_ColorSensitivity *c_ColorSensitivityAdjustmentFactor) + 0.5);	// Scale for server value range
			oSetting = Utility.ConvertToObject(iSetting);
			m_Settings.SetSetting("ColorDetectSensitivity", ref oSetting);

			EventLogger.log("Enable Color Area Detection = " + m_EnableColorAreaDetection.ToString());
			object oSetting2 = Utility.ConvertToObject(m_EnableColorAreaDetection);
			m_Settings.SetSetting("SmallObjColorDetEnable", ref oSetting2);
				
			EventLogger.log("Color Area Sensitivity = " + m_ColorAreaSensitivity.ToString());
			int iSetting2 = (int) ((m_ColorAreaSensitivity *c_ColorSensitivityAdjustmentFactor) + 0.5); // Scale for server value range
			oSetting = Utility.ConvertToObject(iSetting2);
			m_Settings.SetSetting("SmallObjSensitivity", ref oSetting);

			EventLogger.log("Color selection = " + m_ColorSelection);
			// The enum's numeric value is stored, matching what GetSettings reads.
			oSetting = Utility.ConvertToObject((int) m_ColorSelection);
			m_Settings.SetSetting("ColorDetectColorChoice", ref oSetting);

			EventLogger.log("Drop BackgroundColor if Foreground is bitonal = " + m_DropBGForBitonalFG);
			oSetting2 = Utility.ConvertToObject(m_DropBGForBitonalFG);
			m_Settings.SetSetting("DropBGColorForBitonalFG", ref oSetting2);

		}
				 
		/// <summary>
		/// Reverts the fields to the _Saved values, writes them to the server and asks the parent
		/// to refresh the viewer. It does not reprocess the image or move the checkboxes, sliders
		/// or radio buttons, and the _Saved values are refreshed only by GetSettings.
		/// </summary>
		private void RestoreSettings()
		{
			if (m_Settings != null)
			{
				m_EnableColorDetection       = m_EnableColorDetection_Saved;
				m_ColorSensitivity           = m_ColorSensitivity_Saved;
				m_EnableColorAreaDetection   = m_EnableColorAreaDetection_Saved;
				m_ColorAreaSensitivity       = m_ColorAreaSensitivity_Saved;
				m_ColorSelection             = m_ColorSelection_Saved;
				m_DropBGForBitonalFG         = m_DropBGForBitonalFG_Saved;
				 
				SetColorSettings();

				if (m_Parent != null)
				{
					m_Parent.UpdateInteractiveViewer();
				}
			}
		}			
		#endregion

		#region Handlers

		/// <summary>
		/// Records the master switch, re-applies the enabling rules so the dependent controls
		/// follow, and schedules a single-event delayed update.
		/// </summary>
		private void chkEnableColorDetection_CheckedChanged(object sender, System.EventArgs e)
		{
			if (RespondToUIChanges)
			{
				if (chkEnableColorDetection.Checked)
				{
					m_EnableColorDetection = true;
				}
				else
				{
					m_EnableColorDetection = false;
				}

				EnableControlsPerRules();

				if (SendChangesToServer)
				{
					StartTimer(Utility.SingleEventDelayTime);
				}
			}
		}

		/// <summary>
		/// Maps the release point to a value so a click anywhere on the track jumps there. With
		/// Width 228 the usable length is 228 - 28 = 200; x = 114 gives (114 - 14) × 100 / 200 =
		/// 50, + 0.5, truncated to 50. Setting Value raises ValueChanged, which carries the value
		/// on to the counter.
		/// </summary>
		private void ColorSensitivitySlider_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				EventLogger.log("Color SensitivitySlider MouseUp Entry");
				int iXPos = e.X;

				if (iXPos < c_TrackerOffset)
				{
					ColorSensitivitySlider.Value = ColorSensitivitySlider.Minimum;
				}
				else if (iXPos >= ColorSensitivitySlider.Width - c_TrackerOffset)
				{
					ColorSensitivitySlider.Value = ColorSensitivitySlider.Maximum;
				}
				else
				{
					ColorSensitivitySlider.Value = ColorSensitivitySlider.Minimum + (int) ((double) (iXPos - c_TrackerOffset) * (double) (ColorSensitivitySlider.Maximum - ColorSensitivitySlider.Minimum)/(double) (ColorSensitivitySlider.Width - 2*c_TrackerOffset) + 0.5);

				}


			}
			finally
			{
				EventLogger.log("Color SensitivitySlider MouseUp Exit");
			}
		
		}

		/// <summary>
		/// Copies the slider to the counter only when they differ; the counter's handler then
		/// updates the field, so the two do not bounce back and forth.
		/// </summary>
		private void ColorSensitivitySlider_ValueChanged(object sender, System.EventArgs e)
		{
			if (RespondToUIChanges)
			{
				if (ColorSensitivityCounter.Value != ColorSensitivitySlider.Value)
				{
					ColorSensitivityCounter.Value = ColorSensitivitySlider.Value;
				}

			}

		}

		/// <summary>
		/// Shared by ValueChanged, LostFocus and the Enter key. It records the new value, syncs the
		/// slider and schedules the update. If Utility.AcceptButtonEnabled is still true the
		/// multi-event delay is used; a preceding key press in the counter turns it off, giving the
		/// single-event delay. The finally re-enables the accept button on every path, including
		/// those that did nothing.
		/// </summary>
		private void ColorSensitivityCounter_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (RespondToUIChanges)
				{
					// Comparing with the field stops repeat calls, such as LostFocus after
					// ValueChanged, from scheduling a second update for the same value.
					if (m_ColorSensitivity != (int) ColorSensitivityCounter.Value)
					{
						m_ColorSensitivity = (int) ColorSensitivityCounter.Value;

						if (ColorSensitivitySlider.Value != m_ColorSensitivity)
						{
							ColorSensitivitySlider.Value = m_ColorSensitivity;
						}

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
				Utility.EnableAcceptButton(true);
			}
		
		}

		/// <summary>
		/// Records the small-area flag and switches only the area sensitivity controls, the same
		/// way EnableControlsPerRules does, before scheduling an update.
		/// </summary>
		private void chkDetectSmallAreas_CheckedChanged(object sender, System.EventArgs e)
		{
			if (RespondToUIChanges)
			{
				m_EnableColorAreaDetection = chkDetectSmallAreas.Checked;

				if (m_EnableColorAreaDetection)
				{
					ColorAreaSensitivityCounter.Enabled = true;
					ColorAreaSensitivitySlider.Enabled  = true;
				}
				else
				{
					ColorAreaSensitivityCounter.Enabled = false;
					ColorAreaSensitivitySlider.Enabled  = false;
				}

				if (SendChangesToServer)
				{
					StartTimer(Utility.SingleEventDelayTime);
				}
			}
		}

		/// <summary>
		/// Same mapping as the color sensitivity slider, applied to the area slider.
		/// </summary>
		private void ColorAreaSensitivitySlider_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				EventLogger.log("Color AreaSensitivitySlider MouseUp Entry");
				int iXPos = e.X;

				if (iXPos < c_TrackerOffset)
				{
					ColorAreaSensitivitySlider.Value = ColorAreaSensitivitySlider.Minimum;
				}
				else if (iXPos >= ColorAreaSensitivitySlider.Width - c_TrackerOffset)
				{
					ColorAreaSensitivitySlider.Value = ColorAreaSensitivitySlider.Maximum;
				}
				else
				{
					ColorAreaSensitivitySlider.Value = ColorAreaSensitivitySlider.Minimum + (int) ((double) (iXPos - c_TrackerOffset) * (double) (ColorAreaSensitivitySlider.Maximum - ColorAreaSensitivitySlider.Minimum)/(double) (ColorAreaSensitivitySlider.Width - 2*c_TrackerOffset) + 0.5);
				}

			}
			finally
			{
				EventLogger.log("Color AreaSensitivitySlider MouseUp Exit");
			}
		
		}

		/// <summary>
		/// Area counterpart of the color slider handler, with the same inequality check against the
		/// counter.
		/// </summary>
		private void ColorAreaSensitivitySlider_ValueChanged(object sender, System.EventArgs e)
		{
			if (RespondToUIChanges)
			{
				if (ColorAreaSensitivityCounter.Value != ColorAreaSensitivitySlider.Value)
				{
					ColorAreaSensitivityCounter.Value = ColorAreaSensitivitySlider.Value;
				}

			}
		}

		/// <summary>
		/// Area counterpart of ColorSensitivityCounter_ValueChanged, with the same delay choice and
		/// accept-button reset.
		/// </summary>
		private void ColorAreaSensitivityCounter_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (RespondToUIChanges)
				{
					if (m_ColorAreaSensitivity != (int) ColorAreaSensitivityCounter.Value)
					{
						m_ColorAreaSensitivity = (int) ColorAreaSensitivityCounter.Value;

						if (ColorAreaSensitivitySlider.Value != m_ColorAreaSensitivity)
						{
							ColorAreaSensitivitySlider.Value = m_ColorAreaSensitivity;
						}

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
				Utility.EnableAcceptButton(true);
			}
		}

		private void chkDropBGForBitonalFG_CheckedChanged(object sender, System.EventArgs e)
		{
			if (RespondToUIChanges)
			{
				m_DropBGForBitonalFG = chkDropBGForBitonalFG.Checked;
				if (SendChangesToServer)
				{
					StartTimer(Utility.SingleEventDelayTime);
				}
			}
		}

		/// <summary>
		/// Stops the timer before saving so it does not tick again while SetSettings runs, then
		/// saves only if SendChangesToServer is raised.
		/// </summary>
		public void TimerExpired(System.Object sender, System.EventArgs e)
		{
			StopTimer();
			if (SendChangesToServer)
			{
				OnSetSettings();
			}
		}


 

		private void optOutputAsDetected_Click(object sender, System.EventArgs e)
		{
			if (RespondToUIChanges)
			{
				EventLogger.log("Color::optOutputAsDetected Clicked");
				// Clicking the choice that is already selected schedules nothing; each radio
				// handler acts only when the selection changes.
				if (m_ColorSelection != eColorChoice.eAutomatic)
				{
					EventLogger.log("Color::ColorSelection set to automatic");
					m_ColorSelection = eColorChoice.eAutomatic;
					if (SendChangesToServer)
					{
						StartTimer(Utility.SingleEventDelayTime);
					}
				}
			}
		}

		private void optOutputColor_Click(object sender, System.EventArgs e)
		{
			if (RespondToUIChanges)
			{
				EventLogger.log("Color::optOutputColor Clicked");
				if (m_ColorSelection != eColorChoice.eColor)
				{
					EventLogger.log("Color::ColorSelection set to color");
					m_ColorSelection = eColorChoice.eColor;
					if (SendChangesToServer)
					{
						StartTimer(Utility.SingleEventDelayTime);
					}
				}
			}
		}

		private void optOutputBitonal_Click(object sender, System.EventArgs e)
		{
			if (RespondToUIChanges)
			{
				EventLogger.log("Color::optOutputBitonal Clicked");
				if (m_ColorSelection != eColorChoice.eBitonal)
				{
					EventLogger.log("Color::ColorSelection set to bitonal");
					m_ColorSelection = eColorChoice.eBitonal;
					if (SendChangesToServer)
					{
						StartTimer(Utility.SingleEventDelayTime);
					}
				}
			}
		}


		/// <summary>
		/// Turns the accept button off on every key and, on a carriage return (0x0D), runs the
		/// value handler at once, whose finally turns the button back on. If that throws, the catch
		/// re-enables the button before passing the exception on.
		/// </summary>
		private void ColorSensitivityCounter_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				Utility.EnableAcceptButton(false);
				if (e.KeyChar == 0x0D)
				{
					ColorSensitivityCounter_ValueChanged(sender, e);
				}
			}
			catch(Exception Ex)
			{
				Utility.EnableAcceptButton(true);
				throw(Ex);
			}

		}

		/// <summary>
		/// Area counterpart of the key handler above, with the same accept-button handling.
		/// </summary>
		private void ColorAreaSensitivityCounter_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				Utility.EnableAcceptButton(false);
				if (e.KeyChar == 0x0D)
				{
					ColorAreaSensitivityCounter_ValueChanged(sender, e);
				}
			}
			catch(Exception Ex)
			{
				Utility.EnableAcceptButton(true);
				throw(Ex);
			}
		}

		/// <summary>
		/// Keeps the three groups in step with the panel's own Enabled state.
		/// </summary>
		private void Color_EnabledChanged(object sender, System.EventArgs e)
		{
			EnableControls = Enabled;
		}
		#endregion

		#region Help
		/// <summary>
		/// The event heandler for help
		/// </summary>
		/// <param name="hlpevent"></param>
		public void Color_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// Opens the panel's help topic; setting Handled stops the request from reaching parent
			// controls.
			DRAROVIOHelp.ShowHelp(this, @"Connectivity_Use/Color_Panel.htm");	
			hlpevent.Handled = true;
		}


		#endregion

		#region Properties
		/// <summary>
		/// Reference to our parent container
		/// </summary>
		public InteractiveViewer ParentControl
		{
			get
			{
				return m_Parent;
			}

			set
			{
				m_Parent = value;
			}
		}
		#endregion
	}
}

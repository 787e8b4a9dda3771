/*
 * Binds a WinForms settings panel to an ICondorAll settings object. The panel covers color
 * detection, color and area sensitivity, output format and background dropping. Initialize stores
 * that object and calls GetSettings, which reads each value into fields and controls with
 * RespondToUIChanges and SendChangesToServer off, then applies the enable and visibility rules.
 * Control events update the fields and ask the parent VRSUIForm to start a delay, and TimerExpired
 * then runs SetSettings on the UI thread, which writes every field back and calls Apply.
 * Sensitivities are shown as 0 to 100 and stored scaled by 2.55.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using CONDORCENTRALLib;

namespace VRSUI
{
	/// <summary>
	/// Panel for the color detection and color output settings.
	/// </summary>
	public class Color : DRAROVIOUserControl
	{
		private System.Windows.Forms.CheckBox chkEnableColorDetection;
		private System.Windows.Forms.Label lblColorSensitivity;
		private System.Windows.Forms.Label lblColorSensitivityLow;
		private System.Windows.Forms.Label lblColorSensitivityHigh;
		private System.Windows.Forms.NumericUpDown ColorSensitivityCounter;
        private System.Windows.Forms.Label lblColorAreaSensitivity;
        private System.Windows.Forms.NumericUpDown ColorAreaSensitivityCounter;
        private System.Windows.Forms.Label lblColorAreaSensitivityLow;
        private System.Windows.Forms.Label lblColorAreaSensitivityHigh;
		private System.Windows.Forms.CheckBox chkDetectSmallAreas;
        private System.Windows.Forms.GroupBox grpColorDetection;
		private System.Windows.Forms.TrackBar ColorSensitivitySlider;
        private System.Windows.Forms.TrackBar ColorAreaSensitivitySlider;
        private System.Windows.Forms.GroupBox grpOutputFormat;
        private System.Windows.Forms.RadioButton optOutputAsDetected;
        private System.Windows.Forms.RadioButton optOutputBitonal;
        private System.Windows.Forms.RadioButton optOutputColor;
        private System.Windows.Forms.GroupBox grpForegroundBitonal;
		private System.Windows.Forms.CheckBox chkDropBGForBitonalFG;
        /// <summary>
        /// Its 300 ms Tick is wired to TimerExpired in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.Timer DelayedUpdateTimer;
		private System.Windows.Forms.Timer ForcedUpdateTimer;
		private System.Windows.Forms.Label lblAppEnabledDetection;
        private System.Windows.Forms.Label lblDetectionEnabledDisabled;
        private System.Windows.Forms.Label lblACDSetByAppHelp;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Scales between the 0..100 shown on slider and counter and the stored sensitivity. A
        /// stored 128 reads as (int)(128 / 2.55 + 0.5) = 50, and 50 writes back as (int)(50 * 2.55
        /// + 0.5) = 128, so 128 survives a round trip, as does 255 through 100.
        /// </summary>
        const double c_ColorSensitivityAdjustmentFactor = 2.55;
        /// <summary>
        /// Pixel margin at each end of a slider that the MouseUp handlers snap to the minimum or
        /// maximum. The 28 used there equals twice this margin, leaving the span between the
        /// margins for proportional mapping.
        /// </summary>
        const int c_TrackerOffset = 14;

		/// <summary>
		/// Compared as integers with the stored output choice: eAutomatic is 1, eColor 2 and
		/// eBitonal 3.
		/// </summary>
		public enum eColorChoice { eAutomatic = 1, eColor, eBitonal};

            //Delegate for running SetSettings on the UI thread
        public delegate void SetSettingsDelegate();

		/// <summary>
		/// Owner window for the color switching warning dialog shown when detection is checked.
		/// </summary>
		IWin32Window		m_ParentWindow = null;
		/// <summary>
		/// Settings source and sink. It is null before Initialize and after Terminate, and
		/// GetSettings and SetSettings skip their reads and writes while it is null.
		/// </summary>
		CONDORCENTRALLib.ICondorAll m_CondorSettings = null;

		/// <summary>
		/// Set by GetSettings from setHideControlPanel. Besides logging, it is used only to decide
		/// whether checking detection shows the color switching warning.
		/// </summary>
		private bool		m_ExternalControl = false;
		private bool		m_EnableColorAreaDetection = true;
		private bool		m_ShowColorWarning = true;
		/// <summary>
		/// Current detection switch as this panel knows it. EnableControlsPerRules reads it to
		/// enable dependent controls, and SetSettings writes it to the server.
		/// </summary>
		private bool		m_EnableColorDetection = false;
		private bool		m_EnableColorDetectionPrev = false;
		/// <summary>
		/// TimerExpired sets it before calling OnSetSettings, and SetSettings clears it, so a tick
		/// that arrives while a write is running is ignored.
		/// </summary>
		private bool		m_RescanInProgress = false;
		private bool		m_DropBGForBitonalFG = false;
        /// <summary>
        /// True when setDRAROVIOPluginTriggersColorDetection is on. GetSettings then locks the
        /// detection checkbox, suppresses the warning and shifts the layout to show
        /// lblACDSetByAppHelp.
        /// </summary>
        private bool        m_PixGaltarixInControl = false;

        VRSUIBoolean m_RespondToUIChanges = new VRSUIBoolean();     // When UI handling events, this bool enables acting on the event
        /// <summary>
        /// Cleared during GetSettings so reading values cannot schedule a write; SetSettings also
        /// checks it before writing anything.
        /// </summary>
        VRSUIBoolean m_SendChangesToServer = new VRSUIBoolean();    // When UI handling events, this bool enables sending them to the server

		/// <summary>
		/// Both sensitivities are held in UI units 0..100, not stored units, and are scaled by
		/// c_ColorSensitivityAdjustmentFactor on every read and write.
		/// </summary>
		private int			m_ColorSensitivity = 0;
		private int			m_ColorAreaSensitivity = 0;
        /// <summary>
        /// Defaults to automatic, matching optOutputAsDetected being checked in the designer.
        /// </summary>
        private VRSUI.Color.eColorChoice m_ColorSelection = Color.eColorChoice.eAutomatic;

        /// <summary>
        /// Created in the constructor and pointing at OnSetSettings, which passes it to Invoke when
        /// called off the UI thread.
        /// </summary>
        public SetSettingsDelegate m_SetSettingsDelegate = null;

        /// <summary>
        /// Set by Initialize; EnableControlsPerRules reads its RunAsProfileEditorOnly and
        /// PreviewMode flags.
        /// </summary>
        private VRSUIForm m_Parent = null;

		/// <summary>
		/// Builds the controls and creates the marshalling delegate; no settings are loaded until
		/// Initialize runs.
		/// </summary>
		public Color()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Delays are started on the parent form through StartTimer; no code in this class
			// enables this timer, and StopTimer only turns it off.
			DelayedUpdateTimer.Enabled =false;
			m_SetSettingsDelegate = new SetSettingsDelegate(this.OnSetSettings);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// With disposing false only the base class runs, because components and the timers it
			// owns are managed objects.
			if( disposing )
			{
				if(components != null)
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
            ComponentResourceManager resources = new
                    ComponentResourceManager(typeof(VRSUI.Color));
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
            this.lblDetectionEnabledDisabled = new System.Windows.Forms.Label();
            this.lblAppEnabledDetection = new System.Windows.Forms.Label();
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
            this.lblACDSetByAppHelp = new System.Windows.Forms.Label();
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
            resources.ApplyResources(this.chkEnableColorDetection, "chkEnableColorDetection");
            this.chkEnableColorDetection.Name = "chkEnableColorDetection";
            this.chkEnableColorDetection.CheckedChanged += new System.EventHandler(this.chkEnableColorDetection_CheckedChanged);
            // 
            // lblColorSensitivity
            // 
            resources.ApplyResources(this.lblColorSensitivity, "lblColorSensitivity");
            this.lblColorSensitivity.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblColorSensitivity.Name = "lblColorSensitivity";
            // 
            // lblColorSensitivityLow
            // 
            resources.ApplyResources(this.lblColorSensitivityLow, "lblColorSensitivityLow");
            this.lblColorSensitivityLow.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblColorSensitivityLow.Name = "lblColorSensitivityLow";
            // 
            // lblColorSensitivityHigh
            // 
            resources.ApplyResources(this.lblColorSensitivityHigh, "lblColorSensitivityHigh");
            this.lblColorSensitivityHigh.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblColorSensitivityHigh.Name = "lblColorSensitivityHigh";
            // 
            // ColorSensitivityCounter
            // 
            resources.ApplyResources(this.ColorSensitivityCounter, "ColorSensitivityCounter");
            this.ColorSensitivityCounter.Name = "ColorSensitivityCounter";
            this.ColorSensitivityCounter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ColorSensitivityCounter_KeyPress);
            this.ColorSensitivityCounter.ValueChanged += new System.EventHandler(this.ColorSensitivityCounter_ValueChanged);
            this.ColorSensitivityCounter.LostFocus += new System.EventHandler(this.ColorSensitivityCounter_ValueChanged);
            // 
            // lblColorAreaSensitivity
            // 
            resources.ApplyResources(this.lblColorAreaSensitivity, "lblColorAreaSensitivity");
            this.lblColorAreaSensitivity.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblColorAreaSensitivity.Name = "lblColorAreaSensitivity";
            // 
            // ColorAreaSensitivityCounter
            // 
            resources.ApplyResources(this.ColorAreaSensitivityCounter, "ColorAreaSensitivityCounter");
            this.ColorAreaSensitivityCounter.Name = "ColorAreaSensitivityCounter";
            this.ColorAreaSensitivityCounter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ColorAreaSensitivityCounter_KeyPress);
            this.ColorAreaSensitivityCounter.ValueChanged += new System.EventHandler(this.ColorAreaSensitivityCounter_ValueChanged);
            this.ColorAreaSensitivityCounter.LostFocus += new System.EventHandler(this.ColorAreaSensitivityCounter_ValueChanged);
            // 
            // lblColorAreaSensitivityLow
            // 
            resources.ApplyResources(this.lblColorAreaSensitivityLow, "lblColorAreaSensitivityLow");
            this.lblColorAreaSensitivityLow.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblColorAreaSensitivityLow.Name = "lblColorAreaSensitivityLow";
            // 
            // lblColorAreaSensitivityHigh
            // 
            resources.ApplyResources(this.lblColorAreaSensitivityHigh, "lblColorAreaSensitivityHigh");
            this.lblColorAreaSensitivityHigh.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblColorAreaSensitivityHigh.Name = "lblColorAreaSensitivityHigh";
            // 
            // chkDetectSmallAreas
            // 
            resources.ApplyResources(this.chkDetectSmallAreas, "chkDetectSmallAreas");
            this.chkDetectSmallAreas.Name = "chkDetectSmallAreas";
            this.chkDetectSmallAreas.CheckedChanged += new System.EventHandler(this.chkDetectSmallAreas_CheckedChanged);
            // 
            // grpColorDetection
            // 
            resources.ApplyResources(this.grpColorDetection, "grpColorDetection");
            this.grpColorDetection.Controls.Add(this.lblDetectionEnabledDisabled);
            this.grpColorDetection.Controls.Add(this.lblAppEnabledDetection);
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
            this.grpColorDetection.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpColorDetection.Name = "grpColorDetection";
            this.grpColorDetection.TabStop = false;
            // 
            // lblDetectionEnabledDisabled
            // 
            resources.ApplyResources(this.lblDetectionEnabledDisabled, "lblDetectionEnabledDisabled");
            this.lblDetectionEnabledDisabled.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDetectionEnabledDisabled.Name = "lblDetectionEnabledDisabled";
            // 
            // lblAppEnabledDetection
            // 
            resources.ApplyResources(this.lblAppEnabledDetection, "lblAppEnabledDetection");
            this.lblAppEnabledDetection.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblAppEnabledDetection.Name = "lblAppEnabledDetection";
            // 
            // ColorSensitivitySlider
            // 
            resources.ApplyResources(this.ColorSensitivitySlider, "ColorSensitivitySlider");
            this.ColorSensitivitySlider.AutoSize = false;
            this.ColorSensitivitySlider.LargeChange = 0;
            this.ColorSensitivitySlider.Maximum = 100;
            this.ColorSensitivitySlider.Name = "ColorSensitivitySlider";
            this.ColorSensitivitySlider.TickFrequency = 10;
            this.ColorSensitivitySlider.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.ColorSensitivitySlider.ValueChanged += new System.EventHandler(this.ColorSensitivitySlider_ValueChanged);
            this.ColorSensitivitySlider.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ColorSensitivitySlider_MouseUp);
            // 
            // ColorAreaSensitivitySlider
            // 
            resources.ApplyResources(this.ColorAreaSensitivitySlider, "ColorAreaSensitivitySlider");
            this.ColorAreaSensitivitySlider.AutoSize = false;
            this.ColorAreaSensitivitySlider.LargeChange = 0;
            this.ColorAreaSensitivitySlider.Maximum = 100;
            this.ColorAreaSensitivitySlider.Name = "ColorAreaSensitivitySlider";
            this.ColorAreaSensitivitySlider.TickFrequency = 10;
            this.ColorAreaSensitivitySlider.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.ColorAreaSensitivitySlider.ValueChanged += new System.EventHandler(this.ColorAreaSensitivitySlider_ValueChanged);
            this.ColorAreaSensitivitySlider.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ColorAreaSensitivitySlider_MouseUp);
            // 
            // grpOutputFormat
            // 
            resources.ApplyResources(this.grpOutputFormat, "grpOutputFormat");
            this.grpOutputFormat.Controls.Add(this.optOutputAsDetected);
            this.grpOutputFormat.Controls.Add(this.optOutputBitonal);
            this.grpOutputFormat.Controls.Add(this.optOutputColor);
            this.grpOutputFormat.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpOutputFormat.Name = "grpOutputFormat";
            this.grpOutputFormat.TabStop = false;
            // 
            // optOutputAsDetected
            // 
            resources.ApplyResources(this.optOutputAsDetected, "optOutputAsDetected");
            this.optOutputAsDetected.Checked = true;
            this.optOutputAsDetected.Name = "optOutputAsDetected";
            this.optOutputAsDetected.TabStop = true;
            this.optOutputAsDetected.Click += new System.EventHandler(this.optOutputAsDetected_Click);
            // 
            // optOutputBitonal
            // 
            resources.ApplyResources(this.optOutputBitonal, "optOutputBitonal");
            this.optOutputBitonal.Name = "optOutputBitonal";
            this.optOutputBitonal.Click += new System.EventHandler(this.optOutputBitonal_Click);
            // 
            // optOutputColor
            // 
            resources.ApplyResources(this.optOutputColor, "optOutputColor");
            this.optOutputColor.Name = "optOutputColor";
            this.optOutputColor.Click += new System.EventHandler(this.optOutputColor_Click);
            // 
            // grpForegroundBitonal
            // 
            resources.ApplyResources(this.grpForegroundBitonal, "grpForegroundBitonal");
            this.grpForegroundBitonal.Controls.Add(this.chkDropBGForBitonalFG);
            this.grpForegroundBitonal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpForegroundBitonal.Name = "grpForegroundBitonal";
            this.grpForegroundBitonal.TabStop = false;
            // 
            // chkDropBGForBitonalFG
            // 
            resources.ApplyResources(this.chkDropBGForBitonalFG, "chkDropBGForBitonalFG");
            this.chkDropBGForBitonalFG.Name = "chkDropBGForBitonalFG";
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
            // lblACDSetByAppHelp
            // 
            resources.ApplyResources(this.lblACDSetByAppHelp, "lblACDSetByAppHelp");
            this.lblACDSetByAppHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblACDSetByAppHelp.Name = "lblACDSetByAppHelp";
            // 
            // Color
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.grpForegroundBitonal);
            this.Controls.Add(this.grpOutputFormat);
            this.Controls.Add(this.grpColorDetection);
            this.Controls.Add(this.lblACDSetByAppHelp);
            this.Name = "Color";
            ((System.ComponentModel.ISupportInitialize)(this.ColorSensitivityCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColorAreaSensitivityCounter)).EndInit();
            this.grpColorDetection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ColorSensitivitySlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColorAreaSensitivitySlider)).EndInit();
            this.grpOutputFormat.ResumeLayout(false);
            this.grpForegroundBitonal.ResumeLayout(false);
            this.ResumeLayout(false);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Color_HelpRequested);
            this.EnabledChanged += new System.EventHandler(this.Color_EnabledChanged);
        }
		#endregion

		/// <summary>
		/// Loaded from the configuration file by GetSettings and saved back there by SetSettings,
		/// not to the server.
		/// </summary>
		public bool ShowColorWarning
		{
			get {return m_ShowColorWarning;}
			set {m_ShowColorWarning = value;}
		}

		public bool EnableColorDetection
		{
			get {return m_EnableColorDetection;}
			set {m_EnableColorDetection = value;}
		}

		public bool EnableColorDetectionPrev
		{
			get {return m_EnableColorDetectionPrev;}
			set {m_EnableColorDetectionPrev = value;}
		}
		
		public IWin32Window ParentWindow
		{
			get {return m_ParentWindow;}
			set {m_ParentWindow = value;}
		}

		/// <summary>
		/// The setter locks the wrapper object around the write. GetSettings and
		/// EnableControlsPerRules turn this off while they set controls, so the change handlers
		/// return early.
		/// </summary>
		public bool RespondToUIChanges
		{
			get
            {
                return m_RespondToUIChanges.Value;
			}	
			set
			{
				lock(m_RespondToUIChanges)
				{	
					m_RespondToUIChanges.Value = value;
				}
			}
		}

		/// <summary>
		/// While false, the checkbox and option handlers still update their fields but skip
		/// StartTimer, and SetSettings and TimerExpired write nothing.
		/// </summary>
		public bool SendChangesToServer
		{
			get
			{
				return m_SendChangesToServer.Value;
			}	
			set
			{
				lock(m_SendChangesToServer)
				{
					m_SendChangesToServer.Value = value;
				}
			}
		}
		
		/// <summary>
		/// Returns the designed size from the "$this.Size" resource, the same key ApplyResources
		/// uses for the panel, so it does not follow later resizing.
		/// </summary>
		public Size MinSize
		{
			get 
			{
				ResourceManager resources = new 
					ResourceManager(typeof(VRSUI.Color));
				return (Size)resources.GetObject
					("$this.Size");	
			}
		}
		
		/// <summary>
		/// Write-only. Setting true enables all three group boxes regardless of the states
		/// EnableControlsPerRules chose, which are restored only by the next GetSettings.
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
		/// Rereads every value from m_CondorSettings and reapplies the enable rules; before
		/// Initialize or after Terminate it only logs.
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
		/// Must run before the panel does any work: it stores the settings object and parent form
		/// used by every later read and write, turns both gates on and loads the controls.
		/// GetSettings turns the gates off and on again, so they end true.
		/// </summary>
		public void Initialize(CONDORCENTRALLib.ICondorAll CondorSettings, VRSUIForm parent)
		{
			try
			{
				EventLogger.log("Color Initialize Entry");
				m_CondorSettings = CondorSettings;
                m_Parent = parent;
                // Reset here; GetSettings reloads it only when the foreground group is enabled and
                // the capability rule allows it.
                m_DropBGForBitonalFG = false;
                m_RespondToUIChanges.Value = true;
                m_SendChangesToServer.Value = true;
				
				GetSettings();
			}
			finally
			{
				EventLogger.log("Color Initialize Exit");
			}
		}

		/// <summary>
		/// After this, GetSettings and SetSettings skip their work because m_CondorSettings is
		/// null, even if a pending delay still reaches SetSettings.
		/// </summary>
		public void Terminate()
		{
			try
			{
				EventLogger.log("Color Terminate Entry");
				m_CondorSettings = null;
			}
			finally
			{
				EventLogger.log("Color Terminate Exit");
			}
		}

		/// <summary>
		/// For each setting, the parent form's HVRSColorDetectCap picks which server ID is read,
		/// while SetSettings always writes both IDs. Both gates are off during the reads, so
		/// setting Checked and Value on controls does not fire saves. The finally block turns them
		/// back on even if a read throws. ParentForm must be a VRSUIForm or the casts throw.
		/// </summary>
		private void GetSettings()
		{
			try
			{
				EventLogger.log("Color GetSettings Entry");

				if (m_CondorSettings != null)
				{
					int iValue = 0;

                    RespondToUIChanges = false;
                    SendChangesToServer = false;

					// Determine if this dialog should be displayed based on the setting
					// Hide UI setting 
					iValue = (int)m_CondorSettings.GetSetting(eCondor_SettingID.setHideControlPanel, 0, 0);
					// Any value other than setOn counts as no external control.
					if (iValue == (int)eCondor_OnOffSetting.setOn)
					{
                        m_ExternalControl = true;
					}
					else
					{
                        m_ExternalControl = false;
					}
                    EventLogger.log("External Control = " + m_ExternalControl.ToString());
                    
                    // Check if PIXGaltarix is in control
                    int iPixGaltarixInControl = (int)m_CondorSettings.GetSetting(eCondor_SettingID.setDRAROVIOPluginTriggersColorDetection, 0, 0);
                    m_PixGaltarixInControl = (iPixGaltarixInControl == (int)eCondor_OnOffSetting.setOn ? true : false);

                    // Show color switching warning
                    m_ShowColorWarning = Configuration.GetSetting(ColorSwitchingWarning.strColorSwitchingWarningSection, 
                                                                  ColorSwitchingWarning.strDisplayWarning, true);
                    EventLogger.log("Show Color Warning = " + m_ShowColorWarning.ToString());

					// Enable color detection
					if (((VRSUIForm)ParentForm).HVRSColorDetectCap)
					{
                        iValue = (int)m_CondorSettings.GetSetting(eCondor_SettingID.setSuppressColorDetectedWarning, 0, 0);
					}
					else
					{
						iValue = (int)m_CondorSettings.GetSetting(eCondor_SettingID.setColorDetectEnable, 0, 0);
					}
					m_EnableColorDetection = (iValue == (int)eCondor_OnOffSetting.setOn ? true : false);
					// With RespondToUIChanges off, this write shows no warning dialog and starts
					// no timer.
					chkEnableColorDetection.Checked = m_EnableColorDetection;
					EventLogger.log("Enable Color Detection = " + m_EnableColorDetection.ToString());

                    // Adjust controls if PIXGaltarix is in control
                    if (m_PixGaltarixInControl == true)
                    {
                        // Cleared in memory, so a later SetSettings saves false to the
                        // configuration file.
                        ShowColorWarning = false;
                        // The layout shift happens once per panel, because later calls find the
                        // help label already reparented.
                        AdjustACDControlsLayoutForPixGaltarix();
                        chkEnableColorDetection.Visible = true;
                        // The checkbox stays visible to show the state, but the user cannot change
                        // it here.
                        chkEnableColorDetection.Enabled = false;
                        lblAppEnabledDetection.Visible = false;
                        lblDetectionEnabledDisabled.Visible = false;
                        lblACDSetByAppHelp.Visible = true;
                        if (m_EnableColorDetection == true)
                            lblDetectionEnabledDisabled.Text = StringResourceManager.getString("Info.VRSUI.Enabled");
                        else
                            lblDetectionEnabledDisabled.Text = StringResourceManager.getString("Info.VRSUI.Disabled");
                    }


					// Color sensitivity value
					if (((VRSUIForm)ParentForm).HVRSColorDetectCap)
					{
						m_ColorSensitivity = (int)m_CondorSettings.GetSetting(eCondor_SettingID.setColorPropDet, 0, 0);
					}
					else
					{
						m_ColorSensitivity = (int)m_CondorSettings.GetSetting(eCondor_SettingID.setColorSensitivity, 0, 0);
					}
					// Example: a stored 200 gives (int)(200 / 2.55 + 0.5) = (int)78.93 = 78. The
					// slider range is 0 to 100, so stored values from 0 to 256 land inside it; 256
					// gives (int)100.89 = 100.
					m_ColorSensitivity = (int)(m_ColorSensitivity / c_ColorSensitivityAdjustmentFactor +.5);
					// The counter is set before the slider. With RespondToUIChanges off, neither
					// ValueChanged handler echoes the value back or starts a timer.
					ColorSensitivityCounter.Value = m_ColorSensitivity;
					ColorSensitivitySlider.Value = m_ColorSensitivity;
					EventLogger.log("Color Sensitivity = " + m_ColorSensitivity.ToString());

					// Enable color area detection
					if (((VRSUIForm)ParentForm).HVRSColorDetectCap)
					{
						iValue = (int)m_CondorSettings.GetSetting(eCondor_SettingID.setColorPropEnable, 0, 0);
					}
					else
					{
						iValue = (int)m_CondorSettings.GetSetting(eCondor_SettingID.setColorAreaDetectionEnable, 0, 0);
					}
					m_EnableColorAreaDetection = (iValue == (int)eCondor_OnOffSetting.setOn ? true : false);
					chkDetectSmallAreas.Checked = m_EnableColorAreaDetection;
					EventLogger.log("Enable Color Area Detection = " + m_EnableColorAreaDetection.ToString());

					// Color area sensitivity value
					if (((VRSUIForm)ParentForm).HVRSColorDetectCap)
					{
						m_ColorAreaSensitivity = (int)m_CondorSettings.GetSetting(eCondor_SettingID.setColorAreaPropDet, 0, 0);
					}
					else
					{
						m_ColorAreaSensitivity = (int)m_CondorSettings.GetSetting(eCondor_SettingID.setColorAreaSensitivity, 0, 0);
					}
					// Same scaling and range as the color sensitivity above.
					m_ColorAreaSensitivity = (int)(m_ColorAreaSensitivity / c_ColorSensitivityAdjustmentFactor +.5);
					ColorAreaSensitivityCounter.Value = m_ColorAreaSensitivity;
					ColorAreaSensitivitySlider.Value = m_ColorAreaSensitivity;
					EventLogger.log("Color Area Sensitivity = " + m_ColorAreaSensitivity.ToString());

					// Color output format
					int iOutputColorChoice = (int)eColorChoice.eColor;
					m_ColorSelection = eColorChoice.eColor;
					if (((VRSUIForm)ParentForm).HVRSColorDetectCap)
					{
						iOutputColorChoice = (int)m_CondorSettings.GetSetting(eCondor_SettingID.setColorProcessingMode, 0, 0);
					}
					else
					{
						iOutputColorChoice = (int)m_CondorSettings.GetSetting(eCondor_SettingID.setColorOutputChoice, 0, 0);
					}
					if (iOutputColorChoice == (int)eColorChoice.eBitonal)
					{
						m_ColorSelection = eColorChoice.eBitonal;
						optOutputBitonal.Checked = true;
						optOutputColor.Checked = false;
                        optOutputAsDetected.Checked = false;
					}
					else if (iOutputColorChoice == (int)eColorChoice.eColor)
					{
						m_ColorSelection = eColorChoice.eColor;
						optOutputColor.Checked = true;
						optOutputBitonal.Checked = false;
                        optOutputAsDetected.Checked = false;
					}
                    else
                    {
                        m_ColorSelection = eColorChoice.eAutomatic;
                        optOutputAsDetected.Checked = true;
                        optOutputBitonal.Checked = false;
                        optOutputColor.Checked = false;
                    }
					EventLogger.log("Color Selection = " + (iOutputColorChoice == (int)eColorChoice.eBitonal ? "Bitonal":
                                                               (iOutputColorChoice == (int)eColorChoice.eColor ? "Color":
                                                               "As Detected")));

					// Drop bg settings
                    if (!((VRSUIForm)ParentForm).HVRSColorDetectCap || VRSUIForm.HWBackgroundSuppressionCapable)
                    {
                        if (grpForegroundBitonal.Enabled == true)
                        {
                            iValue = (int)m_CondorSettings.GetSetting(eCondor_SettingID.setDropBackgroundOnlyWithBitonal, 0, 0);
                            m_DropBGForBitonalFG = (iValue == (int)eCondor_OnOffSetting.setOn ? true : false);
                            if (m_DropBGForBitonalFG)
                            {
                                chkDropBGForBitonalFG.Checked = true;
                            }
                            else
                            {
                                chkDropBGForBitonalFG.Checked = false;
                            }
                            EventLogger.log("Drop BG for bitonal FG Enable = " + m_DropBGForBitonalFG.ToString());
                        }
                    }

					// Enable controls
					EnableControlsPerRules();
				}
			}
			finally
			{
                // Restores the gates even when a read throws or m_CondorSettings is null.
                RespondToUIChanges = true;
                SendChangesToServer = true;
				EventLogger.log("Color GetSettings Exit");
			}

		}

        /// <summary>
        /// Opens a gap at the sensitivity label's position for the help text and pushes everything
        /// below it down by the help height plus 10 pixels. The body runs only while the help label
        /// is outside grpColorDetection, so repeated calls do not shift again.
        /// </summary>
        private void AdjustACDControlsLayoutForPixGaltarix() 
        {
            try
            {
                EventLogger.log("Color AdjustControlsLayoutForPixGaltarix Entry");

                if (lblACDSetByAppHelp.Parent != grpColorDetection)
                {
                    // Reparent the Help label
                    lblACDSetByAppHelp.Parent = grpColorDetection;

                    // Adjust Top of Group Box sub sections
                    int iHelpHeight = lblACDSetByAppHelp.Height;
                    // iVerticalShift first holds the sensitivity label's original top, which the
                    // help label takes, and is then reused as the shift. A 26-pixel help label
                    // gives a shift of 36. The top is read before the label moves below.
                    int iVerticalShift = lblColorSensitivity.Top;
                    lblACDSetByAppHelp.Top = iVerticalShift;
                    iVerticalShift = iHelpHeight + 10;

                    // Move projected group boxes down
                    grpOutputFormat.Top += iVerticalShift;
                    // Both lower group boxes move by the same amount that grpColorDetection grows,
                    // so their spacing is kept.
                    grpForegroundBitonal.Top += iVerticalShift;

                    // Adjust the height of the grouping box
                    grpColorDetection.Height += iVerticalShift;

                    // move the remaining controls down by the vertical shift and Help label's height
                    ColorAreaSensitivityCounter.Top += iVerticalShift;
                    // Only the sensitivity and area controls shift; chkEnableColorDetection,
                    // lblAppEnabledDetection and lblDetectionEnabledDisabled keep their positions
                    // above the help label.
                    ColorAreaSensitivitySlider.Top += iVerticalShift;
                    lblColorAreaSensitivityHigh.Top += iVerticalShift;
                    lblColorAreaSensitivityLow.Top += iVerticalShift;
                    lblColorAreaSensitivity.Top += iVerticalShift;
                    chkDetectSmallAreas.Top += iVerticalShift;
                    ColorSensitivityCounter.Top += iVerticalShift;
                    ColorSensitivitySlider.Top += iVerticalShift;
                    lblColorSensitivityLow.Top += iVerticalShift;
                    lblColorSensitivityHigh.Top += iVerticalShift;
                    lblColorSensitivity.Top += iVerticalShift;         
                }
            }
            finally
            {
                EventLogger.log("Color AdjustControlsLayoutForPixGaltarix Exit");
            }
        }

		/// <summary>
		/// Recomputes which controls can be used from capabilities, m_EnableColorDetection,
		/// m_EnableColorAreaDetection and the parent form's modes. RespondToUIChanges is off
		/// meanwhile, so unchecking chkDropBGForBitonalFG below does not change
		/// m_DropBGForBitonalFG, and finally turns it back on. The second rule reads m_Parent, so
		/// Initialize must have supplied it.
		/// </summary>
		private void EnableControlsPerRules()
		{
			try
			{
				EventLogger.log("Color EnableControlsPerRules Entry");

                RespondToUIChanges = false;
                // Enable/Disable controls based on capabilities
                if (((VRSUIForm)ParentForm).HVRSColorDetectCap &&
                    !VRSUIForm.HWBackgroundSuppressionCapable)
                {
                    chkDropBGForBitonalFG.Checked = false;
                    chkDropBGForBitonalFG.Enabled = false;
                    chkDropBGForBitonalFG.Visible = false;
                    grpForegroundBitonal.Visible = false;
                }

				// Detection off disables every dependent control, except in profile-editor-only
				// mode, where the else branch runs. There the output format still ends disabled,
				// because it also requires m_EnableColorDetection.
				if (!m_EnableColorDetection && !m_Parent.RunAsProfileEditorOnly)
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
                    grpOutputFormat.Enabled= false;
					EventLogger.log("Color detection disabled. Controls disabled");
				}
				else
				{
					ColorSensitivitySlider.Enabled = true;
					ColorSensitivityCounter.Enabled = true;
                    grpForegroundBitonal.Enabled = true;
					chkDropBGForBitonalFG.Enabled = true;
					chkDetectSmallAreas.Enabled = true;
                    // Area sensitivity follows the small-areas checkbox, the same rule
                    // chkDetectSmallAreas_CheckedChanged applies.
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

                    // The output format is usable only with a parent that is not in preview mode
                    // and with detection on; with a null parent it stays disabled.
                    if (m_Parent != null && !m_Parent.PreviewMode)
                    {
                        optOutputColor.Enabled = m_EnableColorDetection ? true : false;
                        optOutputBitonal.Enabled = m_EnableColorDetection ? true : false;
                        optOutputAsDetected.Enabled = m_EnableColorDetection ? true : false;
                        grpOutputFormat.Enabled = m_EnableColorDetection ? true : false;
                    }
                    else
                    {
                        optOutputColor.Enabled = false;
                        optOutputBitonal.Enabled = false;
                        optOutputAsDetected.Enabled = false;
                        grpOutputFormat.Enabled = false;
                    }

					EventLogger.log("Color detection enabled. Controls enabled");
				}

			}
			finally
			{
                RespondToUIChanges = true;

				EventLogger.log("Color EnableControlsPerRules Exit");
			}
		}

        /// <summary>
        /// Pushes all panel state at once, not only the changed value. The warning flag goes to the
        /// configuration file, and each server setting is written under both its IDs, so whichever
        /// ID GetSettings picks next holds the value. Sensitivities are scaled back, so UI 50
        /// becomes (int)(50 * 2.55 + 0.5) = 128. Apply runs after every SetSetting, and finally
        /// restores the cursor.
        /// </summary>
        private void SetSettings()
        {
            Cursor defaultCursor = Cursor.Current;
            try
            {
                EventLogger.log("Color SetSettings Entry");
                if (SendChangesToServer && null != m_CondorSettings)
                {
                    Cursor.Current = Cursors.WaitCursor;

                    // Set before any write, so the changed mark stands even if a later write
                    // throws.
                    VRSUIForm.Changed = true;

                    // Save in Config file
                    EventLogger.log("Color Switching Warning = " + m_ShowColorWarning.ToString());
                    object oSetting = null;
                    Configuration.SaveSetting(ColorSwitchingWarning.strColorSwitchingWarningSection,
                                                ColorSwitchingWarning.strDisplayWarning, m_ShowColorWarning);
                    EventLogger.log("Enable Color Detection = " + m_EnableColorDetection.ToString());
                    object oValue = Utility.ConvertToObject(m_EnableColorDetection);
                    m_CondorSettings.SetSetting(eCondor_SettingID.setSuppressColorDetectedWarning, ref oValue, 0, 0);
                    m_CondorSettings.SetSetting(eCondor_SettingID.setColorDetectEnable, ref oValue, 0, 0);

                    EventLogger.log("Color Sensitivity = " + m_ColorSensitivity.ToString());
                    int iColorSensitivity = (int)(m_ColorSensitivity * c_ColorSensitivityAdjustmentFactor +.5);
                    oValue = Utility.ConvertToObject(iColorSensitivity);
                    m_CondorSettings.SetSetting(eCondor_SettingID.setColorPropDet, ref oValue, 0, 0);
                    m_CondorSettings.SetSetting(eCondor_SettingID.setColorSensitivity, ref oValue, 0, 0);

                    EventLogger.log("Enable Color Area Detection = " + m_EnableColorAreaDetection.ToString());
                    oSetting = Utility.ConvertToObject(m_EnableColorAreaDetection);
                    m_CondorSettings.SetSetting(eCondor_SettingID.setColorPropEnable, ref oSetting, 0, 0);
                    m_CondorSettings.SetSetting(eCondor_SettingID.setColorAreaDetectionEnable, ref oSetting, 0, 0);

                    EventLogger.log("Color Area Sensitivity = " + m_ColorAreaSensitivity.ToString());
                    int iAreaColorSensitivity = (int)(m_ColorAreaSensitivity * c_ColorSensitivityAdjustmentFactor +.5);
                    oValue = Utility.ConvertToObject(iAreaColorSensitivity);
                    m_CondorSettings.SetSetting(eCondor_SettingID.setColorAreaPropDet, ref oValue, 0, 0);
                    m_CondorSettings.SetSetting(eCondor_SettingID.setColorAreaSensitivity, ref oValue, 0, 0);

                    EventLogger.log("Color selection = " + m_ColorSelection.ToString());
                    oValue = Utility.ConvertToObject((int)m_ColorSelection);
                    m_CondorSettings.SetSetting(eCondor_SettingID.setColorProcessingMode, ref oValue, 0, 0);
                    m_CondorSettings.SetSetting(eCondor_SettingID.setColorOutputChoice, ref oValue, 0, 0);

                    // Same capability condition and group-enabled check as in GetSettings, so the
                    // drop-background value is written only when it could have been read.
                    if (!((VRSUIForm)ParentForm).HVRSColorDetectCap || VRSUIForm.HWBackgroundSuppressionCapable)
                    {
                        if (grpForegroundBitonal.Enabled == true)
                        {
                            EventLogger.log("Drop BackgroundColor if Foreground is bitonal = " + m_DropBGForBitonalFG.ToString());
                            oSetting = Utility.ConvertToObject(m_DropBGForBitonalFG);
                            m_CondorSettings.SetSetting(eCondor_SettingID.setDropBackgroundOnlyWithBitonal, ref oSetting, 0, 0);
                        }
                    }

                    EventLogger.log("Color Switching Warning = " + m_ShowColorWarning.ToString());

                    m_CondorSettings.Apply();

                    // Cleared once Apply returns, and again in the finally block so a skipped or
                    // failed write does not leave it set.
                    m_RescanInProgress = false;
                }
                else
                {
                    EventLogger.log("Color SetSettings not executed. SendChangesToServer = " + m_SendChangesToServer.Value);
                }
            }
            finally
            {
                m_RescanInProgress = false;
                EventLogger.log("Color SetSettings Exit");
                Cursor.Current = defaultCursor;
            }
        }

		/// <summary>
		/// Runs SetSettings on the thread that owns the control. Off that thread it calls Invoke
		/// with m_SetSettingsDelegate, which points back here and blocks until the UI thread has
		/// run it. There InvokeRequired is false, so SetSettings runs directly.
		/// </summary>
		private void OnSetSettings()
		{
			if (this.InvokeRequired && (null != m_SetSettingsDelegate) )
			{
				this.Invoke(m_SetSettingsDelegate);
			}
			else
			{
				SetSettings();
			}
		}
    
		/// <summary>
		/// Asks the parent VRSUIForm to start its delay for this panel, locking DelayedUpdateTimer
		/// as StopTimer does. Any exception, including a failed cast when the panel is not in a
		/// VRSUIForm, is logged and not rethrown, so the calling event handler continues.
		/// </summary>
		private void StartTimer(int DelayTime)
		{
			try
			{
                Monitor.Enter(DelayedUpdateTimer);

				((VRSUIForm)ParentForm).StartUpdateDelayTimer(DelayTime, this);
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
		/// Disables only this panel's own DelayedUpdateTimer; exceptions are logged and swallowed
		/// as in StartTimer.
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
		/// Checking sets the field and, when both m_ShowColorWarning and m_ExternalControl are
		/// true, shows the warning dialog modally before scheduling the save. Choosing not to
		/// display again clears m_ShowColorWarning, which SetSettings then saves to configuration.
		/// Unchecking only clears the field and schedules the save.
		/// </summary>
		private void chkEnableColorDetection_CheckedChanged(object sender, System.EventArgs e)
		{
			if (RespondToUIChanges)
			{
				if (chkEnableColorDetection.Checked)
				{
					m_EnableColorDetection = true;
                    if (m_ShowColorWarning && m_ExternalControl)
                    {
                        ColorSwitchingWarning ColorWarning = new ColorSwitchingWarning();
                        ColorWarning.ShowDialog(m_ParentWindow);
                        if (ColorWarning.DoNotDisplay)
                        {
                            m_ShowColorWarning = false;
                        }
                        // Disposed by hand because a form shown with ShowDialog is not disposed
                        // when it closes.
                        ColorWarning.Dispose();
                    }
				}
				else
				{
					m_EnableColorDetection = false;
				}

				if (SendChangesToServer)
				{
					StartTimer(Utility.SingleEventDelayTime);
				}
			}
		}

		/// <summary>
		/// Moves the thumb to where the mouse is released. Releases within 14 pixels of either end
		/// snap to the minimum or maximum; between them the position is mapped proportionally and
		/// rounded. Width 228 and X 114 give 0 + (int)((114 - 14) * 100 / (228 - 28) + 0.5) =
		/// (int)50.5 = 50. Setting Value raises ColorSensitivitySlider_ValueChanged, which carries
		/// the value on to the counter and a save.
		/// </summary>
		private void ColorSensitivitySlider_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				EventLogger.log("Color SensitivitySlider MouseUp Entry");
				int iX = e.X;

				if (iX < c_TrackerOffset)
				{
                    ColorSensitivitySlider.Value = ColorSensitivitySlider.Minimum;
				}
				else if (iX >= (ColorSensitivitySlider.Width - c_TrackerOffset))
				{
					ColorSensitivitySlider.Value = ColorSensitivitySlider.Maximum;
				}
				else
				{
					ColorSensitivitySlider.Value = ColorSensitivitySlider.Minimum + (int)((double)((iX - c_TrackerOffset) * (ColorSensitivitySlider.Maximum - ColorSensitivitySlider.Minimum)) / (ColorSensitivitySlider.Width - 28) + .5);
				}
			}
			finally
			{
				EventLogger.log("Color SensitivitySlider MouseUp Exit");
			}
		}

		/// <summary>
		/// Forwards slider moves to the counter, whose handler updates m_ColorSensitivity and
		/// starts the delay. The inequality check stops the two controls echoing the same value
		/// back and forth.
		/// </summary>
		private void ColorSensitivitySlider_ValueChanged(object sender, System.EventArgs e)
		{
			if (RespondToUIChanges && ColorSensitivityCounter.Value != ColorSensitivitySlider.Value)
			{
				ColorSensitivityCounter.Value = ColorSensitivitySlider.Value;
			}
		}

		/// <summary>
		/// Also wired to LostFocus and called from KeyPress on Enter, so typed values are picked
		/// up. Only a value different from m_ColorSensitivity counts, so repeated calls from those
		/// events do not reschedule. The delay is MultiEventDelayTime when
		/// Utility.AcceptButtonEnabled is true, otherwise SingleEventDelayTime. The finally block
		/// re-enables the accept button on every call.
		/// </summary>
		private void ColorSensitivityCounter_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (RespondToUIChanges && m_ColorSensitivity != (int)ColorSensitivityCounter.Value)
				{
					m_ColorSensitivity = (int)ColorSensitivityCounter.Value;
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
			finally
			{
				Utility.EnableAcceptButton(true);
			}
		}

		/// <summary>
		/// Enables or disables the area sensitivity controls directly, matching
		/// EnableControlsPerRules, then schedules a save.
		/// </summary>
		private void chkDetectSmallAreas_CheckedChanged(object sender, System.EventArgs e)
		{
			if (RespondToUIChanges)
			{
				m_EnableColorAreaDetection = chkDetectSmallAreas.Checked;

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

				if (SendChangesToServer)
				{
					StartTimer(Utility.SingleEventDelayTime);
				}
			}
		}

		/// <summary>
		/// Same snapping at c_TrackerOffset and proportional mapping as the color sensitivity
		/// slider, applied to the area slider.
		/// </summary>
		private void ColorAreaSensitivitySlider_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				EventLogger.log("Color AreaSensitivitySlider MouseUp Entry");
				int iX = e.X;

				if (iX < c_TrackerOffset)
				{
					ColorAreaSensitivitySlider.Value = ColorAreaSensitivitySlider.Minimum;
				}
				else if (iX >= (ColorAreaSensitivitySlider.Width - c_TrackerOffset))
				{
					ColorAreaSensitivitySlider.Value = ColorAreaSensitivitySlider.Maximum;
				}
				else
				{
					ColorAreaSensitivitySlider.Value = ColorAreaSensitivitySlider.Minimum + (int)((double)((iX - c_TrackerOffset) * (ColorAreaSensitivitySlider.Maximum - ColorAreaSensitivitySlider.Minimum)) / (ColorAreaSensitivitySlider.Width - 28) + .5);
				}
			}
			finally
			{
				EventLogger.log("Color AreaSensitivitySlider MouseUp Exit");
			}
		}

		/// <summary>
		/// Same forwarding and echo guard as the color sensitivity slider, for area sensitivity.
		/// </summary>
		private void ColorAreaSensitivitySlider_ValueChanged(object sender, System.EventArgs e)
		{
			if (RespondToUIChanges && ColorAreaSensitivityCounter.Value != ColorAreaSensitivitySlider.Value)
			{
				ColorAreaSensitivityCounter.Value = ColorAreaSensitivitySlider.Value;
			}
		}

		/// <summary>
		/// Same rules as ColorSensitivityCounter_ValueChanged, applied to m_ColorAreaSensitivity,
		/// including the LostFocus and Enter paths and the accept-button reset.
		/// </summary>
		private void ColorAreaSensitivityCounter_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (RespondToUIChanges && m_ColorAreaSensitivity != (int)ColorAreaSensitivityCounter.Value)
				{
					m_ColorAreaSensitivity = (int)ColorAreaSensitivityCounter.Value;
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
			finally
			{
				Utility.EnableAcceptButton(true);
			}
		}

		/// <summary>
		/// EnableControlsPerRules unchecks this box with RespondToUIChanges off, so that uncheck
		/// never reaches the field.
		/// </summary>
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
		/// Wired to DelayedUpdateTimer.Tick and also public. While m_RescanInProgress is set a call
		/// does nothing, not even stopping the timer. Otherwise it stops the timer, and if sending
		/// is allowed it sets the flag and runs OnSetSettings, whose SetSettings clears the flag in
		/// its finally block.
		/// </summary>
		public void TimerExpired(object sender, System.EventArgs e)
		{
			if (!m_RescanInProgress)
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
		/// The three option handlers act on Click, not CheckedChanged, so the Checked writes in
		/// GetSettings do not reach them. They act only when the choice differs from
		/// m_ColorSelection, so clicking the selected option schedules nothing.
		/// </summary>
		private void optOutputAsDetected_Click(object sender, System.EventArgs e)
		{
			if (RespondToUIChanges)
			{
				EventLogger.log("Color::optOutputAsDetected Clicked");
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

		/// <summary>
		/// Selects eColor, stored as 2.
		/// </summary>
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

		/// <summary>
		/// Selects eBitonal, stored as 3.
		/// </summary>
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
        /// Runs on every key typed into the counter and disables the accept button. On Enter
        /// (character 13) it forwards to ColorSensitivityCounter_ValueChanged, whose finally block
        /// enables the button again. If forwarding throws, the button is enabled here before the
        /// exception propagates.
        /// </summary>
        private void ColorSensitivityCounter_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                Utility.EnableAcceptButton(false);
                if (e.KeyChar == 13)
                {
                    ColorSensitivityCounter_ValueChanged(sender, e);
                }
            }
            catch(Exception ex)
            {
                Utility.EnableAcceptButton(true);
                throw ex;
            }
        }

        /// <summary>
        /// Same accept-button and Enter handling for the area counter.
        /// </summary>
        private void ColorAreaSensitivityCounter_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                Utility.EnableAcceptButton(false);
                if (e.KeyChar == 13)
                {
                    ColorAreaSensitivityCounter_ValueChanged(sender, e);
                }
            }
            catch(Exception ex)
            {
                Utility.EnableAcceptButton(true);
                throw ex;
            }
        }

        /// <summary>
        /// Mirrors the panel's Enabled state onto the three group boxes through EnableControls.
        /// </summary>
        private void Color_EnabledChanged(object sender, System.EventArgs e)
        {
			EnableControls = this.Enabled;
        }

        public void Color_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            DRAROVIOHelp.ShowHelp(this, "Connectivity_Use/Color_Panel.htm");
            // Marks the event handled so it is not passed on to parent controls once the topic is
            // shown.
            hlpevent.Handled = true;
        }
	}
}

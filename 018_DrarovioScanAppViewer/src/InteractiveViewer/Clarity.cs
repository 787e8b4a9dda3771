/*
 * Provides a Windows Forms panel for adjusting brightness, contrast, gamma, auto-brightness and an
 * advanced-threshold level for a scanned image, and stores those values through a
 * SettingsInterface. Initialize keeps the settings object and calls GetSettings. GetSettings reads
 * the raw settings, converts them to the panel's ranges, chooses a brightness, contrast and gamma
 * source for the output color mode, and fills the controls while two flags mute the change
 * handlers. Edits from the graph, sliders, counters and checkboxes update the m_ fields and ask
 * the parent viewer to start a delay timer; TimerExpired then calls SetSettings, which writes the
 * values, reprocesses the image and rolls back to the *_Saved snapshot if processing does not
 * complete. Terminate detaches the control from the graph event shared by the ClarityGraph type,
 * and calls from other threads are marshalled through cached delegates.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Drarovio.ScanApp.Library;
using Drarovio.ScanApp.Utility;
using Drarovio.Shared.DataTypes;

namespace Drarovio.ScanApp.Viewer.InteractiveViewer
{
    /// <summary>
    /// Holds one snapshot of clarity values in paired current and _Saved fields, and links them to
    /// the controls and the settings store in both directions.
    /// </summary>
    public class Clarity : DRAROVIOUserControl
    {
        #region "Constructors/Destructors"

        public Clarity()
        {
            InitializeComponent();
            // ClarityEvent is reached through the type name, so it is a static event shared by
            // every graph; each Clarity instance adds its own handler here, and Terminate must
            // remove it or the static event keeps this control reachable and keeps calling it.
            m_ClarityChartChangedHandler = new ClarityGraph.ClarityEventHandler(ClarityGraphChanged);
            ClarityGraph.ClarityEvent += m_ClarityChartChangedHandler;

            // The local timer starts disabled; delays are scheduled through the parent in
            // StartTimer, and StopTimer only ever turns this timer off.
            DelayedUpdateTimer.Enabled = false;

            // The delegates are cached once so Invoke can marshal graph events and SetSettings
            // calls onto the UI thread without building a delegate each time.
            m_SetSettingsDelegate = OnSetSettings;
            m_ClarityChartChangedDelegate = OnClarityGraphChanged;
        }

        /// <summary>
        /// Only the components container, which owns the two timers, is disposed here; the child
        /// controls are released by the base class through the Controls collection.
        /// </summary>
        protected override void
        Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region "GUI Code"

        /// <summary>
        /// Builds the control tree; sizes, positions and texts come from the resource file through
        /// ApplyResources. The gamma slider spans -100 to 100 and the advanced-threshold slider and
        /// counter span 1 to 5 with 3 as default. The graph starts at brightness and contrast 50,
        /// and the two timers get 300 ms and 900 ms intervals.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Clarity));
            this.components = new System.ComponentModel.Container();
            this.grpBrightnessContrast = new System.Windows.Forms.GroupBox();
            this.grfClarity = new ClarityGraph();
            this.chkAutoBrightness = new System.Windows.Forms.CheckBox();
            this.grpGamma = new System.Windows.Forms.GroupBox();
            this.GammaCounter = new System.Windows.Forms.NumericUpDown();
            this.lblGammaCorrect = new System.Windows.Forms.Label();
            this.lblNormal = new System.Windows.Forms.Label();
            this.lblLight = new System.Windows.Forms.Label();
            this.lblDark = new System.Windows.Forms.Label();
            this.lblPlus100 = new System.Windows.Forms.Label();
            this.lblMinus100 = new System.Windows.Forms.Label();
            this.GammaSlider = new System.Windows.Forms.TrackBar();
            this.DelayedUpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.ForcedUpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.grpAdvThresh = new System.Windows.Forms.GroupBox();
            this.chkAdvThresh = new System.Windows.Forms.CheckBox();
            this.AdvThreshCounter = new System.Windows.Forms.NumericUpDown();
            this.lblIntensity = new System.Windows.Forms.Label();
            this.lblBest = new System.Windows.Forms.Label();
            this.lblGood = new System.Windows.Forms.Label();
            this.AdvThreshSlider = new System.Windows.Forms.TrackBar();
            this.grpBrightnessContrast.SuspendLayout();
            this.grpGamma.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GammaCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GammaSlider)).BeginInit();
            this.grpAdvThresh.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AdvThreshCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AdvThreshSlider)).BeginInit();
            this.SuspendLayout();
            // 
            // grpBrightnessContrast
            // 
            this.grpBrightnessContrast.Controls.Add(this.grfClarity);
            this.grpBrightnessContrast.Controls.Add(this.chkAutoBrightness);
            this.grpBrightnessContrast.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.grpBrightnessContrast, "grpBrightnessContrast");
            this.grpBrightnessContrast.Name = "grpBrightnessContrast";
            this.grpBrightnessContrast.TabStop = false;
            // 
            // grfClarity
            // 
            resources.ApplyResources(this.grfClarity, "grfClarity");
            this.grfClarity.BoorIgnored = false;
            this.grfClarity.Brightness = 50;
            this.grfClarity.BrightnessBaseline = 50;
            this.grfClarity.BrightnessDeviation = 15;
            this.grfClarity.Contrast = 50;
            this.grfClarity.ContrastBaseline = 50;
            this.grfClarity.ContrastDeviation = 15;
            this.grfClarity.CoorIgnored = false;
            this.grfClarity.DisplayBox = true;
            this.grfClarity.Name = "grfClarity";
            // 
            // chkAutoBrightness
            // 
            resources.ApplyResources(this.chkAutoBrightness, "chkAutoBrightness");
            this.chkAutoBrightness.Name = "chkAutoBrightness";
            this.chkAutoBrightness.CheckedChanged += new System.EventHandler(this.chkAutoBrightness_CheckedChanged);
            // 
            // grpGamma
            // 
            this.grpGamma.Controls.Add(this.GammaCounter);
            this.grpGamma.Controls.Add(this.lblGammaCorrect);
            this.grpGamma.Controls.Add(this.lblNormal);
            this.grpGamma.Controls.Add(this.lblLight);
            this.grpGamma.Controls.Add(this.lblDark);
            this.grpGamma.Controls.Add(this.lblPlus100);
            this.grpGamma.Controls.Add(this.lblMinus100);
            this.grpGamma.Controls.Add(this.GammaSlider);
            this.grpGamma.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.grpGamma, "grpGamma");
            this.grpGamma.Name = "grpGamma";
            this.grpGamma.TabStop = false;
            // 
            // GammaCounter
            // 
            resources.ApplyResources(this.GammaCounter, "GammaCounter");
            this.GammaCounter.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.GammaCounter.Name = "GammaCounter";
            this.GammaCounter.ValueChanged += new System.EventHandler(this.GammaCounter_ValueChanged);
            this.GammaCounter.KeyPress += new KeyPressEventHandler(this.GammaCounter_KeyPress);
            this.GammaCounter.LostFocus += new System.EventHandler(this.GammaCounter_LostFocus);
            // 
            // lblGammaCorrect
            // 
            this.lblGammaCorrect.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblGammaCorrect, "lblGammaCorrect");
            this.lblGammaCorrect.Name = "lblGammaCorrect";
            // 
            // lblNormal
            // 
            resources.ApplyResources(this.lblNormal, "lblNormal");
            this.lblNormal.Name = "lblNormal";
            // 
            // lblLight
            // 
            resources.ApplyResources(this.lblLight, "lblLight");
            this.lblLight.Name = "lblLight";
            // 
            // lblDark
            // 
            resources.ApplyResources(this.lblDark, "lblDark");
            this.lblDark.Name = "lblDark";
            // 
            // lblPlus100
            // 
            resources.ApplyResources(this.lblPlus100, "lblPlus100");
            this.lblPlus100.Name = "lblPlus100";
            // 
            // lblMinus100
            // 
            resources.ApplyResources(this.lblMinus100, "lblMinus100");
            this.lblMinus100.Name = "lblMinus100";
            // 
            // GammaSlider
            // 
            resources.ApplyResources(this.GammaSlider, "GammaSlider");
            this.GammaSlider.LargeChange = 0;
            this.GammaSlider.Maximum = 100;
            this.GammaSlider.Minimum = -100;
            this.GammaSlider.Name = "GammaSlider";
            this.GammaSlider.TickFrequency = 10;
            this.GammaSlider.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.GammaSlider.ValueChanged += new System.EventHandler(this.GammaSlider_ValueChanged);
            this.GammaSlider.MouseUp += new MouseEventHandler(this.GammaSlider_MouseUp);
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
            // grpAdvThresh
            // 
            this.grpAdvThresh.Controls.Add(this.chkAdvThresh);
            this.grpAdvThresh.Controls.Add(this.AdvThreshCounter);
            this.grpAdvThresh.Controls.Add(this.lblIntensity);
            this.grpAdvThresh.Controls.Add(this.lblBest);
            this.grpAdvThresh.Controls.Add(this.lblGood);
            this.grpAdvThresh.Controls.Add(this.AdvThreshSlider);
            this.grpAdvThresh.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.grpAdvThresh, "grpAdvThresh");
            this.grpAdvThresh.Name = "grpAdvThresh";
            this.grpAdvThresh.TabStop = false;
            // 
            // chkAdvThresh
            // 
            resources.ApplyResources(this.chkAdvThresh, "chkAdvThresh");
            this.chkAdvThresh.Name = "chkAdvThresh";
            this.chkAdvThresh.CheckedChanged += new System.EventHandler(this.chkAdvThresh_CheckedChanged);
            // 
            // AdvThreshCounter
            // 
            resources.ApplyResources(this.AdvThreshCounter, "AdvThreshCounter");
            this.AdvThreshCounter.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.AdvThreshCounter.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.AdvThreshCounter.Name = "AdvThreshCounter";
            this.AdvThreshCounter.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.AdvThreshCounter.ValueChanged += new System.EventHandler(this.AdvThreshCounter_ValueChanged);
            this.AdvThreshCounter.KeyPress += new KeyPressEventHandler(this.AdvThreshCounter_KeyPress);
            this.AdvThreshCounter.LostFocus += new System.EventHandler(this.AdvThreshCounter_LostFocus);
            // 
            // lblIntensity
            // 
            resources.ApplyResources(this.lblIntensity, "lblIntensity");
            this.lblIntensity.Name = "lblIntensity";
            // 
            // lblBest
            // 
            resources.ApplyResources(this.lblBest, "lblBest");
            this.lblBest.Name = "lblBest";
            // 
            // lblGood
            // 
            resources.ApplyResources(this.lblGood, "lblGood");
            this.lblGood.Name = "lblGood";
            // 
            // AdvThreshSlider
            // 
            resources.ApplyResources(this.AdvThreshSlider, "AdvThreshSlider");
            this.AdvThreshSlider.LargeChange = 0;
            this.AdvThreshSlider.Maximum = 5;
            this.AdvThreshSlider.Minimum = 1;
            this.AdvThreshSlider.Name = "AdvThreshSlider";
            this.AdvThreshSlider.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.AdvThreshSlider.Value = 3;
            this.AdvThreshSlider.ValueChanged += new System.EventHandler(this.AdvThreshSlider_ValueChanged);
            this.AdvThreshSlider.MouseUp += new MouseEventHandler(this.AdvThreshSlider_MouseUp);
            // 
            // Clarity
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.grpAdvThresh);
            this.Controls.Add(this.grpGamma);
            this.Controls.Add(this.grpBrightnessContrast);
            this.Name = "Clarity";
            this.HelpRequested += new HelpEventHandler(this.Clarity_HelpRequested);
            this.grpBrightnessContrast.ResumeLayout(false);
            this.grpGamma.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GammaCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GammaSlider)).EndInit();
            this.grpAdvThresh.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AdvThreshCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AdvThreshSlider)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Pixel margin at each end of a TrackBar that the MouseUp handlers leave out when they map
        /// a click position to a value.
        /// </summary>
        private const int c_TrackerOffset = 14;
        private System.ComponentModel.IContainer components;
        private GroupBox grpBrightnessContrast;
        private CheckBox chkAutoBrightness;
        private GroupBox grpGamma;
        private Label lblGammaCorrect;
        private Label lblNormal;
        private Label lblLight;
        private Label lblDark;
        private Label lblPlus100;
        private Label lblMinus100;
        private TrackBar GammaSlider;
        private NumericUpDown GammaCounter;
        /// <summary>
        /// Its Interval of 300 ms is also used as the standard delay passed to StartTimer by the
        /// slider and counter handlers, and its Tick is wired to TimerExpired.
        /// </summary>
        private Timer DelayedUpdateTimer;
        private Timer ForcedUpdateTimer;
        private ClarityGraph grfClarity;

        #endregion

        #region "Class variables"

        /// <summary>
        /// When true, the color path that writes threshold values sends gamma as GLUTGamma instead
        /// of CLUTGamma, and GetSettings reads it back the same way.
        /// </summary>
        private bool m_BBHScanner = false;
        private bool m_AutoBrightnessCapable = false;

        /// <summary>
        /// Each setting has a current value and a _Saved copy; GetSettings fills both, and
        /// RestoreSettings copies the saved values back when processing fails.
        /// </summary>
        private bool m_AdvancedThreshold = false;
        private bool m_AdvancedThreshold_Saved = false;
        /// <summary>
        /// Decides whether GlobalThreshold and EdgeThreshold are written. After each write it
        /// becomes false while advanced threshold is on and its checkbox is enabled, so manual
        /// thresholds go out once and are then held back until a graph edit sets it true again.
        /// </summary>
        private bool m_AdvancedThreshold_SendValues = true;
        /// <summary>
        /// These flags are reference objects so the property setters can lock on them with Monitor;
        /// GetSettings clears both while it fills the controls.
        /// </summary>
        private VRSUIBoolean m_RespondToUIChanges = new VRSUIBoolean();
        private VRSUIBoolean m_SendChangesToServer = new VRSUIBoolean();
        /// <summary>
        /// Lets SetSettings call ProcessImage after writing settings; TimerExpired sets it back to
        /// true after every run.
        /// </summary>
        private bool m_PerformRescan = true;

        private bool m_AutoBrightness = false;
        private bool m_AutoBrightness_Saved = false;

        /// <summary>
        /// Brightness and contrast fields hold values on a 0 to 100 scale, converted from the
        /// stored range by the Utility helpers; gamma is held on a -100 to 100 scale.
        /// </summary>
        private int m_DetectedBrightness = 50;
        private int m_DetectedBrightness_Saved = 50;

        private int m_DetectedContrast = 50;
        private int m_DetectedContrast_Saved = 50;

        private int m_Brightness = 50;
        private int m_Brightness_Saved = 50;

        private int m_Contrast = 50;
        private int m_Contrast_Saved = 50;

        private int m_Gamma = 0;
        private int m_Gamma_Saved = 0;

        private int m_AdvThreshPerf = 3;
        private int m_AdvThreshPerf_Saved = 3;
        private GroupBox grpAdvThresh;
        private NumericUpDown AdvThreshCounter;
        private Label lblIntensity;
        private Label lblBest;
        private Label lblGood;
        private TrackBar AdvThreshSlider;
        private CheckBox chkAdvThresh;

        /// <summary>
        /// The output mode chooses which group of settings keys SetClaritySettings writes and which
        /// source GetSettings reads; the input mode is only stored through its setter.
        /// </summary>
        private InteractiveViewer.eColorMode m_InputColorMode = InteractiveViewer.eColorMode.eBitonal;
        private InteractiveViewer.eColorMode m_OutputColorMode = InteractiveViewer.eColorMode.eBitonal;
        private InteractiveViewer.eColorMode m_OutputColorMode_Saved = InteractiveViewer.eColorMode.eBitonal;

        #endregion

        #region private variables

        /// <summary>
        /// Null until Initialize and again after Terminate; most methods check it and then skip
        /// every settings read and write.
        /// </summary>
        private SettingsInterface m_Settings = null;
        private InteractiveViewer m_Parent = null;

        #endregion

        #region "Public Members"

        /// <summary>
        /// SendChangesToServer is cleared before GetSettings so that filling the controls writes
        /// nothing back. The finally block turns it on again even when SettingsIF is null or
        /// GetSettings throws.
        /// </summary>
        public void Initialize(SettingsInterface SettingsIF)
        {
            try
            {
                EventLogger.log("Clarity Initialize Entry");

                m_Settings = SettingsIF;

                if (m_Settings != null)
                {
                    SendChangesToServer = false;
                    GetSettings();
                }
            }
            finally
            {
                SendChangesToServer = true;
                EventLogger.log("Clarity Initialize Exit");
            }
        }

        /// <summary>
        /// Clears the settings object so later calls skip settings access, and removes the static
        /// graph event handler that the constructor added.
        /// </summary>
        public void Terminate()
        {
            try
            {
                EventLogger.log("Clarity Terminate Entry");

                m_Settings = null;

                ClarityGraph.ClarityEvent -= m_ClarityChartChangedHandler;
            }
            finally
            {
                EventLogger.log("Clarity Terminate Exit");
            }
        }

        /// <summary>
        /// Returns true only when the ColorDetectEnable setting equals 1; with no settings object
        /// the local stays 0 and the result is false.
        /// </summary>
        public bool GetColorSwitchingEnable()
        {
            // Return Enable/Disable settings for color switching feature.

            int colorDetectEnable = 0;

            if (m_Settings != null)
            {
                colorDetectEnable = (int)m_Settings.GetSetting("ColorDetectEnable");
            }

            if (colorDetectEnable == 1)
            {
                return (true);
            }
            else
            {
                return (false);
            }
        }

        public InteractiveViewer.eColorMode GetDisplayedImageColor(bool bColorSwitchingEnable, bool bCurrentImageColor)
        {
            // Answers "what will the color be?" Use it when building user interface.
            //   Call it with bCurrentImageColor=false to respond to GUI actions.
            // Use bCurrentImageColor=true to determine actual color properties via
            //   settings lookup inside subroutine

            if (!bColorSwitchingEnable)
            {
                return m_OutputColorMode;
            }

            // Choice 1 means automatic detection; 3 is treated as invalid and is also the starting
            // value, so with no settings object the result is bitonal.
            int eColorChoiceAuto = 1;
            int eColorChoiceInvalid = 3;
            int ColorChoice = eColorChoiceInvalid;

            if (m_Settings != null)
            {
                ColorChoice = (int)m_Settings.GetSetting("ColorDetectColorChoice");
            }

            // In automatic mode the result is color only when ColorDetectIsColor is true and
            // settings are present; otherwise it is bitonal.
            if (ColorChoice == eColorChoiceAuto)
            {
                bool bColorDetected = false;
                if (m_Settings != null)
                {
                    bColorDetected = (bool)m_Settings.GetSetting("ColorDetectIsColor");
                }

                if (bColorDetected == true)
                {
                    if (m_Settings != null)
                    {
                        // With bCurrentImageColor true the actual detected color is also checked:
                        // DetectedColor 3 gives bitonal even though color detection reported
                        // color.
                        if (bCurrentImageColor == true)
                        {
                            int DetectedColor = (int)m_Settings.GetSetting("DetectedColor");
                            if (DetectedColor == 3)
                            {
                                return (InteractiveViewer.eColorMode.eBitonal);
                            }
                        }
                        return (InteractiveViewer.eColorMode.eColor);
                    }
                    else
                    {
                        return (InteractiveViewer.eColorMode.eBitonal);
                    }
                }
                else
                {
                    return (InteractiveViewer.eColorMode.eBitonal);
                }
            }
            else if (ColorChoice == eColorChoiceInvalid)
            {
                return (InteractiveViewer.eColorMode.eBitonal);
            }
            else
            {
                // Any choice other than 1 or 3, for example 0 or 2, gives color.
                return (InteractiveViewer.eColorMode.eColor);
            }
        }

        /// <summary>
        /// Reloads every control from the settings store; GetSettings mutes the change handlers
        /// itself, so the caller needs no extra setup.
        /// </summary>
        public void UpdateControls()
        {
            try
            {
                EventLogger.log("Clarity Update Controls Entry");

                GetSettings();
            }
            finally
            {
                EventLogger.log("Clarity Update Controls Exit");
            }
        }

        #endregion

        #region "Public Properties"

        /// <summary>
        /// Brightness reported by the scanner on the 0 to 100 scale, as read by the last
        /// GetSettings or restored by RestoreSettings.
        /// </summary>
        public int DetectedBrightness
        {
            get
            {
                return m_DetectedBrightness;
            }
        }

        public int DetectedContrast
        {
            get
            {
                return m_DetectedContrast;
            }
        }

        public InteractiveViewer.eColorMode InputColorMode
        {
            set
            {
                m_InputColorMode = value;
            }
        }

        /// <summary>
        /// Switching to grayscale hides the graph's box; other modes leave DisplayBox as it is, and
        /// GetSettings assigns the field directly without passing through here.
        /// </summary>
        public InteractiveViewer.eColorMode OutputColorMode
        {
            set
            {
                m_OutputColorMode = value;
                if (m_OutputColorMode == InteractiveViewer.eColorMode.eGrayscale)
                {
                    grfClarity.DisplayBox = false;
                }
            }
        }

        /// <summary>
        /// When false, every change handler returns at once, so control values can be set from code
        /// without starting a write to the settings store. The setter takes a lock, but the getter
        /// reads without one.
        /// </summary>
        public bool RespondToUIChanges
        {
            get { return m_RespondToUIChanges.Value; }
            set
            {
                System.Threading.Monitor.Enter(m_RespondToUIChanges);
                m_RespondToUIChanges.Value = value;
                System.Threading.Monitor.Exit(m_RespondToUIChanges);
            }
        }

        /// <summary>
        /// When false, SetSettings does nothing and the checkbox handlers schedule no update;
        /// GetSettings and Initialize clear it while they load values.
        /// </summary>
        public bool SendChangesToServer
        {
            get { return m_SendChangesToServer.Value; }
            set
            {
                System.Threading.Monitor.Enter(m_SendChangesToServer);
                m_SendChangesToServer.Value = value;
                System.Threading.Monitor.Exit(m_SendChangesToServer);
            }
        }

        /// <summary>
        /// Reads the designed size stored in the resources under "$this.Size" on each call, so the
        /// result does not follow the control's current size.
        /// </summary>
        public Size MinSize
        {
            get
            {
                System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Clarity));
                return (Size)(resources.GetObject("$this.Size"));
            }
        }

        public InteractiveViewer ParentControl
        {
            get { return m_Parent; }
            set
            {
                m_Parent = value;
            }
        }

        #endregion

        #region "Private members"

        /// <summary>
        /// With settings attached the three flags resolve to 1, 0 and 1, so the inner checks leave
        /// grpAdvThresh as the caller set it; with no settings the group is disabled.
        /// </summary>
        private void EnableControlsPerRules()
        {
            try
            {
                EventLogger.log("Clarity EnableControlsPerRules Entry");

                int bEnableAutoSettings = 0;
                int bEnableAdvancedThreshold = 0;
                int bCanDecodeBitonal = 0;

                if (m_Settings != null)
                {
                    bEnableAutoSettings = 1;
                    bEnableAdvancedThreshold = 0;
                    bCanDecodeBitonal = 1;
                }

                if (bEnableAutoSettings == 1)
                {
                    if (bEnableAdvancedThreshold == 1)
                    {
                        if (bCanDecodeBitonal == 0)
                        {
                            grpAdvThresh.Enabled = false;

                            EventLogger.log("Advanced Threshold Settings Group disabled");
                        }
                    }
                }
                else
                {
                    grpAdvThresh.Enabled = false;

                    EventLogger.log("Advanced Threshold Settings Group disabled");
                }

                // The slider, counter and labels follow the advanced-threshold checkbox, so they
                // can be turned off while the group itself stays enabled.
                AdvThreshSlider.Enabled = chkAdvThresh.Checked;
                AdvThreshCounter.Enabled = chkAdvThresh.Checked;
                lblIntensity.Enabled = chkAdvThresh.Checked;
                lblBest.Enabled = chkAdvThresh.Checked;
                lblIntensity.Enabled = chkAdvThresh.Checked;
                lblGood.Enabled = chkAdvThresh.Checked;
            }
            finally
            {
                EventLogger.log("Clarity EnableControlsPerRules Exit");
            }
        }

        /// <summary>
        /// Writes the current values, then reprocesses the image. The cursor in use is saved and
        /// shown as a wait cursor during the work, and the finally block puts it back on both the
        /// form and the graph.
        /// </summary>
        private void SetSettings()
        {
            Cursor oHoldCursor = Cursor.Current;
            grfClarity.CursorSet(Cursor.Current);
            try
            {
                EventLogger.log("Clarity SetSettings Entry");

                // Skipped when no settings object is attached or when sending is turned off, as it
                // is while GetSettings loads values.
                if ((m_Settings != null) && (m_SendChangesToServer.Value == true))
                {
                    Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                    // Marks the viewer as changed through a static flag before anything is
                    // written.
                    InteractiveViewer.Changed = true;

                    SetClaritySettings();

                    if (m_PerformRescan == true)
                    {
                        EventLogger.log("Performing rescan");

                        // Reprocesses the image with the new values; if ProcessCompleted then
                        // reports false, RestoreSettings writes the snapshot back so the panel and
                        // the store match the last loaded state.
                        m_Settings.ProcessImage();

                        if ((m_Settings != null) && (m_Settings.ProcessCompleted == false))
                        {
                            RestoreSettings();
                        }
                    }
                }
                else
                {
                    EventLogger.log("Clarity SetSettings not executed. SendChangesToServer = " + m_SendChangesToServer.Value.ToString());
                }

            }
            catch (Exception ex)
            {
                // Any failure while writing or processing is shown in a message box, not passed
                // on, so the timer path that called this keeps running.
                MessageBox.Show("Exception : " + ex.Message);
            }
            finally
            {
                EventLogger.log("Clarity SetSettings Exit");
                Cursor.Current = oHoldCursor;
                grfClarity.CursorReset();
            }
        }

        /// <summary>
        /// Writes the current fields to settings keys chosen by output mode. Bitonal writes
        /// GlobalThreshold, EdgeThreshold and GLUTGamma. Grayscale writes GLUT brightness, contrast
        /// and gamma. Color writes CLUT values, or the threshold keys when color switching is on
        /// and the displayed image would be bitonal. Assumes m_Settings is not null.
        /// </summary>
        private void SetClaritySettings()
        {
            object oArg = Type.Missing;

            EventLogger.log("Autobrightness = " + m_AutoBrightness.ToString());
            oArg = Utility.ConvertToObject(m_AutoBrightness);
            m_Settings.SetSetting("AutoBrightnessEnable", ref oArg);

            // AutoContrastEnable is written as false on every call, whatever the panel shows.
            EventLogger.log("Turning off AutoContrast");
            oArg = Utility.ConvertToObject(false);
            m_Settings.SetSetting("AutoContrastEnable", ref oArg);

            // The advanced-threshold flag is sent only while its checkbox is enabled, but the
            // performance level on the next step is sent every time.
            if (chkAdvThresh.Enabled == true)
            {
                EventLogger.log("AdvancedThreshold = " + m_AdvancedThreshold.ToString());
                oArg = Utility.ConvertToObject(m_AdvancedThreshold);
                m_Settings.SetSetting("AdvThresholdEnable", ref oArg);
            }

            oArg = Utility.ConvertToObject(m_AdvThreshPerf);
            m_Settings.SetSetting("AdvThresholdPerformance", ref oArg);

            if (m_OutputColorMode == InteractiveViewer.eColorMode.eBitonal)
            {
                if (m_AdvancedThreshold_SendValues == true)
                {
                    // With auto-brightness on, the detected value replaces the stored brightness
                    // before sending, so m_Brightness itself changes as well.
                    if (m_AutoBrightness == true)
                    {
                        m_Brightness = m_DetectedBrightness;
                    }
                    oArg = Utility.ConvertToObject(Utility.ConvertFrom100To255Range(m_Brightness));
                    m_Settings.SetSetting("GlobalThreshold", ref oArg);
                    oArg = Utility.ConvertToObject(Utility.ConvertFrom100To255Range(m_Contrast));
                    m_Settings.SetSetting("EdgeThreshold", ref oArg);
                }
                // For example, with advanced threshold on and its checkbox enabled this yields
                // false, so the next call skips both threshold keys; with advanced threshold off
                // it stays true.
                m_AdvancedThreshold_SendValues = !((chkAdvThresh.Enabled == true) && (m_AdvancedThreshold == true));
                oArg = Utility.ConvertToObject(Utility.ConvertFromPlusMinus100To255Range(m_Gamma));
                m_Settings.SetSetting("GLUTGamma", ref oArg);
            }
            else if (m_OutputColorMode == InteractiveViewer.eColorMode.eGrayscale)
            {
                oArg = Utility.ConvertToObject(Utility.ConvertFrom100To255Range(m_Brightness));
                m_Settings.SetSetting("GLUTBrightness", ref oArg);
                oArg = Utility.ConvertToObject(Utility.ConvertFrom100To255Range(m_Contrast));
                m_Settings.SetSetting("GLUTContrast", ref oArg);
                oArg = Utility.ConvertToObject(Utility.ConvertFromPlusMinus100To255Range(m_Gamma));
                m_Settings.SetSetting("GLUTGamma", ref oArg);
            }
            else
            {
                //default is 'Manual"
                bool bAuto = false;
                // The same color-switching test as GetSettings, so values are written to the same
                // keys they were read from.
                if (GetColorSwitchingEnable() == true)
                {
                    InteractiveViewer.eColorMode cmColorModeDisplayed = GetDisplayedImageColor(true, false);
                    if (cmColorModeDisplayed == InteractiveViewer.eColorMode.eBitonal)
                    {
                        bAuto = true;
                    }
                }

                if (bAuto == true)
                {
                    if (m_AdvancedThreshold_SendValues == true)
                    {
                        if (m_AutoBrightness == true)
                        {
                            m_Brightness = m_DetectedBrightness;
                        }
                        oArg = Utility.ConvertToObject(Utility.ConvertFrom100To255Range(m_Brightness));
                        m_Settings.SetSetting("GlobalThreshold", ref oArg);
                        oArg = Utility.ConvertToObject(Utility.ConvertFrom100To255Range(m_Contrast));
                        m_Settings.SetSetting("EdgeThreshold", ref oArg);
                    }
                    m_AdvancedThreshold_SendValues = !((chkAdvThresh.Enabled == true) && (m_AdvancedThreshold == true));
                    oArg = Utility.ConvertToObject(Utility.ConvertFromPlusMinus100To255Range(m_Gamma));
                    // m_BBHScanner picks the gamma key here, which matches the source GetSettings
                    // reads gamma from in this color case.
                    if (m_BBHScanner)
                    {
                        m_Settings.SetSetting("GLUTGamma", ref oArg);
                    }
                    else
                    {
                        m_Settings.SetSetting("CLUTGamma", ref oArg);
                    }
                }
                else
                {
                    oArg = Utility.ConvertToObject(Utility.ConvertFrom100To255Range(m_Brightness));
                    m_Settings.SetSetting("CLUTBrightness", ref oArg);
                    oArg = Utility.ConvertToObject(Utility.ConvertFrom100To255Range(m_Contrast));
                    m_Settings.SetSetting("CLUTContrast", ref oArg);
                    oArg = Utility.ConvertToObject(Utility.ConvertFromPlusMinus100To255Range(m_Gamma));
                    m_Settings.SetSetting("CLUTGamma", ref oArg);
                }
            }
        }

        /// <summary>
        /// Loads settings into the fields and controls. Both flags are cleared first so that
        /// setting Checked and Value on the controls does not make the handlers write back. The
        /// finally block turns them on again and redraws the graph once, even when a settings read
        /// or cast throws.
        /// </summary>
        private void GetSettings()
        {
            try
            {
                EventLogger.log("Clarity GetSettings Entry");

                SendChangesToServer = false;
                RespondToUIChanges = false;

                if (m_Settings != null)
                {
                    // The advanced-threshold checkbox is enabled before anything else, so the
                    // later checks of chkAdvThresh.Enabled in this method see it as enabled.
                    chkAdvThresh.Enabled = true;

                    int iAdvancedThreshold = (int)m_Settings.GetSetting("AdvThresholdEnable");
                    m_AdvancedThreshold = (iAdvancedThreshold == 1 ? true : false);
                    m_AdvancedThreshold_Saved = m_AdvancedThreshold;
                    chkAdvThresh.Checked = m_AdvancedThreshold;

                    iAdvancedThreshold = (int)m_Settings.GetSetting("AdvThresholdPerformance");
                    m_AdvThreshPerf = iAdvancedThreshold;
                    m_AdvThreshPerf_Saved = m_AdvThreshPerf;
                    // RespondToUIChanges was cleared above, so this branch runs; a stored level
                    // outside 1 to 5 makes the TrackBar or NumericUpDown assignment throw
                    // ArgumentOutOfRangeException.
                    if (RespondToUIChanges == false)
                    {
                        AdvThreshSlider.Value = m_AdvThreshPerf;
                        AdvThreshCounter.Value = m_AdvThreshPerf;
                    }

                    EventLogger.log(" AdvancedThreshold = " + m_AdvancedThreshold.ToString());

                    chkAutoBrightness.Visible = true;

                    int AutoBrightness = (int)m_Settings.GetSetting("AutoBrightnessEnable");
                    m_AutoBrightness = (AutoBrightness == 1 ? true : false);
                    m_AutoBrightness_Saved = m_AutoBrightness;
                    chkAutoBrightness.Checked = m_AutoBrightness;
                    EventLogger.log(" Autobrightness = " + m_AutoBrightness.ToString());

                    m_DetectedBrightness = Utility.ConvertFrom255To100Range((int)m_Settings.GetSetting("DetectedBrightness"));
                    m_DetectedBrightness_Saved = m_DetectedBrightness;

                    // Threshold, GLUT and CLUT brightness are all read and logged, but only the
                    // one for the current mode is used below.
                    int Intensity = Utility.ConvertFrom255To100Range((int)m_Settings.GetSetting("GlobalThreshold"));
                    int GLUTBrightness = Utility.ConvertFrom255To100Range((int)m_Settings.GetSetting("GLUTBrightness"));
                    int CLUTBrightness = Utility.ConvertFrom255To100Range((int)m_Settings.GetSetting("CLUTBrightness"));

                    EventLogger.log(" Brightness values: " +
                        " Detected brightness = " + m_DetectedBrightness.ToString() +
                        " Global Threshold = " + Intensity.ToString() +
                        " GLUT Brightness = " + GLUTBrightness.ToString() +
                        " CLUT Brightness = " + CLUTBrightness.ToString());

                    m_DetectedContrast = Utility.ConvertFrom255To100Range((int)m_Settings.GetSetting("DetectedContrast"));
                    m_DetectedContrast_Saved = m_DetectedContrast;

                    int ContEdgeThr = Utility.ConvertFrom255To100Range((int)m_Settings.GetSetting("EdgeThreshold"));
                    int GLUTContrast = Utility.ConvertFrom255To100Range((int)m_Settings.GetSetting("GLUTContrast"));
                    int CLUTContrast = Utility.ConvertFrom255To100Range((int)m_Settings.GetSetting("CLUTContrast"));

                    EventLogger.log("Contrast values: " +
                        " Detected contrast = " + m_DetectedContrast.ToString() +
                        " Edge Threshold = " + ContEdgeThr.ToString() +
                        " GLUT Contrast = " + GLUTContrast.ToString() +
                        " CLUT Contrast = " + CLUTContrast.ToString());

                    // Gamma is converted to the -100 to 100 slider scale; which of the two values
                    // is used depends on mode and m_BBHScanner.
                    int GLUTGamma = Utility.ConvertFrom255ToPlusMinus100Range((int)m_Settings.GetSetting("GLUTGamma"));
                    int CLUTGamma = Utility.ConvertFrom255ToPlusMinus100Range((int)m_Settings.GetSetting("CLUTGamma"));

                    EventLogger.log("Gamma values: " +
                        " GLUT Gamma = " + GLUTGamma.ToString() +
                        " CLUT Gamma = " + CLUTGamma.ToString());

                    AutoBrightness = (int)m_Settings.GetSetting("OutputImgColorMode");
                    // A mode of 3 maps to bitonal and 2 to grayscale. Every other value is treated
                    // as color.
                    m_OutputColorMode = (AutoBrightness == 3 ? InteractiveViewer.eColorMode.eBitonal :
                        (AutoBrightness == 2 ? InteractiveViewer.eColorMode.eGrayscale : InteractiveViewer.eColorMode.eColor));
                    m_OutputColorMode_Saved = m_OutputColorMode;

                    EventLogger.log(" Output color mode = " + m_OutputColorMode.ToString());

                    // In bitonal mode advanced threshold with an enabled checkbox takes both
                    // detected values. Otherwise auto-brightness takes detected brightness, manual
                    // mode takes the GlobalThreshold value, and contrast always comes from
                    // EdgeThreshold.
                    if (m_OutputColorMode == InteractiveViewer.eColorMode.eBitonal)
                    {
                        chkAutoBrightness.Enabled = true;
                        grpAdvThresh.Enabled = true;

                        // Runs after the group is enabled so the advanced-threshold child controls
                        // follow the checkbox just loaded.
                        EnableControlsPerRules();

                        if ((m_AdvancedThreshold == true) && (chkAdvThresh.Enabled == true))
                        {
                            m_Brightness = m_DetectedBrightness;
                            m_Contrast = m_DetectedContrast;
                        }
                        else
                        {
                            if (m_AutoBrightness == true)
                            {
                                m_Brightness = m_DetectedBrightness;
                            }
                            else
                            {
                                m_Brightness = Intensity;
                            }
                            m_Contrast = ContEdgeThr;
                        }
                        m_Gamma = GLUTGamma;
                    }
                    else if (m_OutputColorMode == InteractiveViewer.eColorMode.eGrayscale)
                    {
                        chkAutoBrightness.Enabled = true;
                        grpAdvThresh.Enabled = false;

                        if (m_AutoBrightness == true)
                        {
                            m_Brightness = m_DetectedBrightness;
                            m_Contrast = m_DetectedContrast;
                        }
                        else
                        {
                            m_Brightness = GLUTBrightness;
                            m_Contrast = GLUTContrast;
                        }
                        m_Gamma = GLUTGamma;
                    }
                    else if (m_OutputColorMode == InteractiveViewer.eColorMode.eColor)
                    {
                        //default is 'Manual"
                        bool bAuto = false;
                        // Color output that is shown as bitonal under color switching uses the
                        // bitonal rules; plain color disables auto-brightness and advanced
                        // threshold and uses the CLUT values.
                        if (GetColorSwitchingEnable() == true)
                        {
                            InteractiveViewer.eColorMode cmColorModeDisplayed = GetDisplayedImageColor(true, false);
                            if (cmColorModeDisplayed == InteractiveViewer.eColorMode.eBitonal)
                            {
                                bAuto = true;
                            }
                        }

                        if (bAuto == true)
                        {
                            chkAutoBrightness.Enabled = true;
                            grpAdvThresh.Enabled = true;

                            EnableControlsPerRules();

                            if ((m_AdvancedThreshold == true) && (chkAdvThresh.Enabled == true))
                            {
                                m_Brightness = m_DetectedBrightness;
                                m_Contrast = m_DetectedContrast;
                            }
                            else
                            {
                                if (m_AutoBrightness == true)
                                {
                                    m_Brightness = m_DetectedBrightness;
                                }
                                else
                                {
                                    m_Brightness = Intensity;
                                }
                                m_Contrast = ContEdgeThr;
                            }
                            if (m_BBHScanner)
                            {
                                m_Gamma = GLUTGamma;
                            }
                            else
                            {
                                m_Gamma = CLUTGamma;
                            }
                        }
                        else
                        {
                            chkAutoBrightness.Enabled = false;
                            grpAdvThresh.Enabled = false;

                            m_Brightness = CLUTBrightness;
                            m_Contrast = CLUTContrast;
                            m_Gamma = CLUTGamma;
                        }
                    }

                    // The snapshot is taken after the mode-specific choice, so RestoreSettings
                    // returns to exactly what the panel showed after loading.
                    m_Brightness_Saved = m_Brightness;
                    m_Contrast_Saved = m_Contrast;
                    m_Gamma_Saved = m_Gamma;

                    EventLogger.log(" Brightness = " + m_Brightness + " Contrast = " + m_Contrast + " Gamma = " + m_Gamma);

                    // Drawing is paused so setting brightness and contrast does not redraw the
                    // graph in between; the finally block turns drawing on and redraws once.
                    grfClarity.DisableDrawing = true;
                    grfClarity.Brightness = m_Brightness;
                    grfClarity.Contrast = m_Contrast;
                    // The counter is set directly; the slider assignment is guarded the same way
                    // as the advanced-threshold controls above.
                    GammaCounter.Value = m_Gamma;
                    if (RespondToUIChanges == false)
                    {
                        GammaSlider.Value = m_Gamma;
                    }
                }
                // Also runs when no settings object is attached, and then disables the
                // advanced-threshold group.
                EnableControlsPerRules();
            }
            finally
            {
                SendChangesToServer = true;
                RespondToUIChanges = true;
                grfClarity.DisableDrawing = false;
                grfClarity.UpdateGraph(null);

                EventLogger.log("Clarity GetSettings exit");
            }
        }

        /// <summary>
        /// Clears only the field; the checkbox keeps its checked state until GetSettings reloads
        /// it.
        /// </summary>
        private void UncheckAutoBrightness()
        {
            m_AutoBrightness = false;
        }

        public delegate void SetSettingsDelegate();
        public delegate void ClarityChartChangedDelegate(ClarityGraph.ClarityEventArgs args);

        /// <summary>
        /// These public delegate fields are set in the constructor; the handler field is the
        /// instance that Terminate removes from the static graph event.
        /// </summary>
        public SetSettingsDelegate m_SetSettingsDelegate;
        public ClarityChartChangedDelegate m_ClarityChartChangedDelegate;
        public ClarityGraph.ClarityEventHandler m_ClarityChartChangedHandler;

        /// <summary>
        /// Invoke blocks until the UI thread runs the delegate; because that delegate points back
        /// to this method, the second call finds InvokeRequired false and runs SetSettings.
        /// </summary>
        private void OnSetSettings()
        {
            if (this.InvokeRequired && m_SetSettingsDelegate != null)
            {
                this.Invoke(m_SetSettingsDelegate);
            }
            else
            {
                SetSettings();
            }
        }

        /// <summary>
        /// Locks on the local timer and asks the parent viewer to schedule the update; with no
        /// parent, nothing is scheduled. Errors are logged and not passed on.
        /// </summary>
        private void StartTimer(int DelayTime)
        {
            try
            {
                System.Threading.Monitor.Enter(DelayedUpdateTimer);
                if (m_Parent != null)
                {
                    m_Parent.StartUpdateDelayTimer(DelayTime, this);
                }
            }
            catch (Exception ex)
            {
                EventLogger.logException(ex);
            }
            finally
            {
                System.Threading.Monitor.Exit(DelayedUpdateTimer);
            }
        }

        /// <summary>
        /// Takes the same lock as StartTimer so starting and stopping do not overlap.
        /// </summary>
        private void StopTimer()
        {
            try
            {
                System.Threading.Monitor.Enter(DelayedUpdateTimer);
                DelayedUpdateTimer.Enabled = false;
            }
            catch (Exception ex)
            {
                EventLogger.logException(ex);
            }
            finally
            {
                System.Threading.Monitor.Exit(DelayedUpdateTimer);
            }
        }

        // When response from ProcessCompleted indicates operation was unsuccessful,
        //   this subroutine reloads saved information to return the
        //   user interface to its previous state.
        private void RestoreSettings()
        {
            // Does nothing without a settings object; otherwise every current field except the
            // send-values flag is reset from its snapshot.
            if (m_Settings != null)
            {
                object oArg = Type.Missing;

                m_AutoBrightness = m_AutoBrightness_Saved;
                m_AdvancedThreshold = m_AdvancedThreshold_Saved;
                m_AdvThreshPerf = m_AdvThreshPerf_Saved;
                m_OutputColorMode = m_OutputColorMode_Saved;
                m_Brightness = m_Brightness_Saved;
                m_Contrast = m_Contrast_Saved;
                m_Gamma = m_Gamma_Saved;
                m_DetectedContrast = m_DetectedContrast_Saved;
                m_DetectedBrightness = m_DetectedBrightness_Saved;

                // Writes the snapshot straight back without another ProcessImage, then asks the
                // parent viewer to refresh its display.
                SetClaritySettings();

                if (m_Parent != null)
                {
                    m_Parent.UpdateInteractiveViewer();
                }
            }
        }

        /// <summary>
        /// Toggling auto-brightness uses the single-event delay and schedules an update only while
        /// sending is on.
        /// </summary>
        private void chkAutoBrightness_CheckedChanged(object sender, System.EventArgs e)
        {
            if (RespondToUIChanges == true)
            {
                m_AutoBrightness = chkAutoBrightness.Checked;
                if (SendChangesToServer == true)
                {
                    StartTimer(Utility.SingleEventDelayTime);
                }
            }
        }

        /// <summary>
        /// The graph event may arrive on another thread, so it is marshalled to the UI thread
        /// before any control or field is touched.
        /// </summary>
        private void ClarityGraphChanged(object sender, ClarityGraph.ClarityEventArgs e)
        {
            if (this.InvokeRequired && m_ClarityChartChangedDelegate != null)
            {
                EventLogger.log("Clarity:: Invoking OnClarityGraphChanged");
                this.Invoke(m_ClarityChartChangedDelegate, e);
            }
            else
            {
                OnClarityGraphChanged(e);
            }
        }

        /// <summary>
        /// Works out which side effects a graph edit has. A brightness change, or a contrast change
        /// in grayscale, clears auto-brightness when that checkbox is enabled. Any change in
        /// bitonal mode, or in color shown as bitonal, turns advanced threshold off so manual
        /// thresholds are sent again.
        /// </summary>
        private void OnClarityGraphChanged(ClarityGraph.ClarityEventArgs e)
        {
            if (RespondToUIChanges == true)
            {
                try
                {
                    bool bBrightnessMessage = false;
                    bool bContrastMessage = false;

                    if (m_Brightness != e.Brightness)
                    {
                        bBrightnessMessage = true;
                    }

                    if ((m_Contrast != e.Contrast) && (m_OutputColorMode == InteractiveViewer.eColorMode.eGrayscale))
                    {
                        bBrightnessMessage = true;
                    }

                    // Example: in bitonal mode with contrast moved from 40 to 45 and brightness
                    // unchanged, only the contrast flag is set, so auto-brightness stays and
                    // advanced threshold is turned off.
                    if ((m_Contrast != e.Contrast) || (m_Brightness != e.Brightness))
                    {
                        if (m_OutputColorMode == InteractiveViewer.eColorMode.eBitonal)
                        {
                            bContrastMessage = true;
                        }
                        else if (m_OutputColorMode == InteractiveViewer.eColorMode.eColor)
                        {
                            bool bColorSwitchingEnable = GetColorSwitchingEnable();
                            if (bColorSwitchingEnable == true)
                            {
                                InteractiveViewer.eColorMode eColorMode = GetDisplayedImageColor(true, false);
                                if (eColorMode == InteractiveViewer.eColorMode.eBitonal)
                                {
                                    bContrastMessage = true;
                                }
                            }
                        }
                    }
                    // The new values are stored only after the comparisons above, which need the
                    // old ones.
                    m_Brightness = e.Brightness;
                    m_Contrast = e.Contrast;

                    if ((bBrightnessMessage == true) && (chkAutoBrightness.Enabled == true))
                    {
                        UncheckAutoBrightness();
                    }
                    if ((bContrastMessage == true) && (chkAdvThresh.Enabled == true))
                    {
                        m_AdvancedThreshold = false;
                        m_AdvancedThreshold_SendValues = true;
                    }

                    EventLogger.log("Brightness/Contrast changed to (" + m_Brightness + ", " + m_Contrast + ")");

                    // While the accept button is enabled the longer 300 ms interval is used;
                    // otherwise the single-event delay is used.
                    if (Utility.AcceptButtonEnabled == true)
                    {
                        StartTimer(DelayedUpdateTimer.Interval);
                    }
                    else
                    {
                        StartTimer(Utility.SingleEventDelayTime);
                    }
                }
                finally
                {
                    // The accept button is enabled again on every call, even when the event was
                    // ignored or an exception was thrown.
                    Utility.EnableAcceptButton(true);
                }
            }
        }

        /// <summary>
        /// Moves the thumb to the clicked point instead of the step-by-step TrackBar behavior.
        /// Clicks within 14 px of either end snap to the limit; between them the position is scaled
        /// over Width minus 28 px and rounded by adding 0.5. Example: width 228 and x 114 give 100
        /// * 200 / 200 + 0.5 = 100.5, truncated to 100, plus -100, which is gamma 0.
        /// </summary>
        private void GammaSlider_MouseUp(object sender, MouseEventArgs e)
        {
            int xPos = e.X;
            if (xPos < c_TrackerOffset)
            {
                GammaSlider.Value = GammaSlider.Minimum;
            }
            else if (xPos >= GammaSlider.Width - c_TrackerOffset)
            {
                GammaSlider.Value = GammaSlider.Maximum;
            }
            else
            {
                GammaSlider.Value = GammaSlider.Minimum + (int)(((double)(xPos - c_TrackerOffset) * (double)(GammaSlider.Maximum - GammaSlider.Minimum) / (double)(GammaSlider.Width - (2 * c_TrackerOffset))) + 0.5);
            }
        }

        /// <summary>
        /// The comparison with m_Gamma stops a loop: setting the counter fires its handler, which
        /// finds the value equal and stops. The slider always uses the 300 ms delay.
        /// </summary>
        private void GammaSlider_ValueChanged(object sender, System.EventArgs e)
        {
            if (RespondToUIChanges == true)
            {
                if (GammaSlider.Value != m_Gamma)
                {
                    m_Gamma = GammaSlider.Value;
                    GammaCounter.Value = m_Gamma;

                    // Gamma changes clear auto-brightness only in grayscale mode.
                    if (m_OutputColorMode == InteractiveViewer.eColorMode.eGrayscale)
                    {
                        UncheckAutoBrightness();
                    }

                    StartTimer(DelayedUpdateTimer.Interval);
                }
            }
        }

        /// <summary>
        /// Leaving the counter runs the same check, so a typed value that did not raise
        /// ValueChanged is still applied; an unchanged value does nothing.
        /// </summary>
        private void GammaCounter_LostFocus(object sender, System.EventArgs e)
        {
            GammaCounter_ValueChanged(sender, e);
        }

        private void GammaCounter_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (RespondToUIChanges == true)
                {
                    // decimal.ToInt32 drops any fraction, rounding toward zero.
                    int newValue = decimal.ToInt32(GammaCounter.Value);
                    if (newValue != m_Gamma)
                    {
                        m_Gamma = newValue;
                        // Setting the slider fires its handler, which sees m_Gamma already equal
                        // and does not schedule a second update.
                        GammaSlider.Value = m_Gamma;

                        if (m_OutputColorMode == InteractiveViewer.eColorMode.eGrayscale)
                        {
                            UncheckAutoBrightness();
                        };

                        if (Utility.AcceptButtonEnabled == true)
                        {
                            StartTimer(DelayedUpdateTimer.Interval);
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
        /// Typing turns the accept button off so later value changes use the single-event delay;
        /// Enter, character 13, applies the value at once. On error the button is turned back on
        /// before the exception is rethrown.
        /// </summary>
        private void GammaCounter_KeyPress(System.Object sender, KeyPressEventArgs e)
        {
            try
            {
                Utility.EnableAcceptButton(false);
                if (e.KeyChar == (char)13)
                {
                    GammaCounter_ValueChanged(sender, e);
                }
            }
            catch (System.Exception exp)
            {
                Utility.EnableAcceptButton(true);
                throw exp;
            }
        }

        /// <summary>
        /// The same click mapping as the gamma slider over the range 1 to 5. Example: width 228 and
        /// x 64 give 50 * 4 / 200 + 0.5 = 1.5, truncated to 1, so the value is 2.
        /// </summary>
        private void AdvThreshSlider_MouseUp(object sender, MouseEventArgs e)
        {
            int xPos = e.X;
            if (xPos < c_TrackerOffset)
            {
                AdvThreshSlider.Value = AdvThreshSlider.Minimum;
            }
            else if (xPos >= AdvThreshSlider.Width - c_TrackerOffset)
            {
                AdvThreshSlider.Value = AdvThreshSlider.Maximum;
            }
            else
            {
                AdvThreshSlider.Value = AdvThreshSlider.Minimum + (int)(((double)(xPos - c_TrackerOffset) * (double)(AdvThreshSlider.Maximum - AdvThreshSlider.Minimum) / (double)(AdvThreshSlider.Width - (2 * c_TrackerOffset))) + 0.5);
            }
        }

        /// <summary>
        /// Keeps slider and counter in step through m_AdvThreshPerf, and the equality check stops
        /// the echo from the counter's handler.
        /// </summary>
        private void AdvThreshSlider_ValueChanged(object sender, System.EventArgs e)
        {
            if (RespondToUIChanges == true)
            {
                if (AdvThreshSlider.Value != m_AdvThreshPerf)
                {
                    m_AdvThreshPerf = AdvThreshSlider.Value;
                    AdvThreshCounter.Value = m_AdvThreshPerf;

                    StartTimer(DelayedUpdateTimer.Interval);
                }
            }
        }

        /// <summary>
        /// Applies a typed level when focus leaves, with the same equality check as the value
        /// handler.
        /// </summary>
        private void AdvThreshCounter_LostFocus(object sender, System.EventArgs e)
        {
            AdvThreshCounter_ValueChanged(sender,e);
        }

        /// <summary>
        /// Mirrors the gamma counter handler for the 1 to 5 level, without any auto-brightness side
        /// effect.
        /// </summary>
        private void AdvThreshCounter_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (RespondToUIChanges == true)
                {
                    int newValue = decimal.ToInt32(AdvThreshCounter.Value);
                    if (newValue != m_AdvThreshPerf)
                    {
                        m_AdvThreshPerf = newValue;
                        AdvThreshSlider.Value = m_AdvThreshPerf;
                        if (Utility.AcceptButtonEnabled == true)
                        {
                            StartTimer(DelayedUpdateTimer.Interval);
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
        /// Same Enter and accept-button handling as the gamma counter.
        /// </summary>
        private void AdvThreshCounter_KeyPress(System.Object sender, KeyPressEventArgs e)
        {
            try
            {
                Utility.EnableAcceptButton(false);
                if (e.KeyChar == (char)13)
                {
                    AdvThreshCounter_ValueChanged(sender, e);
                }
            }
            catch (System.Exception exp)
            {
                Utility.EnableAcceptButton(true);
                throw exp;
            }
        }

        /// <summary>
        /// Updates the enabled state of the slider, counter and labels right away, then schedules a
        /// write if sending is on.
        /// </summary>
        private void chkAdvThresh_CheckedChanged(object sender, System.EventArgs e)
        {
            if (RespondToUIChanges == true)
            {
                m_AdvancedThreshold = chkAdvThresh.Checked;
                EnableControlsPerRules();
                if (SendChangesToServer == true)
                {
                    StartTimer(Utility.SingleEventDelayTime);
                }
            }
        }

        /// <summary>
        /// Stops the local timer before writing so it does not tick again while SetSettings runs;
        /// the rescan flag is set back to true afterward.
        /// </summary>
        public void TimerExpired(object sender, System.EventArgs e)
        {
            StopTimer();
            if (SendChangesToServer == true)
            {
                OnSetSettings();
                m_PerformRescan = true;
            }
        }

        public void Clarity_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Marking the event as handled stops it from passing up to parent controls, so only
            // this help page is opened.
            Drarovio.ScanApp.Viewer.DRAROVIOHelp.ShowHelp(this, "Connectivity_Use/Clarity_Panel.htm");
            hlpevent.Handled = true;
        }

        #endregion
    }
}

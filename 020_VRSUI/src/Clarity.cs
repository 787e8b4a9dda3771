/*
 * Lets the user edit brightness, contrast, gamma and advanced threshold settings held in a
 * settings object from CONDORCENTRALLib, and mirrors them in a clarity graph, sliders, counters
 * and checkboxes. Initialize stores the settings object and calls GetSettings, which reads server
 * values into the m_ fields and the controls while both gate flags are off, so the control events
 * its own writes raise do nothing. User edits update the fields and call StartTimer, which asks
 * the parent VRSUIForm to schedule a delayed update. When the delay ends, TimerExpired calls
 * OnSetSettings, which moves to the UI thread and runs SetSettings to write the values and Apply
 * them. The output color mode picks which group of setting IDs both directions use.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace VRSUI
{
	/// <summary>
	/// The m_ fields are the working copy of the server settings. GetSettings fills them, the UI
	/// handlers change them, and SetSettings sends them back.
	/// </summary>
	public class Clarity : DRAROVIOUserControl
	{
		/// <summary>
		/// Pixel margin at each end of a trackbar, used by the MouseUp handlers to map a click
		/// position to a value. The 28 subtracted from the width in those handlers is twice this
		/// margin.
		/// </summary>
		private const int c_TrackerOffset = 14;				// Offset for trackers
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
		private System.Windows.Forms.Timer DelayedUpdateTimer;
		private ClarityGraph grfClarity;
		private System.Windows.Forms.Timer ForcedUpdateTimer;
		private GroupBox grpAdvThresh;
		private NumericUpDown AdvThreshCounter;
		private Label lblAdvThreshMax;
		private TrackBar AdvThreshSlider;
		private CheckBox chkAdvThresh;
		private Label lblAdvThreshMin;
		private Label lblAdvThreshSliderDesc;
		private CheckBox chkIgnorePictures;
		private CheckBox chkAnalyzeColor;
		private ToolTip toolTipClarity;
		/// <summary>
		/// Set by GetSettings from the capability query, whose last argument is 9. A result of 1
		/// shows the checkbox; any other value hides it and clears m_AutoBrightness.
		/// </summary>
		private bool				m_AutoBrightnessCapable = false;				// Capable of using autobrightness
		/// <summary>
		/// Set by GetSettings from the same kind of capability query. When false, chkAdvThresh,
		/// chkAnalyzeColor and chkIgnorePictures are disabled.
		/// </summary>
		private bool				m_AdvancedThresholdCapable = false;				// Capable of using advanced threshold
		/// <summary>
		/// Mirrors chkAdvThresh when the user toggles it. OnClarityGraphChanged forces it false
		/// when the user drags brightness or contrast for a bitonal image, and leaves the checkbox
		/// unchanged when it does so.
		/// </summary>
		private bool				m_AdvancedThreshold = false;					// If true, advanced threshold is on
		/// <summary>
		/// In the bitonal paths of SetSettings, brightness and contrast are written only while this
		/// is true. After each bitonal send it becomes false if advanced threshold is on and its
		/// checkbox is enabled, so later sends skip those two values. OnClarityGraphChanged sets it
		/// true again.
		/// </summary>
		private bool				m_AdvancedThreshold_SendValues = true;	// If true, advanced threshold just turned off
		private bool				m_AutoBrightness = false;					// If true, autobrightness is on
		/// <summary>
		/// GetSettings clears this while it loads controls, so handlers fired by its own
		/// assignments return early. The setter takes a Monitor lock on the wrapper object.
		/// </summary>
		private VRSUIBoolean		m_RespondToUIChanges = new VRSUIBoolean();	// If true, respond to changes to UI settings by sending out new settings
		/// <summary>
		/// Gates SetSettings. Initialize and GetSettings clear it while loading and set it again in
		/// their finally blocks.
		/// </summary>
		private VRSUIBoolean		m_SendChangesToServer = new VRSUIBoolean();	// If true, send changes to UI to the server
		/// <summary>
		/// SetSettings calls Apply only while this is true. TimerExpired sets it true after each
		/// send.
		/// </summary>
		private bool				m_PerformRescan = true;						// If true, Perform a Rescan
		/// <summary>
		/// TimerExpired sets this before sending. SetSettings clears it after Apply, or in its
		/// catch block if a write throws. While it is set, timer ticks do nothing.
		/// </summary>
		private bool				m_RescanInProgress = false;					// If true, a rescan is in progress
		private bool				m_ColorSwitchingCapable = false;			// If true, switching between bitonal and color/grayscale modes is supported
		/// <summary>
		/// Read from the server in GetSettings. It replaces the user value when autobrightness or
		/// advanced threshold is in effect.
		/// </summary>
		private int					m_DetectedBrightness = 50;					// Detected brightness
		private int					m_DetectedContrast = 50;					// Detected contrast
		private int					m_Brightness = 50;							// Brightness level (0 - 100)
		private int					m_Contrast = 50;							// Contrast level (0 - 100)
		private int					m_AdvThreshPerf = 2;						// Advanced threshold performance level
		private int					m_Gamma = 0;								// Gamma level (-100 - 100)
		private VRSUIForm.eColorMode	m_InputColorMode = VRSUIForm.eColorMode.eBitonal;	// Input image type
		/// <summary>
		/// Chooses which group of setting IDs SetSettings writes and which stored values
		/// GetSettings loads: bitonal, grayscale, or color (with or without color switching).
		/// </summary>
		private VRSUIForm.eColorMode	m_OutputColorMode = VRSUIForm.eColorMode.eBitonal;	// Output image type
		private VRSUIForm.eColorMode	m_DetectedColorMode = VRSUIForm.eColorMode.eBitonal;	// Detected image type
		/// <summary>
		/// Null until Initialize and again after Terminate. SetSettings checks for null, but
		/// GetSettings, EnableControlsPerRules and GetColorSwitchingEnable use it directly, so they
		/// must run only after Initialize has been given a non-null object.
		/// </summary>
		private CONDORCENTRALLib.ICondorAll m_CondorSettings = null;							// Condor settings
		public delegate void		SetSettingsDelegate();						// Delegate for post-processing send new Settings
		/// <summary>
		/// Used by OnSetSettings to re-enter itself on the UI thread through Invoke.
		/// </summary>
		public SetSettingsDelegate	m_SetSettingsDelegate = null;				// Delegate for propostprocessing send new Settings
		public delegate void		ClarityChartChangedDelegate(ClarityGraph.ClarityEventArgs args);	// Delegate for post-processing ClarityChartChanged event.
		/// <summary>
		/// Used by ClarityGraphChanged to run OnClarityGraphChanged on the UI thread.
		/// </summary>
		public ClarityChartChangedDelegate m_ClarityChartChangedDelegate=null;	// Clarity Chart Changed delegate
		public ClarityGraph.ClarityEventHandler m_ClarityChartChangedHandler = null;	// Clarity Chart Changed method

		/// <summary>
		/// Constructor
		/// </summary>
		public Clarity()
		{
			// Must run first so that grfClarity, the timers and every control exist before
			// handlers or delegates touch them.
			InitializeComponent();

			// Setup event handlers
			m_ClarityChartChangedHandler = new ClarityGraph.ClarityEventHandler(ClarityGraphChanged);
			// ClarityEvent is static, so this subscription keeps the control reachable until
			// Terminate removes this same handler instance. That is why the handler is stored in a
			// field rather than built again.
			ClarityGraph.ClarityEvent += m_ClarityChartChangedHandler;

			// Set up delayed update timer.
			DelayedUpdateTimer.Enabled = false;

			// Set up delegate pointers for thread-safe invocation of methods in this form.
			m_SetSettingsDelegate = new SetSettingsDelegate(OnSetSettings);	
			m_ClarityChartChangedDelegate = new ClarityChartChangedDelegate(OnClarityGraphChanged);	
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components holds the two timers and the tooltip, so disposing it stops the timers.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Clarity));
			this.grpBrightnessContrast = new System.Windows.Forms.GroupBox();
			this.grfClarity = new VRSUI.ClarityGraph();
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
			this.chkIgnorePictures = new System.Windows.Forms.CheckBox();
			this.chkAdvThresh = new System.Windows.Forms.CheckBox();
			this.AdvThreshCounter = new System.Windows.Forms.NumericUpDown();
			this.lblAdvThreshSliderDesc = new System.Windows.Forms.Label();
			this.lblAdvThreshMax = new System.Windows.Forms.Label();
			this.lblAdvThreshMin = new System.Windows.Forms.Label();
			this.AdvThreshSlider = new System.Windows.Forms.TrackBar();
			this.chkAnalyzeColor = new System.Windows.Forms.CheckBox();
			this.toolTipClarity = new System.Windows.Forms.ToolTip(this.components);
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
			this.grpBrightnessContrast.AccessibleDescription = resources.GetString("grpBrightnessContrast.AccessibleDescription");
			this.grpBrightnessContrast.AccessibleName = resources.GetString("grpBrightnessContrast.AccessibleName");
			this.grpBrightnessContrast.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpBrightnessContrast.Anchor")));
			this.grpBrightnessContrast.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpBrightnessContrast.BackgroundImage")));
			this.grpBrightnessContrast.Controls.Add(this.grfClarity);
			this.grpBrightnessContrast.Controls.Add(this.chkAutoBrightness);
			this.grpBrightnessContrast.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpBrightnessContrast.Dock")));
			this.grpBrightnessContrast.Enabled = ((bool)(resources.GetObject("grpBrightnessContrast.Enabled")));
			this.grpBrightnessContrast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.grpBrightnessContrast.Font = ((System.Drawing.Font)(resources.GetObject("grpBrightnessContrast.Font")));
			this.grpBrightnessContrast.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpBrightnessContrast.ImeMode")));
			this.grpBrightnessContrast.Location = ((System.Drawing.Point)(resources.GetObject("grpBrightnessContrast.Location")));
			this.grpBrightnessContrast.Name = "grpBrightnessContrast";
			this.grpBrightnessContrast.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpBrightnessContrast.RightToLeft")));
			this.grpBrightnessContrast.Size = ((System.Drawing.Size)(resources.GetObject("grpBrightnessContrast.Size")));
			this.grpBrightnessContrast.TabIndex = ((int)(resources.GetObject("grpBrightnessContrast.TabIndex")));
			this.grpBrightnessContrast.TabStop = false;
			this.grpBrightnessContrast.Text = resources.GetString("grpBrightnessContrast.Text");
			this.toolTipClarity.SetToolTip(this.grpBrightnessContrast, resources.GetString("grpBrightnessContrast.ToolTip"));
			this.grpBrightnessContrast.Visible = ((bool)(resources.GetObject("grpBrightnessContrast.Visible")));
			// 
			// grfClarity
			// 
			this.grfClarity.AccessibleDescription = resources.GetString("grfClarity.AccessibleDescription");
			this.grfClarity.AccessibleName = resources.GetString("grfClarity.AccessibleName");
			this.grfClarity.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grfClarity.Anchor")));
			this.grfClarity.AutoScroll = ((bool)(resources.GetObject("grfClarity.AutoScroll")));
			this.grfClarity.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("grfClarity.AutoScrollMargin")));
			this.grfClarity.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("grfClarity.AutoScrollMinSize")));
			this.grfClarity.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grfClarity.BackgroundImage")));
			this.grfClarity.BoorIgnored = false;
			this.grfClarity.Brightness = 50;
			this.grfClarity.BrightnessBaseline = 50;
			this.grfClarity.BrightnessDeviation = 15;
			this.grfClarity.Contrast = 50;
			this.grfClarity.ContrastBaseline = 50;
			this.grfClarity.ContrastDeviation = 15;
			this.grfClarity.CoorIgnored = false;
			this.grfClarity.DisplayBox = true;
			this.grfClarity.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grfClarity.Dock")));
			this.grfClarity.Enabled = ((bool)(resources.GetObject("grfClarity.Enabled")));
			this.grfClarity.Font = ((System.Drawing.Font)(resources.GetObject("grfClarity.Font")));
			this.grfClarity.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grfClarity.ImeMode")));
			this.grfClarity.Location = ((System.Drawing.Point)(resources.GetObject("grfClarity.Location")));
			this.grfClarity.Name = "grfClarity";
			this.grfClarity.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grfClarity.RightToLeft")));
			this.grfClarity.Size = ((System.Drawing.Size)(resources.GetObject("grfClarity.Size")));
			this.grfClarity.TabIndex = ((int)(resources.GetObject("grfClarity.TabIndex")));
			this.toolTipClarity.SetToolTip(this.grfClarity, resources.GetString("grfClarity.ToolTip"));
			this.grfClarity.Visible = ((bool)(resources.GetObject("grfClarity.Visible")));
			// 
			// chkAutoBrightness
			// 
			this.chkAutoBrightness.AccessibleDescription = resources.GetString("chkAutoBrightness.AccessibleDescription");
			this.chkAutoBrightness.AccessibleName = resources.GetString("chkAutoBrightness.AccessibleName");
			this.chkAutoBrightness.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkAutoBrightness.Anchor")));
			this.chkAutoBrightness.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkAutoBrightness.Appearance")));
			this.chkAutoBrightness.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkAutoBrightness.BackgroundImage")));
			this.chkAutoBrightness.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAutoBrightness.CheckAlign")));
			this.chkAutoBrightness.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkAutoBrightness.Dock")));
			this.chkAutoBrightness.Enabled = ((bool)(resources.GetObject("chkAutoBrightness.Enabled")));
			this.chkAutoBrightness.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkAutoBrightness.FlatStyle")));
			this.chkAutoBrightness.Font = ((System.Drawing.Font)(resources.GetObject("chkAutoBrightness.Font")));
			this.chkAutoBrightness.Image = ((System.Drawing.Image)(resources.GetObject("chkAutoBrightness.Image")));
			this.chkAutoBrightness.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAutoBrightness.ImageAlign")));
			this.chkAutoBrightness.ImageIndex = ((int)(resources.GetObject("chkAutoBrightness.ImageIndex")));
			this.chkAutoBrightness.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkAutoBrightness.ImeMode")));
			this.chkAutoBrightness.Location = ((System.Drawing.Point)(resources.GetObject("chkAutoBrightness.Location")));
			this.chkAutoBrightness.Name = "chkAutoBrightness";
			this.chkAutoBrightness.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkAutoBrightness.RightToLeft")));
			this.chkAutoBrightness.Size = ((System.Drawing.Size)(resources.GetObject("chkAutoBrightness.Size")));
			this.chkAutoBrightness.TabIndex = ((int)(resources.GetObject("chkAutoBrightness.TabIndex")));
			this.chkAutoBrightness.Text = resources.GetString("chkAutoBrightness.Text");
			this.chkAutoBrightness.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAutoBrightness.TextAlign")));
			this.toolTipClarity.SetToolTip(this.chkAutoBrightness, resources.GetString("chkAutoBrightness.ToolTip"));
			this.chkAutoBrightness.Visible = ((bool)(resources.GetObject("chkAutoBrightness.Visible")));
			this.chkAutoBrightness.CheckedChanged += new System.EventHandler(this.chkAutoBrightness_CheckedChanged);
			// 
			// grpGamma
			// 
			this.grpGamma.AccessibleDescription = resources.GetString("grpGamma.AccessibleDescription");
			this.grpGamma.AccessibleName = resources.GetString("grpGamma.AccessibleName");
			this.grpGamma.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpGamma.Anchor")));
			this.grpGamma.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpGamma.BackgroundImage")));
			this.grpGamma.Controls.Add(this.GammaCounter);
			this.grpGamma.Controls.Add(this.lblGammaCorrect);
			this.grpGamma.Controls.Add(this.lblNormal);
			this.grpGamma.Controls.Add(this.lblLight);
			this.grpGamma.Controls.Add(this.lblDark);
			this.grpGamma.Controls.Add(this.lblPlus100);
			this.grpGamma.Controls.Add(this.lblMinus100);
			this.grpGamma.Controls.Add(this.GammaSlider);
			this.grpGamma.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpGamma.Dock")));
			this.grpGamma.Enabled = ((bool)(resources.GetObject("grpGamma.Enabled")));
			this.grpGamma.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.grpGamma.Font = ((System.Drawing.Font)(resources.GetObject("grpGamma.Font")));
			this.grpGamma.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpGamma.ImeMode")));
			this.grpGamma.Location = ((System.Drawing.Point)(resources.GetObject("grpGamma.Location")));
			this.grpGamma.Name = "grpGamma";
			this.grpGamma.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpGamma.RightToLeft")));
			this.grpGamma.Size = ((System.Drawing.Size)(resources.GetObject("grpGamma.Size")));
			this.grpGamma.TabIndex = ((int)(resources.GetObject("grpGamma.TabIndex")));
			this.grpGamma.TabStop = false;
			this.grpGamma.Text = resources.GetString("grpGamma.Text");
			this.toolTipClarity.SetToolTip(this.grpGamma, resources.GetString("grpGamma.ToolTip"));
			this.grpGamma.Visible = ((bool)(resources.GetObject("grpGamma.Visible")));
			// 
			// GammaCounter
			// 
			this.GammaCounter.AccessibleDescription = resources.GetString("GammaCounter.AccessibleDescription");
			this.GammaCounter.AccessibleName = resources.GetString("GammaCounter.AccessibleName");
			this.GammaCounter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("GammaCounter.Anchor")));
			this.GammaCounter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("GammaCounter.Dock")));
			this.GammaCounter.Enabled = ((bool)(resources.GetObject("GammaCounter.Enabled")));
			this.GammaCounter.Font = ((System.Drawing.Font)(resources.GetObject("GammaCounter.Font")));
			this.GammaCounter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("GammaCounter.ImeMode")));
			this.GammaCounter.Location = ((System.Drawing.Point)(resources.GetObject("GammaCounter.Location")));
			this.GammaCounter.Minimum = new System.Decimal(new int[] {
																		 100,
																		 0,
																		 0,
																		 -2147483648});
			this.GammaCounter.Name = "GammaCounter";
			this.GammaCounter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("GammaCounter.RightToLeft")));
			this.GammaCounter.Size = ((System.Drawing.Size)(resources.GetObject("GammaCounter.Size")));
			this.GammaCounter.TabIndex = ((int)(resources.GetObject("GammaCounter.TabIndex")));
			this.GammaCounter.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("GammaCounter.TextAlign")));
			this.GammaCounter.ThousandsSeparator = ((bool)(resources.GetObject("GammaCounter.ThousandsSeparator")));
			this.toolTipClarity.SetToolTip(this.GammaCounter, resources.GetString("GammaCounter.ToolTip"));
			this.GammaCounter.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("GammaCounter.UpDownAlign")));
			this.GammaCounter.Visible = ((bool)(resources.GetObject("GammaCounter.Visible")));
			this.GammaCounter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.GammaCounter_KeyPress);
			this.GammaCounter.LostFocus += new System.EventHandler(this.GammaCounter_LostFocus);
			this.GammaCounter.ValueChanged += new System.EventHandler(this.GammaCounter_ValueChanged);
			// 
			// lblGammaCorrect
			// 
			this.lblGammaCorrect.AccessibleDescription = resources.GetString("lblGammaCorrect.AccessibleDescription");
			this.lblGammaCorrect.AccessibleName = resources.GetString("lblGammaCorrect.AccessibleName");
			this.lblGammaCorrect.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblGammaCorrect.Anchor")));
			this.lblGammaCorrect.AutoSize = ((bool)(resources.GetObject("lblGammaCorrect.AutoSize")));
			this.lblGammaCorrect.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblGammaCorrect.Dock")));
			this.lblGammaCorrect.Enabled = ((bool)(resources.GetObject("lblGammaCorrect.Enabled")));
			this.lblGammaCorrect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblGammaCorrect.Font = ((System.Drawing.Font)(resources.GetObject("lblGammaCorrect.Font")));
			this.lblGammaCorrect.Image = ((System.Drawing.Image)(resources.GetObject("lblGammaCorrect.Image")));
			this.lblGammaCorrect.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblGammaCorrect.ImageAlign")));
			this.lblGammaCorrect.ImageIndex = ((int)(resources.GetObject("lblGammaCorrect.ImageIndex")));
			this.lblGammaCorrect.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblGammaCorrect.ImeMode")));
			this.lblGammaCorrect.Location = ((System.Drawing.Point)(resources.GetObject("lblGammaCorrect.Location")));
			this.lblGammaCorrect.Name = "lblGammaCorrect";
			this.lblGammaCorrect.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblGammaCorrect.RightToLeft")));
			this.lblGammaCorrect.Size = ((System.Drawing.Size)(resources.GetObject("lblGammaCorrect.Size")));
			this.lblGammaCorrect.TabIndex = ((int)(resources.GetObject("lblGammaCorrect.TabIndex")));
			this.lblGammaCorrect.Text = resources.GetString("lblGammaCorrect.Text");
			this.lblGammaCorrect.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblGammaCorrect.TextAlign")));
			this.toolTipClarity.SetToolTip(this.lblGammaCorrect, resources.GetString("lblGammaCorrect.ToolTip"));
			this.lblGammaCorrect.Visible = ((bool)(resources.GetObject("lblGammaCorrect.Visible")));
			// 
			// lblNormal
			// 
			this.lblNormal.AccessibleDescription = resources.GetString("lblNormal.AccessibleDescription");
			this.lblNormal.AccessibleName = resources.GetString("lblNormal.AccessibleName");
			this.lblNormal.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblNormal.Anchor")));
			this.lblNormal.AutoSize = ((bool)(resources.GetObject("lblNormal.AutoSize")));
			this.lblNormal.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblNormal.Dock")));
			this.lblNormal.Enabled = ((bool)(resources.GetObject("lblNormal.Enabled")));
			this.lblNormal.Font = ((System.Drawing.Font)(resources.GetObject("lblNormal.Font")));
			this.lblNormal.Image = ((System.Drawing.Image)(resources.GetObject("lblNormal.Image")));
			this.lblNormal.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblNormal.ImageAlign")));
			this.lblNormal.ImageIndex = ((int)(resources.GetObject("lblNormal.ImageIndex")));
			this.lblNormal.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblNormal.ImeMode")));
			this.lblNormal.Location = ((System.Drawing.Point)(resources.GetObject("lblNormal.Location")));
			this.lblNormal.Name = "lblNormal";
			this.lblNormal.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblNormal.RightToLeft")));
			this.lblNormal.Size = ((System.Drawing.Size)(resources.GetObject("lblNormal.Size")));
			this.lblNormal.TabIndex = ((int)(resources.GetObject("lblNormal.TabIndex")));
			this.lblNormal.Text = resources.GetString("lblNormal.Text");
			this.lblNormal.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblNormal.TextAlign")));
			this.toolTipClarity.SetToolTip(this.lblNormal, resources.GetString("lblNormal.ToolTip"));
			this.lblNormal.Visible = ((bool)(resources.GetObject("lblNormal.Visible")));
			// 
			// lblLight
			// 
			this.lblLight.AccessibleDescription = resources.GetString("lblLight.AccessibleDescription");
			this.lblLight.AccessibleName = resources.GetString("lblLight.AccessibleName");
			this.lblLight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblLight.Anchor")));
			this.lblLight.AutoSize = ((bool)(resources.GetObject("lblLight.AutoSize")));
			this.lblLight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblLight.Dock")));
			this.lblLight.Enabled = ((bool)(resources.GetObject("lblLight.Enabled")));
			this.lblLight.Font = ((System.Drawing.Font)(resources.GetObject("lblLight.Font")));
			this.lblLight.Image = ((System.Drawing.Image)(resources.GetObject("lblLight.Image")));
			this.lblLight.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLight.ImageAlign")));
			this.lblLight.ImageIndex = ((int)(resources.GetObject("lblLight.ImageIndex")));
			this.lblLight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblLight.ImeMode")));
			this.lblLight.Location = ((System.Drawing.Point)(resources.GetObject("lblLight.Location")));
			this.lblLight.Name = "lblLight";
			this.lblLight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblLight.RightToLeft")));
			this.lblLight.Size = ((System.Drawing.Size)(resources.GetObject("lblLight.Size")));
			this.lblLight.TabIndex = ((int)(resources.GetObject("lblLight.TabIndex")));
			this.lblLight.Text = resources.GetString("lblLight.Text");
			this.lblLight.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLight.TextAlign")));
			this.toolTipClarity.SetToolTip(this.lblLight, resources.GetString("lblLight.ToolTip"));
			this.lblLight.Visible = ((bool)(resources.GetObject("lblLight.Visible")));
			// 
			// lblDark
			// 
			this.lblDark.AccessibleDescription = resources.GetString("lblDark.AccessibleDescription");
			this.lblDark.AccessibleName = resources.GetString("lblDark.AccessibleName");
			this.lblDark.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDark.Anchor")));
			this.lblDark.AutoSize = ((bool)(resources.GetObject("lblDark.AutoSize")));
			this.lblDark.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDark.Dock")));
			this.lblDark.Enabled = ((bool)(resources.GetObject("lblDark.Enabled")));
			this.lblDark.Font = ((System.Drawing.Font)(resources.GetObject("lblDark.Font")));
			this.lblDark.Image = ((System.Drawing.Image)(resources.GetObject("lblDark.Image")));
			this.lblDark.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDark.ImageAlign")));
			this.lblDark.ImageIndex = ((int)(resources.GetObject("lblDark.ImageIndex")));
			this.lblDark.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDark.ImeMode")));
			this.lblDark.Location = ((System.Drawing.Point)(resources.GetObject("lblDark.Location")));
			this.lblDark.Name = "lblDark";
			this.lblDark.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDark.RightToLeft")));
			this.lblDark.Size = ((System.Drawing.Size)(resources.GetObject("lblDark.Size")));
			this.lblDark.TabIndex = ((int)(resources.GetObject("lblDark.TabIndex")));
			this.lblDark.Text = resources.GetString("lblDark.Text");
			this.lblDark.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDark.TextAlign")));
			this.toolTipClarity.SetToolTip(this.lblDark, resources.GetString("lblDark.ToolTip"));
			this.lblDark.Visible = ((bool)(resources.GetObject("lblDark.Visible")));
			// 
			// lblPlus100
			// 
			this.lblPlus100.AccessibleDescription = resources.GetString("lblPlus100.AccessibleDescription");
			this.lblPlus100.AccessibleName = resources.GetString("lblPlus100.AccessibleName");
			this.lblPlus100.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPlus100.Anchor")));
			this.lblPlus100.AutoSize = ((bool)(resources.GetObject("lblPlus100.AutoSize")));
			this.lblPlus100.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPlus100.Dock")));
			this.lblPlus100.Enabled = ((bool)(resources.GetObject("lblPlus100.Enabled")));
			this.lblPlus100.Font = ((System.Drawing.Font)(resources.GetObject("lblPlus100.Font")));
			this.lblPlus100.Image = ((System.Drawing.Image)(resources.GetObject("lblPlus100.Image")));
			this.lblPlus100.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPlus100.ImageAlign")));
			this.lblPlus100.ImageIndex = ((int)(resources.GetObject("lblPlus100.ImageIndex")));
			this.lblPlus100.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPlus100.ImeMode")));
			this.lblPlus100.Location = ((System.Drawing.Point)(resources.GetObject("lblPlus100.Location")));
			this.lblPlus100.Name = "lblPlus100";
			this.lblPlus100.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPlus100.RightToLeft")));
			this.lblPlus100.Size = ((System.Drawing.Size)(resources.GetObject("lblPlus100.Size")));
			this.lblPlus100.TabIndex = ((int)(resources.GetObject("lblPlus100.TabIndex")));
			this.lblPlus100.Text = resources.GetString("lblPlus100.Text");
			this.lblPlus100.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPlus100.TextAlign")));
			this.toolTipClarity.SetToolTip(this.lblPlus100, resources.GetString("lblPlus100.ToolTip"));
			this.lblPlus100.Visible = ((bool)(resources.GetObject("lblPlus100.Visible")));
			// 
			// lblMinus100
			// 
			this.lblMinus100.AccessibleDescription = resources.GetString("lblMinus100.AccessibleDescription");
			this.lblMinus100.AccessibleName = resources.GetString("lblMinus100.AccessibleName");
			this.lblMinus100.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblMinus100.Anchor")));
			this.lblMinus100.AutoSize = ((bool)(resources.GetObject("lblMinus100.AutoSize")));
			this.lblMinus100.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblMinus100.Dock")));
			this.lblMinus100.Enabled = ((bool)(resources.GetObject("lblMinus100.Enabled")));
			this.lblMinus100.Font = ((System.Drawing.Font)(resources.GetObject("lblMinus100.Font")));
			this.lblMinus100.Image = ((System.Drawing.Image)(resources.GetObject("lblMinus100.Image")));
			this.lblMinus100.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMinus100.ImageAlign")));
			this.lblMinus100.ImageIndex = ((int)(resources.GetObject("lblMinus100.ImageIndex")));
			this.lblMinus100.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblMinus100.ImeMode")));
			this.lblMinus100.Location = ((System.Drawing.Point)(resources.GetObject("lblMinus100.Location")));
			this.lblMinus100.Name = "lblMinus100";
			this.lblMinus100.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMinus100.RightToLeft")));
			this.lblMinus100.Size = ((System.Drawing.Size)(resources.GetObject("lblMinus100.Size")));
			this.lblMinus100.TabIndex = ((int)(resources.GetObject("lblMinus100.TabIndex")));
			this.lblMinus100.Text = resources.GetString("lblMinus100.Text");
			this.lblMinus100.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMinus100.TextAlign")));
			this.toolTipClarity.SetToolTip(this.lblMinus100, resources.GetString("lblMinus100.ToolTip"));
			this.lblMinus100.Visible = ((bool)(resources.GetObject("lblMinus100.Visible")));
			// 
			// GammaSlider
			// 
			this.GammaSlider.AccessibleDescription = resources.GetString("GammaSlider.AccessibleDescription");
			this.GammaSlider.AccessibleName = resources.GetString("GammaSlider.AccessibleName");
			this.GammaSlider.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("GammaSlider.Anchor")));
			this.GammaSlider.AutoSize = false;
			this.GammaSlider.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("GammaSlider.BackgroundImage")));
			this.GammaSlider.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("GammaSlider.Dock")));
			this.GammaSlider.Enabled = ((bool)(resources.GetObject("GammaSlider.Enabled")));
			this.GammaSlider.Font = ((System.Drawing.Font)(resources.GetObject("GammaSlider.Font")));
			this.GammaSlider.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("GammaSlider.ImeMode")));
			this.GammaSlider.LargeChange = 0;
			this.GammaSlider.Location = ((System.Drawing.Point)(resources.GetObject("GammaSlider.Location")));
			this.GammaSlider.Maximum = 100;
			this.GammaSlider.Minimum = -100;
			this.GammaSlider.Name = "GammaSlider";
			this.GammaSlider.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("GammaSlider.Orientation")));
			this.GammaSlider.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("GammaSlider.RightToLeft")));
			this.GammaSlider.Size = ((System.Drawing.Size)(resources.GetObject("GammaSlider.Size")));
			this.GammaSlider.TabIndex = ((int)(resources.GetObject("GammaSlider.TabIndex")));
			this.GammaSlider.Text = resources.GetString("GammaSlider.Text");
			this.GammaSlider.TickFrequency = 10;
			this.GammaSlider.TickStyle = System.Windows.Forms.TickStyle.BottomRight;
			this.toolTipClarity.SetToolTip(this.GammaSlider, resources.GetString("GammaSlider.ToolTip"));
			this.GammaSlider.Visible = ((bool)(resources.GetObject("GammaSlider.Visible")));
			this.GammaSlider.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GammaSlider_MouseUp);
			this.GammaSlider.ValueChanged += new System.EventHandler(this.GammaSlider_ValueChanged);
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
			this.grpAdvThresh.AccessibleDescription = resources.GetString("grpAdvThresh.AccessibleDescription");
			this.grpAdvThresh.AccessibleName = resources.GetString("grpAdvThresh.AccessibleName");
			this.grpAdvThresh.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpAdvThresh.Anchor")));
			this.grpAdvThresh.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpAdvThresh.BackgroundImage")));
			this.grpAdvThresh.Controls.Add(this.chkIgnorePictures);
			this.grpAdvThresh.Controls.Add(this.chkAdvThresh);
			this.grpAdvThresh.Controls.Add(this.AdvThreshCounter);
			this.grpAdvThresh.Controls.Add(this.lblAdvThreshSliderDesc);
			this.grpAdvThresh.Controls.Add(this.lblAdvThreshMax);
			this.grpAdvThresh.Controls.Add(this.lblAdvThreshMin);
			this.grpAdvThresh.Controls.Add(this.AdvThreshSlider);
			this.grpAdvThresh.Controls.Add(this.chkAnalyzeColor);
			this.grpAdvThresh.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpAdvThresh.Dock")));
			this.grpAdvThresh.Enabled = ((bool)(resources.GetObject("grpAdvThresh.Enabled")));
			this.grpAdvThresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.grpAdvThresh.Font = ((System.Drawing.Font)(resources.GetObject("grpAdvThresh.Font")));
			this.grpAdvThresh.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpAdvThresh.ImeMode")));
			this.grpAdvThresh.Location = ((System.Drawing.Point)(resources.GetObject("grpAdvThresh.Location")));
			this.grpAdvThresh.Name = "grpAdvThresh";
			this.grpAdvThresh.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpAdvThresh.RightToLeft")));
			this.grpAdvThresh.Size = ((System.Drawing.Size)(resources.GetObject("grpAdvThresh.Size")));
			this.grpAdvThresh.TabIndex = ((int)(resources.GetObject("grpAdvThresh.TabIndex")));
			this.grpAdvThresh.TabStop = false;
			this.grpAdvThresh.Text = resources.GetString("grpAdvThresh.Text");
			this.toolTipClarity.SetToolTip(this.grpAdvThresh, resources.GetString("grpAdvThresh.ToolTip"));
			this.grpAdvThresh.Visible = ((bool)(resources.GetObject("grpAdvThresh.Visible")));
			// 
			// chkIgnorePictures
			// 
			this.chkIgnorePictures.AccessibleDescription = resources.GetString("chkIgnorePictures.AccessibleDescription");
			this.chkIgnorePictures.AccessibleName = resources.GetString("chkIgnorePictures.AccessibleName");
			this.chkIgnorePictures.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkIgnorePictures.Anchor")));
			this.chkIgnorePictures.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkIgnorePictures.Appearance")));
			this.chkIgnorePictures.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIgnorePictures.BackgroundImage")));
			this.chkIgnorePictures.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkIgnorePictures.CheckAlign")));
			this.chkIgnorePictures.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkIgnorePictures.Dock")));
			this.chkIgnorePictures.Enabled = ((bool)(resources.GetObject("chkIgnorePictures.Enabled")));
			this.chkIgnorePictures.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkIgnorePictures.FlatStyle")));
			this.chkIgnorePictures.Font = ((System.Drawing.Font)(resources.GetObject("chkIgnorePictures.Font")));
			this.chkIgnorePictures.Image = ((System.Drawing.Image)(resources.GetObject("chkIgnorePictures.Image")));
			this.chkIgnorePictures.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkIgnorePictures.ImageAlign")));
			this.chkIgnorePictures.ImageIndex = ((int)(resources.GetObject("chkIgnorePictures.ImageIndex")));
			this.chkIgnorePictures.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkIgnorePictures.ImeMode")));
			this.chkIgnorePictures.Location = ((System.Drawing.Point)(resources.GetObject("chkIgnorePictures.Location")));
			this.chkIgnorePictures.Name = "chkIgnorePictures";
			this.chkIgnorePictures.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkIgnorePictures.RightToLeft")));
			this.chkIgnorePictures.Size = ((System.Drawing.Size)(resources.GetObject("chkIgnorePictures.Size")));
			this.chkIgnorePictures.TabIndex = ((int)(resources.GetObject("chkIgnorePictures.TabIndex")));
			this.chkIgnorePictures.Text = resources.GetString("chkIgnorePictures.Text");
			this.chkIgnorePictures.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkIgnorePictures.TextAlign")));
			this.toolTipClarity.SetToolTip(this.chkIgnorePictures, resources.GetString("chkIgnorePictures.ToolTip"));
			this.chkIgnorePictures.Visible = ((bool)(resources.GetObject("chkIgnorePictures.Visible")));
			this.chkIgnorePictures.CheckedChanged += new System.EventHandler(this.chkIgnorePictures_CheckedChanged);
			// 
			// chkAdvThresh
			// 
			this.chkAdvThresh.AccessibleDescription = resources.GetString("chkAdvThresh.AccessibleDescription");
			this.chkAdvThresh.AccessibleName = resources.GetString("chkAdvThresh.AccessibleName");
			this.chkAdvThresh.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkAdvThresh.Anchor")));
			this.chkAdvThresh.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkAdvThresh.Appearance")));
			this.chkAdvThresh.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkAdvThresh.BackgroundImage")));
			this.chkAdvThresh.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAdvThresh.CheckAlign")));
			this.chkAdvThresh.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkAdvThresh.Dock")));
			this.chkAdvThresh.Enabled = ((bool)(resources.GetObject("chkAdvThresh.Enabled")));
			this.chkAdvThresh.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkAdvThresh.FlatStyle")));
			this.chkAdvThresh.Font = ((System.Drawing.Font)(resources.GetObject("chkAdvThresh.Font")));
			this.chkAdvThresh.Image = ((System.Drawing.Image)(resources.GetObject("chkAdvThresh.Image")));
			this.chkAdvThresh.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAdvThresh.ImageAlign")));
			this.chkAdvThresh.ImageIndex = ((int)(resources.GetObject("chkAdvThresh.ImageIndex")));
			this.chkAdvThresh.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkAdvThresh.ImeMode")));
			this.chkAdvThresh.Location = ((System.Drawing.Point)(resources.GetObject("chkAdvThresh.Location")));
			this.chkAdvThresh.Name = "chkAdvThresh";
			this.chkAdvThresh.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkAdvThresh.RightToLeft")));
			this.chkAdvThresh.Size = ((System.Drawing.Size)(resources.GetObject("chkAdvThresh.Size")));
			this.chkAdvThresh.TabIndex = ((int)(resources.GetObject("chkAdvThresh.TabIndex")));
			this.chkAdvThresh.Text = resources.GetString("chkAdvThresh.Text");
			this.chkAdvThresh.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAdvThresh.TextAlign")));
			this.toolTipClarity.SetToolTip(this.chkAdvThresh, resources.GetString("chkAdvThresh.ToolTip"));
			this.chkAdvThresh.Visible = ((bool)(resources.GetObject("chkAdvThresh.Visible")));
			this.chkAdvThresh.CheckedChanged += new System.EventHandler(this.chkAdvThresh_CheckedChanged);
			// 
			// AdvThreshCounter
			// 
			this.AdvThreshCounter.AccessibleDescription = resources.GetString("AdvThreshCounter.AccessibleDescription");
			this.AdvThreshCounter.AccessibleName = resources.GetString("AdvThreshCounter.AccessibleName");
			this.AdvThreshCounter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("AdvThreshCounter.Anchor")));
			this.AdvThreshCounter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("AdvThreshCounter.Dock")));
			this.AdvThreshCounter.Enabled = ((bool)(resources.GetObject("AdvThreshCounter.Enabled")));
			this.AdvThreshCounter.Font = ((System.Drawing.Font)(resources.GetObject("AdvThreshCounter.Font")));
			this.AdvThreshCounter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("AdvThreshCounter.ImeMode")));
			this.AdvThreshCounter.Location = ((System.Drawing.Point)(resources.GetObject("AdvThreshCounter.Location")));
			this.AdvThreshCounter.Maximum = new System.Decimal(new int[] {
																			 5,
																			 0,
																			 0,
																			 0});
			this.AdvThreshCounter.Minimum = new System.Decimal(new int[] {
																			 1,
																			 0,
																			 0,
																			 0});
			this.AdvThreshCounter.Name = "AdvThreshCounter";
			this.AdvThreshCounter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("AdvThreshCounter.RightToLeft")));
			this.AdvThreshCounter.Size = ((System.Drawing.Size)(resources.GetObject("AdvThreshCounter.Size")));
			this.AdvThreshCounter.TabIndex = ((int)(resources.GetObject("AdvThreshCounter.TabIndex")));
			this.AdvThreshCounter.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("AdvThreshCounter.TextAlign")));
			this.AdvThreshCounter.ThousandsSeparator = ((bool)(resources.GetObject("AdvThreshCounter.ThousandsSeparator")));
			this.toolTipClarity.SetToolTip(this.AdvThreshCounter, resources.GetString("AdvThreshCounter.ToolTip"));
			this.AdvThreshCounter.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("AdvThreshCounter.UpDownAlign")));
			this.AdvThreshCounter.Value = new System.Decimal(new int[] {
																		   3,
																		   0,
																		   0,
																		   0});
			this.AdvThreshCounter.Visible = ((bool)(resources.GetObject("AdvThreshCounter.Visible")));
			this.AdvThreshCounter.ValueChanged += new System.EventHandler(this.AdvThreshCounter_ValueChanged);
			this.AdvThreshCounter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AdvThreshCounter_KeyPress);
			this.AdvThreshCounter.LostFocus += new System.EventHandler(this.AdvThreshCounter_LostFocus);
			// 
			// lblAdvThreshSliderDesc
			// 
			this.lblAdvThreshSliderDesc.AccessibleDescription = resources.GetString("lblAdvThreshSliderDesc.AccessibleDescription");
			this.lblAdvThreshSliderDesc.AccessibleName = resources.GetString("lblAdvThreshSliderDesc.AccessibleName");
			this.lblAdvThreshSliderDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblAdvThreshSliderDesc.Anchor")));
			this.lblAdvThreshSliderDesc.AutoSize = ((bool)(resources.GetObject("lblAdvThreshSliderDesc.AutoSize")));
			this.lblAdvThreshSliderDesc.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblAdvThreshSliderDesc.Dock")));
			this.lblAdvThreshSliderDesc.Enabled = ((bool)(resources.GetObject("lblAdvThreshSliderDesc.Enabled")));
			this.lblAdvThreshSliderDesc.Font = ((System.Drawing.Font)(resources.GetObject("lblAdvThreshSliderDesc.Font")));
			this.lblAdvThreshSliderDesc.Image = ((System.Drawing.Image)(resources.GetObject("lblAdvThreshSliderDesc.Image")));
			this.lblAdvThreshSliderDesc.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAdvThreshSliderDesc.ImageAlign")));
			this.lblAdvThreshSliderDesc.ImageIndex = ((int)(resources.GetObject("lblAdvThreshSliderDesc.ImageIndex")));
			this.lblAdvThreshSliderDesc.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblAdvThreshSliderDesc.ImeMode")));
			this.lblAdvThreshSliderDesc.Location = ((System.Drawing.Point)(resources.GetObject("lblAdvThreshSliderDesc.Location")));
			this.lblAdvThreshSliderDesc.Name = "lblAdvThreshSliderDesc";
			this.lblAdvThreshSliderDesc.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblAdvThreshSliderDesc.RightToLeft")));
			this.lblAdvThreshSliderDesc.Size = ((System.Drawing.Size)(resources.GetObject("lblAdvThreshSliderDesc.Size")));
			this.lblAdvThreshSliderDesc.TabIndex = ((int)(resources.GetObject("lblAdvThreshSliderDesc.TabIndex")));
			this.lblAdvThreshSliderDesc.Text = resources.GetString("lblAdvThreshSliderDesc.Text");
			this.lblAdvThreshSliderDesc.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAdvThreshSliderDesc.TextAlign")));
			this.toolTipClarity.SetToolTip(this.lblAdvThreshSliderDesc, resources.GetString("lblAdvThreshSliderDesc.ToolTip"));
			this.lblAdvThreshSliderDesc.Visible = ((bool)(resources.GetObject("lblAdvThreshSliderDesc.Visible")));
			// 
			// lblAdvThreshMax
			// 
			this.lblAdvThreshMax.AccessibleDescription = resources.GetString("lblAdvThreshMax.AccessibleDescription");
			this.lblAdvThreshMax.AccessibleName = resources.GetString("lblAdvThreshMax.AccessibleName");
			this.lblAdvThreshMax.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblAdvThreshMax.Anchor")));
			this.lblAdvThreshMax.AutoSize = ((bool)(resources.GetObject("lblAdvThreshMax.AutoSize")));
			this.lblAdvThreshMax.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblAdvThreshMax.Dock")));
			this.lblAdvThreshMax.Enabled = ((bool)(resources.GetObject("lblAdvThreshMax.Enabled")));
			this.lblAdvThreshMax.Font = ((System.Drawing.Font)(resources.GetObject("lblAdvThreshMax.Font")));
			this.lblAdvThreshMax.Image = ((System.Drawing.Image)(resources.GetObject("lblAdvThreshMax.Image")));
			this.lblAdvThreshMax.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAdvThreshMax.ImageAlign")));
			this.lblAdvThreshMax.ImageIndex = ((int)(resources.GetObject("lblAdvThreshMax.ImageIndex")));
			this.lblAdvThreshMax.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblAdvThreshMax.ImeMode")));
			this.lblAdvThreshMax.Location = ((System.Drawing.Point)(resources.GetObject("lblAdvThreshMax.Location")));
			this.lblAdvThreshMax.Name = "lblAdvThreshMax";
			this.lblAdvThreshMax.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblAdvThreshMax.RightToLeft")));
			this.lblAdvThreshMax.Size = ((System.Drawing.Size)(resources.GetObject("lblAdvThreshMax.Size")));
			this.lblAdvThreshMax.TabIndex = ((int)(resources.GetObject("lblAdvThreshMax.TabIndex")));
			this.lblAdvThreshMax.Text = resources.GetString("lblAdvThreshMax.Text");
			this.lblAdvThreshMax.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAdvThreshMax.TextAlign")));
			this.toolTipClarity.SetToolTip(this.lblAdvThreshMax, resources.GetString("lblAdvThreshMax.ToolTip"));
			this.lblAdvThreshMax.Visible = ((bool)(resources.GetObject("lblAdvThreshMax.Visible")));
			// 
			// lblAdvThreshMin
			// 
			this.lblAdvThreshMin.AccessibleDescription = resources.GetString("lblAdvThreshMin.AccessibleDescription");
			this.lblAdvThreshMin.AccessibleName = resources.GetString("lblAdvThreshMin.AccessibleName");
			this.lblAdvThreshMin.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblAdvThreshMin.Anchor")));
			this.lblAdvThreshMin.AutoSize = ((bool)(resources.GetObject("lblAdvThreshMin.AutoSize")));
			this.lblAdvThreshMin.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblAdvThreshMin.Dock")));
			this.lblAdvThreshMin.Enabled = ((bool)(resources.GetObject("lblAdvThreshMin.Enabled")));
			this.lblAdvThreshMin.Font = ((System.Drawing.Font)(resources.GetObject("lblAdvThreshMin.Font")));
			this.lblAdvThreshMin.Image = ((System.Drawing.Image)(resources.GetObject("lblAdvThreshMin.Image")));
			this.lblAdvThreshMin.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAdvThreshMin.ImageAlign")));
			this.lblAdvThreshMin.ImageIndex = ((int)(resources.GetObject("lblAdvThreshMin.ImageIndex")));
			this.lblAdvThreshMin.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblAdvThreshMin.ImeMode")));
			this.lblAdvThreshMin.Location = ((System.Drawing.Point)(resources.GetObject("lblAdvThreshMin.Location")));
			this.lblAdvThreshMin.Name = "lblAdvThreshMin";
			this.lblAdvThreshMin.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblAdvThreshMin.RightToLeft")));
			this.lblAdvThreshMin.Size = ((System.Drawing.Size)(resources.GetObject("lblAdvThreshMin.Size")));
			this.lblAdvThreshMin.TabIndex = ((int)(resources.GetObject("lblAdvThreshMin.TabIndex")));
			this.lblAdvThreshMin.Text = resources.GetString("lblAdvThreshMin.Text");
			this.lblAdvThreshMin.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAdvThreshMin.TextAlign")));
			this.toolTipClarity.SetToolTip(this.lblAdvThreshMin, resources.GetString("lblAdvThreshMin.ToolTip"));
			this.lblAdvThreshMin.Visible = ((bool)(resources.GetObject("lblAdvThreshMin.Visible")));
			// 
			// AdvThreshSlider
			// 
			this.AdvThreshSlider.AccessibleDescription = resources.GetString("AdvThreshSlider.AccessibleDescription");
			this.AdvThreshSlider.AccessibleName = resources.GetString("AdvThreshSlider.AccessibleName");
			this.AdvThreshSlider.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("AdvThreshSlider.Anchor")));
			this.AdvThreshSlider.AutoSize = false;
			this.AdvThreshSlider.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("AdvThreshSlider.BackgroundImage")));
			this.AdvThreshSlider.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("AdvThreshSlider.Dock")));
			this.AdvThreshSlider.Enabled = ((bool)(resources.GetObject("AdvThreshSlider.Enabled")));
			this.AdvThreshSlider.Font = ((System.Drawing.Font)(resources.GetObject("AdvThreshSlider.Font")));
			this.AdvThreshSlider.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("AdvThreshSlider.ImeMode")));
			this.AdvThreshSlider.LargeChange = 0;
			this.AdvThreshSlider.Location = ((System.Drawing.Point)(resources.GetObject("AdvThreshSlider.Location")));
			this.AdvThreshSlider.Maximum = 5;
			this.AdvThreshSlider.Minimum = 1;
			this.AdvThreshSlider.Name = "AdvThreshSlider";
			this.AdvThreshSlider.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("AdvThreshSlider.Orientation")));
			this.AdvThreshSlider.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("AdvThreshSlider.RightToLeft")));
			this.AdvThreshSlider.Size = ((System.Drawing.Size)(resources.GetObject("AdvThreshSlider.Size")));
			this.AdvThreshSlider.TabIndex = ((int)(resources.GetObject("AdvThreshSlider.TabIndex")));
			this.AdvThreshSlider.Text = resources.GetString("AdvThreshSlider.Text");
			this.AdvThreshSlider.TickStyle = System.Windows.Forms.TickStyle.BottomRight;
			this.toolTipClarity.SetToolTip(this.AdvThreshSlider, resources.GetString("AdvThreshSlider.ToolTip"));
			this.AdvThreshSlider.Value = 3;
			this.AdvThreshSlider.Visible = ((bool)(resources.GetObject("AdvThreshSlider.Visible")));
			this.AdvThreshSlider.MouseUp += new System.Windows.Forms.MouseEventHandler(this.AdvThreshSlider_MouseUp);
			this.AdvThreshSlider.ValueChanged += new System.EventHandler(this.AdvThreshSlider_ValueChanged);
			// 
			// chkAnalyzeColor
			// 
			this.chkAnalyzeColor.AccessibleDescription = resources.GetString("chkAnalyzeColor.AccessibleDescription");
			this.chkAnalyzeColor.AccessibleName = resources.GetString("chkAnalyzeColor.AccessibleName");
			this.chkAnalyzeColor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkAnalyzeColor.Anchor")));
			this.chkAnalyzeColor.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkAnalyzeColor.Appearance")));
			this.chkAnalyzeColor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkAnalyzeColor.BackgroundImage")));
			this.chkAnalyzeColor.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAnalyzeColor.CheckAlign")));
			this.chkAnalyzeColor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkAnalyzeColor.Dock")));
			this.chkAnalyzeColor.Enabled = ((bool)(resources.GetObject("chkAnalyzeColor.Enabled")));
			this.chkAnalyzeColor.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkAnalyzeColor.FlatStyle")));
			this.chkAnalyzeColor.Font = ((System.Drawing.Font)(resources.GetObject("chkAnalyzeColor.Font")));
			this.chkAnalyzeColor.Image = ((System.Drawing.Image)(resources.GetObject("chkAnalyzeColor.Image")));
			this.chkAnalyzeColor.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAnalyzeColor.ImageAlign")));
			this.chkAnalyzeColor.ImageIndex = ((int)(resources.GetObject("chkAnalyzeColor.ImageIndex")));
			this.chkAnalyzeColor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkAnalyzeColor.ImeMode")));
			this.chkAnalyzeColor.Location = ((System.Drawing.Point)(resources.GetObject("chkAnalyzeColor.Location")));
			this.chkAnalyzeColor.Name = "chkAnalyzeColor";
			this.chkAnalyzeColor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkAnalyzeColor.RightToLeft")));
			this.chkAnalyzeColor.Size = ((System.Drawing.Size)(resources.GetObject("chkAnalyzeColor.Size")));
			this.chkAnalyzeColor.TabIndex = ((int)(resources.GetObject("chkAnalyzeColor.TabIndex")));
			this.chkAnalyzeColor.Text = resources.GetString("chkAnalyzeColor.Text");
			this.chkAnalyzeColor.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAnalyzeColor.TextAlign")));
			this.toolTipClarity.SetToolTip(this.chkAnalyzeColor, resources.GetString("chkAnalyzeColor.ToolTip"));
			this.chkAnalyzeColor.Visible = ((bool)(resources.GetObject("chkAnalyzeColor.Visible")));
			this.chkAnalyzeColor.CheckedChanged += new System.EventHandler(this.chkAnalyzeColor_CheckedChanged);
			// 
			// Clarity
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.grpAdvThresh);
			this.Controls.Add(this.grpGamma);
			this.Controls.Add(this.grpBrightnessContrast);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "Clarity";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.toolTipClarity.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Clarity_HelpRequested);
			this.grpBrightnessContrast.ResumeLayout(false);
			this.grpGamma.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.GammaCounter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GammaSlider)).EndInit();
			this.grpAdvThresh.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.AdvThreshCounter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AdvThreshSlider)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Initialize the Clarity Control
		/// </summary>
		public void Initialize(CONDORCENTRALLib.ICondorAll CondorSettings, bool ColorSwitchingCapable, VRSUIForm.eColorMode DetectedColor)
		{
			try
			{  
				// ParentForm must be a VRSUIForm. The casts below and in the other methods throw
				// otherwise, and they fail with NullReferenceException if the control has not been
				// placed on a form yet.
				EventLogger.log("Clarity Initialize Entry");
				m_CondorSettings = CondorSettings;
				m_ColorSwitchingCapable = ColorSwitchingCapable;
				m_DetectedColorMode = DetectedColor;
				// With a null settings object nothing is read, but the finally block still turns
				// sending back on.
				if(m_CondorSettings != null)
				{
					// Do not send settings to the UI while doing simple logic.
					SendChangesToServer = false;

					// Get current settings
					GetSettings();

					// m_AdvancedThreshold was just refreshed by GetSettings. Note that GetSettings
					// has already consulted the parent's HVRSColorDetectCap through
					// GetColorSwitchingEnable, so during that read it saw the previous flag value,
					// not the one set here.
					if(m_AdvancedThreshold)
					{
						// If advanced threshold logic is used, there will be no dithering action regardless
						((VRSUIForm)this.ParentForm).HVRSColorDetectCap = false;
					}
					else
					{
						((VRSUIForm)this.ParentForm).SetHVRSColorDetectCap();
					}

				}
			}
			finally
			{
				// Now send settings
				SendChangesToServer = true;
				EventLogger.log("Clarity Initialize Exit");
			}
		}

		/// <summary>
		/// Terminate the Clarity Control
		/// </summary>
		public void Terminate()
		{
			try
			{
				EventLogger.log("Clarity Terminate Entry");
				m_CondorSettings = null;
				// Unhooks the static event so the graph no longer calls into this control. With
				// m_CondorSettings null, SetSettings skips its writes.
				ClarityGraph.ClarityEvent -= m_ClarityChartChangedHandler;
			}
			finally
			{
				EventLogger.log("Clarity Terminate Exit");
			}
		}

		/// <summary>
		/// Determine if color switching is enable or not
		/// </summary>
		/// <returns>true if color switching is enabled</returns>
		public bool GetColorSwitchingEnable()
		{
			int ColorSwitchingEnable;
			// The parent's HVRSColorDetectCap picks which of two enable IDs to read:
			// Setting_ColorSwitchingEnable or eSetting_ColorSwitchingEnable.
			if(((VRSUIForm)this.ParentForm).HVRSColorDetectCap)
			{
				ColorSwitchingEnable=(int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.Setting_ColorSwitchingEnable, 0, 0);
			}
			else
			{
				ColorSwitchingEnable=(int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_ColorSwitchingEnable, 0, 0);
			}
			// Only a stored value of exactly 1 counts as enabled. Any other number returns false.
			if(ColorSwitchingEnable == 1)
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// This method determines the color mode of the displayed image.  
		/// Allow color switching to find bitonal if adv thresh is on color/gs
		/// </summary>
		/// <param name="bColorSwitchingEnable">
		///						false = color switching is off
		///						true  = color switching is on
		/// </param>
		/// <param name="bCurrentImageColor">
		///						false = use scan specified color mode
		///						true  = use image color, but if image color is bitonal use
		///							scan specified color mode
		/// </param>
		/// <returns>eBitonal - bitonal image
		///			 eGrayscale - grayscale image
		///			 eColor - color image</returns>
		public VRSUIForm.eColorMode GetDisplayedImageColor(bool bColorSwitchingEnable, bool bCurrentImageColor)
		{
			int colorSwitchingAreaType;

			// With switching off, the result is the scan's output mode. This is the only path that
			// can return eGrayscale; the other paths return eBitonal or eColor.
			if(!bColorSwitchingEnable)
				return m_OutputColorMode;

			// As in GetColorSwitchingEnable, HVRSColorDetectCap selects between the two sets of
			// color switching setting IDs.
			if(((VRSUIForm)this.ParentForm).HVRSColorDetectCap)
			{
				colorSwitchingAreaType=(int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.Setting_ColorSwitchingAreaType, 0, 0);
			}
			else
			{
				colorSwitchingAreaType=(int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_ColorSwitchingAreaType, 0, 0);
			}
			// Area type 1 defers to the mode-and-setting value: 1 gives color, and anything else
			// gives bitonal. Example: area 1 with mode 2 returns eBitonal.
			if (colorSwitchingAreaType == 1)
			{
				int colorDisplayMode;

				if(((VRSUIForm)this.ParentForm).HVRSColorDetectCap)
				{
					colorDisplayMode=(int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.Setting_ColorSwitchingModeAndSetting, 0, 0);
				}
				else
				{
					colorDisplayMode=(int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_ColorSwitchingModeAndSetting, 0, 0);
				}

				if(colorDisplayMode == 1)
				{
					// Every call in this file passes false here, so the image color value is not
					// read from those calls and mode 1 yields eColor.
					if(bCurrentImageColor)
					{
						int imageColorValue = (int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_ImageColorValue, 0, 0);
						if(imageColorValue == 3)
						{
							return VRSUIForm.eColorMode.eBitonal;
						}
					}
					return VRSUIForm.eColorMode.eColor;
				}
				return VRSUIForm.eColorMode.eBitonal;
			}
			// Area type 3 is bitonal. Any area type other than 1 or 3 falls through to eColor.
			if (colorSwitchingAreaType == 3)
			{
				return VRSUIForm.eColorMode.eBitonal;
			}
			return VRSUIForm.eColorMode.eColor;
		}

		/// <summary>
		/// Update the UI based on server settings
		/// </summary>
		public void UpdateControls()
		{
			try
			{
				EventLogger.log("Clarity Update Controls Entry");
				// Re-reads every value from the server and rebuilds the controls. This requires
				// Initialize to have stored a non-null settings object.
				GetSettings();
			}
			finally
			{
				EventLogger.log("Clarity Update Controls Exit");
			}
		}

		/// <summary>
		/// Read-only property determine the detected brightness
		/// </summary>
		public int DetectedBrightness
		{
			get
			{
				return m_DetectedBrightness;
			}
		}

		/// <summary>
		/// Read-only property determine the detected contrast
		/// </summary>
		public int DetectedContrast
		{
			get
			{
				return m_DetectedContrast;
			}
		}

		/// <summary>
		/// Sets the input color mode.  Input color mode is used for Dithering detection to be on or off.
		/// </summary>
		public VRSUIForm.eColorMode InputColorMode
		{
			set
			{
				m_InputColorMode = value;
			}
		}

		/// <summary>
		/// Sets the output color mode which determines the brightness-contrast gamma settings used.
		/// </summary>
		public VRSUIForm.eColorMode OutputColorMode
		{
			set
			{
				m_OutputColorMode = value;
				// Only grayscale turns the box off here. GetSettings later sets DisplayBox from
				// the trap actions, which can turn it back on.
				if(m_OutputColorMode == VRSUIForm.eColorMode.eGrayscale)
				{
					// Turn off box in grayscale mode
					grfClarity.DisplayBox = false;
				}
			}
		}

		/// <summary>
		/// Gets/Sets respond to UI change flag.
		/// True = respond by issuing commands to the server
		/// False = do not respond, just ignore the changes
		/// </summary>
		public bool RespondToUIChanges
		{
			get
			{
				return m_RespondToUIChanges.Value;
			}
			set
			{
				// The lock is taken on the wrapper object itself. The getter above reads the value
				// without taking it.
				System.Threading.Monitor.Enter(m_RespondToUIChanges);
				m_RespondToUIChanges.Value = value;
				System.Threading.Monitor.Exit(m_RespondToUIChanges);
			}
		}

		/// <summary>
		/// Read/Write property determines if the changes are sent to the server.
		/// If true, then new settings are sent to the server
		/// If false, then new settings are not sent to the server
		/// </summary>
		public bool SendChangesToServer
		{
			get
			{
				return m_SendChangesToServer.Value;
			}
			set
			{
				System.Threading.Monitor.Enter(m_SendChangesToServer);
				m_SendChangesToServer.Value = value;
				System.Threading.Monitor.Exit(m_SendChangesToServer);
			}
		}

		/// <summary>
		/// Returns the minimum size for the clarity control.
		/// </summary>
		public Size MinSize
		{
			get
			{
				// Returns the size stored in the designer resources, not the control's current
				// Size.
				System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Clarity));
				return(System.Drawing.Size)resources.GetObject("$this.Size");
			}
		}

		/// <summary>
		/// Function to enable/disable controls based on enabling rules.
		/// </summary>
		private void EnableControlsPerRules()
		{
			try
			{
				EventLogger.log("Clarity EnableControlsPerRules Entry");
				// Uses the color detection IDs, which are separate from the color switching IDs
				// used by GetColorSwitchingEnable.
				int adaptiveThreshold = (int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_AdaptiveThresholdingEnable,0,0);
				int colorSwitchingEnable = (int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_ColorDetectionEnable,0,0);
				int colorSwitchingType = (int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_ColorDetectionAreaType,0,0);
				// This method only ever disables grpAdvThresh. The bitonal branches of GetSettings
				// enable the group just before calling it, so these rules have the final say.
				if (adaptiveThreshold != 1)
				{
					grpAdvThresh.Enabled = false;
					EventLogger.log("Advanced Threshold Settings Group disabled");
				} else
				{
                    // Example: adaptive thresholding enabled (1), color detection enabled (1),
                    // area type 0 gives a disabled group. With area type 1 the group keeps
                    // whatever state the caller gave it.
                    if((colorSwitchingEnable == 1)
						&& (colorSwitchingType == 0))
					{
						grpAdvThresh.Enabled = false;
						EventLogger.log("Advanced Threshold Settings Group disabled");
					}
				}
				// The slider, counter, labels and ignore-pictures box follow the checkbox state,
				// whether or not the group itself is enabled.
				AdvThreshSlider.Enabled = chkAdvThresh.Checked;
				AdvThreshCounter.Enabled = chkAdvThresh.Checked;
				lblAdvThreshMax.Enabled = chkAdvThresh.Checked;
				lblAdvThreshMin.Enabled = chkAdvThresh.Checked;
				lblAdvThreshSliderDesc.Enabled = chkAdvThresh.Checked;
				chkIgnorePictures.Enabled = chkAdvThresh.Checked;
				// Outside preview mode, analyze color is always disabled, so SetSettings does not
				// write its setting.
				if(((VRSUIForm)this.ParentForm).PreviewMode)
				{
					chkAnalyzeColor.Enabled = chkAdvThresh.Checked;
				}
				else
				{
					chkAnalyzeColor.Enabled = false;
				}
			}
			finally
			{
				EventLogger.log("Clarity EnableControlsPerRules Exit");
			}
		}

		/// <summary>
		/// Sets up new settings on the server
		/// </summary>
		private void SetSettings()
		{
			Cursor prevCursor = Cursor.Current;
			// The graph is told the current cursor before the wait cursor is shown. The finally
			// block restores both.
			grfClarity.CursorSet(Cursor.Current);
			try
			{
				EventLogger.log("Clarity SetSettings Entry");
				// If the send changes to server flag is not set, then nothing happens.
				// This flag is used by update controls so that we do not have an endless
				// loop.
				if((m_CondorSettings != null) && (m_SendChangesToServer.Value))
				{
					Cursor.Current = Cursors.WaitCursor;
					// Marks the parent form's settings as modified whenever a send actually
					// happens.
					VRSUIForm.Changed = true;
					object objValue = System.Type.Missing;
					
					// Set autobrightness
					EventLogger.log("Autobrightness = " + m_AutoBrightness.ToString());
					object o1 = Utility.ConvertToObject(m_AutoBrightness);
					m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_AutoClarityDetectAndSetEnable,ref o1, 0, 0);
					// And Autocontrast
					EventLogger.log("Turning off AutoContrast");
					// Autocontrast is written as false on every send, whatever the server held.
					o1 = Utility.ConvertToObject(false);
					m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_AutoContrastEnable,ref o1, 0, 0);

					// This runs before the color branch below calls GetColorSwitchingEnable, so
					// that branch sees the HVRSColorDetectCap value set here.
					if(m_AdvancedThreshold)
					{
						// If advanced threshold logic is used, there will be no dithering action regardless
						((VRSUIForm)this.ParentForm).HVRSColorDetectCap = false;
					}
					else
					{
						((VRSUIForm)this.ParentForm).SetHVRSColorDetectCap();
					}
					// Set Advanced Threshold only if it is enabled
					if(chkAdvThresh.Enabled)
					{
						// Skipped when chkAdvThresh is disabled, for example when GetSettings
						// found no capability, so the server keeps its own value. The performance
						// level below is written in either case.
						EventLogger.log("AdvancedThreshold = " + m_AdvancedThreshold.ToString());
						o1 = Utility.ConvertToObject(m_AdvancedThreshold);
						m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_AdaptiveThresholding, ref o1, 0, 0);
					}
					// Set Adaptive Threshold level
					objValue = Utility.ConvertToObject(m_AdvThreshPerf);
					m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_ThresholdingPerformanceLevel, ref objValue, 0, 0);

					// Same thing goes for Analyze Color and Ignore Pictures
					if(chkAnalyzeColor.Enabled)
					{
						EventLogger.log("Analyze Color = " + chkAnalyzeColor.Checked.ToString());
						o1 = Utility.ConvertToObject(chkAnalyzeColor.Checked);
						m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_DetermineColorUsingColorAndGrayscaleInformation,ref o1, 0, 0);
					}
					if(chkIgnorePictures.Enabled)
					{
						EventLogger.log("Ignore Pictures = " + chkIgnorePictures.Checked.ToString());
						o1 = Utility.ConvertToObject(chkIgnorePictures.Checked);
						m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_SeparateTextAndPictorialImages,ref o1, 0, 0);
					}

					// Update brightness level, etc, based on the color image mode.
					if(m_OutputColorMode == VRSUIForm.eColorMode.eBitonal)
					{
						// Example: advanced threshold is on and enabled. The first bitonal send
						// writes brightness and contrast, then the flag turns false, so later
						// sends write only gamma until a graph drag clears advanced threshold and
						// sets the flag again.
						if(m_AdvancedThreshold_SendValues)
						{
							if(m_AutoBrightness)
							{
								// Copying the detected value into m_Brightness keeps the field
								// equal to what was sent.
								m_Brightness = m_DetectedBrightness;
							}
							objValue = Utility.ConvertToObject(m_Brightness);
							m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_Brightness,ref objValue, 0, 0);
							objValue = Utility.ConvertToObject(m_Contrast);
							m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_Contrast,ref objValue, 0, 0);
						}
						// Do not send the values after advanced threshold is parameters have been changed
						m_AdvancedThreshold_SendValues = !(chkAdvThresh.Enabled && m_AdvancedThreshold);
						objValue = Utility.ConvertToObject(m_Gamma);
						m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_Gamma,ref objValue, 0, 0);
					}
					else if (m_OutputColorMode == VRSUIForm.eColorMode.eGrayscale)
					{
						// The grayscale path uses the grayscale brightness and contrast IDs and
						// writes whatever m_Brightness holds. Autobrightness is not consulted
						// here.
						objValue = Utility.ConvertToObject(m_Brightness);
						m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_GrayscaleBrightness, ref objValue, 0, 0);
						objValue = Utility.ConvertToObject(m_Contrast);
						m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_GrayscaleContrast, ref objValue, 0, 0);
						objValue = Utility.ConvertToObject(m_Gamma);
						m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_Gamma, ref objValue, 0, 0);
					}
					else if (GetColorSwitchingEnable())
					{
						// allows the color switching to pick bitonal cc if adv thresh on
						VRSUIForm.eColorMode displayColorMode = GetDisplayedImageColor(true, false);

						// A color scan whose displayed image is bitonal uses the bitonal IDs. Its
						// gamma ID still depends on HVRSColorDetectCap, matching the choice
						// GetSettings makes when it reads gamma back.
						if (displayColorMode == VRSUIForm.eColorMode.eBitonal)
						{
							if(m_AdvancedThreshold_SendValues)
							{
								if(m_AutoBrightness)
								{
									m_Brightness = m_DetectedBrightness;
								}
								objValue = Utility.ConvertToObject(m_Brightness);
								m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_Brightness,ref objValue, 0, 0);
								objValue = Utility.ConvertToObject(m_Contrast);
								m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_Contrast,ref objValue, 0, 0);
							}
							// Do not send the values after advanced threshold is parameters have been changed
							m_AdvancedThreshold_SendValues = !(chkAdvThresh.Enabled && m_AdvancedThreshold);
							objValue = Utility.ConvertToObject(m_Gamma);
							if(((VRSUIForm)this.ParentForm).HVRSColorDetectCap)
							{
								m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_Gamma,ref objValue, 0, 0);
							}
							else
							{
								m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_ColorSwitchingDetectedGamma,ref objValue, 0, 0);
							}
						}
						else
						{
							objValue = Utility.ConvertToObject(m_Brightness);
							m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_ColorSwitchingDetectedBrightness, ref objValue, 0, 0);
							objValue = Utility.ConvertToObject(m_Contrast);
							m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_ColorSwitchingDetectedContrast, ref objValue, 0, 0);
							objValue = Utility.ConvertToObject(m_Gamma);
							m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_ColorSwitchingDetectedGamma, ref objValue, 0, 0);
						}
					}
					else
					{
						// A color scan without switching writes the color switching detected IDs,
						// the same ones GetSettings reads for this mode.
						objValue = Utility.ConvertToObject(m_Brightness);
						m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_ColorSwitchingDetectedBrightness, ref objValue, 0, 0);
						objValue = Utility.ConvertToObject(m_Contrast);
						m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_ColorSwitchingDetectedContrast, ref objValue, 0, 0);
						objValue = Utility.ConvertToObject(m_Gamma);
						m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_ColorSwitchingDetectedGamma, ref objValue, 0, 0);
					}

					EventLogger.log("Rescan Refresh factor = 100");
					// The rescan factor is set to 100 on every send.
					objValue = Utility.ConvertToObject(100);
					m_CondorSettings.SetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_RescanFactorToApplyToActualImageAcquisitionVerticalSize, ref objValue, 0, 0);

					if (m_PerformRescan)
					{
						EventLogger.log("Performing rescan");
						// Apply commits all the writes above in one step, after every value has
						// been written.
						m_CondorSettings.Apply();
						// Clears the flag that TimerExpired set just before calling OnSetSettings.
						// If a write or Apply throws, the catch below clears the flag instead.
						m_RescanInProgress = false;
					}
				} 
				else
				{
					EventLogger.log("Clarity SetSettings not executed. SendChangesToServer = " + m_SendChangesToServer.Value.ToString());
				}
			} 
			catch (Exception ex) 
			{
				// Clearing the flag lets a later timer tick send again. The error is shown to the
				// user and not rethrown, so callers of OnSetSettings continue normally.
				m_RescanInProgress = false;
				MessageBox.Show("Exception : " + ex.Message);
			}
			finally
			{
				EventLogger.log("Clarity SetSettings Exit");
				Cursor.Current = prevCursor;
				grfClarity.CursorReset();
			}
		}

		/// <summary>
		/// Retrieves the latest settings from the server
		/// </summary>
		private void GetSettings()
		{
			try
			{
				EventLogger.log("Clarity GetSettings Entry");

				// We don't want these changes to be sent to the server, and we
				// don't want to perform any other logic on them.
				SendChangesToServer = false;
				// Both flags stay off until the finally block, so every control assignment below
				// leaves the m_ fields and the server untouched.
				RespondToUIChanges = false;

				int iBr;	// Global brightness
				int iGbr;	// GLUT brightness
				int iCbr;	// CLUT brightness
				int iCon;
				int iGcon;
				int iCcon;
				int iGamma;
				int iCgamma;
				int imageColorMode;
				int ThresholdingPerformanceLevel;
				int AdvancedThreshold;
				int DetermineColorUsingColorAndGrayscaleInformation;
				int SeparateTextAndPictorialImages;

				// Check to see if advanced threshold capable
				int setInfo = (int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_AdaptiveThresholding,0,9);
				m_AdvancedThresholdCapable = (setInfo==1);
				EventLogger.log(" AdvancedThreshold capability = " + m_AdvancedThresholdCapable.ToString());
				if(m_AdvancedThresholdCapable)
				{
					// Advanced Threshold Settings
					chkAdvThresh.Enabled = true;
					// Set Advanced Threshold
					AdvancedThreshold = (int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_AdaptiveThresholding,0,0);
					m_AdvancedThreshold = (AdvancedThreshold == 1);
					chkAdvThresh.Checked = m_AdvancedThreshold;
					// Set performance level
					ThresholdingPerformanceLevel = (int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_ThresholdingPerformanceLevel,0,0);
					m_AdvThreshPerf = ThresholdingPerformanceLevel;
					// RespondToUIChanges was cleared above, so this is true here and the slider
					// and counter always take the server level. Their setters reject values
					// outside 1 to 5 by throwing.
					if(!RespondToUIChanges)
					{
						AdvThreshSlider.Value = m_AdvThreshPerf;
						AdvThreshCounter.Value = m_AdvThreshPerf;
					}
					// Set Analyze color flag
					DetermineColorUsingColorAndGrayscaleInformation = (int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_DetermineColorUsingColorAndGrayscaleInformation,0,0);
					chkAnalyzeColor.Checked = (DetermineColorUsingColorAndGrayscaleInformation==1);
					EventLogger.log(" Analyze Color = " + chkAnalyzeColor.Checked.ToString());
					// Set ignore pictures flag
					SeparateTextAndPictorialImages = (int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_SeparateTextAndPictorialImages,0,0);
					chkIgnorePictures.Checked = (SeparateTextAndPictorialImages==1);
					EventLogger.log(" Ignore Pictures = " + chkIgnorePictures.Checked.ToString());
				}
				else
				{
					// Disable all advanced threshold settings
					m_AdvancedThreshold = false;
					chkAdvThresh.Enabled = false;
					chkAnalyzeColor.Enabled = false;
					chkIgnorePictures.Enabled = false;
				}
				EventLogger.log(" AdvancedThreshold = " + m_AdvancedThreshold.ToString());
				
				// Set Autobrightness accoording to the current server
				setInfo = (int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_AutoClarityDetectAndSetEnable,0,9);
				m_AutoBrightnessCapable = (setInfo==1);
				EventLogger.log(" Autobrightness capability = " + m_AutoBrightnessCapable.ToString());
				if(m_AutoBrightnessCapable)
				{
					chkAutoBrightness.Visible = true;
					setInfo = (int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_AutoClarityDetectAndSetEnable,0,0);
					m_AutoBrightness = (setInfo==1);
					chkAutoBrightness.Checked = m_AutoBrightness;
				}
				else
				{
					// Only the field is cleared here. The checkbox keeps its checked state while
					// it is hidden.
					UncheckAutoBrightness();
					chkAutoBrightness.Visible = false;
				}
				EventLogger.log(" Autobrightness = " + m_AutoBrightness.ToString());

				// Brightness values:
				// iBr  - The global brightness value
				// iGbr - The GLUT brightness value
				// iCbr - The CLUT brightness value
				m_DetectedBrightness = (int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_ReturnDataDetectedAndSetBrightness,0,0);
				iBr = (int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_Brightness,0,0);
				iGbr = (int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_GrayscaleBrightness,0,0);
				iCbr = (int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_ColorSwitchingDetectedBrightness,0,0);
				EventLogger.log(" Brightness values:  Detected brightness = " + m_DetectedBrightness.ToString() + " Global Threshold = " + iBr.ToString() +
					" GLUT Brightness = " + iGbr.ToString() + " CLUT Brightness = " + iCbr.ToString());
					
				// Contrast values:
				// iCon  - The global contrast value
				// iGcon - The GLUT contrast value
				// iCcon - The CLUT contrast value
				m_DetectedContrast = (int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_ReturnDataDetectedAndSetContrast,0,0);
				iCon = (int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_Contrast,0,0);
				iGcon = (int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_GrayscaleContrast,0,0);
				iCcon = (int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_ColorSwitchingDetectedContrast,0,0);
				EventLogger.log("Contrast values:  Detected contrast = " + m_DetectedContrast.ToString() + " Edge Threshold = " + iCon.ToString() +
					" GLUT Contrast = " + iGcon.ToString() + " CLUT Contrast = " + iCcon.ToString());
					
				// Gamma values:
				// iGamma - The Global Gamma Value
				// iCgamma - THe CLUT gamma value
				iGamma = (int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_Gamma,0,0);
				iCgamma = (int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_ColorSwitchingDetectedGamma,0,0);
				EventLogger.log("Gamma values:  GLUT Gamma = " + iGamma.ToString() + " CLUT Gamma = " + iCgamma.ToString());

				// Determine current output color mode
				imageColorMode = (int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_ImageMode,0,0);
				// Any image mode other than bitonal or grayscale is treated as color.
				m_OutputColorMode = (imageColorMode==DRAROVIOScanningLib.eValue_ImageMode.eValue_ImageMode_Bitonal) ? VRSUIForm.eColorMode.eBitonal :
										(imageColorMode==DRAROVIOScanningLib.eValue_ImageMode.eValue_ImageMode_Grayscale) ? VRSUIForm.eColorMode.eGrayscale :
											VRSUIForm.eColorMode.eColor;
				EventLogger.log(" Output color mode = " + m_OutputColorMode.ToString());

				// Set Brightness-Contrast-Gamma group logic
				if(m_OutputColorMode == VRSUIForm.eColorMode.eBitonal)
				{
					// Bitonal mode
					// Allow changing brightness for bitonal mode
					chkAutoBrightness.Enabled = true;
					// Enable disable controls based on a few parameters
					grpAdvThresh.Enabled = true;
					// The group is enabled first so that EnableControlsPerRules can disable it
					// again if the rules require. The brightness choice below depends on
					// chkAdvThresh.Enabled as it stands after this call.
					EnableControlsPerRules();

					// Example: advanced threshold on with the checkbox enabled shows both detected
					// values. Otherwise autobrightness gives detected brightness with the stored
					// contrast, and neither gives both stored values.
					if(m_AdvancedThreshold && chkAdvThresh.Enabled)
					{
						m_Brightness = m_DetectedBrightness;
						m_Contrast = m_DetectedContrast;
					}
					else
					{
						if(m_AutoBrightness)
						{
							m_Brightness = m_DetectedBrightness;
						}
						else
						{
							m_Brightness = iBr;
						}
						m_Contrast = iCon;
					}
					m_Gamma = iGamma;
				}
				else if(m_OutputColorMode == VRSUIForm.eColorMode.eGrayscale)
				{
					// Allow changing brightness for grayscale mode
					chkAutoBrightness.Enabled = true;
					// Grayscale never allows advanced threshold. Autobrightness here takes both
					// detected brightness and detected contrast.
					grpAdvThresh.Enabled = false;
					// Grayscale mode
					if(m_AutoBrightness)
					{
						// Auto brightness uses detected brightness as default.
						m_Brightness = m_DetectedBrightness;
						m_Contrast = m_DetectedContrast;
					}
					else
					{
						m_Brightness = iGbr;
						m_Contrast = iGcon;
					}
						m_Gamma = iGamma;
				}
				else if(m_OutputColorMode == VRSUIForm.eColorMode.eColor)
				{
					if(GetColorSwitchingEnable())
					{
						// Color with switching behaves like bitonal when the displayed image is
						// bitonal, and otherwise like plain color.
						VRSUIForm.eColorMode displayColorMode = GetDisplayedImageColor(true, false);
						if(displayColorMode == VRSUIForm.eColorMode.eBitonal)
						{
							// Allow changing brightness too
							chkAutoBrightness.Enabled = true;
							// Enable disable controls based on a few parameters
							grpAdvThresh.Enabled = true;
							EnableControlsPerRules();

							// Mode should be bitonal
							if(m_AdvancedThreshold && chkAdvThresh.Enabled)
							{
								m_Brightness = m_DetectedBrightness;
								m_Contrast = m_DetectedContrast;
							}
							else
							{
								if(m_AutoBrightness)
								{
									// Auto brightness uses detected brightness as default.
									m_Brightness = m_DetectedBrightness;
								}
								else
								{
									m_Brightness = iBr;
								}
								m_Contrast = iCon;
							}
							// Gamma is read from the same ID that SetSettings writes for this
							// case, chosen by HVRSColorDetectCap.
							if(((VRSUIForm)this.ParentForm).HVRSColorDetectCap)
							{
								m_Gamma = iGamma;
							}
							else
							{
								m_Gamma = iCgamma;
							}
						} 
						else
						{
							// Do not allow changing brightness or advanced threshold
							chkAutoBrightness.Enabled = false;
							grpAdvThresh.Enabled = false;
							// Mode could be grayscale or color
							m_Brightness = iCbr;
							m_Contrast = iCcon;
							m_Gamma = iCgamma;
						}
					}
					else
					{
						// Do not allow changing brightness or advanced threshold
						chkAutoBrightness.Enabled = false;
						grpAdvThresh.Enabled = false;
						// Mode must be color
						m_Brightness = iCbr;
						m_Contrast = iCcon;
						m_Gamma = iCgamma;
					}
				}
				EventLogger.log(" Brightness = " + m_Brightness + " Contrast = " + m_Contrast + " Gamma = " + m_Gamma);

				// Update the clarity gragh
				grfClarity.DisableDrawing = true;
				// Drawing stays suspended while both values change. The graph is redrawn once in
				// the finally block.
				grfClarity.Brightness = m_Brightness;
				grfClarity.Contrast = m_Contrast;
				// The counter and slider share the range -100 to 100. A server gamma outside that
				// range makes these setters throw, and the finally block still restores the flags.
				GammaCounter.Value = m_Gamma;
				if(!RespondToUIChanges)
				{
					GammaSlider.Value = m_Gamma;
				}
					
				// Retrieve the Dithering threshold trap actions and Tolerances,
				// and set the Clarity chart accoringly
				int ditherTrapAction = (int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_DitheringThresholdTrapAction,0,1);
				int enhanceTrapAction = (int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_EdgeEnhancementThresholdTrapAction,0,1);
				EventLogger.log("Brightness Trap Action = " + ditherTrapAction + " Contrast Trap Action = " + enhanceTrapAction);

				grfClarity.BoorIgnored = (ditherTrapAction == DRAROVIOScanningLib.eDitheringThresholdTrapAction.eDitheringThresholdTrapAction_Ignored);
				grfClarity.CoorIgnored = (enhanceTrapAction == DRAROVIOScanningLib.eEdgeEnhancementThresholdTrapAction.eEdgeEnhancementThresholdTrapAction_Ignored);
	
				// When both traps are ignored, the deviation box is hidden and zeroed. Otherwise
				// it is shown with the server tolerances, overriding the box choice made by the
				// OutputColorMode setter.
				if(grfClarity.BoorIgnored && grfClarity.CoorIgnored)
				{
					grfClarity.ContrastDeviation = 0;
					grfClarity.BrightnessDeviation = 0;
					grfClarity.DisplayBox = false;
				}
				else
				{
					grfClarity.ContrastDeviation = (int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_EdgeEnhancementThresholdTrapTolerance, 0,2);
					grfClarity.BrightnessDeviation = (int)m_CondorSettings.GetSetting(CONDORCENTRALLib.eCondor_SettingID.eSetting_DitheringThresholdTrapTolerance,0,2);
					grfClarity.DisplayBox = true;
				}
				EventLogger.log(" Brightness deviation = " + grfClarity.BrightnessDeviation + " Contrast deviation = " + grfClarity.ContrastDeviation);

				// Enable disable controls based on a few parameters
				EnableControlsPerRules();

			}
			finally
			{
				// Now we can accept changes.
				SendChangesToServer = true;
				RespondToUIChanges = true;
				grfClarity.DisableDrawing = false;
				grfClarity.UpdateGraph(null);
				EventLogger.log("Clarity GetSettings exit");
			}			
		}

		private void UncheckAutoBrightness()
		{
			// Only the field is cleared. The checkbox can stay checked on screen until the next
			// GetSettings, while SetSettings already writes autobrightness as off.
			m_AutoBrightness = false;
		}

		// Used for invokation on this thread.
		private void OnSetSettings()
		{
			// Invoke blocks until SetSettings has finished on the UI thread. On the UI thread, or
			// when no delegate is set, SetSettings runs directly.
			if(this.InvokeRequired && (m_SetSettingsDelegate != null))
			{
				this.Invoke(m_SetSettingsDelegate);
			}
			else
			{
				SetSettings();
			}
		}

		// Used to pend settings.
		private void StartTimer(int DelayTime)
		{
			// The delay timer is scheduled by the parent form, which is handed this control.
			// Failures are logged and not passed to the handlers that called this.
			try
			{
				System.Threading.Monitor.Enter(DelayedUpdateTimer);
				((VRSUIForm)this.ParentForm).StartUpdateDelayTimer(DelayTime, this);
			}
			catch(Exception ex)
			{
				EventLogger.logException(ex);
			}
			finally
			{
				System.Threading.Monitor.Exit(DelayedUpdateTimer);
			}
		}

		// If pending, stops pending timer.
		private void StopTimer()
		{
			try
			{
				// DelayedUpdateTimer's Tick is wired to TimerExpired. Disabling it stops repeated
				// ticks after one send.
				System.Threading.Monitor.Enter(DelayedUpdateTimer);
				DelayedUpdateTimer.Enabled=false;
			}
			catch(Exception ex)
			{
				EventLogger.logException(ex);
			}
			finally
			{
				System.Threading.Monitor.Exit(DelayedUpdateTimer);
			}
		}

		private void chkDitherDetection_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checkbox handlers only schedule a send. SetSettings reads the checkbox states
			// directly when it runs.
			if(RespondToUIChanges && SendChangesToServer)
			{
				StartTimer(Utility.SingleEventDelayTime);
			}
		}

		private void chkAnalyzeColor_CheckedChanged(object sender, System.EventArgs e)
		{
			if(RespondToUIChanges && SendChangesToServer)
			{
				StartTimer(Utility.SingleEventDelayTime);
			}
		}

		private void chkIgnorePictures_CheckedChanged(object sender, System.EventArgs e)
		{
			if(RespondToUIChanges && SendChangesToServer)
			{
				StartTimer(Utility.SingleEventDelayTime);
			}
		}

		private void chkAutoBrightness_CheckedChanged(object sender, System.EventArgs e)
		{
			if(RespondToUIChanges)
			{
				// The field is updated even when sending is off, so a later send carries the new
				// state.
				m_AutoBrightness = chkAutoBrightness.Checked;

				if(SendChangesToServer)
				{
					StartTimer(Utility.SingleEventDelayTime);
				}
			}	
		}
		
		private void ClarityGraphChanged (object sender, ClarityGraph.ClarityEventArgs e)
		{
			// Ensure Thread decoupling.
			if(this.InvokeRequired)
			{
				// With no delegate set, an event raised off the UI thread is dropped.
				if(m_ClarityChartChangedDelegate != null)
				{
					EventLogger.log("Clarity:: Invoking OnClarityGraphChanged");
					// Invoke is synchronous, so the graph's event call returns only after the
					// handler has finished on the UI thread.
					this.Invoke(m_ClarityChartChangedDelegate, new object[1]{e});
				}
			}
			else
			{
				OnClarityGraphChanged(e);
			}
		}
		
		private void OnClarityGraphChanged (ClarityGraph.ClarityEventArgs e)
		{
			if(RespondToUIChanges)
			{
				try
				{
					bool autoBrightnessReset=false;
					bool advancedThresholdReset=false;
					// Example in bitonal mode: m_Brightness 50 and a drag to 60 with contrast
					// unchanged sets both resets. The field becomes 60, autobrightness is cleared,
					// and advanced threshold is turned off with SendValues true, so the next send
					// writes brightness 60.
					if(m_Brightness != e.Brightness)
					{
						autoBrightnessReset=true;
					}
					// A contrast change clears autobrightness only in grayscale, because only
					// grayscale auto mode also supplies detected contrast.
					if((m_Contrast != e.Contrast)
						&&(m_OutputColorMode == VRSUIForm.eColorMode.eGrayscale))
					{
						autoBrightnessReset=true;
					}
					if((m_Contrast != e.Contrast)
						|| (m_Brightness != e.Brightness))
					{
						// Determine displayed color
						// if colorswitching and out put cc then:  check get displayed image color
						// for bitonal cc, reset adv brightness
						if(m_OutputColorMode == VRSUIForm.eColorMode.eBitonal)
						{
                            advancedThresholdReset = true;
						}
						else if (m_OutputColorMode == VRSUIForm.eColorMode.eColor)
						{
							bool ColorSwitchingEnable=this.GetColorSwitchingEnable();
							if(ColorSwitchingEnable)
							{
								VRSUIForm.eColorMode displayColorMode = GetDisplayedImageColor(true, false);
								if(displayColorMode == VRSUIForm.eColorMode.eBitonal)
								{
									advancedThresholdReset = true;
								}
							}
						}
					}
					// The new values are stored even when neither reset applies, so the next send
					// always carries the dragged values.
					m_Brightness = e.Brightness;
					m_Contrast = e.Contrast;

					if(autoBrightnessReset && chkAutoBrightness.Enabled)
					{
						UncheckAutoBrightness();
					}

					if(advancedThresholdReset && chkAdvThresh.Enabled)
					{
						m_AdvancedThreshold = false;
						m_AdvancedThreshold_SendValues = true;
					}
					EventLogger.log("Brightness/Contrast changed to (" + m_Brightness + ", " + m_Contrast + ")");
					// While the accept button is enabled, the longer multi-event delay is used,
					// giving a continued drag time to finish before a send.
					if (Utility.AcceptButtonEnabled)
					{
						// Give a little more time if it should not already be active.
						StartTimer(Utility.MultiEventDelayTime);
					}
					else
					{
						StartTimer(Utility.SingleEventDelayTime);
					}
				}
				finally
				{
					// Re-enables the accept button after any graph change handled while
					// responding, including one whose scheduling failed.
					Utility.EnableAcceptButton(true);
				}			
			}
		}

		private void GammaSlider_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int Xpos = e.X;
			// Example with a slider 228 pixels wide: X 10 gives -100, X 214 or more gives 100, and
			// X 114 gives -100 + (int)(100 × 200 / 200 + 0.5) = 0. The +0.5 rounds to the nearest
			// step.
			if(Xpos < c_TrackerOffset)
			{
				GammaSlider.Value = GammaSlider.Minimum;
			}
			else if(Xpos >= (GammaSlider.Width - c_TrackerOffset))
			{
				GammaSlider.Value = GammaSlider.Maximum;
			}
			else
			{
				GammaSlider.Value = GammaSlider.Minimum + (int)(((double)(Xpos-c_TrackerOffset) *
					(GammaSlider.Maximum-GammaSlider.Minimum) /
					(double)(GammaSlider.Width - 28)) + 0.5);
			}
		}

		private void GammaSlider_ValueChanged(object sender, System.EventArgs e)
		{
			if(RespondToUIChanges)
			{
				// Comparing with m_Gamma stops the slider and counter from echoing each other.
				// When the counter's handler sees the value already stored, it schedules nothing.
				if(GammaSlider.Value != m_Gamma)
				{
					m_Gamma = GammaSlider.Value;
					GammaCounter.Value = m_Gamma;

					if(m_OutputColorMode == VRSUIForm.eColorMode.eGrayscale)
					{
						// In grayscale a gamma change turns off autobrightness, since auto mode
						// there replaces the user's clarity values.
						UncheckAutoBrightness();
					}

					// Slider changes always use the multi-event delay, as dragging produces many
					// values in a row.
					StartTimer(Utility.MultiEventDelayTime);
				}
			}	
		}

		private void GammaCounter_LostFocus(object sender, System.EventArgs e)
		{
			// Losing focus commits a typed value through the same path as ValueChanged.
			GammaCounter_ValueChanged(sender, e);
		}

		private void GammaCounter_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(RespondToUIChanges)
				{
					if(GammaCounter.Value != m_Gamma)
					{
						// The decimal counter value is cast to int before it is stored and copied
						// to the slider.
						m_Gamma = (int)GammaCounter.Value;
						GammaSlider.Value = m_Gamma;
						if(m_OutputColorMode == VRSUIForm.eColorMode.eGrayscale)
						{
							UncheckAutoBrightness();
						}
						
						if (Utility.AcceptButtonEnabled)
						{
							// Give a little more time if it should not already be active.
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
				// Once a key is finished being pressed, it is safe to
				// activate the accept button.
				Utility.EnableAcceptButton(true);
			}
		}

		private void GammaCounter_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				// Temporarily disable the apply button so that a keystroke
				// will not trigger an apply until all keys are finished
				// being pressed.
				Utility.EnableAcceptButton(false);
				// Return commits the typed value at once, and that handler's finally block
				// re-enables the accept button. Other keys leave the button disabled until
				// ValueChanged or LostFocus runs.
				if(e.KeyChar == (char)Keys.Return)
				{
					GammaCounter_ValueChanged(sender, e);
				}
			} 
			catch(Exception ex)
			{
				// The button is re-enabled before the exception is rethrown, so a failure does not
				// leave it disabled.
				Utility.EnableAcceptButton(true);
				throw ex;
			}
		}

		private void AdvThreshSlider_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int Xpos = e.X;
			// Example with a slider 128 pixels wide: X 64 gives 1 + (int)(50 × 4 / 100 + 0.5) = 1
			// + (int)2.5 = 3.
			if(Xpos < c_TrackerOffset)
			{
				AdvThreshSlider.Value = AdvThreshSlider.Minimum;
			}
			else if(Xpos >= (AdvThreshSlider.Width - c_TrackerOffset))
			{
				AdvThreshSlider.Value = AdvThreshSlider.Maximum;
			}
			else
			{
				AdvThreshSlider.Value = AdvThreshSlider.Minimum + (int)(((double)(Xpos-c_TrackerOffset) *
					(AdvThreshSlider.Maximum-AdvThreshSlider.Minimum) /
					(double)(AdvThreshSlider.Width - 28)) + 0.5);
			}
		}

		private void AdvThreshSlider_ValueChanged(object sender, System.EventArgs e)
		{
			if(RespondToUIChanges)
			{
				if(AdvThreshSlider.Value != m_AdvThreshPerf)
				{
					// The counter assignment raises its ValueChanged handler, which finds the
					// value equal to m_AdvThreshPerf and schedules nothing more.
					m_AdvThreshPerf = AdvThreshSlider.Value;
					AdvThreshCounter.Value = m_AdvThreshPerf;
					StartTimer(Utility.MultiEventDelayTime);
				}
			}	
		}

		private void AdvThreshCounter_LostFocus(object sender, System.EventArgs e)
		{
			AdvThreshCounter_ValueChanged(sender, e);
		}

		private void AdvThreshCounter_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(RespondToUIChanges)
				{
					if(AdvThreshCounter.Value != m_AdvThreshPerf)
					{
						// The counter's range of 1 to 5 matches the slider's, so this assignment
						// stays within the slider's limits.
						m_AdvThreshPerf = (int)AdvThreshCounter.Value;
						AdvThreshSlider.Value = m_AdvThreshPerf;
						
						if (Utility.AcceptButtonEnabled)
						{
							// Give a little more time if it should not already be active.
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
				// Once a key is finished being pressed, it is safe to
				// activate the accept button.
				Utility.EnableAcceptButton(true);
			}
		}

		private void AdvThreshCounter_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				// Temporarily disable the apply button so that a keystroke
				// will not trigger an apply until all keys are finished
				// being pressed.
				Utility.EnableAcceptButton(false);
				// As with the gamma counter, only Return commits immediately. The accept button
				// stays disabled until a commit path runs.
				if(e.KeyChar == (char)Keys.Return)
				{
					AdvThreshCounter_ValueChanged(sender, e);
				}
			} 
			catch(Exception ex)
			{
				Utility.EnableAcceptButton(true);
				throw ex;
			}
		}

		private void chkAdvThresh_CheckedChanged(object sender, System.EventArgs e)
		{
			if(RespondToUIChanges)
			{
				m_AdvancedThreshold = chkAdvThresh.Checked;
				// Turning advanced threshold off disables its two option boxes, so SetSettings
				// stops writing them. Turning it on leaves them as they are until
				// EnableControlsPerRules runs in the next GetSettings.
				if(!m_AdvancedThreshold)
				{
					chkAnalyzeColor.Enabled = false;
					chkIgnorePictures.Enabled = false;
				}

				if(SendChangesToServer)
				{
					StartTimer(Utility.SingleEventDelayTime);
				}
			}	
		}
  	
		/// <summary>
		/// Update the images after the viewing paramters have changed.
		/// </summary>
		public void TimerExpired(object sender, System.EventArgs e)
		{
			// A tick that arrives while a send is in progress returns without stopping the timer,
			// so a later tick retries once the flag clears.
			if (!m_RescanInProgress)
			{
				// The timer is stopped before sending, so one burst of edits yields one send.
				StopTimer();

				if (SendChangesToServer)
				{
					// The flag is set before the call, and SetSettings clears it after Apply or on
					// an exception.
					m_RescanInProgress = true;
					OnSetSettings();
					m_PerformRescan = true;
				}
			}
		}

		// This method handles the HelpRequested event.
		public void Clarity_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// Opens the clarity panel help page and marks the request handled, so it is not passed
			// on to parent controls.
			DRAROVIOHelp.ShowHelp(this, "Connectivity_Use/Clarity_Panel.htm");
			hlpevent.Handled=true;
		}
	}
}

/*
 * Maps a Profile's scanner settings onto four groups of radio buttons plus a blank-page check box,
 * and maps user clicks back into the profile. The Profile setter fills the controls under
 * m_Initializing, so the CheckedChanged handlers stay silent during loading. Each of those
 * handlers writes one setting and then calls FireValuesChangedEvent. Once the flag is cleared,
 * every click writes through. The Advanced button only forwards to AdvancedButtonClicked, and the
 * collapse logic swaps between heights of 30 and 176.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

using Drarovio.ScanApp.Library;
using Kofax.Eclipse.Toolkit;
using Drarovio.ScanApp.Utility;

namespace Drarovio.ScanApp.Dialog.Controls
{
    /// <summary>
    /// Collapsible panel for colour, resolution, sides, blank-page removal and feeder. User changes
    /// go straight into the bound Profile's ScannerSettings and DrarovioCmdSettings and are flagged
    /// with MarkAsChanged.
    /// </summary>
    public class ScanSettingsControl : UserControl, ICollapsiblePanel
    {
        public bool m_IsCollapsed = true;
        private Profile m_Profile = null;
        /// <summary>
        /// Set only inside the Profile setter; handlers return early while it is true, so loading a
        /// profile neither writes it back nor marks it changed.
        /// </summary>
        private bool m_Initializing = false;

        private EventHandler m_AdvancedButtonClicked;
        private EventHandler m_CollapseChangedHandler;
        private EventHandler m_ValuesChanged;

        #region Constructors and Destructors

        /// <summary>
        /// IsCollapsed is not assigned here, so Height stays as the resources give it until a
        /// caller sets IsCollapsed, even though m_IsCollapsed starts true.
        /// </summary>
        public ScanSettingsControl()
        {
            InitializeComponent();
        }

        #endregion
        /// <summary>
        /// Holds toolTip1, so Dispose releases the tooltip together with the control.
        /// </summary>
        private IContainer components;
        private Button buttonCollapse;
        private Label labelScannerSettings;
        /// <summary>
        /// Each group of radio buttons sits in its own Panel, and WinForms makes radio buttons
        /// exclusive only within one container, which keeps the colour, quality, sides and feeder
        /// choices independent.
        /// </summary>
        private Panel panelSides;
        private RadioButton radioButtonDoubleSided;
        private RadioButton radioButtonSingleSided;
        private CheckBox checkBoxIgnoreBlankSides;
        private Button buttonAdvancedSettings;
        private Panel panelQuality;
        private RadioButton radioButtonHigh;
        private RadioButton radioButtonNormal;
        private RadioButton radioButtonDraft;
        private Panel panelColor;
        private RadioButton radioButtonColor;
        private RadioButton radioButtonGrayscale;
        private RadioButton radioButtonBW;
        private Label labelQuality;
        private Label labelColor;
        private Label labelSides;
        private ToolTip toolTip1;
        private Label labelFeeder;
        private Panel panelFeeder;
        private RadioButton radioButtonFeederFlatbed;
        private RadioButton radioButtonFeederADF;
        
        #region Propeties

        public Profile Profile 
        {
            get { return m_Profile; }
            set
            {
                // A null profile is ignored and the previously bound one stays in place.
                if (value == null)
                    return ;

                m_Profile = value;

                m_Initializing = true;

                    // Any colour mode other than the three listed checks the Colour button; only
                    // the button is set, and the profile value itself is left alone.
                    ColorMode color = value.ScannerSettings.OutputColorMode;
                    switch (color)
                    {
                        case ColorMode.TKP_COLORMODE_COLOR :
                            radioButtonColor.Checked = true;
                            break;

                        case ColorMode.TKP_COLORMODE_GRAYSCALE :
                            radioButtonGrayscale.Checked = true;
                            break;

                        case ColorMode.TKP_COLORMODE_BLACKANDWHITE :
                            radioButtonBW.Checked = true;
                            break;

                        default :
                            radioButtonColor.Checked = true;
                            break;
                    }

                    // The setter reads ScanDPI, while the quality handlers write NonColorDPI and
                    // ColorDPI. A DPI that matches none of the three presets leaves whichever
                    // quality button was already checked, with Normal as the designer default.
                    int dpi = value.ScannerSettings.ScanDPI;
                    switch (dpi)
                    {
                        case Profile.DraftDPI :
                            radioButtonDraft.Checked = true;
                            break;

                        case Profile.NormalDPI :
                            radioButtonNormal.Checked = true;
                            break;

                        case Profile.HighDPI :
                            radioButtonHigh.Checked = true;
                            break;
                    }

                    // Only the value 1 checks the box; 0 or any other value clears it, and the
                    // handler writes back only 1 or 0.
                    checkBoxIgnoreBlankSides.Checked = value.DrarovioCmdSettings.BlnkPgDeletion == 1 ? true : false;

                    // Every value other than duplex selects single-sided; likewise, every feeder
                    // other than flatbed below selects ADF.
                    if ( value.ScannerSettings.Sides == ScannerSetting.Sides.TKP_DUPLEX)
                        radioButtonDoubleSided.Checked = true;
                    else
                        radioButtonSingleSided.Checked = true;

                    if (value.ScannerSettings.Feeder == ScannerSetting.Feeder.TKP_FLATBED)
                        radioButtonFeederFlatbed.Checked = true;
                    else
                        radioButtonFeederADF.Checked = true;

                m_Initializing = false;
            }
        }

        public EventHandler AdvancedButtonClicked
        {
            get { return m_AdvancedButtonClicked; }
            // Assignment replaces the handler, unlike CollapseChangedHandler and ValuesChanged,
            // which add to theirs.
            set { m_AdvancedButtonClicked = value; }
        }

        public int CollapsedHeight
        {
            get { return 30; }
        }

        public int ExpandedHeight
        {
            get { return 176; }
        }

        public bool IsCollapsed
        {
            get
            {
                return m_IsCollapsed;
            }
            set
            {
                
                m_IsCollapsed = value;

                // Listeners are notified once, before Height changes, and also when the value is
                // unchanged.
                if (m_CollapseChangedHandler != null)
                    m_CollapseChangedHandler(this, null);

                if (m_IsCollapsed)
                {
                    Height = CollapsedHeight;
                    buttonCollapse.Text = "+";
                }
                else
                {
                    Height = ExpandedHeight;
                    buttonCollapse.Text = "-";
                }
            }
        }

        public EventHandler CollapseChangedHandler
        {
            get { return m_CollapseChangedHandler; }
            // Assignment adds the handler; the getter returns all added handlers combined.
            set { m_CollapseChangedHandler += value; }
        }

        private void buttonCollapse_Click( object sender, EventArgs e )
        {
            IsCollapsed = !IsCollapsed;
        }

        public EventHandler ValuesChanged
        {
            get { return m_ValuesChanged; }
            set { m_ValuesChanged += value; }
        }

        /// <summary>
        /// Needs a bound Profile; it marks the profile changed before notifying listeners with null
        /// args.
        /// </summary>
        private void FireValuesChangedEvent()
        {
            Profile.MarkAsChanged();

            if (m_ValuesChanged != null)
                m_ValuesChanged( this, null );
        }

        #endregion

        private void radioButtonColor_CheckedChanged( object sender, EventArgs e )
        {
            // Unchecking a colour button also raises CheckedChanged; this test makes only the
            // newly checked button act, so one click produces one write.
            if (!radioButtonColor.Checked)
                return;

            if (m_Initializing)
                return;

            Profile.ScannerSettings.OutputColorMode = ColorMode.TKP_COLORMODE_COLOR;
            Profile.ScannerSettings.MasterImageColorMode = ColorMode.TKP_COLORMODE_COLOR;
            Profile.DrarovioCmdSettings.ColorDetect = 1;
            FireValuesChangedEvent();
        }

        private void radioButtonBW_CheckedChanged( object sender, EventArgs e )
        {

            if (!radioButtonBW.Checked)
                return;

            if (m_Initializing)
                return;

            // Black and white output keeps a grayscale master image and sets ColorDetect to 0,
            // whereas the colour and grayscale handlers set it to 1.
            Profile.ScannerSettings.OutputColorMode = ColorMode.TKP_COLORMODE_BLACKANDWHITE;
            Profile.ScannerSettings.MasterImageColorMode = ColorMode.TKP_COLORMODE_GRAYSCALE;
            Profile.DrarovioCmdSettings.ColorDetect = 0;
            FireValuesChangedEvent();
        }

        private void radioButtonGrayscale_CheckedChanged( object sender, EventArgs e )
        {
            if (!radioButtonGrayscale.Checked)
                return;

            if (m_Initializing)
                return;

            Profile.ScannerSettings.OutputColorMode = ColorMode.TKP_COLORMODE_GRAYSCALE;
            Profile.ScannerSettings.MasterImageColorMode = ColorMode.TKP_COLORMODE_GRAYSCALE;
            Profile.DrarovioCmdSettings.ColorDetect = 1;
            FireValuesChangedEvent();
        }

        private void radioButtonDraft_CheckedChanged( object sender, EventArgs e )
        {
            if (m_Initializing)
                return;

            // Both DPI values get the same preset, so colour and non-colour scans share one
            // resolution.
            Profile.ScannerSettings.NonColorDPI = Profile.DraftDPI;
            Profile.ScannerSettings.ColorDPI = Profile.DraftDPI;

            Profile.ScannerSettings.NonColorDPI = Profile.DraftDPI;
            Profile.ScannerSettings.ColorDPI = Profile.DraftDPI;
            FireValuesChangedEvent();
        }

        private void radioButtonNormal_CheckedChanged( object sender, EventArgs e )
        {
            if (m_Initializing)
                return;

            Profile.ScannerSettings.NonColorDPI = Profile.NormalDPI;
            Profile.ScannerSettings.ColorDPI = Profile.NormalDPI;

            Profile.ScannerSettings.NonColorDPI = Profile.NormalDPI;
            Profile.ScannerSettings.ColorDPI = Profile.NormalDPI;
            FireValuesChangedEvent();
        }

        private void radioButtonHigh_CheckedChanged( object sender, EventArgs e )
        {
            if (m_Initializing)
                return;

            Profile.ScannerSettings.NonColorDPI = Profile.HighDPI;
            Profile.ScannerSettings.ColorDPI = Profile.HighDPI;

            Profile.ScannerSettings.NonColorDPI = Profile.HighDPI;
            Profile.ScannerSettings.ColorDPI = Profile.HighDPI;
            FireValuesChangedEvent();
        }

        private void radioButtonSingleSided_CheckedChanged( object sender, EventArgs e )
        {
            if (m_Initializing)
                return;

            Profile.ScannerSettings.Sides = ScannerSetting.Sides.TKP_SIMPLEX;
            FireValuesChangedEvent();
        }

        private void radioButtonDoubleSided_CheckedChanged( object sender, EventArgs e )
        {
            if (m_Initializing)
                return;

            Profile.ScannerSettings.Sides = ScannerSetting.Sides.TKP_DUPLEX;
            FireValuesChangedEvent();
        }

        private void checkBoxIgnoreBlankSides_CheckedChanged( object sender, EventArgs e )
        {
            if (m_Initializing)
                return;
            Profile.DrarovioCmdSettings.BlnkPgDeletion = checkBoxIgnoreBlankSides.Checked ? 1 : 0;
            FireValuesChangedEvent();
        }

        private void buttonAdvancedSettings_Click( object sender, EventArgs e )
        {
            // Skipped while a profile is loading; otherwise the click is forwarded with null args
            // to the single AdvancedButtonClicked handler, if one is set.
            if (m_Initializing)
                return;

            if ( m_AdvancedButtonClicked != null)
                m_AdvancedButtonClicked( this, null );
        }

        private void radioButtonFeederADF_CheckedChanged( object sender, EventArgs e )
        {
            if (m_Initializing)
                return;

            Profile.ScannerSettings.Feeder = ScannerSetting.Feeder.TKP_ADF;
            FireValuesChangedEvent();
        }

        private void radioButtonFeederFlatbed_CheckedChanged( object sender, EventArgs e )
        {
            if (m_Initializing)
                return;

            Profile.ScannerSettings.Feeder = ScannerSetting.Feeder.TKP_FLATBED;
            FireValuesChangedEvent();
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && (components != null) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer defaults are double-sided, blank-side removal on, Normal quality and ADF, with
        /// no colour button checked; these show until a Profile is bound. Each Checked default is
        /// set before its CheckedChanged handler is attached, so the defaults fire no handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ScanSettingsControl));
            this.buttonCollapse = new Button();
            this.labelScannerSettings = new Label();
            this.panelSides = new Panel();
            this.radioButtonDoubleSided = new RadioButton();
            this.radioButtonSingleSided = new RadioButton();
            this.checkBoxIgnoreBlankSides = new CheckBox();
            this.buttonAdvancedSettings = new Button();
            this.panelQuality = new Panel();
            this.radioButtonHigh = new RadioButton();
            this.radioButtonNormal = new RadioButton();
            this.radioButtonDraft = new RadioButton();
            this.panelColor = new Panel();
            this.radioButtonColor = new RadioButton();
            this.radioButtonGrayscale = new RadioButton();
            this.radioButtonBW = new RadioButton();
            this.labelQuality = new Label();
            this.labelColor = new Label();
            this.labelSides = new Label();
            this.toolTip1 = new ToolTip(this.components);
            this.labelFeeder = new Label();
            this.panelFeeder = new Panel();
            this.radioButtonFeederFlatbed = new RadioButton();
            this.radioButtonFeederADF = new RadioButton();
            this.panelSides.SuspendLayout();
            this.panelQuality.SuspendLayout();
            this.panelColor.SuspendLayout();
            this.panelFeeder.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCollapse
            // 
            resources.ApplyResources(this.buttonCollapse, "buttonCollapse");
            this.buttonCollapse.Name = "buttonCollapse";
            this.buttonCollapse.UseVisualStyleBackColor = true;
            this.buttonCollapse.Click += new EventHandler(this.buttonCollapse_Click);
            // 
            // labelScannerSettings
            // 
            resources.ApplyResources(this.labelScannerSettings, "labelScannerSettings");
            this.labelScannerSettings.Name = "labelScannerSettings";
            // 
            // panelSides
            // 
            this.panelSides.Controls.Add(this.radioButtonDoubleSided);
            this.panelSides.Controls.Add(this.radioButtonSingleSided);
            this.panelSides.Controls.Add(this.checkBoxIgnoreBlankSides);
            resources.ApplyResources(this.panelSides, "panelSides");
            this.panelSides.Name = "panelSides";
            // 
            // radioButtonDoubleSided
            // 
            resources.ApplyResources(this.radioButtonDoubleSided, "radioButtonDoubleSided");
            this.radioButtonDoubleSided.Checked = true;
            this.radioButtonDoubleSided.Name = "radioButtonDoubleSided";
            this.radioButtonDoubleSided.TabStop = true;
            this.radioButtonDoubleSided.UseVisualStyleBackColor = true;
            this.radioButtonDoubleSided.CheckedChanged += new EventHandler(this.radioButtonDoubleSided_CheckedChanged);
            // 
            // radioButtonSingleSided
            // 
            resources.ApplyResources(this.radioButtonSingleSided, "radioButtonSingleSided");
            this.radioButtonSingleSided.Name = "radioButtonSingleSided";
            this.radioButtonSingleSided.UseVisualStyleBackColor = true;
            this.radioButtonSingleSided.CheckedChanged += new EventHandler(this.radioButtonSingleSided_CheckedChanged);
            // 
            // checkBoxIgnoreBlankSides
            // 
            resources.ApplyResources(this.checkBoxIgnoreBlankSides, "checkBoxIgnoreBlankSides");
            this.checkBoxIgnoreBlankSides.Checked = true;
            this.checkBoxIgnoreBlankSides.CheckState = CheckState.Checked;
            this.checkBoxIgnoreBlankSides.Name = "checkBoxIgnoreBlankSides";
            this.checkBoxIgnoreBlankSides.UseVisualStyleBackColor = true;
            this.checkBoxIgnoreBlankSides.CheckedChanged += new EventHandler(this.checkBoxIgnoreBlankSides_CheckedChanged);
            // 
            // buttonAdvancedSettings
            // 
            resources.ApplyResources(this.buttonAdvancedSettings, "buttonAdvancedSettings");
            this.buttonAdvancedSettings.Name = "buttonAdvancedSettings";
            this.buttonAdvancedSettings.UseVisualStyleBackColor = true;
            this.buttonAdvancedSettings.Click += new EventHandler(this.buttonAdvancedSettings_Click);
            // 
            // panelQuality
            // 
            this.panelQuality.Controls.Add(this.radioButtonHigh);
            this.panelQuality.Controls.Add(this.radioButtonNormal);
            this.panelQuality.Controls.Add(this.radioButtonDraft);
            resources.ApplyResources(this.panelQuality, "panelQuality");
            this.panelQuality.Name = "panelQuality";
            // 
            // radioButtonHigh
            // 
            resources.ApplyResources(this.radioButtonHigh, "radioButtonHigh");
            this.radioButtonHigh.Name = "radioButtonHigh";
            this.toolTip1.SetToolTip(this.radioButtonHigh, resources.GetString("radioButtonHigh.ToolTip"));
            this.radioButtonHigh.UseVisualStyleBackColor = true;
            this.radioButtonHigh.CheckedChanged += new EventHandler(this.radioButtonHigh_CheckedChanged);
            // 
            // radioButtonNormal
            // 
            resources.ApplyResources(this.radioButtonNormal, "radioButtonNormal");
            this.radioButtonNormal.Checked = true;
            this.radioButtonNormal.Name = "radioButtonNormal";
            this.radioButtonNormal.TabStop = true;
            this.toolTip1.SetToolTip(this.radioButtonNormal, resources.GetString("radioButtonNormal.ToolTip"));
            this.radioButtonNormal.UseVisualStyleBackColor = true;
            this.radioButtonNormal.CheckedChanged += new EventHandler(this.radioButtonNormal_CheckedChanged);
            // 
            // radioButtonDraft
            // 
            resources.ApplyResources(this.radioButtonDraft, "radioButtonDraft");
            this.radioButtonDraft.Name = "radioButtonDraft";
            this.toolTip1.SetToolTip(this.radioButtonDraft, resources.GetString("radioButtonDraft.ToolTip"));
            this.radioButtonDraft.UseVisualStyleBackColor = true;
            this.radioButtonDraft.CheckedChanged += new EventHandler(this.radioButtonDraft_CheckedChanged);
            // 
            // panelColor
            // 
            this.panelColor.Controls.Add(this.radioButtonColor);
            this.panelColor.Controls.Add(this.radioButtonGrayscale);
            this.panelColor.Controls.Add(this.radioButtonBW);
            resources.ApplyResources(this.panelColor, "panelColor");
            this.panelColor.Name = "panelColor";
            // 
            // radioButtonColor
            // 
            resources.ApplyResources(this.radioButtonColor, "radioButtonColor");
            this.radioButtonColor.Name = "radioButtonColor";
            this.radioButtonColor.UseVisualStyleBackColor = true;
            this.radioButtonColor.CheckedChanged += new EventHandler(this.radioButtonColor_CheckedChanged);
            // 
            // radioButtonGrayscale
            // 
            resources.ApplyResources(this.radioButtonGrayscale, "radioButtonGrayscale");
            this.radioButtonGrayscale.Name = "radioButtonGrayscale";
            this.radioButtonGrayscale.UseVisualStyleBackColor = true;
            this.radioButtonGrayscale.CheckedChanged += new EventHandler(this.radioButtonGrayscale_CheckedChanged);
            // 
            // radioButtonBW
            // 
            resources.ApplyResources(this.radioButtonBW, "radioButtonBW");
            this.radioButtonBW.Name = "radioButtonBW";
            this.radioButtonBW.UseVisualStyleBackColor = true;
            this.radioButtonBW.CheckedChanged += new EventHandler(this.radioButtonBW_CheckedChanged);
            // 
            // labelQuality
            // 
            resources.ApplyResources(this.labelQuality, "labelQuality");
            this.labelQuality.Name = "labelQuality";
            // 
            // labelColor
            // 
            resources.ApplyResources(this.labelColor, "labelColor");
            this.labelColor.Name = "labelColor";
            // 
            // labelSides
            // 
            resources.ApplyResources(this.labelSides, "labelSides");
            this.labelSides.Name = "labelSides";
            // 
            // labelFeeder
            // 
            resources.ApplyResources(this.labelFeeder, "labelFeeder");
            this.labelFeeder.Name = "labelFeeder";
            // 
            // panelFeeder
            // 
            this.panelFeeder.Controls.Add(this.radioButtonFeederFlatbed);
            this.panelFeeder.Controls.Add(this.radioButtonFeederADF);
            resources.ApplyResources(this.panelFeeder, "panelFeeder");
            this.panelFeeder.Name = "panelFeeder";
            // 
            // radioButtonFeederFlatbed
            // 
            resources.ApplyResources(this.radioButtonFeederFlatbed, "radioButtonFeederFlatbed");
            this.radioButtonFeederFlatbed.Name = "radioButtonFeederFlatbed";
            this.radioButtonFeederFlatbed.UseVisualStyleBackColor = true;
            this.radioButtonFeederFlatbed.CheckedChanged += new EventHandler(this.radioButtonFeederFlatbed_CheckedChanged);
            // 
            // radioButtonFeederADF
            // 
            resources.ApplyResources(this.radioButtonFeederADF, "radioButtonFeederADF");
            this.radioButtonFeederADF.Checked = true;
            this.radioButtonFeederADF.Name = "radioButtonFeederADF";
            this.radioButtonFeederADF.TabStop = true;
            this.radioButtonFeederADF.UseVisualStyleBackColor = true;
            this.radioButtonFeederADF.CheckedChanged += new EventHandler(this.radioButtonFeederADF_CheckedChanged);
            // 
            // ScanSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.panelFeeder);
            this.Controls.Add(this.labelFeeder);
            this.Controls.Add(this.panelSides);
            this.Controls.Add(this.buttonAdvancedSettings);
            this.Controls.Add(this.panelQuality);
            this.Controls.Add(this.panelColor);
            this.Controls.Add(this.labelQuality);
            this.Controls.Add(this.labelColor);
            this.Controls.Add(this.labelSides);
            this.Controls.Add(this.labelScannerSettings);
            this.Controls.Add(this.buttonCollapse);
            this.Name = "ScanSettingsControl";
            this.panelSides.ResumeLayout(false);
            this.panelSides.PerformLayout();
            this.panelQuality.ResumeLayout(false);
            this.panelQuality.PerformLayout();
            this.panelColor.ResumeLayout(false);
            this.panelColor.PerformLayout();
            this.panelFeeder.ResumeLayout(false);
            this.panelFeeder.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

/*
 * Lets the user view and change noise-filter settings held in an ICondorAll settings object: an
 * enhancement filter choice, a line filter slider, a speckle removal slider and a fill-holes check
 * box. Initialize stores that object, and GetSettings copies its values into the controls while
 * RespondToUIChanges and SendChangesToServer are off, so loading is not treated as a user change.
 * Each user edit updates a cached field and asks the parent VRSUIForm to schedule an update. When
 * TimerExpired runs, OnSetSettings moves to the UI thread, and SetSettings writes the cached
 * values back and calls Apply. Terminate drops the settings object, after which GetSettings and
 * SetSettings skip their work.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using CONDORCENTRALLib;
using TRAPSETTINGSLib;
using eCondor_SettingID = CONDORCENTRALLib.eCondor_SettingID;

namespace VRSUI
{
	/// <summary>
	/// Summary description for Noise.
	/// </summary>
    public class Noise : DRAROVIOUserControl
    {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        private GroupBox grpEnhancementFilter;
        private ComboBox cmbEnhancementFilter;
        private GroupBox grpLineFilter;
        private Label lblNormal;
        private Label lblThick;
        private Label lblThin;
        private TrackBar LineFilterSlider;
        private GroupBox grpSpeckleRemovalFilter;
        private Label lblMedium;
        private Label lblLarge;
        private Label lblSmall;
        private System.Windows.Forms.Timer DelayedUpdateTimer;
        /// <summary>
        /// Source and sink for all settings. It is null before Initialize and after Terminate, and
        /// both GetSettings and SetSettings skip their work while it is null.
        /// </summary>
        private ICondorAll               m_CondorSettings                = null;
        /// <summary>
        /// True selects the software path, where GetSettings disables the enhancement filter group.
        /// False enables that group.
        /// </summary>
        private bool m_SoftwareDRAROVIO = true;
        /// <summary>
        /// Read from eCondor_EnhancementFiltersEnable, where only 1 means true, and written back as
        /// is by SetSettings. No control in this panel edits it.
        /// </summary>
        private bool m_EnableEnhancementFilters = false;
        /// <summary>
        /// Set by TimerExpired around a send, so an expiry that arrives while a send is running is
        /// ignored.
        /// </summary>
        private bool m_RescanInProgress = false;
        private bool m_EnableDespeckleLevel = true;
        /// <summary>
        /// Despeckle level on the slider scale (0 to 32), not the server scale. GetSettings and
        /// SetSettings convert between the two with c_DespeckleAdjustmentFactor.
        /// </summary>
        private int m_DespeckleLevel = 0;
        /// <summary>
        /// Combo box index, sent as eCondor_EnhancementFilterID. It is -1 when the stored ID is not
        /// below the item count.
        /// </summary>
        private int m_EnhancementFilterIndex = 0;
        /// <summary>
        /// Line filter slider value (1 to 9), sent as eCondor_ErosionDilation without scaling.
        /// </summary>
        private int m_ErosionDilation = 0;
        /// <summary>
        /// Gates the event handlers: while it is false, control changes made by GetSettings neither
        /// update fields nor schedule a send. Because it is an object, it also serves as the lock
        /// in its property setter.
        /// </summary>
        private VRSUIBoolean m_RespondToUIChanges = new VRSUIBoolean();
        /// <summary>
        /// Gates sending. SetSettings, TimerExpired and the combo handler all check it, and
        /// GetSettings clears it while loading.
        /// </summary>
        private VRSUIBoolean m_SendChangesToServer = new VRSUIBoolean();
        /// <summary>
        /// Ratio between the server and slider despeckle scales. Server 100 matches slider 32,
        /// since 32 × 3.125 = 100.
        /// </summary>
        private const double c_DespeckleAdjustmentFactor = 3.125;
        private VRSUIForm.eColorMode m_DetectedColor = VRSUIForm.eColorMode.eUnknown;
        private bool m_PlusFeaturesEnabled = false;
        private System.Windows.Forms.Timer ForcedUpdateTimer;
        /// <summary>
        /// Pixel margin at each end of a slider track. The MouseUp handlers use it when mapping a
        /// click's X position to a value.
        /// </summary>
        private const int c_TrackerOffset = 14;

        public delegate void SetSettingsDelegate();
        /// <summary>
        /// Created in the constructor so that OnSetSettings can pass it to Invoke and rerun itself
        /// on the control's thread.
        /// </summary>
        public SetSettingsDelegate m_SetSettingsDelegate = null;
        private TrackBar SpeckleRemovalFilterSlider;
        private CheckBox chkFillHolesEnable;

		/// <summary>
		/// Builds the designer controls and then replaces any designer combo items with four
		/// localized enhancement filter names. Their positions are the filter IDs sent to the
		/// server. It also keeps the delay timer off and creates the marshaling delegate.
		/// </summary>
		public Noise()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            cmbEnhancementFilter.Items.Clear();
            cmbEnhancementFilter.Items.Add(StringResourceManager.getString("Info.NoiseFilter.EnhancementFilterString1"));
            cmbEnhancementFilter.Items.Add(StringResourceManager.getString("Info.NoiseFilter.EnhancementFilterString2"));
            cmbEnhancementFilter.Items.Add(StringResourceManager.getString("Info.NoiseFilter.EnhancementFilterString3"));
            cmbEnhancementFilter.Items.Add(StringResourceManager.getString("Info.NoiseFilter.EnhancementFilterString4"));
            DelayedUpdateTimer.Enabled = false;
            m_SetSettingsDelegate = new SetSettingsDelegate(OnSetSettings);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container owns both timers, so disposing it releases them together
			// with the control.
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Noise));
            this.grpEnhancementFilter = new System.Windows.Forms.GroupBox();
            this.cmbEnhancementFilter = new System.Windows.Forms.ComboBox();
            this.grpLineFilter = new System.Windows.Forms.GroupBox();
            this.lblNormal = new System.Windows.Forms.Label();
            this.lblThick = new System.Windows.Forms.Label();
            this.lblThin = new System.Windows.Forms.Label();
            this.LineFilterSlider = new System.Windows.Forms.TrackBar();
            this.grpSpeckleRemovalFilter = new System.Windows.Forms.GroupBox();
            this.lblMedium = new System.Windows.Forms.Label();
            this.lblLarge = new System.Windows.Forms.Label();
            this.lblSmall = new System.Windows.Forms.Label();
            this.SpeckleRemovalFilterSlider = new System.Windows.Forms.TrackBar();
            this.DelayedUpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.ForcedUpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.chkFillHolesEnable = new System.Windows.Forms.CheckBox();
            this.grpEnhancementFilter.SuspendLayout();
            this.grpLineFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LineFilterSlider)).BeginInit();
            this.grpSpeckleRemovalFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SpeckleRemovalFilterSlider)).BeginInit();
            this.SuspendLayout();
            // 
            // grpEnhancementFilter
            // 
            this.grpEnhancementFilter.AccessibleDescription = resources.GetString("grpEnhancementFilter.AccessibleDescription");
            this.grpEnhancementFilter.AccessibleName = resources.GetString("grpEnhancementFilter.AccessibleName");
            this.grpEnhancementFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpEnhancementFilter.Anchor")));
            this.grpEnhancementFilter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpEnhancementFilter.BackgroundImage")));
            this.grpEnhancementFilter.Controls.Add(this.cmbEnhancementFilter);
            this.grpEnhancementFilter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpEnhancementFilter.Dock")));
            this.grpEnhancementFilter.Enabled = ((bool)(resources.GetObject("grpEnhancementFilter.Enabled")));
            this.grpEnhancementFilter.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpEnhancementFilter.Font = ((System.Drawing.Font)(resources.GetObject("grpEnhancementFilter.Font")));
            this.grpEnhancementFilter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpEnhancementFilter.ImeMode")));
            this.grpEnhancementFilter.Location = ((System.Drawing.Point)(resources.GetObject("grpEnhancementFilter.Location")));
            this.grpEnhancementFilter.Name = "grpEnhancementFilter";
            this.grpEnhancementFilter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpEnhancementFilter.RightToLeft")));
            this.grpEnhancementFilter.Size = ((System.Drawing.Size)(resources.GetObject("grpEnhancementFilter.Size")));
            this.grpEnhancementFilter.TabIndex = ((int)(resources.GetObject("grpEnhancementFilter.TabIndex")));
            this.grpEnhancementFilter.TabStop = false;
            this.grpEnhancementFilter.Text = resources.GetString("grpEnhancementFilter.Text");
            this.grpEnhancementFilter.Visible = ((bool)(resources.GetObject("grpEnhancementFilter.Visible")));
            // 
            // cmbEnhancementFilter
            // 
            this.cmbEnhancementFilter.AccessibleDescription = resources.GetString("cmbEnhancementFilter.AccessibleDescription");
            this.cmbEnhancementFilter.AccessibleName = resources.GetString("cmbEnhancementFilter.AccessibleName");
            this.cmbEnhancementFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmbEnhancementFilter.Anchor")));
            this.cmbEnhancementFilter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbEnhancementFilter.BackgroundImage")));
            this.cmbEnhancementFilter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmbEnhancementFilter.Dock")));
            this.cmbEnhancementFilter.Enabled = ((bool)(resources.GetObject("cmbEnhancementFilter.Enabled")));
            this.cmbEnhancementFilter.Font = ((System.Drawing.Font)(resources.GetObject("cmbEnhancementFilter.Font")));
            this.cmbEnhancementFilter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmbEnhancementFilter.ImeMode")));
            this.cmbEnhancementFilter.IntegralHeight = ((bool)(resources.GetObject("cmbEnhancementFilter.IntegralHeight")));
            this.cmbEnhancementFilter.ItemHeight = ((int)(resources.GetObject("cmbEnhancementFilter.ItemHeight")));
            this.cmbEnhancementFilter.Location = ((System.Drawing.Point)(resources.GetObject("cmbEnhancementFilter.Location")));
            this.cmbEnhancementFilter.MaxDropDownItems = ((int)(resources.GetObject("cmbEnhancementFilter.MaxDropDownItems")));
            this.cmbEnhancementFilter.MaxLength = ((int)(resources.GetObject("cmbEnhancementFilter.MaxLength")));
            this.cmbEnhancementFilter.Name = "cmbEnhancementFilter";
            this.cmbEnhancementFilter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmbEnhancementFilter.RightToLeft")));
            this.cmbEnhancementFilter.Size = ((System.Drawing.Size)(resources.GetObject("cmbEnhancementFilter.Size")));
            this.cmbEnhancementFilter.TabIndex = ((int)(resources.GetObject("cmbEnhancementFilter.TabIndex")));
            this.cmbEnhancementFilter.Text = resources.GetString("cmbEnhancementFilter.Text");
            this.cmbEnhancementFilter.Visible = ((bool)(resources.GetObject("cmbEnhancementFilter.Visible")));
            this.cmbEnhancementFilter.SelectedIndexChanged += new System.EventHandler(this.cmbEnhancementFilter_SelectedIndexChanged);
            // 
            // grpLineFilter
            // 
            this.grpLineFilter.AccessibleDescription = resources.GetString("grpLineFilter.AccessibleDescription");
            this.grpLineFilter.AccessibleName = resources.GetString("grpLineFilter.AccessibleName");
            this.grpLineFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpLineFilter.Anchor")));
            this.grpLineFilter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpLineFilter.BackgroundImage")));
            this.grpLineFilter.Controls.Add(this.lblNormal);
            this.grpLineFilter.Controls.Add(this.lblThick);
            this.grpLineFilter.Controls.Add(this.lblThin);
            this.grpLineFilter.Controls.Add(this.LineFilterSlider);
            this.grpLineFilter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpLineFilter.Dock")));
            this.grpLineFilter.Enabled = ((bool)(resources.GetObject("grpLineFilter.Enabled")));
            this.grpLineFilter.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpLineFilter.Font = ((System.Drawing.Font)(resources.GetObject("grpLineFilter.Font")));
            this.grpLineFilter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpLineFilter.ImeMode")));
            this.grpLineFilter.Location = ((System.Drawing.Point)(resources.GetObject("grpLineFilter.Location")));
            this.grpLineFilter.Name = "grpLineFilter";
            this.grpLineFilter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpLineFilter.RightToLeft")));
            this.grpLineFilter.Size = ((System.Drawing.Size)(resources.GetObject("grpLineFilter.Size")));
            this.grpLineFilter.TabIndex = ((int)(resources.GetObject("grpLineFilter.TabIndex")));
            this.grpLineFilter.TabStop = false;
            this.grpLineFilter.Text = resources.GetString("grpLineFilter.Text");
            this.grpLineFilter.Visible = ((bool)(resources.GetObject("grpLineFilter.Visible")));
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
            this.lblNormal.Visible = ((bool)(resources.GetObject("lblNormal.Visible")));
            // 
            // lblThick
            // 
            this.lblThick.AccessibleDescription = resources.GetString("lblThick.AccessibleDescription");
            this.lblThick.AccessibleName = resources.GetString("lblThick.AccessibleName");
            this.lblThick.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblThick.Anchor")));
            this.lblThick.AutoSize = ((bool)(resources.GetObject("lblThick.AutoSize")));
            this.lblThick.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblThick.Dock")));
            this.lblThick.Enabled = ((bool)(resources.GetObject("lblThick.Enabled")));
            this.lblThick.Font = ((System.Drawing.Font)(resources.GetObject("lblThick.Font")));
            this.lblThick.Image = ((System.Drawing.Image)(resources.GetObject("lblThick.Image")));
            this.lblThick.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblThick.ImageAlign")));
            this.lblThick.ImageIndex = ((int)(resources.GetObject("lblThick.ImageIndex")));
            this.lblThick.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblThick.ImeMode")));
            this.lblThick.Location = ((System.Drawing.Point)(resources.GetObject("lblThick.Location")));
            this.lblThick.Name = "lblThick";
            this.lblThick.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblThick.RightToLeft")));
            this.lblThick.Size = ((System.Drawing.Size)(resources.GetObject("lblThick.Size")));
            this.lblThick.TabIndex = ((int)(resources.GetObject("lblThick.TabIndex")));
            this.lblThick.Text = resources.GetString("lblThick.Text");
            this.lblThick.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblThick.TextAlign")));
            this.lblThick.Visible = ((bool)(resources.GetObject("lblThick.Visible")));
            // 
            // lblThin
            // 
            this.lblThin.AccessibleDescription = resources.GetString("lblThin.AccessibleDescription");
            this.lblThin.AccessibleName = resources.GetString("lblThin.AccessibleName");
            this.lblThin.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblThin.Anchor")));
            this.lblThin.AutoSize = ((bool)(resources.GetObject("lblThin.AutoSize")));
            this.lblThin.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblThin.Dock")));
            this.lblThin.Enabled = ((bool)(resources.GetObject("lblThin.Enabled")));
            this.lblThin.Font = ((System.Drawing.Font)(resources.GetObject("lblThin.Font")));
            this.lblThin.Image = ((System.Drawing.Image)(resources.GetObject("lblThin.Image")));
            this.lblThin.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblThin.ImageAlign")));
            this.lblThin.ImageIndex = ((int)(resources.GetObject("lblThin.ImageIndex")));
            this.lblThin.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblThin.ImeMode")));
            this.lblThin.Location = ((System.Drawing.Point)(resources.GetObject("lblThin.Location")));
            this.lblThin.Name = "lblThin";
            this.lblThin.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblThin.RightToLeft")));
            this.lblThin.Size = ((System.Drawing.Size)(resources.GetObject("lblThin.Size")));
            this.lblThin.TabIndex = ((int)(resources.GetObject("lblThin.TabIndex")));
            this.lblThin.Text = resources.GetString("lblThin.Text");
            this.lblThin.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblThin.TextAlign")));
            this.lblThin.Visible = ((bool)(resources.GetObject("lblThin.Visible")));
            // 
            // LineFilterSlider
            // 
            this.LineFilterSlider.AccessibleDescription = resources.GetString("LineFilterSlider.AccessibleDescription");
            this.LineFilterSlider.AccessibleName = resources.GetString("LineFilterSlider.AccessibleName");
            this.LineFilterSlider.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("LineFilterSlider.Anchor")));
            this.LineFilterSlider.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("LineFilterSlider.BackgroundImage")));
            this.LineFilterSlider.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("LineFilterSlider.Dock")));
            this.LineFilterSlider.Enabled = ((bool)(resources.GetObject("LineFilterSlider.Enabled")));
            this.LineFilterSlider.Font = ((System.Drawing.Font)(resources.GetObject("LineFilterSlider.Font")));
            this.LineFilterSlider.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("LineFilterSlider.ImeMode")));
            this.LineFilterSlider.LargeChange = 0;
            this.LineFilterSlider.Location = ((System.Drawing.Point)(resources.GetObject("LineFilterSlider.Location")));
            this.LineFilterSlider.Maximum = 9;
            this.LineFilterSlider.Minimum = 1;
            this.LineFilterSlider.Name = "LineFilterSlider";
            this.LineFilterSlider.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("LineFilterSlider.Orientation")));
            this.LineFilterSlider.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("LineFilterSlider.RightToLeft")));
            this.LineFilterSlider.Size = ((System.Drawing.Size)(resources.GetObject("LineFilterSlider.Size")));
            this.LineFilterSlider.TabIndex = ((int)(resources.GetObject("LineFilterSlider.TabIndex")));
            this.LineFilterSlider.Text = resources.GetString("LineFilterSlider.Text");
            this.LineFilterSlider.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.LineFilterSlider.Value = 1;
            this.LineFilterSlider.Visible = ((bool)(resources.GetObject("LineFilterSlider.Visible")));
            this.LineFilterSlider.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LineFilterSlider_MouseUp);
            this.LineFilterSlider.ValueChanged += new System.EventHandler(this.LineFilterSlider_ValueChanged);
            // 
            // grpSpeckleRemovalFilter
            // 
            this.grpSpeckleRemovalFilter.AccessibleDescription = resources.GetString("grpSpeckleRemovalFilter.AccessibleDescription");
            this.grpSpeckleRemovalFilter.AccessibleName = resources.GetString("grpSpeckleRemovalFilter.AccessibleName");
            this.grpSpeckleRemovalFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpSpeckleRemovalFilter.Anchor")));
            this.grpSpeckleRemovalFilter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpSpeckleRemovalFilter.BackgroundImage")));
            this.grpSpeckleRemovalFilter.Controls.Add(this.lblMedium);
            this.grpSpeckleRemovalFilter.Controls.Add(this.lblLarge);
            this.grpSpeckleRemovalFilter.Controls.Add(this.lblSmall);
            this.grpSpeckleRemovalFilter.Controls.Add(this.SpeckleRemovalFilterSlider);
            this.grpSpeckleRemovalFilter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpSpeckleRemovalFilter.Dock")));
            this.grpSpeckleRemovalFilter.Enabled = ((bool)(resources.GetObject("grpSpeckleRemovalFilter.Enabled")));
            this.grpSpeckleRemovalFilter.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSpeckleRemovalFilter.Font = ((System.Drawing.Font)(resources.GetObject("grpSpeckleRemovalFilter.Font")));
            this.grpSpeckleRemovalFilter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpSpeckleRemovalFilter.ImeMode")));
            this.grpSpeckleRemovalFilter.Location = ((System.Drawing.Point)(resources.GetObject("grpSpeckleRemovalFilter.Location")));
            this.grpSpeckleRemovalFilter.Name = "grpSpeckleRemovalFilter";
            this.grpSpeckleRemovalFilter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpSpeckleRemovalFilter.RightToLeft")));
            this.grpSpeckleRemovalFilter.Size = ((System.Drawing.Size)(resources.GetObject("grpSpeckleRemovalFilter.Size")));
            this.grpSpeckleRemovalFilter.TabIndex = ((int)(resources.GetObject("grpSpeckleRemovalFilter.TabIndex")));
            this.grpSpeckleRemovalFilter.TabStop = false;
            this.grpSpeckleRemovalFilter.Text = resources.GetString("grpSpeckleRemovalFilter.Text");
            this.grpSpeckleRemovalFilter.Visible = ((bool)(resources.GetObject("grpSpeckleRemovalFilter.Visible")));
            // 
            // lblMedium
            // 
            this.lblMedium.AccessibleDescription = resources.GetString("lblMedium.AccessibleDescription");
            this.lblMedium.AccessibleName = resources.GetString("lblMedium.AccessibleName");
            this.lblMedium.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblMedium.Anchor")));
            this.lblMedium.AutoSize = ((bool)(resources.GetObject("lblMedium.AutoSize")));
            this.lblMedium.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblMedium.Dock")));
            this.lblMedium.Enabled = ((bool)(resources.GetObject("lblMedium.Enabled")));
            this.lblMedium.Font = ((System.Drawing.Font)(resources.GetObject("lblMedium.Font")));
            this.lblMedium.Image = ((System.Drawing.Image)(resources.GetObject("lblMedium.Image")));
            this.lblMedium.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMedium.ImageAlign")));
            this.lblMedium.ImageIndex = ((int)(resources.GetObject("lblMedium.ImageIndex")));
            this.lblMedium.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblMedium.ImeMode")));
            this.lblMedium.Location = ((System.Drawing.Point)(resources.GetObject("lblMedium.Location")));
            this.lblMedium.Name = "lblMedium";
            this.lblMedium.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMedium.RightToLeft")));
            this.lblMedium.Size = ((System.Drawing.Size)(resources.GetObject("lblMedium.Size")));
            this.lblMedium.TabIndex = ((int)(resources.GetObject("lblMedium.TabIndex")));
            this.lblMedium.Text = resources.GetString("lblMedium.Text");
            this.lblMedium.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMedium.TextAlign")));
            this.lblMedium.Visible = ((bool)(resources.GetObject("lblMedium.Visible")));
            // 
            // lblLarge
            // 
            this.lblLarge.AccessibleDescription = resources.GetString("lblLarge.AccessibleDescription");
            this.lblLarge.AccessibleName = resources.GetString("lblLarge.AccessibleName");
            this.lblLarge.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblLarge.Anchor")));
            this.lblLarge.AutoSize = ((bool)(resources.GetObject("lblLarge.AutoSize")));
            this.lblLarge.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblLarge.Dock")));
            this.lblLarge.Enabled = ((bool)(resources.GetObject("lblLarge.Enabled")));
            this.lblLarge.Font = ((System.Drawing.Font)(resources.GetObject("lblLarge.Font")));
            this.lblLarge.Image = ((System.Drawing.Image)(resources.GetObject("lblLarge.Image")));
            this.lblLarge.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLarge.ImageAlign")));
            this.lblLarge.ImageIndex = ((int)(resources.GetObject("lblLarge.ImageIndex")));
            this.lblLarge.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblLarge.ImeMode")));
            this.lblLarge.Location = ((System.Drawing.Point)(resources.GetObject("lblLarge.Location")));
            this.lblLarge.Name = "lblLarge";
            this.lblLarge.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblLarge.RightToLeft")));
            this.lblLarge.Size = ((System.Drawing.Size)(resources.GetObject("lblLarge.Size")));
            this.lblLarge.TabIndex = ((int)(resources.GetObject("lblLarge.TabIndex")));
            this.lblLarge.Text = resources.GetString("lblLarge.Text");
            this.lblLarge.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLarge.TextAlign")));
            this.lblLarge.Visible = ((bool)(resources.GetObject("lblLarge.Visible")));
            // 
            // lblSmall
            // 
            this.lblSmall.AccessibleDescription = resources.GetString("lblSmall.AccessibleDescription");
            this.lblSmall.AccessibleName = resources.GetString("lblSmall.AccessibleName");
            this.lblSmall.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSmall.Anchor")));
            this.lblSmall.AutoSize = ((bool)(resources.GetObject("lblSmall.AutoSize")));
            this.lblSmall.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSmall.Dock")));
            this.lblSmall.Enabled = ((bool)(resources.GetObject("lblSmall.Enabled")));
            this.lblSmall.Font = ((System.Drawing.Font)(resources.GetObject("lblSmall.Font")));
            this.lblSmall.Image = ((System.Drawing.Image)(resources.GetObject("lblSmall.Image")));
            this.lblSmall.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSmall.ImageAlign")));
            this.lblSmall.ImageIndex = ((int)(resources.GetObject("lblSmall.ImageIndex")));
            this.lblSmall.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSmall.ImeMode")));
            this.lblSmall.Location = ((System.Drawing.Point)(resources.GetObject("lblSmall.Location")));
            this.lblSmall.Name = "lblSmall";
            this.lblSmall.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSmall.RightToLeft")));
            this.lblSmall.Size = ((System.Drawing.Size)(resources.GetObject("lblSmall.Size")));
            this.lblSmall.TabIndex = ((int)(resources.GetObject("lblSmall.TabIndex")));
            this.lblSmall.Text = resources.GetString("lblSmall.Text");
            this.lblSmall.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSmall.TextAlign")));
            this.lblSmall.Visible = ((bool)(resources.GetObject("lblSmall.Visible")));
            // 
            // SpeckleRemovalFilterSlider
            // 
            this.SpeckleRemovalFilterSlider.AccessibleDescription = resources.GetString("SpeckleRemovalFilterSlider.AccessibleDescription");
            this.SpeckleRemovalFilterSlider.AccessibleName = resources.GetString("SpeckleRemovalFilterSlider.AccessibleName");
            this.SpeckleRemovalFilterSlider.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("SpeckleRemovalFilterSlider.Anchor")));
            this.SpeckleRemovalFilterSlider.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("SpeckleRemovalFilterSlider.BackgroundImage")));
            this.SpeckleRemovalFilterSlider.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("SpeckleRemovalFilterSlider.Dock")));
            this.SpeckleRemovalFilterSlider.Enabled = ((bool)(resources.GetObject("SpeckleRemovalFilterSlider.Enabled")));
            this.SpeckleRemovalFilterSlider.Font = ((System.Drawing.Font)(resources.GetObject("SpeckleRemovalFilterSlider.Font")));
            this.SpeckleRemovalFilterSlider.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("SpeckleRemovalFilterSlider.ImeMode")));
            this.SpeckleRemovalFilterSlider.LargeChange = 0;
            this.SpeckleRemovalFilterSlider.Location = ((System.Drawing.Point)(resources.GetObject("SpeckleRemovalFilterSlider.Location")));
            this.SpeckleRemovalFilterSlider.Maximum = 32;
            this.SpeckleRemovalFilterSlider.Name = "SpeckleRemovalFilterSlider";
            this.SpeckleRemovalFilterSlider.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("SpeckleRemovalFilterSlider.Orientation")));
            this.SpeckleRemovalFilterSlider.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("SpeckleRemovalFilterSlider.RightToLeft")));
            this.SpeckleRemovalFilterSlider.Size = ((System.Drawing.Size)(resources.GetObject("SpeckleRemovalFilterSlider.Size")));
            this.SpeckleRemovalFilterSlider.TabIndex = ((int)(resources.GetObject("SpeckleRemovalFilterSlider.TabIndex")));
            this.SpeckleRemovalFilterSlider.Text = resources.GetString("SpeckleRemovalFilterSlider.Text");
            this.SpeckleRemovalFilterSlider.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.SpeckleRemovalFilterSlider.Visible = ((bool)(resources.GetObject("SpeckleRemovalFilterSlider.Visible")));
            this.SpeckleRemovalFilterSlider.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SpeckleRemovalFilterSlider_MouseUp);
            this.SpeckleRemovalFilterSlider.ValueChanged += new System.EventHandler(this.SpeckleRemovalFilterSlider_ValueChanged);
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
            // chkFillHolesEnable
            // 
            this.chkFillHolesEnable.AccessibleDescription = resources.GetString("chkFillHolesEnable.AccessibleDescription");
            this.chkFillHolesEnable.AccessibleName = resources.GetString("chkFillHolesEnable.AccessibleName");
            this.chkFillHolesEnable.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkFillHolesEnable.Anchor")));
            this.chkFillHolesEnable.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkFillHolesEnable.Appearance")));
            this.chkFillHolesEnable.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkFillHolesEnable.BackgroundImage")));
            this.chkFillHolesEnable.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkFillHolesEnable.CheckAlign")));
            this.chkFillHolesEnable.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkFillHolesEnable.Dock")));
            this.chkFillHolesEnable.Enabled = ((bool)(resources.GetObject("chkFillHolesEnable.Enabled")));
            this.chkFillHolesEnable.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkFillHolesEnable.FlatStyle")));
            this.chkFillHolesEnable.Font = ((System.Drawing.Font)(resources.GetObject("chkFillHolesEnable.Font")));
            this.chkFillHolesEnable.Image = ((System.Drawing.Image)(resources.GetObject("chkFillHolesEnable.Image")));
            this.chkFillHolesEnable.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkFillHolesEnable.ImageAlign")));
            this.chkFillHolesEnable.ImageIndex = ((int)(resources.GetObject("chkFillHolesEnable.ImageIndex")));
            this.chkFillHolesEnable.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkFillHolesEnable.ImeMode")));
            this.chkFillHolesEnable.Location = ((System.Drawing.Point)(resources.GetObject("chkFillHolesEnable.Location")));
            this.chkFillHolesEnable.Name = "chkFillHolesEnable";
            this.chkFillHolesEnable.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkFillHolesEnable.RightToLeft")));
            this.chkFillHolesEnable.Size = ((System.Drawing.Size)(resources.GetObject("chkFillHolesEnable.Size")));
            this.chkFillHolesEnable.TabIndex = ((int)(resources.GetObject("chkFillHolesEnable.TabIndex")));
            this.chkFillHolesEnable.Text = resources.GetString("chkFillHolesEnable.Text");
            this.chkFillHolesEnable.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkFillHolesEnable.TextAlign")));
            this.chkFillHolesEnable.Visible = ((bool)(resources.GetObject("chkFillHolesEnable.Visible")));
            this.chkFillHolesEnable.CheckedChanged += new System.EventHandler(this.chkFillHolesEnable_CheckedChanged);
            // 
            // Noise
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.chkFillHolesEnable);
            this.Controls.Add(this.grpLineFilter);
            this.Controls.Add(this.grpEnhancementFilter);
            this.Controls.Add(this.grpSpeckleRemovalFilter);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "Noise";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Noise_HelpRequested);
            this.grpEnhancementFilter.ResumeLayout(false);
            this.grpLineFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LineFilterSlider)).EndInit();
            this.grpSpeckleRemovalFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SpeckleRemovalFilterSlider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Write-only. GetSettings also reapplies the value to the check box at its end, so the
        /// enabled state survives a reload.
        /// </summary>
        public bool PlusFeaturesEnabled
        {
            set
            {
                m_PlusFeaturesEnabled = value;
                EventLogger.log("Noise Professional features enabled = " + m_PlusFeaturesEnabled.ToString());
                this.chkFillHolesEnable.Enabled = m_PlusFeaturesEnabled;
            }
        }

        /// <summary>
        /// Must be called before the panel can load or send settings. Both flags are set true
        /// first; GetSettings then turns them off while loading and back on in its finally block.
        /// </summary>
        public void Initialize(ICondorAll CondorSettings, bool SoftwareDRAROVIO)
        {
            try
            {
                EventLogger.log("Noise Initialize Entry");
                m_RespondToUIChanges.Value = true;
                m_SendChangesToServer.Value = true;
                m_CondorSettings = CondorSettings;
                m_SoftwareDRAROVIO = SoftwareDRAROVIO;
                GetSettings();
            }
            finally
            {
                EventLogger.log("Noise Initialize Exit");
            }
        }

        /// <summary>
        /// After this, UpdateControls and any later timer send find no settings object and do
        /// nothing beyond logging.
        /// </summary>
        public void Terminate()
        {
            try
            {
                EventLogger.log("Noise Terminate Entry");
                m_CondorSettings = null;
            }
            finally
            {
                EventLogger.log("Noise Terminate Exit");
            }
        }

        /// <summary>
        /// Returns the designed size stored in the resources, not the current size. A new
        /// ResourceManager is created on each read.
        /// </summary>
        public System.Drawing.Size MinSize
        {
            get
            {
                System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Noise));
                return (System.Drawing.Size)resources.GetObject("$this.Size");
            }
        }

        public VRSUIForm.eColorMode DetectedColor
        {
            set
            {
                m_DetectedColor = value;
            }
        }

        /// <summary>
        /// Reads each setting with GetSetting(id, 0, 0) and pushes it into the matching control.
        /// Both flags are turned off first, so the change events this raises are ignored. The
        /// finally block turns them on again even if a read throws or there is no settings object.
        /// </summary>
        private void GetSettings()
        {
            try
            {
                EventLogger.log("Noise GetSettings Entry");
                if (m_CondorSettings != null)
                {
                    RespondToUIChanges = false;
                    SendChangesToServer = false;

                    // Only the exact value 1 means enabled. When disabled, the level is forced to
                    // 0 whatever level is stored.
                    int EnableDespeckleLevel = (int)m_CondorSettings.GetSetting(eCondor_SettingID.eCondor_DespeckleEnable, 0, 0);
                    if (EnableDespeckleLevel == 1)
                    {
                        m_EnableDespeckleLevel = true;
                        m_DespeckleLevel = (int)m_CondorSettings.GetSetting(eCondor_SettingID.eCondor_DespeckleLevel, 0, 0);
                        // Scales server units to slider units, rounding half up. A stored 50 gives
                        // 50 / 3.125 = 16, plus 0.5, truncated to 16. A stored 10 gives 3.2 + 0.5
                        // = 3.7, truncated to 3.
                        m_DespeckleLevel = (int)((m_DespeckleLevel / c_DespeckleAdjustmentFactor) + 0.5);
                    }
                    else
                    {
                        m_EnableDespeckleLevel = false;
                        m_DespeckleLevel = 0;
                    }
                    // A negative stored level, for example -10, gives -3.2 + 0.5 = -2.7. That
                    // truncates to -2 and is raised to 0 here.
                    if (m_DespeckleLevel < 0)
                    {
                        m_DespeckleLevel = 0;
                    }
                    if (m_DespeckleLevel > 100)
                    {
                        m_DespeckleLevel = 100;
                    }
                    // Assigning Value raises ValueChanged, which does nothing here because
                    // RespondToUIChanges is false.
                    SpeckleRemovalFilterSlider.Value = m_DespeckleLevel;
                    EventLogger.log("Enable Despeckle Level = " + m_EnableDespeckleLevel.ToString());
                    EventLogger.log("Despeckle Level = " + m_DespeckleLevel.ToString());

                    int EnableEnhancementFilters = (int)m_CondorSettings.GetSetting(eCondor_SettingID.eCondor_EnhancementFiltersEnable, 0, 0);
                    m_EnableEnhancementFilters = (EnableEnhancementFilters == 1);
                    if ((m_EnableEnhancementFilters == false) && (m_SoftwareDRAROVIO == false))
                    {
                        cmbEnhancementFilter.Enabled = false;
                    }
                    EventLogger.log("Enable Enhancement Filters = " + m_EnableEnhancementFilters.ToString());

                    int EnhancementFilter = (int)m_CondorSettings.GetSetting(eCondor_SettingID.eCondor_EnhancementFilterID, 0, 0);
                    // IDs at or above the item count of four leave -1, and assigning -1 clears the
                    // combo selection.
                    m_EnhancementFilterIndex = -1;
                    if (EnhancementFilter < cmbEnhancementFilter.Items.Count)
                    {
                        m_EnhancementFilterIndex = EnhancementFilter;
                    }
                    cmbEnhancementFilter.SelectedIndex = m_EnhancementFilterIndex;
                    EventLogger.log("Enhancement Filter Index = " + m_EnhancementFilterIndex.ToString());

                    // Loaded without scaling, since the slider and the setting use the same units.
                    m_ErosionDilation = (int)m_CondorSettings.GetSetting(eCondor_SettingID.eCondor_ErosionDilation, 0, 0);
                    LineFilterSlider.Value = m_ErosionDilation;
                    EventLogger.log("Erosion Dilation = " + m_ErosionDilation.ToString());
                    
                    // This overrides the enable-flag check above. In software DRAROVIO the enhancement
                    // group is always disabled, and in hardware DRAROVIO it is always enabled.
                    if (m_SoftwareDRAROVIO == false)
                    {
                        cmbEnhancementFilter.Enabled = true;
                        this.grpEnhancementFilter.Enabled = true;
                        EventLogger.log("Hardware DRAROVIO -- Enhancement Filter Enabled");
                    }
                    else
                    {
                        cmbEnhancementFilter.Enabled = false;
                        this.grpEnhancementFilter.Enabled = false;
                        EventLogger.log("Software DRAROVIO -- Enhancement Filter Disabled");
                    }
                    // As with the other flags, only 1 checks the box.
                    int FillHolesEnabled = (int)m_CondorSettings.GetSetting(eCondor_SettingID.eCondor_FillHoles, 0, 0);
                    this.chkFillHolesEnable.Checked = (FillHolesEnabled == 1);
                    EventLogger.log("Fill Holes = " + this.chkFillHolesEnable.Checked.ToString());
                    this.chkFillHolesEnable.Enabled = m_PlusFeaturesEnabled;

                }
            }
            finally
            {
                RespondToUIChanges = true;
                SendChangesToServer = true;
                EventLogger.log("Noise GetSettings Exit");
            }
        }

        /// <summary>
        /// The getter reads without locking; the setter takes the flag object's monitor.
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

        /// <summary>
        /// Reloads all controls from the current settings object by rerunning GetSettings.
        /// </summary>
        public void UpdateControls()
        {
            try
            {
                EventLogger.log("Noise UpdateControls Entry");
                GetSettings();
            }
            finally
            {
                EventLogger.log("Noise UpdateControls Exit");
            }
        }

        /// <summary>
        /// Writes every cached value back with SetSetting and then calls Apply, showing the wait
        /// cursor meanwhile. Nothing is written when there is no settings object or
        /// SendChangesToServer is off.
        /// </summary>
        private void SetSettings()
        {
            Cursor OldCursor = Cursor.Current;
            bool SetBusy = false;
            try
            {
                EventLogger.log("Noise SetSettings Entry");
                if ((m_CondorSettings != null) && (m_SendChangesToServer.Value == true))
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // The form is marked changed even when the busy check below skips the write.
                    VRSUIForm.Changed = true;

                    // CVRSUI.CondorBusy works as a shared guard: if it is already set, this call
                    // writes nothing. SetBusy records whether this call took the guard, so the
                    // finally block releases only a guard it set.
                    if (!CVRSUI.CondorBusy)
                    {
                        CVRSUI.CondorBusy = true;
                        SetBusy = true;
                        object Param1 = Type.Missing;
                        EventLogger.log("Enable Enhancement Filters = " + m_EnableEnhancementFilters.ToString());
                        object Value = Utility.ConvertToObject(m_EnableEnhancementFilters);
                        m_CondorSettings.SetSetting(eCondor_SettingID.eCondor_EnhancementFiltersEnable, ref Value, 0, 0);
                        EventLogger.log("Enhancement Filter Index = " + m_EnhancementFilterIndex.ToString());
                        Param1 = Utility.ConvertToObject(m_EnhancementFilterIndex);
                        m_CondorSettings.SetSetting(eCondor_SettingID.eCondor_EnhancementFilterID, ref Param1, 0, 0);

                        // The enable flag follows the slider. Level 0 disables despeckling, and
                        // any higher level enables it.
                        if (m_DespeckleLevel > 0)
                        {
                            m_EnableDespeckleLevel = true;
                        }
                        else
                        {
                            m_EnableDespeckleLevel = false;
                        }
                        EventLogger.log("Enable Despeckle Level = " + m_EnableDespeckleLevel.ToString());
                        Value = Utility.ConvertToObject(m_EnableDespeckleLevel);
                        m_CondorSettings.SetSetting(eCondor_SettingID.eCondor_DespeckleEnable, ref Value, 0, 0);

                        // Converts slider units back to server units. Slider 32 gives 32 × 3.125 +
                        // 0.5 = 100.5, truncated to 100. Slider 3 gives 9.375 + 0.5 = 9.875,
                        // truncated to 9, so a stored 10 comes back as 9.
                        int DespeckleLevel = (int)((m_DespeckleLevel * c_DespeckleAdjustmentFactor) + 0.5);
                        EventLogger.log("Despeckle Level = " + DespeckleLevel.ToString());
                        Param1 = Utility.ConvertToObject(DespeckleLevel);
                        m_CondorSettings.SetSetting(eCondor_SettingID.eCondor_DespeckleLevel, ref Param1, 0, 0);

                        // Erosion/dilation is always sent as enabled; the slider has no off
                        // position.
                        Value = Utility.ConvertToObject(true);
                        m_CondorSettings.SetSetting(eCondor_SettingID.eCondor_ErosionDilationEnable, ref Value, 0, 0);
                        EventLogger.log("Erosion Dilation = " + m_ErosionDilation.ToString());
                        Param1 = Utility.ConvertToObject(m_ErosionDilation);
                        m_CondorSettings.SetSetting(eCondor_SettingID.eCondor_ErosionDilation, ref Param1, 0, 0);
                        EventLogger.log("Fill Holes = " + chkFillHolesEnable.Checked.ToString());
                        Value = Utility.ConvertToObject(chkFillHolesEnable.Checked);
                        m_CondorSettings.SetSetting(eCondor_SettingID.eCondor_FillHoles, ref Value, 0, 0);

                        EventLogger.log("Performing a rescan");
                        // Apply is called once, after all values have been set, and is logged as a
                        // rescan.
                        m_CondorSettings.Apply();
                        // Clearing this lets TimerExpired start another update. TimerExpired also
                        // clears it if Apply throws.
                        m_RescanInProgress = false;
                    }
                }
                else
                {
                    EventLogger.log("Noise SetSettings not executed. SendChangesToServer = " + m_SendChangesToServer.Value.ToString());
                }
            }
            finally
            {
                if (SetBusy)
                {
                    CVRSUI.CondorBusy = false;
                }
                EventLogger.log("Noise SetSettings Exit");
                Cursor.Current = OldCursor;
            }
        }
        /// <summary>
        /// Records the new index and schedules a send with the single-event delay, but only when
        /// SendChangesToServer is on.
        /// </summary>
        private void cmbEnhancementFilter_SelectedIndexChanged(object sender, System.EventArgs e)
        {

                if (m_RespondToUIChanges.Value == true)
                {

                    if (m_EnhancementFilterIndex != cmbEnhancementFilter.SelectedIndex)
                    {
                        m_EnhancementFilterIndex = cmbEnhancementFilter.SelectedIndex;
                    }
                    if (m_SendChangesToServer.Value == true)
                        StartTimer(Utility.SingleEventDelayTime);               
                }
        }

        /// <summary>
        /// Uses the multi-event delay, because a drag raises many ValueChanged events in a row.
        /// Unlike the combo handler it does not check SendChangesToServer; TimerExpired checks it
        /// before sending.
        /// </summary>
        private void LineFilterSlider_ValueChanged(object sender, System.EventArgs e)
        {
 
                if (m_RespondToUIChanges.Value == true)
                {

                    if (m_ErosionDilation != LineFilterSlider.Value)
                    {
                        m_ErosionDilation = LineFilterSlider.Value;
                    }
                    StartTimer(Utility.MultiEventDelayTime);              

                }
        }

        /// <summary>
        /// Works like the line filter handler. The cached level stays on the slider scale and is
        /// converted only in SetSettings.
        /// </summary>
        private void SpeckleRemovalFilterSlider_ValueChanged(object sender, System.EventArgs e)
        {

                if (m_RespondToUIChanges.Value == true)
                {
                    if (m_DespeckleLevel != SpeckleRemovalFilterSlider.Value)
                    {
                        m_DespeckleLevel = SpeckleRemovalFilterSlider.Value;
                    }
                    StartTimer(Utility.MultiEventDelayTime);               
                }
        }
        /// <summary>
        /// When called off the UI thread, Invoke reruns this method on the control's thread and
        /// waits for it to finish. There InvokeRequired is false, so SetSettings runs directly.
        /// </summary>
        private void OnSetSettings()
        {
            if (this.InvokeRequired && (m_SetSettingsDelegate != null))
            {
                this.Invoke(m_SetSettingsDelegate);
            }
            else
            {
                SetSettings();
            }
        }

        /// <summary>
        /// Locks on DelayedUpdateTimer and asks the parent VRSUIForm to schedule the update for
        /// this panel. Errors, such as having no parent form or a parent of another type, are
        /// logged and not rethrown.
        /// </summary>
        private void StartTimer(int DelayTime)
        {
            try
            {
                Monitor.Enter(DelayedUpdateTimer);
                ((VRSUIForm)this.ParentForm).StartUpdateDelayTimer(DelayTime, this);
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
        /// Disables the panel's own DelayedUpdateTimer under the same monitor that StartTimer uses.
        /// </summary>
        private void StopTimer()
        {
            try
            {
                Monitor.Enter(DelayedUpdateTimer);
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
        /// Runs on DelayedUpdateTimer.Tick and is public so other code can call it. If a send is
        /// already running, the call is dropped. Otherwise it stops the timer and, when
        /// SendChangesToServer is on, runs one send with m_RescanInProgress set; the flag is
        /// cleared in finally even if SetSettings throws.
        /// </summary>
        public void TimerExpired(object sender, System.EventArgs e)
        {
            if (m_RescanInProgress == false)
            {
                StopTimer();
                if (this.SendChangesToServer == true)
                {
                    m_RescanInProgress = true;
                    try
                    {
                        OnSetSettings();
                    }
                    finally
                    {
                        m_RescanInProgress = false;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the value from where the mouse was released rather than from the track's stepping.
        /// A release within 14 pixels of either end snaps to Minimum or Maximum; in between, the
        /// position is scaled linearly and rounded. Example: width 200 and X 100 give 1 + (int)(86
        /// × 8 / 172 + 0.5) = 1 + 4 = 5. The new Value raises ValueChanged, which schedules the
        /// send.
        /// </summary>
        private void LineFilterSlider_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int CurrentPos = e.X;
            if (CurrentPos < c_TrackerOffset)
            {
                LineFilterSlider.Value = LineFilterSlider.Minimum;
            }
            else if (CurrentPos >= LineFilterSlider.Width - c_TrackerOffset)
            {
                LineFilterSlider.Value = LineFilterSlider.Maximum;
            }
            else
            {
                LineFilterSlider.Value = LineFilterSlider.Minimum + (int)(((double)(CurrentPos - c_TrackerOffset) * (double)(LineFilterSlider.Maximum - LineFilterSlider.Minimum) / (double)(LineFilterSlider.Width - (2 * c_TrackerOffset))) + 0.5);
            }
        }

        /// <summary>
        /// Same mapping for the 0 to 32 range. Width 200 and X 100 give 0 + (int)(86 × 32 / 172 +
        /// 0.5) = 16. X 190 is at or past 186, so it gives 32.
        /// </summary>
        private void SpeckleRemovalFilterSlider_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int CurrentPos = e.X;
            if (CurrentPos < c_TrackerOffset)
            {
                SpeckleRemovalFilterSlider.Value = SpeckleRemovalFilterSlider.Minimum;
            }
            else if (CurrentPos >= SpeckleRemovalFilterSlider.Width - c_TrackerOffset)
            {
                SpeckleRemovalFilterSlider.Value = SpeckleRemovalFilterSlider.Maximum;
            }
            else
            {
                SpeckleRemovalFilterSlider.Value = SpeckleRemovalFilterSlider.Minimum +
                        (int)(((double)(CurrentPos - c_TrackerOffset) * (double)(SpeckleRemovalFilterSlider.Maximum - SpeckleRemovalFilterSlider.Minimum) / (double)(SpeckleRemovalFilterSlider.Width - (2 * c_TrackerOffset))) + 0.5);
            }
        }


        /// <summary>
        /// Setting Handled stops the help request from being passed on to parent controls.
        /// </summary>
        public void Noise_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            DRAROVIOHelp.ShowHelp(this, "Connectivity_Use/Noise_Panel.htm");
            hlpevent.Handled = true;
        }

        /// <summary>
        /// No field is cached, because SetSettings reads the check state directly from the box. The
        /// send is scheduled with the single-event delay.
        /// </summary>
        private void chkFillHolesEnable_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_RespondToUIChanges.Value == true)
            {
                StartTimer(Utility.SingleEventDelayTime);
            }
        }
    }
}

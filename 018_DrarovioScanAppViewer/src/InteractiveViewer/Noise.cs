/*
 * Edits the noise settings of a scan: the speckle removal level, the line weight and the
 * fill-holes flag, with the enhancement filter list kept empty and disabled. Initialize stores a
 * SettingsInterface, and GetSettings copies its values into fields, their _Saved twins and the
 * controls. When the user edits a control, a handler updates the matching field and asks the
 * parent viewer to start a delay timer. When TimerExpired runs, OnSetSettings moves to the UI
 * thread and SetSettings writes the fields back and calls ProcessImage. If processing does not
 * complete, the _Saved values are written back instead.
 */
namespace Drarovio.ScanApp.Viewer.InteractiveViewer
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using Drarovio.ScanApp.Library;
    using Drarovio.ScanApp.Utility;

    public class Noise : DRAROVIOUserControl
    {
        /// <summary>
        /// Ratio between the stored Despec value and the 0–32 slider position. For example, a
        /// stored 50 reads as (int)(50 / 3.125 + 0.5) = 16, and slider 16 writes back (int)(16 *
        /// 3.125 + 0.5) = 50.
        /// </summary>
        private const double c_DespeckleAdjustmentFactor = 3.125;
        /// <summary>
        /// Width in pixels at each end of a track bar that the MouseUp handlers treat as the end of
        /// the scale. The 28 in their formulas is twice this value.
        /// </summary>
        private const int c_TrackerOffset = 14;
        private IContainer components;
        /// <summary>
        /// Each setting field has a _Saved twin that GetSettings fills from the settings source.
        /// RestoreSettings copies the twins back when processing does not complete.
        /// </summary>
        private bool m_EnableDespeckleLevel = true;
        private bool m_EnableDespeckleLevel_Saved = true;
        private bool m_EnableEnhancementFilters;
        private bool m_EnableEnhancementFilters_Saved;
        private bool m_FillHolesEnable;
        private bool m_FillHolesEnable_Saved;
        /// <summary>
        /// Gates the control event handlers. GetSettings clears it while it sets control values, so
        /// those assignments do not schedule a write.
        /// </summary>
        private VRSUIBoolean m_RespondToUIChanges = new VRSUIBoolean(); 
        /// <summary>
        /// Gates writing. SetSettings and TimerExpired check it, and so does the combo box handler
        /// before it schedules a write.
        /// </summary>
        private VRSUIBoolean m_SendChangesToServer = new VRSUIBoolean(); 
        private int m_DespeckleLevel;
        private int m_DespeckleLevel_Saved;
        private int m_EnhancementFilterIndex;
        private int m_EnhancementFilterIndex_Saved;
        private int m_lineWeight;
        private int m_lineWeightSaved;
        private InteractiveViewer.eColorMode m_DetectedColor;                                         
        private InteractiveViewer.eColorMode m_DetectedColor_Saved;
        private CheckBox chkFillHolesEnable;
        /// <summary>
        /// Bound to OnSetSettings in the constructor. OnSetSettings passes it to Invoke so that it
        /// can run again on the UI thread.
        /// </summary>
        public SetSettingsDelegate m_SetSettingsDelegate;
        private SettingsInterface m_Settings;
        private InteractiveViewer m_Parent;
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
        /// <summary>
        /// Its Tick runs TimerExpired after 300 ms. In this class it is only disabled, and
        /// StartTimer and StopTimer also use it as their lock object.
        /// </summary>
        private System.Windows.Forms.Timer DelayedUpdateTimer;
        private System.Windows.Forms.Timer ForcedUpdateTimer;
        private TrackBar SpeckleRemovalFilterSlider;

        public delegate void SetSettingsDelegate();            

        /// <summary>
        /// Clears the combo box items that the designer put there, so the enhancement filter list
        /// starts empty.
        /// </summary>
        public Noise()
        {
            this.InitializeComponent();
            this.cmbEnhancementFilter.Items.Clear();
            DelayedUpdateTimer.Enabled = false;

            m_SetSettingsDelegate = new SetSettingsDelegate(OnSetSettings);
        }

        /// <summary>
        /// The designer container owns both timers, so disposing it releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from the resource file. The line slider runs 1–9 and starts at 5, and
        /// the speckle slider runs 0–32; GetSettings clamps to the same ranges.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Noise));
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
			this.grpEnhancementFilter.Controls.Add(this.cmbEnhancementFilter);
			resources.ApplyResources(this.grpEnhancementFilter, "grpEnhancementFilter");
			this.grpEnhancementFilter.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpEnhancementFilter.Name = "grpEnhancementFilter";
			this.grpEnhancementFilter.TabStop = false;
			// 
			// cmbEnhancementFilter
			// 
			resources.ApplyResources(this.cmbEnhancementFilter, "cmbEnhancementFilter");
			this.cmbEnhancementFilter.Name = "cmbEnhancementFilter";
			this.cmbEnhancementFilter.SelectedIndexChanged += new System.EventHandler(this.cmbEnhancementFilter_SelectedIndexChanged);
			// 
			// grpLineFilter
			// 
			this.grpLineFilter.Controls.Add(this.lblNormal);
			this.grpLineFilter.Controls.Add(this.lblThick);
			this.grpLineFilter.Controls.Add(this.lblThin);
			this.grpLineFilter.Controls.Add(this.LineFilterSlider);
			this.grpLineFilter.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.grpLineFilter, "grpLineFilter");
			this.grpLineFilter.Name = "grpLineFilter";
			this.grpLineFilter.TabStop = false;
			// 
			// lblNormal
			// 
			resources.ApplyResources(this.lblNormal, "lblNormal");
			this.lblNormal.Name = "lblNormal";
			// 
			// lblThick
			// 
			resources.ApplyResources(this.lblThick, "lblThick");
			this.lblThick.Name = "lblThick";
			// 
			// lblThin
			// 
			resources.ApplyResources(this.lblThin, "lblThin");
			this.lblThin.Name = "lblThin";
			// 
			// LineFilterSlider
			// 
			resources.ApplyResources(this.LineFilterSlider, "LineFilterSlider");
			this.LineFilterSlider.LargeChange = 0;
			this.LineFilterSlider.Maximum = 9;
			this.LineFilterSlider.Minimum = 1;
			this.LineFilterSlider.Name = "LineFilterSlider";
			this.LineFilterSlider.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.LineFilterSlider.Value = 5;
			this.LineFilterSlider.ValueChanged += new System.EventHandler(this.LineFilterSlider_ValueChanged);
			this.LineFilterSlider.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LineFilterSlider_MouseUp);
			// 
			// grpSpeckleRemovalFilter
			// 
			this.grpSpeckleRemovalFilter.Controls.Add(this.lblMedium);
			this.grpSpeckleRemovalFilter.Controls.Add(this.lblLarge);
			this.grpSpeckleRemovalFilter.Controls.Add(this.lblSmall);
			this.grpSpeckleRemovalFilter.Controls.Add(this.SpeckleRemovalFilterSlider);
			this.grpSpeckleRemovalFilter.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.grpSpeckleRemovalFilter, "grpSpeckleRemovalFilter");
			this.grpSpeckleRemovalFilter.Name = "grpSpeckleRemovalFilter";
			this.grpSpeckleRemovalFilter.TabStop = false;
			// 
			// lblMedium
			// 
			resources.ApplyResources(this.lblMedium, "lblMedium");
			this.lblMedium.Name = "lblMedium";
			// 
			// lblLarge
			// 
			resources.ApplyResources(this.lblLarge, "lblLarge");
			this.lblLarge.Name = "lblLarge";
			// 
			// lblSmall
			// 
			resources.ApplyResources(this.lblSmall, "lblSmall");
			this.lblSmall.Name = "lblSmall";
			// 
			// SpeckleRemovalFilterSlider
			// 
			resources.ApplyResources(this.SpeckleRemovalFilterSlider, "SpeckleRemovalFilterSlider");
			this.SpeckleRemovalFilterSlider.LargeChange = 0;
			this.SpeckleRemovalFilterSlider.Maximum = 32;
			this.SpeckleRemovalFilterSlider.Name = "SpeckleRemovalFilterSlider";
			this.SpeckleRemovalFilterSlider.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.SpeckleRemovalFilterSlider.ValueChanged += new System.EventHandler(this.SpeckleRemovalFilterSlider_ValueChanged);
			this.SpeckleRemovalFilterSlider.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SpeckleRemovalFilterSlider_MouseUp);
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
			resources.ApplyResources(this.chkFillHolesEnable, "chkFillHolesEnable");
			this.chkFillHolesEnable.Name = "chkFillHolesEnable";
			this.chkFillHolesEnable.CheckedChanged += new System.EventHandler(this.chkFillHolesEnable_CheckedChanged);
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.chkFillHolesEnable);
			this.Controls.Add(this.grpLineFilter);
			this.Controls.Add(this.grpEnhancementFilter);
			this.Controls.Add(this.grpSpeckleRemovalFilter);
			this.Name = "Noise";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Noise_HelpRequested);
			this.grpEnhancementFilter.ResumeLayout(false);
			this.grpLineFilter.ResumeLayout(false);
			this.grpLineFilter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.LineFilterSlider)).EndInit();
			this.grpSpeckleRemovalFilter.ResumeLayout(false);
			this.grpSpeckleRemovalFilter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.SpeckleRemovalFilterSlider)).EndInit();
			this.ResumeLayout(false);

        }

        /// <summary>
        /// Both flags are set before loading. GetSettings turns them off while it works and back on
        /// in its finally block. Until this runs, m_Settings is null, so SetSettings writes
        /// nothing.
        /// </summary>
        public void Initialize(SettingsInterface SettingsIF)
        {
            try {
                EventLogger.log("Noise Initialize Entry");
                m_RespondToUIChanges.Value = true;                                  
                m_SendChangesToServer.Value = true;                    
                m_Settings = SettingsIF;
                GetSettings();
            }
            finally {
                EventLogger.log("Noise Initialize Exit");
            }
        }                                  

        /// <summary>
        /// With m_Settings null, SetSettings and RestoreSettings do nothing and GetSettings skips
        /// loading.
        /// </summary>
        public void Terminate()
        {
            try
            {
                EventLogger.log("Noise Terminate Entry");
                m_Settings = null;
            }
            finally
            {
                EventLogger.log("Noise Terminate Exit");
            }
        }

        /// <summary>
        /// Reads the designed size from the "$this.Size" resource each time it is accessed.
        /// </summary>
        public Size MinSize
        {
            get
            {
                System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Noise));
                return ((Size)(resources.GetObject("$this.Size")));
            }
        }

        /// <summary>
        /// Write-only. RestoreSettings resets the field from m_DetectedColor_Saved, and
        /// SetNoiseSettings does not send it.
        /// </summary>
        public InteractiveViewer.eColorMode DetectedColor
        {
            set
            {
                m_DetectedColor = value;
            }
        }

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

        /// <summary>
        /// Both flags are off while values are pushed into the controls, so the resulting
        /// ValueChanged events are ignored. The finally block turns both back on even when
        /// m_Settings is null or a read throws.
        /// </summary>
        private void GetSettings() 
        {
            try {                                                                   
                EventLogger.log("Noise GetSettings Entry");
                if (m_Settings != null)
                {
                    RespondToUIChanges = false;
                    SendChangesToServer = false;

                    // Get/set the Despeckle level
                    int DespecEnable = (int)m_Settings.GetSetting("DespecEnable");
                    // Only a DespecEnable of exactly 1 loads and scales Despec. Any other value
                    // forces level 0.
                    if (DespecEnable == 1)
                    {
                        m_EnableDespeckleLevel = true;
                        m_DespeckleLevel = (int)m_Settings.GetSetting("Despec");
                        // Rounds half up from the stored scale to the slider scale. For example,
                        // 10 / 3.125 = 3.2, plus 0.5 is 3.7, which becomes 3.
                        m_DespeckleLevel = (int)(m_DespeckleLevel / c_DespeckleAdjustmentFactor + 0.5);
                    }
                    else
                    {
                        m_EnableDespeckleLevel = false;
                        m_DespeckleLevel = 0;
                    }

                    // Clamps to the slider range 0–32 before assigning TrackBar.Value, which
                    // throws on out-of-range values. For example, a stored 110 gives 35, which is
                    // clamped to 32.
                    if (m_DespeckleLevel < 0)
                    {
                        m_DespeckleLevel = 0;
                    }
                    if (m_DespeckleLevel > 32)
                    {
                        m_DespeckleLevel = 32;
                    }

                    this.SpeckleRemovalFilterSlider.Value = m_DespeckleLevel;
                    m_DespeckleLevel_Saved = m_DespeckleLevel;
                    m_EnableDespeckleLevel_Saved = m_EnableDespeckleLevel;

                    EventLogger.log("Enable Despeckle Level = " + m_EnableDespeckleLevel.ToString());
                    EventLogger.log("Despeckle Level = " + m_DespeckleLevel.ToString());

                    // Enhancement Filters
                    cmbEnhancementFilter.Enabled = false;                                      
                    EventLogger.log("Enable Enhancement Filters = " + m_EnableEnhancementFilters.ToString());

                    // The index is fixed at -1 (no selection) whatever is stored. Because
                    // RespondToUIChanges is off here, setting SelectedIndex schedules no write.
                    m_EnhancementFilterIndex = -1;
                    m_EnhancementFilterIndex_Saved = -1;
                    this.cmbEnhancementFilter.SelectedIndex = m_EnhancementFilterIndex;

                    EventLogger.log("Enhancement Filter Index = " + m_EnhancementFilterIndex.ToString());

                    // Line Weight (Thickness)
                    m_lineWeight = (int)m_Settings.GetSetting("LineWeight"); 
                    // Clamps to the line slider range 1–9, so 0 or a negative value becomes 1.
                    if (m_lineWeight <= 0)
                    {
                        m_lineWeight = 1;
                    }
                    else if (m_lineWeight > 9)
                    {
                        m_lineWeight = 9;
                    }

                    m_lineWeightSaved = m_lineWeight;
                    this.LineFilterSlider.Value = m_lineWeight;    
                    EventLogger.log("Line Weight = " + m_lineWeight.ToString());

                    // Enhancement Filters
                    cmbEnhancementFilter.Enabled = false;
                    // Disables the whole enhancement group, not just the combo box.
                    grpEnhancementFilter.Enabled = false;
                    EventLogger.log("Software DRAROVIO -- Enhancement Filter Disabled");

                    int FillHolesEnable = (int)m_Settings.GetSetting("FillHolesEnable");
                    // Only exactly 1 counts as enabled.
                    m_FillHolesEnable = FillHolesEnable == 1 ? true : false;
                    m_FillHolesEnable_Saved = m_FillHolesEnable;
                    chkFillHolesEnable.Checked = m_FillHolesEnable;

                    EventLogger.log("Fill Holes = " + chkFillHolesEnable.Checked.ToString());
                }
            }
            finally {
                RespondToUIChanges = true;
                SendChangesToServer = true;
                EventLogger.log("Noise GetSettings Exit");
            }
        }

        /// <summary>
        /// The setter locks on the VRSUIBoolean instance. The getter, and the handlers that read
        /// .Value directly, take no lock.
        /// </summary>
        public bool RespondToUIChanges                                              
        {
            get { return m_RespondToUIChanges.Value; }
            set 
            { 
                Monitor.Enter(m_RespondToUIChanges);
                m_RespondToUIChanges.Value = value; 
                Monitor.Exit(m_RespondToUIChanges);
            }
        }

        public bool SendChangesToServer                                             
        {
            get { return m_SendChangesToServer.Value; }
            set 
            { 
                Monitor.Enter(m_SendChangesToServer);
                m_SendChangesToServer.Value = value;     
                Monitor.Exit(m_SendChangesToServer);
            }
        }

        /// <summary>
        /// Reloads from the settings source, which overwrites any edit still waiting on the delay
        /// timer.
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
        /// Sets the wait cursor and marks the viewer changed. Values are written only if the source
        /// is not Busy; otherwise this call drops the write, and the fields keep the edited values.
        /// Busy is cleared in finally only when this call set it, and the cursor is restored in
        /// every case.
        /// </summary>
        private void SetSettings()
        {
            Cursor TempCursor = Cursor.Current;
            bool SetBusy = false;
            try
            {
                EventLogger.log("Noise SetSettings Entry");
                if (m_Settings != null && m_SendChangesToServer.Value)
                {                                            
                    Cursor.Current = Cursors.WaitCursor;    
                    InteractiveViewer.Changed = true;
                    if (m_Settings.Busy == false)
                    {
                        m_Settings.Busy = true;
                        SetBusy = true;
                        SetNoiseSettings();
                        EventLogger.log("Performing a rescan");
                        m_Settings.ProcessImage();
                        // Checked again after ProcessImage, because the field may have been
                        // cleared by then.
                        if (m_Settings != null)
                        {
                            // Rolls back to the last loaded values when processing did not
                            // complete.
                            if (m_Settings.ProcessCompleted == false)
                            {
                                RestoreSettings();
                            }
                        }
                    }
                }
                else
                {
                    EventLogger.log("Noise SetSettings not executed. SendChangesToServer = " + m_SendChangesToServer.Value);
                }
            }
            finally
            {
                if (SetBusy && m_Settings != null)
                {
                    m_Settings.Busy = false;
                }
                EventLogger.log("Noise SetSettings Exit");
                Cursor.Current = TempCursor;
            }
        }

        /// <summary>
        /// Uses the single-event delay. This is the only handler that also checks
        /// SendChangesToServer before scheduling.
        /// </summary>
        private void cmbEnhancementFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_RespondToUIChanges.Value)
            {
                if (m_EnhancementFilterIndex != this.cmbEnhancementFilter.SelectedIndex)
                {
                    m_EnhancementFilterIndex = this.cmbEnhancementFilter.SelectedIndex;
                }
                if (m_SendChangesToServer.Value)
                {
                    StartTimer(Utility.SingleEventDelayTime);
                }
            }
        }

        /// <summary>
        /// One drag raises ValueChanged many times. The slider handlers pass
        /// Utility.MultiEventDelayTime, not the single-event delay used by the combo box and check
        /// box.
        /// </summary>
        private void LineFilterSlider_ValueChanged(object sender, System.EventArgs e)
        {
            if (m_RespondToUIChanges.Value)
            {
                if (m_lineWeight != LineFilterSlider.Value)
                {
                    m_lineWeight = LineFilterSlider.Value;
                }
                StartTimer(Utility.MultiEventDelayTime);
            }
        }

        /// <summary>
        /// Same pattern as the line slider, on the 0–32 scale that SetNoiseSettings converts back.
        /// </summary>
        private void SpeckleRemovalFilterSlider_ValueChanged(object sender, System.EventArgs e)
        {
            if (m_RespondToUIChanges.Value)
            {
                if (m_DespeckleLevel != SpeckleRemovalFilterSlider.Value)
                {
                    m_DespeckleLevel = SpeckleRemovalFilterSlider.Value;
                }
                StartTimer(Utility.MultiEventDelayTime);
            }
        }

        /// <summary>
        /// Called off the UI thread, it Invokes itself and waits. On the UI thread InvokeRequired
        /// is false, so SetSettings runs there. A null delegate falls through to a direct call.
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
        /// Writes the restored values back through SetNoiseSettings and asks the parent to refresh.
        /// It does not call ProcessImage again, and it does not move the sliders or the check box.
        /// </summary>
        private void RestoreSettings()
        {
            if (m_Settings != null)
            {
                m_DespeckleLevel = m_DespeckleLevel_Saved;
                m_DetectedColor = m_DetectedColor_Saved;
                m_EnableDespeckleLevel = m_EnableDespeckleLevel_Saved;
                m_EnableEnhancementFilters = m_EnableEnhancementFilters_Saved;
                m_EnhancementFilterIndex = m_EnhancementFilterIndex_Saved;
                m_lineWeight = m_lineWeightSaved;
                m_FillHolesEnable = m_FillHolesEnable_Saved;
                SetNoiseSettings();
                if (m_Parent != null)
                {
                    m_Parent.UpdateInteractiveViewer();
                }
            }
        }

        /// <summary>
        /// Needs a non-null m_Settings; both callers check it first. Four settings are written.
        /// DespecEnable is derived from the level, so a slider at 0 disables speckle removal.
        /// </summary>
        private void SetNoiseSettings()
        {
            Object NoiseValue = Type.Missing;

            EventLogger.log("Enable Enhancement Filters = " + m_EnableEnhancementFilters.ToString());
            EventLogger.log("Enhancement Filter Index = " + m_EnhancementFilterIndex.ToString());

            if (m_DespeckleLevel > 0)
            {
                m_EnableDespeckleLevel = true;
            }
            else
            {
                m_EnableDespeckleLevel = false;
            }

            EventLogger.log("Enable Despeckle Level = " + m_EnableDespeckleLevel.ToString());
            NoiseValue = Utility.ConvertToObject(m_EnableDespeckleLevel);
            m_Settings.SetSetting("DespecEnable", ref NoiseValue);

            // Scales back to the stored range. For example, 16 gives 50.5, which becomes 50, and
            // 32 gives 100.5, which becomes 100.
            double ConvertedValue = (m_DespeckleLevel * c_DespeckleAdjustmentFactor + 0.5);
            int DespeckleLevel = (int)ConvertedValue;

            EventLogger.log("Despeckle Level = " + DespeckleLevel.ToString());
            NoiseValue = Utility.ConvertToObject(DespeckleLevel);
            m_Settings.SetSetting("Despec", ref NoiseValue);

            EventLogger.log("Line Weight = " + m_lineWeight.ToString());
            NoiseValue = Utility.ConvertToObject(m_lineWeight);
            m_Settings.SetSetting("LineWeight", ref NoiseValue);

            EventLogger.log("Fill Holes = " + m_FillHolesEnable.ToString());
            NoiseValue = Utility.ConvertToObject(m_FillHolesEnable);
            m_Settings.SetSetting("FillHolesEnable", ref NoiseValue);
        }

        /// <summary>
        /// Scheduling is left to the parent's StartUpdateDelayTimer, which is passed this control;
        /// with no parent, nothing is scheduled. Exceptions are logged and not rethrown.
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
        /// Disables the local timer under the same lock that StartTimer uses.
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
        /// Stops the timer first, so it fires once per schedule. It writes only while
        /// SendChangesToServer is on.
        /// </summary>
        public void TimerExpired(object sender, System.EventArgs e)
        {
            StopTimer();
            if (SendChangesToServer)
            {
                OnSetSettings();
            }
        }

        /// <summary>
        /// Moves the slider to the value under the click point. The last c_TrackerOffset pixels at
        /// each end snap to Minimum or Maximum. For example, with width 200 and x = 100, the value
        /// is 1 + (int)(86 * 8 / 172 + 0.5) = 5. A changed value raises ValueChanged, which
        /// schedules the write.
        /// </summary>
        private void LineFilterSlider_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int x = e.X;
            if (x < c_TrackerOffset)
            {
                LineFilterSlider.Value = LineFilterSlider.Minimum;
            }
            else
            {
                if (x >= LineFilterSlider.Width - c_TrackerOffset)
                {
                    LineFilterSlider.Value = LineFilterSlider.Maximum;
                }
                else
                {
                    LineFilterSlider.Value = LineFilterSlider.Minimum +
                        (int)(((double)(x - c_TrackerOffset) * (double)(LineFilterSlider.Maximum - LineFilterSlider.Minimum) /
                        (LineFilterSlider.Width - 28)) + 0.5);
                }
            }
        }

        /// <summary>
        /// Same mapping on the 0–32 scale. For example, with width 200 and x = 57, the value is 0 +
        /// (int)(43 * 32 / 172 + 0.5) = 8.
        /// </summary>
        private void SpeckleRemovalFilterSlider_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int x = e.X;
            if (x < c_TrackerOffset)
            {
                SpeckleRemovalFilterSlider.Value = SpeckleRemovalFilterSlider.Minimum;
            }
            else
            {
                if (x >= SpeckleRemovalFilterSlider.Width - c_TrackerOffset)
                {
                    SpeckleRemovalFilterSlider.Value = SpeckleRemovalFilterSlider.Maximum;
                }
                else
                {
                    SpeckleRemovalFilterSlider.Value = SpeckleRemovalFilterSlider.Minimum +
                        (int)(((double)(x - c_TrackerOffset) * (double)(SpeckleRemovalFilterSlider.Maximum - SpeckleRemovalFilterSlider.Minimum) /
                        (SpeckleRemovalFilterSlider.Width - 28)) + 0.5);
                }
            }
        }

        /// <summary>
        /// Marks the event handled so it is not passed on to parent controls.
        /// </summary>
        public void Noise_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
			DRAROVIOHelp.ShowHelp(this, "Connectivity_Use/Noise_Panel.htm");
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Uses the single-event delay. Unlike the combo box handler, it does not check
        /// SendChangesToServer here; TimerExpired checks it later.
        /// </summary>
        private void chkFillHolesEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (m_RespondToUIChanges.Value)
            {
                m_FillHolesEnable = chkFillHolesEnable.Checked;
                StartTimer(Utility.SingleEventDelayTime);
            }
        }
    }
}

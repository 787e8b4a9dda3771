/*
 * Provides a WinForms control for choosing a rotation angle in degrees, with three inputs:
 * clicking or dragging on a dial picture box, a fine slider worth up to one degree either way, and
 * a numeric counter. The dial and the slider both write their result into the counter. The
 * counter's ValueChanged handler then wraps the value into 0..360, stores it in m_Angle, redraws
 * the dial and raises the static SkewAngleEvent, which every instance shares. The Angle setter and
 * the slider handler switch off the m_RespondToUIChanges and m_RaiseEvent flags around their own
 * writes so the handlers they trigger do not undo or re-report those writes.
 */
#region Using Directives
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Drarovio.Shared.DataTypes;
using System.Drawing.Drawing2D;
using Drarovio.ScanApp.Utility;
using Drarovio.ScanApp.Library;


#endregion

namespace Drarovio.ScanApp.Viewer.InteractiveViewer
{
    /// <summary>
    /// Shows a dial and lets the user set the skew angle.
    /// </summary>
    public class SkewAngle : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Carries the angle in degrees that is sent with SkewAngleEvent.
        /// </summary>
        public class SkewAngleEventArgs : EventArgs
        {		
            protected double m_Angle;

            public SkewAngleEventArgs(double angle)
            {
                m_Angle = angle;
            }

            public double Angle
            {
                get { return m_Angle; }
            }
        }
    
        // define an event handler delegate
        public delegate void SkewAngleEventHandler(object sender, SkewAngleEventArgs args);

        // define an event
        public static event SkewAngleEventHandler SkewAngleEvent;
        private System.Windows.Forms.PictureBox SkewAngleGraph;
        private const double initialAngle = 0.0;
        private double m_Angle;
        /// <summary>
        /// When false, the counter and slider handlers skip their work and DrawDial draws nothing,
        /// so code can set controls without feedback loops.
        /// </summary>
        bool m_RespondToUIChanges = true;
        /// <summary>
        /// Area around the left-button press point, sized by SystemInformation.DragSize; moving
        /// outside it turns the press into a drag. Empty means no press is pending.
        /// </summary>
        private Rectangle m_SkewAngleGraphDragRectangle = Rectangle.Empty;
        private bool m_DragInProgress;
        private System.Windows.Forms.Label lblPlusOne;
        private System.Windows.Forms.Label lblMinusOne;
        private System.Windows.Forms.TrackBar FineAngleSlider;
        private System.Windows.Forms.GroupBox FineAngleAdjustment;
        /// <summary>
        /// Slider offset in degrees (slider value / 100, so -1.0..1.0), used to find how far the
        /// slider moved since its last change.
        /// </summary>
        private double m_FineAngle = 0;
        private System.Windows.Forms.NumericUpDown AngleCounter;
        private System.Windows.Forms.Label lblAngle;
        /// <summary>
        /// Pixel margin at each end of the slider track that FineAngleSlider_MouseUp treats as
        /// outside the usable range.
        /// </summary>
        private const int c_TrackerOffset = 14;
        /// <summary>
        /// Lets the Angle setter suppress SkewAngleEvent while it updates the controls.
        /// </summary>
        private bool m_RaiseEvent = true;
        /// <summary>
        /// True only while FineAngleSlider_ValueChanged runs, so the counter handler knows not to
        /// reset the slider that caused the change.
        /// </summary>
        private bool m_FineAngleSliderChanged;

        private System.Windows.Forms.Timer SkewAngleGraph_TooltipDelayTimer;
        private System.Windows.Forms.Timer SkewAngleGraph_TooltipDisplayTimer;
        private System.Windows.Forms.ToolTip SkewAngleGraph_Tooltip;
        private System.ComponentModel.IContainer components;

        public SkewAngle()
        {
            m_Angle = initialAngle;
            InitializeComponent();
            // Puts the initial angle into the counter so the display matches m_Angle from the
            // start.
            AngleCounter.Value = (decimal) m_Angle;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SkewAngle));
            this.SkewAngleGraph = new System.Windows.Forms.PictureBox();
            this.FineAngleAdjustment = new System.Windows.Forms.GroupBox();
            this.lblPlusOne = new System.Windows.Forms.Label();
            this.lblMinusOne = new System.Windows.Forms.Label();
            this.FineAngleSlider = new System.Windows.Forms.TrackBar();
            this.AngleCounter = new System.Windows.Forms.NumericUpDown();
            this.lblAngle = new System.Windows.Forms.Label();
            this.SkewAngleGraph_Tooltip = new System.Windows.Forms.ToolTip(this.components);
            this.SkewAngleGraph_TooltipDelayTimer = new System.Windows.Forms.Timer(this.components);
            this.SkewAngleGraph_TooltipDisplayTimer = new System.Windows.Forms.Timer(this.components);
            this.FineAngleAdjustment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FineAngleSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AngleCounter)).BeginInit();
            this.SuspendLayout();
            // 
            // SkewAngleGraph
            // 
            this.SkewAngleGraph.AccessibleDescription = resources.GetString("SkewAngleGraph.AccessibleDescription");
            this.SkewAngleGraph.AccessibleName = resources.GetString("SkewAngleGraph.AccessibleName");
            this.SkewAngleGraph.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("SkewAngleGraph.Anchor")));
            this.SkewAngleGraph.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("SkewAngleGraph.BackgroundImage")));
            this.SkewAngleGraph.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("SkewAngleGraph.Dock")));
            this.SkewAngleGraph.Enabled = ((bool)(resources.GetObject("SkewAngleGraph.Enabled")));
            this.SkewAngleGraph.Font = ((System.Drawing.Font)(resources.GetObject("SkewAngleGraph.Font")));
            this.SkewAngleGraph.Image = ((System.Drawing.Image)(resources.GetObject("SkewAngleGraph.Image")));
            this.SkewAngleGraph.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("SkewAngleGraph.ImeMode")));
            this.SkewAngleGraph.Location = ((System.Drawing.Point)(resources.GetObject("SkewAngleGraph.Location")));
            this.SkewAngleGraph.Name = "SkewAngleGraph";
            this.SkewAngleGraph.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("SkewAngleGraph.RightToLeft")));
            this.SkewAngleGraph.Size = ((System.Drawing.Size)(resources.GetObject("SkewAngleGraph.Size")));
            this.SkewAngleGraph.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("SkewAngleGraph.SizeMode")));
            this.SkewAngleGraph.TabIndex = ((int)(resources.GetObject("SkewAngleGraph.TabIndex")));
            this.SkewAngleGraph.TabStop = false;
            this.SkewAngleGraph.Text = resources.GetString("SkewAngleGraph.Text");
            this.SkewAngleGraph_Tooltip.SetToolTip(this.SkewAngleGraph, resources.GetString("SkewAngleGraph.ToolTip"));
            this.SkewAngleGraph.Visible = ((bool)(resources.GetObject("SkewAngleGraph.Visible")));
            this.SkewAngleGraph.Paint += new System.Windows.Forms.PaintEventHandler(this.SkewAngleGraph_Paint);
            this.SkewAngleGraph.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SkewAngleGraph_MouseUp);
            this.SkewAngleGraph.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SkewAngleGraph_MouseMove);
            this.SkewAngleGraph.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SkewAngleGraph_MouseDown);
            CursorReset();
            // 
            // FineAngleAdjustment
            // 
            this.FineAngleAdjustment.AccessibleDescription = resources.GetString("FineAngleAdjustment.AccessibleDescription");
            this.FineAngleAdjustment.AccessibleName = resources.GetString("FineAngleAdjustment.AccessibleName");
            this.FineAngleAdjustment.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("FineAngleAdjustment.Anchor")));
            this.FineAngleAdjustment.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("FineAngleAdjustment.BackgroundImage")));
            this.FineAngleAdjustment.Controls.Add(this.lblPlusOne);
            this.FineAngleAdjustment.Controls.Add(this.lblMinusOne);
            this.FineAngleAdjustment.Controls.Add(this.FineAngleSlider);
            this.FineAngleAdjustment.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("FineAngleAdjustment.Dock")));
            this.FineAngleAdjustment.Enabled = ((bool)(resources.GetObject("FineAngleAdjustment.Enabled")));
            this.FineAngleAdjustment.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.FineAngleAdjustment.Font = ((System.Drawing.Font)(resources.GetObject("FineAngleAdjustment.Font")));
            this.FineAngleAdjustment.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("FineAngleAdjustment.ImeMode")));
            this.FineAngleAdjustment.Location = ((System.Drawing.Point)(resources.GetObject("FineAngleAdjustment.Location")));
            this.FineAngleAdjustment.Name = "FineAngleAdjustment";
            this.FineAngleAdjustment.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("FineAngleAdjustment.RightToLeft")));
            this.FineAngleAdjustment.Size = ((System.Drawing.Size)(resources.GetObject("FineAngleAdjustment.Size")));
            this.FineAngleAdjustment.TabIndex = ((int)(resources.GetObject("FineAngleAdjustment.TabIndex")));
            this.FineAngleAdjustment.TabStop = false;
            this.FineAngleAdjustment.Text = resources.GetString("FineAngleAdjustment.Text");
            this.SkewAngleGraph_Tooltip.SetToolTip(this.FineAngleAdjustment, resources.GetString("FineAngleAdjustment.ToolTip"));
            this.FineAngleAdjustment.Visible = ((bool)(resources.GetObject("FineAngleAdjustment.Visible")));
            // 
            // lblPlusOne
            // 
            this.lblPlusOne.AccessibleDescription = resources.GetString("lblPlusOne.AccessibleDescription");
            this.lblPlusOne.AccessibleName = resources.GetString("lblPlusOne.AccessibleName");
            this.lblPlusOne.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPlusOne.Anchor")));
            this.lblPlusOne.AutoSize = ((bool)(resources.GetObject("lblPlusOne.AutoSize")));
            this.lblPlusOne.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPlusOne.Dock")));
            this.lblPlusOne.Enabled = ((bool)(resources.GetObject("lblPlusOne.Enabled")));
            this.lblPlusOne.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblPlusOne.Font = ((System.Drawing.Font)(resources.GetObject("lblPlusOne.Font")));
            this.lblPlusOne.Image = ((System.Drawing.Image)(resources.GetObject("lblPlusOne.Image")));
            this.lblPlusOne.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPlusOne.ImageAlign")));
            this.lblPlusOne.ImageIndex = ((int)(resources.GetObject("lblPlusOne.ImageIndex")));
            this.lblPlusOne.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPlusOne.ImeMode")));
            this.lblPlusOne.Location = ((System.Drawing.Point)(resources.GetObject("lblPlusOne.Location")));
            this.lblPlusOne.Name = "lblPlusOne";
            this.lblPlusOne.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPlusOne.RightToLeft")));
            this.lblPlusOne.Size = ((System.Drawing.Size)(resources.GetObject("lblPlusOne.Size")));
            this.lblPlusOne.TabIndex = ((int)(resources.GetObject("lblPlusOne.TabIndex")));
            this.lblPlusOne.Text = resources.GetString("lblPlusOne.Text");
            this.lblPlusOne.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPlusOne.TextAlign")));
            this.SkewAngleGraph_Tooltip.SetToolTip(this.lblPlusOne, resources.GetString("lblPlusOne.ToolTip"));
            this.lblPlusOne.Visible = ((bool)(resources.GetObject("lblPlusOne.Visible")));
            // 
            // lblMinusOne
            // 
            this.lblMinusOne.AccessibleDescription = resources.GetString("lblMinusOne.AccessibleDescription");
            this.lblMinusOne.AccessibleName = resources.GetString("lblMinusOne.AccessibleName");
            this.lblMinusOne.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblMinusOne.Anchor")));
            this.lblMinusOne.AutoSize = ((bool)(resources.GetObject("lblMinusOne.AutoSize")));
            this.lblMinusOne.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblMinusOne.Dock")));
            this.lblMinusOne.Enabled = ((bool)(resources.GetObject("lblMinusOne.Enabled")));
            this.lblMinusOne.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMinusOne.Font = ((System.Drawing.Font)(resources.GetObject("lblMinusOne.Font")));
            this.lblMinusOne.Image = ((System.Drawing.Image)(resources.GetObject("lblMinusOne.Image")));
            this.lblMinusOne.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMinusOne.ImageAlign")));
            this.lblMinusOne.ImageIndex = ((int)(resources.GetObject("lblMinusOne.ImageIndex")));
            this.lblMinusOne.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblMinusOne.ImeMode")));
            this.lblMinusOne.Location = ((System.Drawing.Point)(resources.GetObject("lblMinusOne.Location")));
            this.lblMinusOne.Name = "lblMinusOne";
            this.lblMinusOne.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMinusOne.RightToLeft")));
            this.lblMinusOne.Size = ((System.Drawing.Size)(resources.GetObject("lblMinusOne.Size")));
            this.lblMinusOne.TabIndex = ((int)(resources.GetObject("lblMinusOne.TabIndex")));
            this.lblMinusOne.Text = resources.GetString("lblMinusOne.Text");
            this.lblMinusOne.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMinusOne.TextAlign")));
            this.SkewAngleGraph_Tooltip.SetToolTip(this.lblMinusOne, resources.GetString("lblMinusOne.ToolTip"));
            this.lblMinusOne.Visible = ((bool)(resources.GetObject("lblMinusOne.Visible")));
            // 
            // FineAngleSlider
            // 
            this.FineAngleSlider.AccessibleDescription = resources.GetString("FineAngleSlider.AccessibleDescription");
            this.FineAngleSlider.AccessibleName = resources.GetString("FineAngleSlider.AccessibleName");
            this.FineAngleSlider.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("FineAngleSlider.Anchor")));
            this.FineAngleSlider.AutoSize = false;
            this.FineAngleSlider.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("FineAngleSlider.BackgroundImage")));
            this.FineAngleSlider.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("FineAngleSlider.Dock")));
            this.FineAngleSlider.Enabled = ((bool)(resources.GetObject("FineAngleSlider.Enabled")));
            this.FineAngleSlider.Font = ((System.Drawing.Font)(resources.GetObject("FineAngleSlider.Font")));
            this.FineAngleSlider.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("FineAngleSlider.ImeMode")));
            this.FineAngleSlider.LargeChange = 0;
            this.FineAngleSlider.Location = ((System.Drawing.Point)(resources.GetObject("FineAngleSlider.Location")));
            this.FineAngleSlider.Maximum = 100;
            this.FineAngleSlider.Minimum = -100;
            this.FineAngleSlider.Name = "FineAngleSlider";
            this.FineAngleSlider.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("FineAngleSlider.Orientation")));
            this.FineAngleSlider.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("FineAngleSlider.RightToLeft")));
            this.FineAngleSlider.Size = ((System.Drawing.Size)(resources.GetObject("FineAngleSlider.Size")));
            this.FineAngleSlider.TabIndex = ((int)(resources.GetObject("FineAngleSlider.TabIndex")));
            this.FineAngleSlider.Text = resources.GetString("FineAngleSlider.Text");
            this.FineAngleSlider.TickFrequency = 5;
            this.FineAngleSlider.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.SkewAngleGraph_Tooltip.SetToolTip(this.FineAngleSlider, resources.GetString("FineAngleSlider.ToolTip"));
            this.FineAngleSlider.Visible = ((bool)(resources.GetObject("FineAngleSlider.Visible")));
            this.FineAngleSlider.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FineAngleSlider_MouseUp);
            this.FineAngleSlider.ValueChanged += new System.EventHandler(this.FineAngleSlider_ValueChanged);
            // 
            // AngleCounter
            // 
            this.AngleCounter.AccessibleDescription = resources.GetString("AngleCounter.AccessibleDescription");
            this.AngleCounter.AccessibleName = resources.GetString("AngleCounter.AccessibleName");
            this.AngleCounter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("AngleCounter.Anchor")));
            this.AngleCounter.DecimalPlaces = 2;
            this.AngleCounter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("AngleCounter.Dock")));
            this.AngleCounter.Enabled = ((bool)(resources.GetObject("AngleCounter.Enabled")));
            this.AngleCounter.Font = ((System.Drawing.Font)(resources.GetObject("AngleCounter.Font")));
            this.AngleCounter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("AngleCounter.ImeMode")));
            this.AngleCounter.Location = ((System.Drawing.Point)(resources.GetObject("AngleCounter.Location")));
            this.AngleCounter.Maximum = new System.Decimal(new int[] {
            720,
            0,
            0,
            0});
            this.AngleCounter.Minimum = new System.Decimal(new int[] {
            720,
            0,
            0,
            -2147483648});
            this.AngleCounter.Name = "AngleCounter";
            this.AngleCounter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("AngleCounter.RightToLeft")));
            this.AngleCounter.Size = ((System.Drawing.Size)(resources.GetObject("AngleCounter.Size")));
            this.AngleCounter.TabIndex = ((int)(resources.GetObject("AngleCounter.TabIndex")));
            this.AngleCounter.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("AngleCounter.TextAlign")));
            this.AngleCounter.ThousandsSeparator = ((bool)(resources.GetObject("AngleCounter.ThousandsSeparator")));
            this.SkewAngleGraph_Tooltip.SetToolTip(this.AngleCounter, resources.GetString("AngleCounter.ToolTip"));
            this.AngleCounter.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("AngleCounter.UpDownAlign")));
            this.AngleCounter.Visible = ((bool)(resources.GetObject("AngleCounter.Visible")));
            this.AngleCounter.LostFocus += new System.EventHandler(this.AngleCounter_ValueChanged);
            this.AngleCounter.ValueChanged += new System.EventHandler(this.AngleCounter_ValueChanged);
            this.AngleCounter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AngleCounter_KeyPress);
            // 
            // lblAngle
            // 
            this.lblAngle.AccessibleDescription = resources.GetString("lblAngle.AccessibleDescription");
            this.lblAngle.AccessibleName = resources.GetString("lblAngle.AccessibleName");
            this.lblAngle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblAngle.Anchor")));
            this.lblAngle.AutoSize = ((bool)(resources.GetObject("lblAngle.AutoSize")));
            this.lblAngle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblAngle.Dock")));
            this.lblAngle.Enabled = ((bool)(resources.GetObject("lblAngle.Enabled")));
            this.lblAngle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblAngle.Font = ((System.Drawing.Font)(resources.GetObject("lblAngle.Font")));
            this.lblAngle.Image = ((System.Drawing.Image)(resources.GetObject("lblAngle.Image")));
            this.lblAngle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAngle.ImageAlign")));
            this.lblAngle.ImageIndex = ((int)(resources.GetObject("lblAngle.ImageIndex")));
            this.lblAngle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblAngle.ImeMode")));
            this.lblAngle.Location = ((System.Drawing.Point)(resources.GetObject("lblAngle.Location")));
            this.lblAngle.Name = "lblAngle";
            this.lblAngle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblAngle.RightToLeft")));
            this.lblAngle.Size = ((System.Drawing.Size)(resources.GetObject("lblAngle.Size")));
            this.lblAngle.TabIndex = ((int)(resources.GetObject("lblAngle.TabIndex")));
            this.lblAngle.Text = resources.GetString("lblAngle.Text");
            this.lblAngle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAngle.TextAlign")));
            this.SkewAngleGraph_Tooltip.SetToolTip(this.lblAngle, resources.GetString("lblAngle.ToolTip"));
            this.lblAngle.Visible = ((bool)(resources.GetObject("lblAngle.Visible")));
            // 
            // SkewAngleGraph_TooltipDelayTimer
            // 
            this.SkewAngleGraph_TooltipDelayTimer.Interval = 500;
            this.SkewAngleGraph_TooltipDelayTimer.Tick += new System.EventHandler(this.SkewAngleGraph_OnTooltipDelayTimer);
            // 
            // SkewAngleGraph_TooltipDisplayTimer
            // 
            this.SkewAngleGraph_TooltipDisplayTimer.Interval = 5000;
            this.SkewAngleGraph_TooltipDisplayTimer.Tick += new System.EventHandler(this.SkewAngleGraph_OnTooltipDisplayTimer);
            // 
            // SkewAngle
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.FineAngleAdjustment);
            this.Controls.Add(this.SkewAngleGraph);
            this.Controls.Add(this.AngleCounter);
            this.Controls.Add(this.lblAngle);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "SkewAngle";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.SkewAngleGraph_Tooltip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.FineAngleAdjustment.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FineAngleSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AngleCounter)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Sets the angle from code without raising SkewAngleEvent. The value is reduced by whole
        /// turns while keeping its sign, so 370 becomes 10 and -390 becomes -30. Writing a negative
        /// value to the counter makes the counter's own handler show it as 330, but m_Angle stays
        /// -30 because responses are off at that point.
        /// </summary>
        public double Angle{get{return m_Angle;}set{m_RespondToUIChanges = false;
                        m_RaiseEvent = false;
                        m_Angle = value;
                        if(m_Angle > 0.0)
                        {
                            while(m_Angle >= 360.0)
                                m_Angle -= 360.0;
                        }
                        else 
                            if(m_Angle < 0.0)
                        {
                            while(m_Angle <= -360.0)
                                m_Angle += 360.0;
                        }
                        // Clears the fine slider so the new angle starts from a zero offset;
                        // responses are off, so the slider handler does not shift the counter.
                        FineAngleSlider.Value = 0;
                        m_FineAngle = 0;
                        AngleCounter.Value = (decimal) m_Angle;
                        m_RespondToUIChanges = true;
                        // Called after responses are switched back on, because DrawDial does
                        // nothing while they are off.
                        DrawDial(null);
                        m_RaiseEvent = true;
                    }
}

        public void Initialize()
        {
            try
            {
                EventLogger.log("SkewAngle Initialize Entry");
                m_RespondToUIChanges = true;
                m_DragInProgress = false;
                m_RaiseEvent = true;
                m_FineAngleSliderChanged = false;
                m_SkewAngleGraphDragRectangle = Rectangle.Empty;
                // Goes through the Angle setter, so the slider, counter and dial are all reset
                // without raising the event.
                Angle = 0.0;
            }
            finally
            {
                EventLogger.log("SkewAngle Initialize Exit");
            }
        }

        /// <summary>
        /// Draws axes, a filled centre square and a red needle for m_Angle. It uses the given
        /// Graphics from a paint event, or creates one on the picture box when gfx is null and
        /// disposes only that one.
        /// </summary>
        public void DrawDial(System.Drawing.Graphics gfx)
        {
            Graphics g = null;
            try
            {
                EventLogger.log("SkewAngle DrawDial Entry");
                if(m_RespondToUIChanges)
                {
                    g = gfx;
                    if (gfx == null)
                    {
                        g = SkewAngleGraph.CreateGraphics();
                    }
                    g.Clear(SkewAngleGraph.BackColor);
                    Pen blackPen = new Pen(System.Drawing.Color.Black, 1.0f);
                    // Draw Horizontal Line.
                    g.DrawLine(blackPen, 0, SkewAngleGraph.Height / 2, SkewAngleGraph.Width, SkewAngleGraph.Height / 2);
                    // Draw Vertical Line.
                    g.DrawLine(blackPen, SkewAngleGraph.Width / 2, 0, SkewAngleGraph.Width / 2, SkewAngleGraph.Height);
                    // Draw Red Pie.
                    Pen redPen = new Pen(System.Drawing.Color.Red, 3.0f);
                    g.DrawRectangle(blackPen, (SkewAngleGraph.Width) / 2 - 5, (SkewAngleGraph.Height) / 2 - 5, 10, 10);
                    SolidBrush blackBrush = new SolidBrush( System.Drawing.Color.Black );
                    g.FillRectangle( blackBrush, (SkewAngleGraph.Width) / 2 - 5, (SkewAngleGraph.Height) / 2 - 5, 10, 10 );

                    // The needle length is half the box height, so it reaches the top and bottom
                    // edges.
                    int dialRadius = (int) ((float)SkewAngleGraph.Height / 2);
                    double dialAngle = m_Angle;
                    EventLogger.log("SkewAngle DrawDial Angle is " + dialAngle);
                    double angleInRadians = dialAngle * Math.PI / 180;
                    // Zero degrees points straight up and angles grow clockwise: x uses sin and y
                    // subtracts cos because screen y grows downward. At 90 the needle points
                    // right, at 180 down.
                    int arrowX = (SkewAngleGraph.Width) / 2 + (int) (dialRadius * Math.Sin(angleInRadians));
                    int arrowY = (SkewAngleGraph.Height) / 2 - (int) (dialRadius * Math.Cos(angleInRadians));
                    g.DrawLine(redPen, (SkewAngleGraph.Width) / 2, (SkewAngleGraph.Height) / 2, arrowX, arrowY);
                }
            }
            finally
            {
                if(gfx == null && g != null)
                {
                    g.Dispose();
                }
                EventLogger.log("SkewAngle DrawDial Exit");
            }
        }

        public void CursorReset()
        {
            SkewAngleGraph.Cursor = Cursors.SizeAll;
        }

        public void CursorSet(Cursor NewCursor)
        {
            SkewAngleGraph.Cursor = NewCursor;
        }

        private void SkewAngleGraph_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            DrawDial(e.Graphics);
        }

        private void SkewAngleGraph_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            SkewAngleGraph_Tooltip.SetToolTip(SkewAngleGraph, null);
            // A left click with no drag sets the angle at the click point. The end of a drag with
            // any button sets the final angle and clears the drag flag.
            if (!m_DragInProgress &&
                e.Button == MouseButtons.Left)
            {
                TranslateMousePosition(e);
            }
            else 
                if(m_DragInProgress)
            {
                m_DragInProgress = false;
                TranslateMousePosition(e);
            }
            CursorReset();
        }

        private void SkewAngleGraph_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            SkewAngleGraph_Tooltip.SetToolTip(SkewAngleGraph, null);
            switch (e.Button)
            {
                case MouseButtons.Left:

                    // Clear the starting point for the gesture.
                    m_SkewAngleGraphDragRectangle = Rectangle.Empty;

                    // Calculate starting point.
                    Size dragSize = SystemInformation.DragSize;
                    // Centres the drag-threshold rectangle on the press point.
                    m_SkewAngleGraphDragRectangle = new Rectangle(new Point(e.X - (dragSize.Width / 2),
                        e.Y - (dragSize.Height / 2)), dragSize);
                    CursorSet(Cursors.Default);
                    break;
            }
        }
        private void SkewAngleGraph_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Left)
            {
                // Only the first move outside the threshold rectangle starts the drag. After that
                // every move with the left button down rotates the needle.
                if((m_SkewAngleGraphDragRectangle != Rectangle.Empty) && 
                    !m_SkewAngleGraphDragRectangle.Contains(e.X,e.Y))
                {
                    m_SkewAngleGraphDragRectangle = Rectangle.Empty;
                    m_DragInProgress = true;
                }
                if(m_DragInProgress)
                {
                    TranslateMousePosition(e);
                }
            }
            else if(e.Button == MouseButtons.None 
                && Cursor.Current != Cursors.WaitCursor)
            {
                // Hovering with no button pressed starts the 500 ms delay before the hover tooltip
                // appears.
                SkewAngleGraph_TooltipDelayTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Converts a mouse point to a whole-degree angle, measured clockwise from straight up
        /// around the box centre. Y is flipped so up is positive, and Atan2(x, y) gives the angle
        /// from the vertical. Example: a point directly right of centre gives x&gt;0, y=0, which is
        /// 90. A point directly left gives -90, which becomes 270.
        /// </summary>
        private void TranslateMousePosition(MouseEventArgs e)
        {
            try
            {
                EventLogger.log("SkewAngle TranslateMousPosition Entry");
                int xCoordinate = e.X;
                int yCoordinate = e.Y;
                xCoordinate = xCoordinate - SkewAngleGraph.Width / 2;
                yCoordinate = SkewAngleGraph.Height / 2 - yCoordinate;
                // The cast truncates toward zero, so dial input is always a whole degree.
                int angle = (int) (Math.Atan2(xCoordinate, yCoordinate) * 180 / Math.PI);
                if (angle < 0)
                {
                    angle += 360;
                }
                EventLogger.log("SkewAngle Angle set to "+ angle);
                // Resets the slider with responses off so its handler does not add an offset to
                // the counter.
                m_RespondToUIChanges = false;
                FineAngleSlider.Value = 0;
                m_FineAngle = 0;
                m_RespondToUIChanges = true;
                // The counter's ValueChanged handler does the storing, redrawing and event
                // raising.
                AngleCounter.Value = angle;
                /*
                 *  We should return focus to the picture box after a user clicks
                 *  the numericupdown. This allows for quicker clicking without the 
                 *  user having to take his hand off the 'set angle' button of the
                 *  numericupdown.
                 */ 
                SkewAngleGraph.Focus();
            }
            finally
            {
                EventLogger.log("SkewAngle TranslateMousePosition Exit");
            }
        }

        /// <summary>
        /// Applies only the slider's movement since its last change to the counter. Example:
        /// m_FineAngle is 0.25 and the slider moves to 40, so change is 15 and the counter rises by
        /// 0.15. Results that cross 0 or 360 wrap, so 359.90 + 0.20 becomes 0.10.
        /// </summary>
        private void FineAngleSlider_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                if(m_RespondToUIChanges)
                {
                    m_FineAngleSliderChanged = true;
                    int change = FineAngleSlider.Value - (int) Math.Round(m_FineAngle * 100);
                    m_FineAngle = FineAngleSlider.Value / 100.0;
                    double newAngle = (double) AngleCounter.Value;
                    newAngle += change / 100.0;
                    if(newAngle < 0)
                    {
                        newAngle += 360;
                    }
                    else 
                        if(newAngle >= 360)
                    {
                        newAngle -= 360;
                    }
                    AngleCounter.Value = (decimal)newAngle;
                }
            }
            finally
            {
                // Cleared in finally so a failed update cannot leave the counter handler ignoring
                // slider resets.
                m_FineAngleSliderChanged = false;
            }
        }
        /// <summary>
        /// Also handles LostFocus and Enter. Setting the counter value inside this handler calls it
        /// again, and that inner call finishes the work. Example: 700 becomes 340, the inner call
        /// stores 340 and raises the event, then the outer call finds m_Angle equal to the counter
        /// and stops.
        /// </summary>
        private void AngleCounter_ValueChanged(object sender, System.EventArgs e)
        {
            /// Reset the angle.
            if (AngleCounter.Value >= 360)
            {
                AngleCounter.Value = AngleCounter.Value - 360;
            }
            else
                if (AngleCounter.Value < 0)
            {
                AngleCounter.Value = AngleCounter.Value + 360;
            }
            /// Redraw the angle.
            if (m_Angle != (double) AngleCounter.Value && m_RespondToUIChanges)
            {
                m_Angle = (double) AngleCounter.Value;
                // A change that came from the dial or the keyboard clears the fine slider. A
                // change that came from the slider leaves it in place.
                if(!m_FineAngleSliderChanged)
                {
                    m_FineAngle = 0;
                    FineAngleSlider.Value = 0;
                }
                // Focus is saved before the redraw and restored after it if the counter had it.
                bool HadFocus = AngleCounter.Focused;
                DrawDial(null);
                if (HadFocus)
                    AngleCounter.Focus();
                /// Raise the event.
                if (SkewAngleEvent != null && m_RaiseEvent == true)
                {
                    EventLogger.log("Skew angle graph:: Raising event");
                    SkewAngleEventArgs skewAngleEventArgs = new SkewAngleEventArgs(m_Angle); 
                    SkewAngleEvent(this, skewAngleEventArgs);
                }
            }
        }

        /// <summary>
        /// Maps the release point linearly onto -100..100, leaving c_TrackerOffset pixels at each
        /// end. Example: a width of 228 leaves 200 usable pixels, and x = 114 gives -100 +
        /// (int)(100 + 0.5) = 0. Points inside a margin snap to the slider's limit.
        /// </summary>
        private void FineAngleSlider_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int mouseX = e.X;
            if( mouseX < c_TrackerOffset)
            {
                FineAngleSlider.Value = FineAngleSlider.Minimum;
                return;
            }
            else
            if( mouseX >= (FineAngleSlider.Width - c_TrackerOffset))
            {
                FineAngleSlider.Value = FineAngleSlider.Maximum;
                return;
            }

            FineAngleSlider.Value = FineAngleSlider.Minimum + (int) ((double)(mouseX - c_TrackerOffset) * (FineAngleSlider.Maximum - FineAngleSlider.Minimum) / (FineAngleSlider.Width - ( 2 * c_TrackerOffset)) + 0.5);  
        }

        /// <summary>
        /// When the hover delay ends, shows the tooltip and starts the 5000 ms timer that clears
        /// it.
        /// </summary>
        private void SkewAngleGraph_OnTooltipDelayTimer(object sender, EventArgs e)
        {
            this.SkewAngleGraph_TooltipDelayTimer.Enabled = false;
            this.DisplaySkewAngleGraph_Tooltip();
            this.SkewAngleGraph_TooltipDisplayTimer.Enabled = true;
        }
        private void SkewAngleGraph_OnTooltipDisplayTimer(object sender, EventArgs e)
        {
            this.SkewAngleGraph_TooltipDisplayTimer.Enabled = false;
            this.SkewAngleGraph_Tooltip.SetToolTip(this.SkewAngleGraph, null);
        }
        private void DisplaySkewAngleGraph_Tooltip()
        {
            this.SkewAngleGraph_Tooltip.SetToolTip(this.SkewAngleGraph, "Click or drag the red bar to rotate image");
        }
 
        /// <summary>
        /// Handle Char Key Press in control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AngleCounter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Called with false on every key press in the counter. If the handling throws, it
                // is called with true and the exception is rethrown.
                Utility.EnableAcceptButton(false);

                // Enter commits the typed value at once by running the value-changed logic
                // directly.
                if (e.KeyChar == '\r')// for [Enter]
                {
                    AngleCounter_ValueChanged(sender, e);
                }
            }
            catch (Exception ex)
            {
                Utility.EnableAcceptButton(true);
                throw ex;
            }
        }


    }
}

/*
 * A WinForms user control for choosing an angle in degrees by clicking or dragging on a dial
 * picture box, typing into a numeric counter, or nudging with a fine slider that spans plus or
 * minus one degree in hundredths. Every path ends in AngleCounter_ValueChanged, which wraps the
 * value into 0 to 360, stores it in m_Angle, redraws the dial and raises the static
 * SkewAngleEvent. The flags m_RespondToUIChanges, m_RaiseEvent and m_FineAngleSliderChanged are
 * set around programmatic updates so that the handlers those updates trigger skip redrawing,
 * raising the event or resetting the slider. Two timers control the dial tooltip: one delays
 * showing it and the other hides it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace VRSUI
{
	public partial class SkewAngle : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Carries m_Angle as it stood when SkewAngleEvent was raised.
		/// </summary>
		public class SkewAngleEventArgs: EventArgs 
		{
			public SkewAngleEventArgs(double angle)
			{
				m_Angle = angle;
			}

			public double Angle 
			{
				get { return m_Angle; }
			}

			protected double m_Angle = 0.0;
		}

		public delegate void SkewAngleEventHandler(object sender, SkewAngleEventArgs args);
		/// <summary>
		/// Static, so one subscriber list is shared by every SkewAngle instance, and the raising
		/// control arrives as sender.
		/// </summary>
		static public event SkewAngleEventHandler SkewAngleEvent;

		const double initialAngle = 0;
		/// <summary>
		/// Pixel margin at each end of FineAngleSlider that FineAngleSlider_MouseUp treats as the
		/// end of the track.
		/// </summary>
		const int c_TrackerOffset = 14;
		
		private System.Windows.Forms.PictureBox SkewAngleGraph;
		private System.Windows.Forms.Label lblPlusOne;
		private System.Windows.Forms.Label lblMinusOne;
		private System.Windows.Forms.TrackBar FineAngleSlider;
		private System.Windows.Forms.GroupBox FineAngleAdjustment;
		private System.Windows.Forms.NumericUpDown AngleCounter;
		private System.Windows.Forms.Label lblAngle;
		private System.Windows.Forms.Timer SkewAngleGraph_TooltipDelayTimer;
		private System.Windows.Forms.Timer SkewAngleGraph_TooltipDisplayTimer;
		private System.Windows.Forms.ToolTip SkewAngleGraph_Tooltip;

		private double m_Angle = initialAngle;
		/// <summary>
		/// Slider offset in degrees (Value / 100), kept so the next slider change can be turned
		/// into a delta.
		/// </summary>
		private double m_FineAngle = 0;
		private bool m_DragInProgress = false;
		/// <summary>
		/// While false, DrawDial and the slider handler do nothing and the counter handler does not
		/// update m_Angle.
		/// </summary>
		private bool m_RespondToUIChanges = true;
		/// <summary>
		/// Cleared by the Angle setter so that programmatic sets do not announce SkewAngleEvent.
		/// </summary>
		private bool m_RaiseEvent = true;
		private bool m_FineAngleSliderChanged = false;
		/// <summary>
		/// While non-empty, MouseMove starts a drag once the pointer leaves this rectangle.
		/// </summary>
		private System.Drawing.Rectangle m_SkewAngleGraphDragRectangle = Rectangle.Empty;
		
		#region Window forms component declaration

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#endregion

		#region Constructors & Destructor
		public SkewAngle()
		{
			m_Angle = initialAngle;
			InitializeComponent();
			// Must follow InitializeComponent, because AngleCounter is created there.
			AngleCounter.Value = (decimal) m_Angle;
		}

		#region Dispose Code
	

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#endregion
		
		#region Window forms designer class definitions

		/// <summary>
		/// Both ValueChanged and LostFocus on AngleCounter are routed to one handler, and
		/// CursorReset is called as soon as SkewAngleGraph is configured.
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
			this.SkewAngleGraph.AccessibleDescription = ((string)(resources.GetObject("SkewAngleGraph.AccessibleDescription")));
			this.SkewAngleGraph.AccessibleName = ((string)(resources.GetObject("SkewAngleGraph.AccessibleName")));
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
			this.FineAngleAdjustment.AccessibleDescription = ((string)(resources.GetObject("FineAngleAdjustment.AccessibleDescription")));
			this.FineAngleAdjustment.AccessibleName = ((string)(resources.GetObject("FineAngleAdjustment.AccessibleName")));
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
			this.lblPlusOne.AccessibleDescription = ((string)(resources.GetObject("lblPlusOne.AccessibleDescription")));
			this.lblPlusOne.AccessibleName = ((string)(resources.GetObject("lblPlusOne.AccessibleName")));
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
			this.lblMinusOne.AccessibleDescription = ((string)(resources.GetObject("lblMinusOne.AccessibleDescription")));
			this.lblMinusOne.AccessibleName = ((string)(resources.GetObject("lblMinusOne.AccessibleName")));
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
			this.FineAngleSlider.AccessibleDescription = ((string)(resources.GetObject("FineAngleSlider.AccessibleDescription")));
			this.FineAngleSlider.AccessibleName = ((string)(resources.GetObject("FineAngleSlider.AccessibleName")));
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
			this.AngleCounter.AccessibleDescription = ((string)(resources.GetObject("AngleCounter.AccessibleDescription")));
			this.AngleCounter.AccessibleName = ((string)(resources.GetObject("AngleCounter.AccessibleName")));
			this.AngleCounter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("AngleCounter.Anchor")));
			this.AngleCounter.DecimalPlaces = 2;
			this.AngleCounter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("AngleCounter.Dock")));
			this.AngleCounter.Enabled = ((bool)(resources.GetObject("AngleCounter.Enabled")));
			this.AngleCounter.Font = ((System.Drawing.Font)(resources.GetObject("AngleCounter.Font")));
			this.AngleCounter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("AngleCounter.ImeMode")));
			this.AngleCounter.Location = ((System.Drawing.Point)(resources.GetObject("AngleCounter.Location")));
			this.AngleCounter.Maximum = new decimal(new int[] {
            720,
            0,
            0,
            0});
			this.AngleCounter.Minimum = new decimal(new int[] {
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
			this.lblAngle.AccessibleDescription = ((string)(resources.GetObject("lblAngle.AccessibleDescription")));
			this.lblAngle.AccessibleName = ((string)(resources.GetObject("lblAngle.AccessibleName")));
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
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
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

		#region Public properties

		public double Angle
		{
			get
			{
				return m_Angle;
			}

			// Wraps the value into the open range -360 to 360 by repeated steps, e.g. 725 becomes
			// 365 and then 5, and -400 becomes -40.
			set
			{
				m_RespondToUIChanges = false;
				m_RaiseEvent = false;

				m_Angle = value;

				if (m_Angle > 0)
				{
					while (m_Angle >= 360)
					{
						m_Angle = m_Angle - 360;
					}
				}
				else if (m_Angle < 0) 
				{
					while (m_Angle <= -360) 
					{
						m_Angle = m_Angle + 360;
					}
				}

				// Zeroed while responses are off, so the slider handler does not shift the
				// counter.
				FineAngleSlider.Value = 0;
				m_FineAngle = 0;

				// For -40 the counter handler rewrites the counter to 320, but m_Angle stays -40
				// because that handler ignores changes while the flag is off. The dial points the
				// same way for both values.
				AngleCounter.Value = (decimal)m_Angle;
				m_RespondToUIChanges = true;
				// The flag has to be back on first, or DrawDial returns without drawing.
				DrawDial(null);
				m_RaiseEvent = true;
			}
		}
		#endregion 


		#region Public methods
		/// <summary>
		/// Clears the interaction state, then goes through the Angle setter so the dial is redrawn
		/// without raising the event.
		/// </summary>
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
				Angle = initialAngle;
			}
			finally
			{
				EventLogger.log("SkewAngle Initialize Exit");
			}
		}


		/// <summary>
		/// The needle angle is measured clockwise from straight up, with x = cx + r·sin θ and y =
		/// cy − r·cos θ. At 90° the needle ends at (cx + r, cy), pointing right. A Graphics passed
		/// in, as from Paint, is left to its owner. A Graphics created here is disposed in finally.
		/// </summary>
		public void DrawDial(Graphics gfx)
		{
			Graphics g = null;
			try
			{
				EventLogger.log("SkewAngle DrawDial Entry");
				// Returning here still runs finally, where g is null and nothing is disposed.
				if (m_RespondToUIChanges == false) return;

				g = gfx;
				if (gfx == null)
				{
					g = SkewAngleGraph.CreateGraphics();				
				}

				g.Clear(SkewAngleGraph.BackColor);

				Pen blackPen = new Pen(System.Drawing.Color.Black,1);

				g.DrawLine(blackPen, 0, SkewAngleGraph.Height/2, SkewAngleGraph.Width, SkewAngleGraph.Height/2);
				g.DrawLine(blackPen, SkewAngleGraph.Width/2 , 0, SkewAngleGraph.Width/2, SkewAngleGraph.Height);

				Pen redPen = new Pen(System.Drawing.Color.Red, 3);

				g.DrawRectangle(blackPen, SkewAngleGraph.Width/2 - 5, SkewAngleGraph.Height/2 -5 , 10, 10);
				System.Drawing.SolidBrush blackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
				g.FillRectangle(blackBrush, SkewAngleGraph.Width/2 - 5, SkewAngleGraph.Height/2 - 5, 10, 10);

				// The radius is half the height, so at 0° the needle reaches the top edge.
				int radius = (int)(SkewAngleGraph.Height/2.0);
				double theta = m_Angle;
				EventLogger.log("SkewAngle DrawDial Angle is " + theta);
				double thetaRadians = theta*Math.PI/180.0;

				int radiusX =  SkewAngleGraph.Width/2 + (int)(radius * Math.Sin(thetaRadians));
				int radiusY = SkewAngleGraph.Height/2 - (int)(radius * Math.Cos(thetaRadians));
 
				g.DrawLine(redPen, SkewAngleGraph.Width/2, SkewAngleGraph.Height/2 , radiusX,radiusY);
				
			}
			finally
			{
				if (gfx == null)
					if (g != null)
						g.Dispose();
				EventLogger.log("SkewAngle DrawDial Exit");
			}
		}

		/// <summary>
		/// Also called after every mouse-up, so the dial goes back to the SizeAll cursor.
		/// </summary>
		public void CursorReset()
		{
		    SkewAngleGraph.Cursor = Cursors.SizeAll;
		}

		public void CursorSet(Cursor NewCursor)
		{
			SkewAngleGraph.Cursor = NewCursor;
		}


		#endregion
		#region Private methods
		private void SkewAngleGraph_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			DrawDial(e.Graphics);
		}

		/// <summary>
		/// A left click without a drag takes the angle from the click point. The end of a drag
		/// applies the final point whatever the button.
		/// </summary>
		private void SkewAngleGraph_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			SkewAngleGraph_Tooltip.SetToolTip(SkewAngleGraph, null);

			if (!m_DragInProgress)
			{
				// mouse click
				if (e.Button == System.Windows.Forms.MouseButtons.Left)
				{
					TranslateMousePosition(e);
				}
			}
			else
			{
				// finalize drag operation
				m_DragInProgress = false;
				TranslateMousePosition(e);
			}
			CursorReset();
		}

		private void SkewAngleGraph_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// update angle continuously while user is dragging. It is determined by
			// mouse pointer's current location, independent of mouse button's initial
			// press location.
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				// A drag begins only once the pointer moves out of the armed rectangle.
				if (m_SkewAngleGraphDragRectangle != Rectangle.Empty)
				{
					// check whether drag has started
					if (!m_SkewAngleGraphDragRectangle.Contains(e.X, e.Y))
					{
						// start performing the drag operation
						// reset flag
						m_SkewAngleGraphDragRectangle = Rectangle.Empty;
						m_DragInProgress = true;
					}
				}

				if (m_DragInProgress == true)
				{
					TranslateMousePosition(e);
					return;
				}
			}
			else if (e.Button == System.Windows.Forms.MouseButtons.None)
			{
				if (Cursor.Current != Cursors.WaitCursor)
				{
					// since Data Validation is being done on Dismiss Event, the tooltip should not be 
					// shown while cursor is busy, since these two visual cues are confusing.
					// Also, this scenario can occur only if mouse is moved while the Cursor was Busy
					// actually. Plus, waitcursor is being set at action start, and the user has no way 
					// of physically moving the mouse at that point.
					SkewAngleGraph_TooltipDelayTimer.Enabled = true;
				}
			}
		}

		//Translates the mouse position within the skew angle graph to angle and updates the UI
		private void TranslateMousePosition(System.Windows.Forms.MouseEventArgs e)
		{
			// Moves the origin to the centre with y pointing up. Atan2(X, Y), with its arguments
			// swapped, then gives the angle clockwise from up, matching DrawDial. On a 100×100
			// graph, (100,50) gives X=50, Y=0, so 90. (0,50) gives -90, which becomes 270. The
			// cast truncates to whole degrees.
			try
			{
				EventLogger.log("SkewAngle TranslateMousPosition Entry");

				int X = e.X;
				int Y = e.Y;

				X = X - SkewAngleGraph.Width / 2;
				Y = SkewAngleGraph.Height / 2 - Y;

				int angle = (int)(Math.Atan2((double) X, (double) Y) * 180.0 / Math.PI);

				if (angle < 0)
				{
					angle = angle + 360;
				}

				EventLogger.log("SkewAngle Angle set to " + angle);
				// disable interactive slider changes to be raised as events
				m_RespondToUIChanges = false;
				// Zeroed while responses are off, so the slider handler does not move the counter.
				FineAngleSlider.Value = 0;
				m_FineAngle = 0;

				// enable interactive slider changes to be raised as events
				m_RespondToUIChanges = true;

				// Runs with the flags on, so the counter handler stores, draws and raises the
				// event.
				AngleCounter.Value = (decimal)(angle);
				// Focus goes to the graph, so the counter handler finds the counter unfocused and
				// does not pull focus back.
				SkewAngleGraph.Focus();
			}
			finally
			{
				EventLogger.log("SkewAngle TranslateMousePosition Exit");
			}
		 }

		// Handle the Fine Slider Value Changed event from the UI.
		private void FineAngleSlider_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (m_RespondToUIChanges == true)
				{
					m_FineAngleSliderChanged = true;	//slider is changing, so angle counter need not evalueate other values.
					// Rounding m_FineAngle·100 recovers the previous slider value, giving the
					// change in hundredths. From 20 to 35 the change is 15, which adds 0.15°. A
					// counter at 359.90 becomes 360.05 and wraps to 0.05.
					int angleDifference = FineAngleSlider.Value - (int)Math.Round(m_FineAngle * 100);

					m_FineAngle = FineAngleSlider.Value/100.0;

					double newAngle = (double)AngleCounter.Value;			

					newAngle +=  angleDifference/100.0;

					if (newAngle < 0)
					{
						newAngle +=360;
					}
					else if (newAngle >= 360)
					{
						newAngle -= 360;
					}

					// m_FineAngleSliderChanged is still true here, so the counter handler leaves
					// the slider where it is.
					AngleCounter.Value = (decimal) newAngle;
				}
			}
			finally
			{
				// Cleared in finally so a failure cannot leave the counter handler skipping slider
				// resets.
				m_FineAngleSliderChanged = false;
			}
		}

		private void AngleCounter_ValueChanged(object sender, System.EventArgs e)
		{
			//This function is called by both the ValueChanged and the leave EventHanlder. At times
			//it is possible that the function gets called twice. To avoid this case a check is made if the angle value is different
			if(AngleCounter.Value >= new decimal(360.00))
			{
				//rolling over
				AngleCounter.Value -= new decimal(360.00);              
			}
			else if (AngleCounter.Value < new decimal(0.00))
			{
				//convert to 360 based
				AngleCounter.Value += new decimal(360.00);
			}
			// Writing AngleCounter.Value above re-enters this handler with the wrapped value. That
			// inner call stores it and raises the event, so the outer call finds m_Angle equal and
			// does nothing. Typing 370 is stored once, as 10.
			if(m_Angle != (double)AngleCounter.Value && m_RespondToUIChanges == true)
			{
				m_Angle = (double)AngleCounter.Value;

				if (!m_FineAngleSliderChanged)
					// when Fine Slider is being changed, this function is called to re-fresh
					// Angle Counter value, and m_FineAngle & Slider needn't be reset.
				{
					// m_FineAngle is zeroed before the slider, so the slider handler this set
					// triggers computes a zero delta and rewrites the counter unchanged.
					m_FineAngle = 0;
					FineAngleSlider.Value = 0;
				}

				//when this function is called as a result of the slider
				//being oscillated the value of angle counter gets changed setting
				//focus back to the angle counter (that is the reason the following
				//two lines are here.
				bool focused = AngleCounter.Focused;
				DrawDial(null);
				if (focused == true)
				{
					AngleCounter.Focus();
				}

				// Raised only when there are subscribers and the change did not come through the
				// Angle setter.
				if (SkewAngleEvent != null && m_RaiseEvent == true)
				{
					EventLogger.log("Skew angle graph:: Raising event");
					SkewAngleEventArgs args = new SkewAngleEventArgs(m_Angle);
					SkewAngleEvent(this, args);
				}
			}
		}

		/// <summary>
		/// Maps the release x onto the track between the margins, with rounding. With a width of
		/// 228, x=114 gives -100 + (int)(100·200/200 + 0.5) = 0. Setting Value then fires
		/// ValueChanged, which moves the counter.
		/// </summary>
		private void FineAngleSlider_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{	
			int currentX = e.X;

			if (currentX < c_TrackerOffset)
			{
				FineAngleSlider.Value = FineAngleSlider.Minimum;
			}
			else if (currentX >= FineAngleSlider.Width - c_TrackerOffset)
			{
				FineAngleSlider.Value = FineAngleSlider.Maximum;
			}
			else
			{
				FineAngleSlider.Value = FineAngleSlider.Minimum + (int)(((double)(currentX - c_TrackerOffset)
				  * (FineAngleSlider.Maximum - FineAngleSlider.Minimum)) / (FineAngleSlider.Width - 2 * c_TrackerOffset ) + 0.50);
			}

		}

		/// <summary>
		/// Fires 500 ms after a mouse move with no button pressed. It stops itself, shows the
		/// tooltip and starts the 5000 ms hide timer.
		/// </summary>
		private void SkewAngleGraph_OnTooltipDelayTimer(object sender, System.EventArgs e)
		{
			SkewAngleGraph_TooltipDelayTimer.Enabled = false;

			// Now, display the tooltip for the SkewAngleGraph
			DisplaySkewAngleGraph_Tooltip();

			// Start the timer which will dismiss the 
			// Skew Angle Graph Tooltip after 5 seconds
			SkewAngleGraph_TooltipDisplayTimer.Enabled = true;
		}

		private void SkewAngleGraph_OnTooltipDisplayTimer(object sender, System.EventArgs e)
		{
			SkewAngleGraph_TooltipDisplayTimer.Enabled = false;
			// Clearing the text hides the tooltip.
			SkewAngleGraph_Tooltip.SetToolTip(SkewAngleGraph, null);
		}

		// Display the tooltip for the skew angle graph.
		private void DisplaySkewAngleGraph_Tooltip()
		{
			SkewAngleGraph_Tooltip.SetToolTip(SkewAngleGraph, StringResourceManager.getString("Info.SkewAngle.TooltipString"));
		}

		/// <summary>
		/// Every key disables the accept button through Utility. Enter runs the counter handler at
		/// once, so the typed value is wrapped, stored and announced without waiting for focus
		/// loss. On an exception the accept button is enabled again before rethrowing.
		/// </summary>
		private void AngleCounter_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				Utility.EnableAcceptButton(false);
				if (e.KeyChar == '\r')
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

		#endregion
	}
}

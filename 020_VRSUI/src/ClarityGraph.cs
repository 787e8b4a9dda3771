/*
 * A WinForms user control for choosing two values, brightness and contrast, on a 0–100 scale. They
 * can be set with a numeric counter, a slider, or by clicking and dragging on a plot where
 * contrast is x and brightness is y. Each input handler writes m_Brightness or m_Contrast, copies
 * the value into the paired control, redraws through UpdateGraph, and raises the static
 * ClarityEvent with both values. The public Brightness and Contrast setters clear m_Update and
 * m_RaiseEvent while they push values into the controls, so the ValueChanged handlers neither
 * redraw nor raise the event. UpdateGraph draws the axes, lines marking the current point and,
 * optionally, a blue box built from baseline ± deviation.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace VRSUI
{
	/// <summary>
	/// Summary description for ClarityGraph.
	/// </summary>
	public partial class ClarityGraph : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblBrightness;
		private System.Windows.Forms.TrackBar BrightnessSlider;
		private System.Windows.Forms.TrackBar ContrastSlider;
		private System.Windows.Forms.Label lblContrast;
		private System.Windows.Forms.Label lblY100;
		private System.Windows.Forms.Label lblY0;
		private System.Windows.Forms.Label lblY50;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.PictureBox DrawingBox;
		private System.Windows.Forms.NumericUpDown BrightnessCounter;
		private System.Windows.Forms.NumericUpDown ContrastCounter;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The one-pixel black pen draws the axes and the value lines; the four-pixel blue pen
		/// draws the control zone box.
		/// </summary>
		private Pen gBlackPen = new Pen(System.Drawing.Color.Black,gBlackPenWidth);
		private Pen gBluePen = new Pen(System.Drawing.Color.DodgerBlue,gBluePenWidth);

		/// <summary>
		/// These pixel margins separate the DrawingBox edges from the plot area. Drawing and
		/// TranslateMousePosition both use them, so changing one shifts the drawing and the mouse
		/// mapping together.
		/// </summary>
		private const int XLeftOffset = 3;
		private const int XRightOffset = 13;

		const int YTopOffset = 6;
		const int YBottomOffset = 6;
		const int gBlackPenWidth = 1;
		const int gBluePenWidth = 4;
	

		/// <summary>
		/// Baseline and deviation for each value, on the 0–100 scale, set the edges of the control
		/// zone box.
		/// </summary>
		private int m_BBaseline = 50;
		private int m_CBaseline = 50;
		private int m_BDeviation = 15;
		private int m_CDeviation = 15;
		private int m_Brightness = 50;
		private int m_Contrast = 50;
		/// <summary>
		/// MouseMove sets this flag to make left-button moves update the values, and MouseUp clears
		/// it.
		/// </summary>
		private bool m_DragInProgress = false;
		/// <summary>
		/// When set, UpdateGraph ignores the brightness baseline and deviation and the box spans
		/// 0–100 on that axis; m_coorIgnored does the same for contrast.
		/// </summary>
		private bool m_boorIgnored = false;
		private bool m_coorIgnored = false;
		private System.Drawing.Rectangle m_DrawingBoxDragRectangle = System.Drawing.Rectangle.Empty;
	
		private bool m_DisplayBox = true;
		/// <summary>
		/// The Brightness and Contrast setters clear m_Update and m_RaiseEvent only while they
		/// write to the controls, which stops the ValueChanged handlers from redrawing or raising
		/// the event.
		/// </summary>
		private bool m_Update = true;
		private bool m_RaiseEvent = true; 
		

		/// <summary>
		/// Holds the two values as they were when the event was raised.
		/// </summary>
		public class ClarityEventArgs : EventArgs
		{
			protected int m_Brightness = 50;
			protected int m_Contrast = 50;
			public ClarityEventArgs(int bval, int cval)
			{	m_Brightness = bval;
				m_Contrast = cval; }
			public int Brightness
			{	get{ return m_Brightness; }}
			public int Contrast
			{	get{ return m_Contrast; }}
		}

		/// <summary>
		/// The handler list is static, so every ClarityGraph instance raises events to every
		/// subscriber, and the sender tells which instance raised it. Add and remove lock on the
		/// type object.
		/// </summary>
		private static ClarityEventHandler s_ClarityEventHandlers;
		public delegate void ClarityEventHandler(Object sender, ClarityEventArgs args);
		public static event ClarityEventHandler ClarityEvent
		{
			add
			{	lock(typeof(ClarityGraph)){
					s_ClarityEventHandlers += new ClarityEventHandler(value);
				}
			}
			remove
			{	lock(typeof(ClarityGraph)){
					s_ClarityEventHandlers -= new ClarityEventHandler(value);
				}
			}
		}
		/// <summary>
		/// Pixels at each end of a slider track that the MouseUp mapping treats as lying past the
		/// range.
		/// </summary>
		private const int c_TrackerOffset = 14;
		
		public ClarityGraph()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The fields already hold these values, so any ValueChanged handler this triggers
			// finds no change and raises no event during construction.
			BrightnessCounter.Value = (decimal)m_Brightness;
			BrightnessSlider.Value = m_Brightness;

			ContrastCounter.Value = (decimal)m_Contrast;
			ContrastSlider.Value = m_Contrast;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private bool m_DisableDrawing = false;
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ClarityGraph));
			this.lblBrightness = new System.Windows.Forms.Label();
			this.BrightnessCounter = new System.Windows.Forms.NumericUpDown();
			this.BrightnessSlider = new System.Windows.Forms.TrackBar();
			this.ContrastSlider = new System.Windows.Forms.TrackBar();
			this.ContrastCounter = new System.Windows.Forms.NumericUpDown();
			this.lblContrast = new System.Windows.Forms.Label();
			this.lblY100 = new System.Windows.Forms.Label();
			this.lblY0 = new System.Windows.Forms.Label();
			this.lblY50 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.DrawingBox = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.BrightnessCounter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BrightnessSlider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ContrastSlider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ContrastCounter)).BeginInit();
			this.SuspendLayout();
			// 
			// lblBrightness
			// 
			this.lblBrightness.AccessibleDescription = resources.GetString("lblBrightness.AccessibleDescription");
			this.lblBrightness.AccessibleName = resources.GetString("lblBrightness.AccessibleName");
			this.lblBrightness.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblBrightness.Anchor")));
			this.lblBrightness.AutoSize = ((bool)(resources.GetObject("lblBrightness.AutoSize")));
			this.lblBrightness.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblBrightness.Dock")));
			this.lblBrightness.Enabled = ((bool)(resources.GetObject("lblBrightness.Enabled")));
			this.lblBrightness.Font = ((System.Drawing.Font)(resources.GetObject("lblBrightness.Font")));
			this.lblBrightness.Image = ((System.Drawing.Image)(resources.GetObject("lblBrightness.Image")));
			this.lblBrightness.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBrightness.ImageAlign")));
			this.lblBrightness.ImageIndex = ((int)(resources.GetObject("lblBrightness.ImageIndex")));
			this.lblBrightness.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblBrightness.ImeMode")));
			this.lblBrightness.Location = ((System.Drawing.Point)(resources.GetObject("lblBrightness.Location")));
			this.lblBrightness.Name = "lblBrightness";
			this.lblBrightness.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblBrightness.RightToLeft")));
			this.lblBrightness.Size = ((System.Drawing.Size)(resources.GetObject("lblBrightness.Size")));
			this.lblBrightness.TabIndex = ((int)(resources.GetObject("lblBrightness.TabIndex")));
			this.lblBrightness.Text = resources.GetString("lblBrightness.Text");
			this.lblBrightness.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBrightness.TextAlign")));
			this.lblBrightness.Visible = ((bool)(resources.GetObject("lblBrightness.Visible")));
			// 
			// BrightnessCounter
			// 
			this.BrightnessCounter.AccessibleDescription = resources.GetString("BrightnessCounter.AccessibleDescription");
			this.BrightnessCounter.AccessibleName = resources.GetString("BrightnessCounter.AccessibleName");
			this.BrightnessCounter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BrightnessCounter.Anchor")));
			this.BrightnessCounter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BrightnessCounter.Dock")));
			this.BrightnessCounter.Enabled = ((bool)(resources.GetObject("BrightnessCounter.Enabled")));
			this.BrightnessCounter.Font = ((System.Drawing.Font)(resources.GetObject("BrightnessCounter.Font")));
			this.BrightnessCounter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BrightnessCounter.ImeMode")));
			this.BrightnessCounter.Location = ((System.Drawing.Point)(resources.GetObject("BrightnessCounter.Location")));
			this.BrightnessCounter.Name = "BrightnessCounter";
			this.BrightnessCounter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BrightnessCounter.RightToLeft")));
			this.BrightnessCounter.Size = ((System.Drawing.Size)(resources.GetObject("BrightnessCounter.Size")));
			this.BrightnessCounter.TabIndex = ((int)(resources.GetObject("BrightnessCounter.TabIndex")));
			this.BrightnessCounter.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("BrightnessCounter.TextAlign")));
			this.BrightnessCounter.ThousandsSeparator = ((bool)(resources.GetObject("BrightnessCounter.ThousandsSeparator")));
			this.BrightnessCounter.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("BrightnessCounter.UpDownAlign")));
			this.BrightnessCounter.Visible = ((bool)(resources.GetObject("BrightnessCounter.Visible")));
			this.BrightnessCounter.LostFocus += new System.EventHandler(this.BrightnessCounter_LostFocus);
			this.BrightnessCounter.ValueChanged += new System.EventHandler(this.BrightnessCounter_ValueChanged);
			this.BrightnessCounter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BrightnessCounter_KeyPress);
			// 
			// BrightnessSlider
			// 
			this.BrightnessSlider.AccessibleDescription = resources.GetString("BrightnessSlider.AccessibleDescription");
			this.BrightnessSlider.AccessibleName = resources.GetString("BrightnessSlider.AccessibleName");
			this.BrightnessSlider.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BrightnessSlider.Anchor")));
			this.BrightnessSlider.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BrightnessSlider.BackgroundImage")));
			this.BrightnessSlider.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BrightnessSlider.Dock")));
			this.BrightnessSlider.Enabled = ((bool)(resources.GetObject("BrightnessSlider.Enabled")));
			this.BrightnessSlider.Font = ((System.Drawing.Font)(resources.GetObject("BrightnessSlider.Font")));
			this.BrightnessSlider.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BrightnessSlider.ImeMode")));
			this.BrightnessSlider.LargeChange = 0;
			this.BrightnessSlider.Location = ((System.Drawing.Point)(resources.GetObject("BrightnessSlider.Location")));
			this.BrightnessSlider.Maximum = 100;
			this.BrightnessSlider.Name = "BrightnessSlider";
			this.BrightnessSlider.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("BrightnessSlider.Orientation")));
			this.BrightnessSlider.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BrightnessSlider.RightToLeft")));
			this.BrightnessSlider.Size = ((System.Drawing.Size)(resources.GetObject("BrightnessSlider.Size")));
			this.BrightnessSlider.TabIndex = ((int)(resources.GetObject("BrightnessSlider.TabIndex")));
			this.BrightnessSlider.Text = resources.GetString("BrightnessSlider.Text");
			this.BrightnessSlider.TickFrequency = 10;
			this.BrightnessSlider.Visible = ((bool)(resources.GetObject("BrightnessSlider.Visible")));
			this.BrightnessSlider.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BrightnessSlider_MouseUp);
			this.BrightnessSlider.ValueChanged += new System.EventHandler(this.BrightnessSlider_ValueChanged);
			// 
			// ContrastSlider
			// 
			this.ContrastSlider.AccessibleDescription = resources.GetString("ContrastSlider.AccessibleDescription");
			this.ContrastSlider.AccessibleName = resources.GetString("ContrastSlider.AccessibleName");
			this.ContrastSlider.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ContrastSlider.Anchor")));
			this.ContrastSlider.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ContrastSlider.BackgroundImage")));
			this.ContrastSlider.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ContrastSlider.Dock")));
			this.ContrastSlider.Enabled = ((bool)(resources.GetObject("ContrastSlider.Enabled")));
			this.ContrastSlider.Font = ((System.Drawing.Font)(resources.GetObject("ContrastSlider.Font")));
			this.ContrastSlider.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ContrastSlider.ImeMode")));
			this.ContrastSlider.LargeChange = 0;
			this.ContrastSlider.Location = ((System.Drawing.Point)(resources.GetObject("ContrastSlider.Location")));
			this.ContrastSlider.Maximum = 100;
			this.ContrastSlider.Name = "ContrastSlider";
			this.ContrastSlider.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("ContrastSlider.Orientation")));
			this.ContrastSlider.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ContrastSlider.RightToLeft")));
			this.ContrastSlider.Size = ((System.Drawing.Size)(resources.GetObject("ContrastSlider.Size")));
			this.ContrastSlider.TabIndex = ((int)(resources.GetObject("ContrastSlider.TabIndex")));
			this.ContrastSlider.Text = resources.GetString("ContrastSlider.Text");
			this.ContrastSlider.TickFrequency = 10;
			this.ContrastSlider.TickStyle = System.Windows.Forms.TickStyle.BottomRight;
			this.ContrastSlider.Visible = ((bool)(resources.GetObject("ContrastSlider.Visible")));
			this.ContrastSlider.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ContrastSlider_MouseUp);
			this.ContrastSlider.ValueChanged += new System.EventHandler(this.ContrastSlider_ValueChanged);
			// 
			// ContrastCounter
			// 
			this.ContrastCounter.AccessibleDescription = resources.GetString("ContrastCounter.AccessibleDescription");
			this.ContrastCounter.AccessibleName = resources.GetString("ContrastCounter.AccessibleName");
			this.ContrastCounter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ContrastCounter.Anchor")));
			this.ContrastCounter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ContrastCounter.Dock")));
			this.ContrastCounter.Enabled = ((bool)(resources.GetObject("ContrastCounter.Enabled")));
			this.ContrastCounter.Font = ((System.Drawing.Font)(resources.GetObject("ContrastCounter.Font")));
			this.ContrastCounter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ContrastCounter.ImeMode")));
			this.ContrastCounter.Location = ((System.Drawing.Point)(resources.GetObject("ContrastCounter.Location")));
			this.ContrastCounter.Name = "ContrastCounter";
			this.ContrastCounter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ContrastCounter.RightToLeft")));
			this.ContrastCounter.Size = ((System.Drawing.Size)(resources.GetObject("ContrastCounter.Size")));
			this.ContrastCounter.TabIndex = ((int)(resources.GetObject("ContrastCounter.TabIndex")));
			this.ContrastCounter.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("ContrastCounter.TextAlign")));
			this.ContrastCounter.ThousandsSeparator = ((bool)(resources.GetObject("ContrastCounter.ThousandsSeparator")));
			this.ContrastCounter.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("ContrastCounter.UpDownAlign")));
			this.ContrastCounter.Visible = ((bool)(resources.GetObject("ContrastCounter.Visible")));
			this.ContrastCounter.LostFocus += new System.EventHandler(this.ContrastCounter_LostFocus);
			this.ContrastCounter.ValueChanged += new System.EventHandler(this.ContrastCounter_ValueChanged);
			this.ContrastCounter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ContrastCounter_KeyPress);
			// 
			// lblContrast
			// 
			this.lblContrast.AccessibleDescription = resources.GetString("lblContrast.AccessibleDescription");
			this.lblContrast.AccessibleName = resources.GetString("lblContrast.AccessibleName");
			this.lblContrast.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblContrast.Anchor")));
			this.lblContrast.AutoSize = ((bool)(resources.GetObject("lblContrast.AutoSize")));
			this.lblContrast.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblContrast.Dock")));
			this.lblContrast.Enabled = ((bool)(resources.GetObject("lblContrast.Enabled")));
			this.lblContrast.Font = ((System.Drawing.Font)(resources.GetObject("lblContrast.Font")));
			this.lblContrast.Image = ((System.Drawing.Image)(resources.GetObject("lblContrast.Image")));
			this.lblContrast.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblContrast.ImageAlign")));
			this.lblContrast.ImageIndex = ((int)(resources.GetObject("lblContrast.ImageIndex")));
			this.lblContrast.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblContrast.ImeMode")));
			this.lblContrast.Location = ((System.Drawing.Point)(resources.GetObject("lblContrast.Location")));
			this.lblContrast.Name = "lblContrast";
			this.lblContrast.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblContrast.RightToLeft")));
			this.lblContrast.Size = ((System.Drawing.Size)(resources.GetObject("lblContrast.Size")));
			this.lblContrast.TabIndex = ((int)(resources.GetObject("lblContrast.TabIndex")));
			this.lblContrast.Text = resources.GetString("lblContrast.Text");
			this.lblContrast.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblContrast.TextAlign")));
			this.lblContrast.Visible = ((bool)(resources.GetObject("lblContrast.Visible")));
			// 
			// lblY100
			// 
			this.lblY100.AccessibleDescription = resources.GetString("lblY100.AccessibleDescription");
			this.lblY100.AccessibleName = resources.GetString("lblY100.AccessibleName");
			this.lblY100.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblY100.Anchor")));
			this.lblY100.AutoSize = ((bool)(resources.GetObject("lblY100.AutoSize")));
			this.lblY100.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblY100.Dock")));
			this.lblY100.Enabled = ((bool)(resources.GetObject("lblY100.Enabled")));
			this.lblY100.Font = ((System.Drawing.Font)(resources.GetObject("lblY100.Font")));
			this.lblY100.Image = ((System.Drawing.Image)(resources.GetObject("lblY100.Image")));
			this.lblY100.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblY100.ImageAlign")));
			this.lblY100.ImageIndex = ((int)(resources.GetObject("lblY100.ImageIndex")));
			this.lblY100.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblY100.ImeMode")));
			this.lblY100.Location = ((System.Drawing.Point)(resources.GetObject("lblY100.Location")));
			this.lblY100.Name = "lblY100";
			this.lblY100.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblY100.RightToLeft")));
			this.lblY100.Size = ((System.Drawing.Size)(resources.GetObject("lblY100.Size")));
			this.lblY100.TabIndex = ((int)(resources.GetObject("lblY100.TabIndex")));
			this.lblY100.Text = resources.GetString("lblY100.Text");
			this.lblY100.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblY100.TextAlign")));
			this.lblY100.Visible = ((bool)(resources.GetObject("lblY100.Visible")));
			// 
			// lblY0
			// 
			this.lblY0.AccessibleDescription = resources.GetString("lblY0.AccessibleDescription");
			this.lblY0.AccessibleName = resources.GetString("lblY0.AccessibleName");
			this.lblY0.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblY0.Anchor")));
			this.lblY0.AutoSize = ((bool)(resources.GetObject("lblY0.AutoSize")));
			this.lblY0.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblY0.Dock")));
			this.lblY0.Enabled = ((bool)(resources.GetObject("lblY0.Enabled")));
			this.lblY0.Font = ((System.Drawing.Font)(resources.GetObject("lblY0.Font")));
			this.lblY0.Image = ((System.Drawing.Image)(resources.GetObject("lblY0.Image")));
			this.lblY0.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblY0.ImageAlign")));
			this.lblY0.ImageIndex = ((int)(resources.GetObject("lblY0.ImageIndex")));
			this.lblY0.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblY0.ImeMode")));
			this.lblY0.Location = ((System.Drawing.Point)(resources.GetObject("lblY0.Location")));
			this.lblY0.Name = "lblY0";
			this.lblY0.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblY0.RightToLeft")));
			this.lblY0.Size = ((System.Drawing.Size)(resources.GetObject("lblY0.Size")));
			this.lblY0.TabIndex = ((int)(resources.GetObject("lblY0.TabIndex")));
			this.lblY0.Text = resources.GetString("lblY0.Text");
			this.lblY0.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblY0.TextAlign")));
			this.lblY0.Visible = ((bool)(resources.GetObject("lblY0.Visible")));
			// 
			// lblY50
			// 
			this.lblY50.AccessibleDescription = resources.GetString("lblY50.AccessibleDescription");
			this.lblY50.AccessibleName = resources.GetString("lblY50.AccessibleName");
			this.lblY50.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblY50.Anchor")));
			this.lblY50.AutoSize = ((bool)(resources.GetObject("lblY50.AutoSize")));
			this.lblY50.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblY50.Dock")));
			this.lblY50.Enabled = ((bool)(resources.GetObject("lblY50.Enabled")));
			this.lblY50.Font = ((System.Drawing.Font)(resources.GetObject("lblY50.Font")));
			this.lblY50.Image = ((System.Drawing.Image)(resources.GetObject("lblY50.Image")));
			this.lblY50.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblY50.ImageAlign")));
			this.lblY50.ImageIndex = ((int)(resources.GetObject("lblY50.ImageIndex")));
			this.lblY50.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblY50.ImeMode")));
			this.lblY50.Location = ((System.Drawing.Point)(resources.GetObject("lblY50.Location")));
			this.lblY50.Name = "lblY50";
			this.lblY50.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblY50.RightToLeft")));
			this.lblY50.Size = ((System.Drawing.Size)(resources.GetObject("lblY50.Size")));
			this.lblY50.TabIndex = ((int)(resources.GetObject("lblY50.TabIndex")));
			this.lblY50.Text = resources.GetString("lblY50.Text");
			this.lblY50.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblY50.TextAlign")));
			this.lblY50.Visible = ((bool)(resources.GetObject("lblY50.Visible")));
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			// 
			// label2
			// 
			this.label2.AccessibleDescription = resources.GetString("label2.AccessibleDescription");
			this.label2.AccessibleName = resources.GetString("label2.AccessibleName");
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label2.Anchor")));
			this.label2.AutoSize = ((bool)(resources.GetObject("label2.AutoSize")));
			this.label2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label2.Dock")));
			this.label2.Enabled = ((bool)(resources.GetObject("label2.Enabled")));
			this.label2.Font = ((System.Drawing.Font)(resources.GetObject("label2.Font")));
			this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
			this.label2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.ImageAlign")));
			this.label2.ImageIndex = ((int)(resources.GetObject("label2.ImageIndex")));
			this.label2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label2.ImeMode")));
			this.label2.Location = ((System.Drawing.Point)(resources.GetObject("label2.Location")));
			this.label2.Name = "label2";
			this.label2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label2.RightToLeft")));
			this.label2.Size = ((System.Drawing.Size)(resources.GetObject("label2.Size")));
			this.label2.TabIndex = ((int)(resources.GetObject("label2.TabIndex")));
			this.label2.Text = resources.GetString("label2.Text");
			this.label2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.TextAlign")));
			this.label2.Visible = ((bool)(resources.GetObject("label2.Visible")));
			// 
			// label3
			// 
			this.label3.AccessibleDescription = resources.GetString("label3.AccessibleDescription");
			this.label3.AccessibleName = resources.GetString("label3.AccessibleName");
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label3.Anchor")));
			this.label3.AutoSize = ((bool)(resources.GetObject("label3.AutoSize")));
			this.label3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label3.Dock")));
			this.label3.Enabled = ((bool)(resources.GetObject("label3.Enabled")));
			this.label3.Font = ((System.Drawing.Font)(resources.GetObject("label3.Font")));
			this.label3.Image = ((System.Drawing.Image)(resources.GetObject("label3.Image")));
			this.label3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.ImageAlign")));
			this.label3.ImageIndex = ((int)(resources.GetObject("label3.ImageIndex")));
			this.label3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label3.ImeMode")));
			this.label3.Location = ((System.Drawing.Point)(resources.GetObject("label3.Location")));
			this.label3.Name = "label3";
			this.label3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label3.RightToLeft")));
			this.label3.Size = ((System.Drawing.Size)(resources.GetObject("label3.Size")));
			this.label3.TabIndex = ((int)(resources.GetObject("label3.TabIndex")));
			this.label3.Text = resources.GetString("label3.Text");
			this.label3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.TextAlign")));
			this.label3.Visible = ((bool)(resources.GetObject("label3.Visible")));
			// 
			// DrawingBox
			// 
			this.DrawingBox.AccessibleDescription = resources.GetString("DrawingBox.AccessibleDescription");
			this.DrawingBox.AccessibleName = resources.GetString("DrawingBox.AccessibleName");
			this.DrawingBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("DrawingBox.Anchor")));
			this.DrawingBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("DrawingBox.BackgroundImage")));
			this.DrawingBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("DrawingBox.Dock")));
			this.DrawingBox.Enabled = ((bool)(resources.GetObject("DrawingBox.Enabled")));
			this.DrawingBox.Font = ((System.Drawing.Font)(resources.GetObject("DrawingBox.Font")));
			this.DrawingBox.Image = ((System.Drawing.Image)(resources.GetObject("DrawingBox.Image")));
			this.DrawingBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("DrawingBox.ImeMode")));
			this.DrawingBox.Location = ((System.Drawing.Point)(resources.GetObject("DrawingBox.Location")));
			this.DrawingBox.Name = "DrawingBox";
			this.DrawingBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("DrawingBox.RightToLeft")));
			this.DrawingBox.Size = ((System.Drawing.Size)(resources.GetObject("DrawingBox.Size")));
			this.DrawingBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("DrawingBox.SizeMode")));
			this.DrawingBox.TabIndex = ((int)(resources.GetObject("DrawingBox.TabIndex")));
			this.DrawingBox.TabStop = false;
			this.DrawingBox.Text = resources.GetString("DrawingBox.Text");
			this.DrawingBox.Visible = ((bool)(resources.GetObject("DrawingBox.Visible")));
			this.DrawingBox.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawingBox_Paint);
			this.DrawingBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DrawingBox_MouseUp);
			this.DrawingBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DrawingBox_MouseMove);
			this.DrawingBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DrawingBox_MouseDown);
			// 
			// CursorReset()
			// 
			CursorReset();
			// 
			// ClarityGraph
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblY50);
			this.Controls.Add(this.lblY0);
			this.Controls.Add(this.lblY100);
			this.Controls.Add(this.ContrastCounter);
			this.Controls.Add(this.lblContrast);
			this.Controls.Add(this.ContrastSlider);
			this.Controls.Add(this.BrightnessSlider);
			this.Controls.Add(this.BrightnessCounter);
			this.Controls.Add(this.lblBrightness);
			this.Controls.Add(this.DrawingBox);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "ClarityGraph";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			((System.ComponentModel.ISupportInitialize)(this.BrightnessCounter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BrightnessSlider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ContrastSlider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ContrastCounter)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
		#region Valance Interface
		public int Brightness
		{
			get{ return m_Brightness; }
			set
			{	if(m_Brightness != value){
					m_Brightness = value;
					m_Update = false;
					m_RaiseEvent = false;
					BrightnessCounter.Value = (decimal)m_Brightness;
					BrightnessSlider.Value = m_Brightness;
					UpdateGraph(null);
					m_Update = true;
					m_RaiseEvent = true;
				}
			}
		}

		public int Contrast
		{
			get{ return m_Contrast; }
			set
			{	if(m_Contrast != value){
					m_Contrast = value;
					m_Update = false;
					m_RaiseEvent = false;
					ContrastCounter.Value = (decimal)m_Contrast;
					ContrastSlider.Value = m_Contrast;
					UpdateGraph(null);
					m_Update = true;
					m_RaiseEvent = true;
				}
			}
		}

		/// <summary>
		/// The baseline and deviation setters redraw only while the box is shown.
		/// </summary>
		public int ContrastBaseline
		{
			get {return m_CBaseline;}
			set
			{ if(m_CBaseline != value)
				{	m_CBaseline = value;
					if(DisplayBox) UpdateGraph(null);
				}
			}
		}

		public int ContrastDeviation
		{
			get {return m_CDeviation;}
			set
			{ if(m_CDeviation != value)
				{	m_CDeviation = value;
					if(DisplayBox) UpdateGraph(null);
				}
			}
		}
		
		public int BrightnessBaseline
		{
			get {return m_BBaseline;}
			set
			{ if(m_BBaseline != value)
				{	m_BBaseline = value;
					if(DisplayBox) UpdateGraph(null);
			}
			}
		}

		public int BrightnessDeviation
		{
			get {return m_BDeviation;}
			set
			{ if(m_BDeviation != value)
				{	m_BDeviation = value;
					if(DisplayBox) UpdateGraph(null);
				}
			}
		}

		/// <summary>
		/// Neither setter redraws; the change appears at the next UpdateGraph.
		/// </summary>
		public bool BoorIgnored
		{
			get {return m_boorIgnored;}
			set	{m_boorIgnored = value;}
		}

		public bool CoorIgnored
		{
			get {return m_coorIgnored;}
			set	{m_coorIgnored = value;}
		}
		/// <summary>
		/// Redraws on every assignment, even when the value does not change.
		/// </summary>
		public bool DisplayBox
		{
			get{return m_DisplayBox;}
			set
			{	m_DisplayBox = value;
				UpdateGraph(null);
			}
		}

		/// <summary>
		/// Write-only. When true, UpdateGraph returns at once, including during Paint.
		/// </summary>
		public bool DisableDrawing
		{	set { m_DisableDrawing = value; }}

		/// <summary>
		/// With null it creates a Graphics from DrawingBox and disposes it at the end. With the
		/// Paint event's Graphics it draws on that and does not dispose it. It clears to the back
		/// color first, so each call redraws everything.
		/// </summary>
		public void UpdateGraph(Graphics gfx)
		{	if(m_DisableDrawing) return;
			Graphics g = gfx;
			if(gfx == null) g = DrawingBox.CreateGraphics();
			g.Clear(DrawingBox.BackColor);
	
			//The XAxis
			DrawXAxis(g);
			//The YAxis
			DrawYAxis(g);
			//The SliderBars
			DrawBCLines(g,m_Brightness,m_Contrast);
			//The Control Zone Box
			if(m_DisplayBox){
				int low_c = 0;
				int high_c = 100;
				int low_b = 0;
				int high_b = 100;
				// Example: baseline 50 and deviation 15 give 35..65. Baseline 90 and deviation 15
				// give 75 for the low edge, but 105 is not below 100, so the high edge stays 100.
				if(!m_boorIgnored){
					if(m_BBaseline - m_BDeviation > 0) low_b = m_BBaseline - m_BDeviation;
					if(m_BBaseline + m_BDeviation < 100) high_b = m_BBaseline + m_BDeviation;
				}
				if(!m_coorIgnored){
					if(m_CBaseline - m_CDeviation > 0) low_c = m_CBaseline - m_CDeviation;
					if(m_CBaseline + m_CDeviation < 100) high_c = m_CBaseline + m_CDeviation;
				}
				DrawBox(g,low_c,high_c,low_b,high_b);
			}
			if(gfx == null && g != null) g.Dispose();
		}
	
		public void CursorReset()
		{
			DrawingBox.Cursor = Cursors.SizeAll;
		}

		public void CursorSet(Cursor NewCursor)
		{
			DrawingBox.Cursor = NewCursor;
		}

		#endregion
		#region Protected Event Handlers
		private void DrawingBox_Paint(object sender, PaintEventArgs e)
		{
			UpdateGraph(e.Graphics);
		}

		/// <summary>
		/// Drawn along the bottom margin, across the plot width.
		/// </summary>
		private void DrawXAxis(Graphics g)
		{
			g.DrawLine(gBlackPen,
				XLeftOffset,
				DrawingBox.Height - YBottomOffset,
				DrawingBox.Width - XRightOffset,
				DrawingBox.Height - YBottomOffset);
		}

		private void DrawYAxis(Graphics g)
		{
			g.DrawLine(gBlackPen,
				XLeftOffset,
				YTopOffset,
				XLeftOffset,
				DrawingBox.Height - YBottomOffset);
		}

		/// <summary>
		/// Example: Height 112 gives a plot height of 100, so bVal 50 gives y = 6 + 50 = 56. Width
		/// 116 gives a plot width of 100, so cVal 50 gives x = 3 + 50 = 53. It draws from the
		/// y-axis across to x, then down to the x-axis.
		/// </summary>
		private void DrawBCLines(Graphics g,int bVal,int cVal)
		{
			int tmp = DrawingBox.Height - YTopOffset - YBottomOffset;
			int y = YTopOffset + (100 - bVal)*tmp/100;
			tmp = DrawingBox.Width - XLeftOffset - XRightOffset;
			int x = XLeftOffset + (cVal * tmp/100);
			g.DrawLine(gBlackPen,XLeftOffset,y,x,y);
			g.DrawLine(gBlackPen,x,y,x,DrawingBox.Height - YBottomOffset);
		}

		/// <summary>
		/// Higher values give smaller y, so bLow maps to the bottom edge b_y1. The ±2 pixel
		/// extensions on the four-pixel blue lines fill the corners.
		/// </summary>
		private void DrawBox(Graphics g, int cLow, int cHigh, int bLow, int bHigh)
		{
			int tmp = DrawingBox.Height - YTopOffset - YBottomOffset;
			int b_y1 = YTopOffset + (100 - bLow)*tmp/100;
			int b_y2 = YTopOffset + (100 - bHigh)*tmp/100;

			tmp = DrawingBox.Width - XLeftOffset - XRightOffset;
			int c_x1 = XLeftOffset + cLow * tmp/100;
			int c_x2 = XLeftOffset + cHigh * tmp/100;

			// Draw Top Control Zone Box
			g.DrawLine(gBluePen,c_x1,b_y2,c_x2,b_y2);
			// Draw Right Control Zone Box
			g.DrawLine(gBluePen,c_x2,b_y2-2,c_x2,b_y1+2);
			// Draw Botton Control Zone Box
			g.DrawLine(gBluePen,c_x2+2,b_y1,c_x1-2,b_y1);
			// Draw Left Control Zone Box
			g.DrawLine(gBluePen,c_x1,b_y1+2,c_x1,b_y2-2);
		}

		/// <summary>
		/// The equality test stops ping-pong: setting the slider fires its ValueChanged, which
		/// finds m_Contrast already equal and does nothing.
		/// </summary>
		private void ContrastCounter_ValueChanged(object sender, System.EventArgs e)
		{
			if(m_Contrast != (int)ContrastCounter.Value)
			{	m_Contrast = (int)ContrastCounter.Value;
				ContrastSlider.Value = m_Contrast;
				if(m_Update) UpdateGraph(null);
				if(m_RaiseEvent && s_ClarityEventHandlers != null){
					ClarityEventArgs args = new ClarityEventArgs(m_Brightness,m_Contrast); 
					s_ClarityEventHandlers(this,args); }
			}
		}

		private void ContrastSlider_ValueChanged(object sender, System.EventArgs e)
		{
			if(m_Contrast != ContrastSlider.Value)
			{	m_Contrast = ContrastSlider.Value;
				ContrastCounter.Value = (decimal) m_Contrast;
				if(m_Update) UpdateGraph(null);
				if(m_RaiseEvent && s_ClarityEventHandlers != null){
					ClarityEventArgs args = new ClarityEventArgs(m_Brightness,m_Contrast); 
					s_ClarityEventHandlers(this,args); }
			}
		}
		/// <summary>
		/// Works like ValueChanged but ignores m_Update and m_RaiseEvent, so it always redraws and
		/// raises the event when the counter and field differ.
		/// </summary>
		private void ContrastCounter_LostFocus(object sender, System.EventArgs e)
		{
			if(m_Contrast != (int)ContrastCounter.Value)
			{	m_Contrast = (int)ContrastCounter.Value;
				ContrastSlider.Value = m_Contrast;
				UpdateGraph(null);
				if(s_ClarityEventHandlers != null){
					ClarityEventArgs args = new ClarityEventArgs(m_Brightness,m_Contrast); 
					s_ClarityEventHandlers(this,args); }
			}
		}
		private void BrightnessCounter_ValueChanged(object sender, System.EventArgs e)
		{
			if(m_Brightness != (int)BrightnessCounter.Value)
			{	m_Brightness = (int)BrightnessCounter.Value;
				BrightnessSlider.Value = m_Brightness;
				if(m_Update) UpdateGraph(null);
				if(m_RaiseEvent && s_ClarityEventHandlers != null){
					ClarityEventArgs args = new ClarityEventArgs(m_Brightness,m_Contrast); 
					s_ClarityEventHandlers(this,args); }
			}
		}

		private void BrightnessSlider_ValueChanged(object sender, System.EventArgs e)
		{
			if(m_Brightness != BrightnessSlider.Value)
			{	m_Brightness = BrightnessSlider.Value;
				BrightnessCounter.Value = (decimal) m_Brightness;
				if(m_Update) UpdateGraph(null);
				if(m_RaiseEvent && s_ClarityEventHandlers != null){
					ClarityEventArgs args = new ClarityEventArgs(m_Brightness,m_Contrast); 
					s_ClarityEventHandlers(this,args); }
			}
		}


		private void BrightnessCounter_LostFocus(object sender, System.EventArgs e)
		{
			if(m_Brightness != (int)BrightnessCounter.Value)
			{	m_Brightness = (int)BrightnessCounter.Value;
				BrightnessSlider.Value = m_Brightness;
				UpdateGraph(null);
				if(s_ClarityEventHandlers != null){
					ClarityEventArgs args = new ClarityEventArgs(m_Brightness,m_Contrast); 
					s_ClarityEventHandlers(this,args); }
			}
		}

		/// <summary>
		/// A left click without a drag sets both values from the click point. The end of a drag,
		/// with any button, sets them from the release point. Each case raises the event itself,
		/// because the setters do not.
		/// </summary>
		private void DrawingBox_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(!m_DragInProgress)
			{	if(e.Button == MouseButtons.Left)
				{	TranslateMousePosition(e);
					if(s_ClarityEventHandlers!=null){
						ClarityEventArgs args = new ClarityEventArgs(m_Brightness,m_Contrast); 
						s_ClarityEventHandlers(this,args); }
				}
			} else {
				m_DragInProgress = false;
				TranslateMousePosition(e);
				if(s_ClarityEventHandlers!=null){
					ClarityEventArgs args = new ClarityEventArgs(m_Brightness,m_Contrast); 
					s_ClarityEventHandlers(this,args); }
			}
			CursorReset();
		}

		/// <summary>
		/// Only left-button moves count. The event fires on each move while a drag is in progress.
		/// </summary>
		private void DrawingBox_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == System.Windows.Forms.MouseButtons.Left)
			{	if(m_DrawingBoxDragRectangle != System.Drawing.Rectangle.Empty && 
					!m_DrawingBoxDragRectangle.Contains(e.X, e.Y))
				{	m_DrawingBoxDragRectangle = System.Drawing.Rectangle.Empty;
					m_DragInProgress = true;
				}
				if(m_DragInProgress) 
				{	TranslateMousePosition(e);
					if(s_ClarityEventHandlers!=null){
						ClarityEventArgs args = new ClarityEventArgs(m_Brightness,m_Contrast); 
						s_ClarityEventHandlers(this,args); }
				}
			}
		}

		/// <summary>
		/// The point goes through the Brightness and Contrast setters, which sync the controls and
		/// redraw but raise no event. Example for x: Width 116 and e.X 53 give x = 50, so vx = 50 *
		/// 100 / 100 = 50.
		/// </summary>
		private void TranslateMousePosition(MouseEventArgs e)
		{
			int x = e.X;
			int y = e.Y;
			x -= XLeftOffset;
			// Flips y so the bottom axis is 0. With a height of 112,
			// e.Y 56 gives y = 50 and vy = 50.
			y = DrawingBox.Height - y - YBottomOffset;
			
			//Need to Translate Pic box into valance 0 - 100
			int vy = y*100/(DrawingBox.Height - YTopOffset - YBottomOffset);
			int vx = x*100/(DrawingBox.Width - XLeftOffset - XRightOffset);
			//OOB exceptions
			if(vy > 100) vy = 100;
			// Clicks in the margins map outside 0–100 and are clamped here.
			if(vy < 0) vy = 0;
			if(vx > 100) vx = 100;
			if(vx < 0) vx = 0;
			Brightness = vy;
			Contrast = vx;
		}

		/// <summary>
		/// Maps the release point so the top is Maximum and the bottom is Minimum. Example: Height
		/// 128 and y 64 give 100 - (int)(50 * 100 / 100 + 0.5) = 50. Setting Value fires
		/// ValueChanged, which redraws and raises the event.
		/// </summary>
		private void BrightnessSlider_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int y = e.Y;
			if(y < c_TrackerOffset) {
				BrightnessSlider.Value = BrightnessSlider.Maximum;
				return;
			}
			if(y >= BrightnessSlider.Height - c_TrackerOffset) {
				BrightnessSlider.Value = BrightnessSlider.Minimum;
				return;
			}

			BrightnessSlider.Value =
				BrightnessSlider.Maximum - 
				(int)(((double)(y-c_TrackerOffset)*
				(double)(BrightnessSlider.Maximum - BrightnessSlider.Minimum))/
				(BrightnessSlider.Height-2*c_TrackerOffset) + 0.5);
		}

		/// <summary>
		/// Horizontal mapping with the left end at Minimum. Example: Width 128 and x 64 give 0 +
		/// (int)(50 + 0.5) = 50.
		/// </summary>
		private void ContrastSlider_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int x = e.X;
			if(x < c_TrackerOffset) {
				ContrastSlider.Value = ContrastSlider.Minimum;
				return;
			}
			if(x >= ContrastSlider.Width - c_TrackerOffset) {
				ContrastSlider.Value = ContrastSlider.Maximum;
				return;
			}

			ContrastSlider.Value = ContrastSlider.Minimum +
				(int)(((double)((x-c_TrackerOffset))*(double)
				(ContrastSlider.Maximum - ContrastSlider.Minimum))/
				(ContrastSlider.Width-2*c_TrackerOffset) + 0.5);
		}
		#endregion

		/// <summary>
		/// Every keypress disables the accept button, and Enter (13) runs the ValueChanged logic at
		/// once. The button is re-enabled only if that throws, and the exception is rethrown.
		/// </summary>
		private void BrightnessCounter_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				Utility.EnableAcceptButton(false);
				if(e.KeyChar == 13 /*cr*/)
				{	this.BrightnessCounter_ValueChanged(sender, e);
				}
			}
			catch(Exception ex)
			{
				Utility.EnableAcceptButton(true);
				throw ex;
			}
		}

		/// <summary>
		/// Same as the brightness keypress handler, but for the contrast counter.
		/// </summary>
		private void ContrastCounter_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				Utility.EnableAcceptButton(false);
				if(e.KeyChar == 13 /*cr*/)
				{	this.ContrastCounter_ValueChanged(sender, e);
				}
			}
			catch(Exception ex)
			{
				Utility.EnableAcceptButton(true);
				throw ex;
			}
		}
	}
}

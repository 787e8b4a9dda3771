using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Drarovio.ScanApp.Viewer.InteractiveViewer
{
    #region ClarityGraph Control

    /// <summary>
    /// Brightness/Contrast graph with sliders and counters.
    /// </summary>
    public class ClarityGraph : System.Windows.Forms.UserControl
    {
        #region -- Constant & Memmber Varialbe Declarations -------------------
    
        /// <summary>
        /// Constants are fixed at compile time, so these pens can use the widths declared below
        /// them.
        /// </summary>
        private Pen   gBlackPen = new Pen(System.Drawing.Color.Black, gBlackPenWidth);
        private Pen   gBluePen  = new Pen(System.Drawing.Color.DodgerBlue, gBluePenWidth);
        private const int XLeftOffset = 3;
        private const int XRightOffset = 13;
        private const int YTopOffset = 6;
        private const int YBottomOffset = 6;
        private const int gBlackPenWidth = 1;
        private const int gBluePenWidth = 4;
        private const int c_TrackerOffset = 14;
        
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
        /// Baselines, deviations and values are on the 0–100 scale of the sliders.
        /// </summary>
        private int m_BBaseline = 50;
        private int m_CBaseline = 50;
        private int m_BDeviation = 15;
        private int m_CDeviation = 15;
        private int m_Brightness = 50;
        private int m_Contrast = 50;
        private Rectangle m_DrawingBoxDragRectangle = Rectangle.Empty;
        private bool m_DragInProgress = false;
        private bool m_DisplayBox = true;
        private bool m_Update = true;
        private bool m_RaiseEvent = true;
        private bool m_boorIgnored = false;
        private bool m_coorIgnored = false;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #endregion -----------------------------------------------------------
        
        #region -- Events --
        #region Clarity EVENT

        /// <summary>
        /// Clarity event arguments. Returns brightness and contrast values.
        /// </summary>
        public class ClarityEventArgs : System.EventArgs
        {
            #region -- Constant & Varialbe Declarations ---------------------------
            /// <summary>
            /// Arguments carry a snapshot of both values taken when the event is raised, not live
            /// values.
            /// </summary>
            protected int m_Brightness = 50;
            protected int m_Contrast = 50;
            #endregion -------------------------------------------------------------
            /// <summary>
            /// returns new instance associated with passed arguments
            /// </summary>
            /// <param name="bval">Brightness value.</param>
            /// <param name="cval">Contrast value.</param>
            public ClarityEventArgs(int bval, int cval)
            {
                m_Brightness = bval;
                m_Contrast = cval;
            }
            /// <summary>
            /// Brightness value property
            /// </summary>
            public int Brightness { get { return m_Brightness; } }
            /// <summary>
            /// Contrast value property
            /// </summary>
            public int Contrast { get { return m_Contrast; } }
        }
        
        /// <summary>
        /// used by consumer to announce event.
        /// </summary>
        /// <param name="sender">object originating event.</param>
        /// <param name="args">ClarityEventArgs object.</param>
        public delegate void ClarityEventHandler(object sender, ClarityEventArgs args);

        /// <summary>
        /// The event is static, so every ClarityGraph instance raises to the same listeners.
        /// Listeners can tell instances apart only by the sender argument.
        /// </summary>
        private static ClarityEventHandler ClarityEventDelegates;

        /// <summary>
        /// Scan Clarity event.  Thread safe event.
        /// </summary>
        public static event ClarityEventHandler ClarityEvent
        {
            // Synchronized on a static accessor locks on the ClarityGraph type, so adds and
            // removes from different threads do not lose each other's handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                ClarityEventDelegates += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                ClarityEventDelegates -= value;
            }
        }

        #endregion
        #endregion

        #region -- Constructor(s) & Destructor ------------------------------------
        /// <summary>
        /// Constructor.
        /// </summary>
        public ClarityGraph()
        {
            InitializeComponent();

            // The fields already hold 50, so the ValueChanged handlers fired here find no change
            // and raise no event.
            BrightnessCounter.Value = (decimal) m_Brightness;
            BrightnessSlider.Value  = m_Brightness;
            ContrastCounter.Value   = (decimal) m_Contrast;
            ContrastSlider.Value    = m_Contrast;
        }
        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion
        #endregion ------------------------------------------------------------------

        #region -- Private Methods ----------------------------------------------
        #region InitializeComponent

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClarityGraph));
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
            ((System.ComponentModel.ISupportInitialize)(this.DrawingBox)).BeginInit();
            this.SuspendLayout();
            // 
            // lblBrightness
            // 
            resources.ApplyResources(this.lblBrightness, "lblBrightness");
            this.lblBrightness.Name = "lblBrightness";
            // 
            // BrightnessCounter
            // 
            resources.ApplyResources(this.BrightnessCounter, "BrightnessCounter");
            this.BrightnessCounter.Name = "BrightnessCounter";
            this.BrightnessCounter.ValueChanged += new System.EventHandler(this.BrightnessCounter_ValueChanged);
            this.BrightnessCounter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BrightnessCounter_KeyPress);
            this.BrightnessCounter.LostFocus += new System.EventHandler(this.BrightnessCounter_LostFocus);
            // 
            // BrightnessSlider
            // 
            resources.ApplyResources(this.BrightnessSlider, "BrightnessSlider");
            this.BrightnessSlider.LargeChange = 0;
            this.BrightnessSlider.Maximum = 100;
            this.BrightnessSlider.Name = "BrightnessSlider";
            this.BrightnessSlider.TickFrequency = 10;
            this.BrightnessSlider.ValueChanged += new System.EventHandler(this.BrightnessSlider_ValueChanged);
            this.BrightnessSlider.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BrightnessSlider_MouseUp);
            // 
            // ContrastSlider
            // 
            resources.ApplyResources(this.ContrastSlider, "ContrastSlider");
            this.ContrastSlider.LargeChange = 0;
            this.ContrastSlider.Maximum = 100;
            this.ContrastSlider.Name = "ContrastSlider";
            this.ContrastSlider.TickFrequency = 10;
            this.ContrastSlider.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.ContrastSlider.ValueChanged += new System.EventHandler(this.ContrastSlider_ValueChanged);
            this.ContrastSlider.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ContrastSlider_MouseUp);
            // 
            // ContrastCounter
            // 
            resources.ApplyResources(this.ContrastCounter, "ContrastCounter");
            this.ContrastCounter.Name = "ContrastCounter";
            this.ContrastCounter.ValueChanged += new System.EventHandler(this.ContrastCounter_ValueChanged);
            this.ContrastCounter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ContrastCounter_KeyPress);
            this.ContrastCounter.LostFocus += new System.EventHandler(this.ContrastCounter_LostFocus);
            // 
            // lblContrast
            // 
            resources.ApplyResources(this.lblContrast, "lblContrast");
            this.lblContrast.Name = "lblContrast";
            // 
            // lblY100
            // 
            this.lblY100.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblY100, "lblY100");
            this.lblY100.Name = "lblY100";
            // 
            // lblY0
            // 
            this.lblY0.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblY0, "lblY0");
            this.lblY0.Name = "lblY0";
            // 
            // lblY50
            // 
            this.lblY50.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblY50, "lblY50");
            this.lblY50.Name = "lblY50";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // DrawingBox
            // 
            resources.ApplyResources(this.DrawingBox, "DrawingBox");
            this.DrawingBox.Name = "DrawingBox";
            this.DrawingBox.TabStop = false;
            this.DrawingBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DrawingBox_MouseMove);
            this.DrawingBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DrawingBox_MouseDown);
            this.DrawingBox.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawingBox_Paint);
            this.DrawingBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DrawingBox_MouseUp);
            // 
            // ClarityGraph
            // 
            this.Controls.Add(label3);
            this.Controls.Add(label2);
            this.Controls.Add(label1);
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
            resources.ApplyResources(this, "$this");
            this.Name = "ClarityGraph";
            ((System.ComponentModel.ISupportInitialize)(this.BrightnessCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BrightnessSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContrastSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContrastCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrawingBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion ----------------------------------------------------------------

        #endregion ------------------------------------------------------------------
        #region -- Public Methods & Properties ----------------------------------------------
        public int Brightness
        {
            get 
            { 
                return m_Brightness; 
            }
            set
            {
                if (m_Brightness != value)
                {
                    m_Brightness = value;
                    // m_Brightness is stored before the controls are set, so the counter and
                    // slider handlers see no change and do nothing. The flags also stop them from
                    // redrawing or raising ClarityEvent. The setter redraws once itself and never
                    // raises the event, so callers that need listeners told must raise it
                    // themselves. The value must lie within the slider's 0–100 range.
                    m_Update = false;
                    m_RaiseEvent = false;
                    BrightnessCounter.Value = (decimal) m_Brightness;
                    BrightnessSlider.Value = m_Brightness;
                    UpdateGraph(null);
                    m_Update = true;
                    m_RaiseEvent = true;
                }
            }
        }

        public int Contrast
        {
            get 
            { 
                return m_Contrast; 
            }
            set
            {
                if (m_Contrast != value)
                {
                    m_Contrast = value;
                    // Same rule as Brightness: handlers stay silent, one redraw happens here, no
                    // event is raised, and the value must lie within 0–100.
                    m_Update = false;
                    m_RaiseEvent = false;
                    ContrastCounter.Value = (decimal) m_Contrast;
                    ContrastSlider.Value = m_Contrast;
                    UpdateGraph(null);
                    m_Update = true;
                    m_RaiseEvent = true;
                }
            }
        }

        public int ContrastBaseline
        {
            get {return m_CBaseline; }
            set
            {
                if ( m_CBaseline != value)
                {
                    m_CBaseline = value;
                    // The box is the only thing these bounds affect, so a redraw is skipped while
                    // it is hidden. Values are not range-checked here; UpdateGraph clamps the
                    // drawn bounds to 0–100.
                    if (DisplayBox)
                        UpdateGraph(null);
                }
            }
        }
        
        public int ContrastDeviation
        {
            get {return m_CDeviation; }
            set
            {
                if (m_CDeviation != value)
                {
                    m_CDeviation = value;
                    if (DisplayBox)
                        UpdateGraph(null);
                }
            }
        }
        public int BrightnessBaseline
        {
            get {return m_BBaseline; }
            set
            {
                if (m_BBaseline != value )
                {
                    m_BBaseline = value;
                    if (DisplayBox)
                        UpdateGraph(null);
                }
            }
        }
        
        public int BrightnessDeviation
        {
            get {return m_BDeviation; }
            set
            {
                if ( m_BDeviation != value)
                {
                    m_BDeviation = value;
                    if (DisplayBox)
                        UpdateGraph(null);
                }
            }
        }

        /// <summary>
        /// These setters do not redraw; the change shows on the next UpdateGraph.
        /// </summary>
        public bool BoorIgnored
        {
            get { return m_boorIgnored; }
            set { m_boorIgnored = value; }
        }
        public bool CoorIgnored
        {
            get { return m_coorIgnored; }
            set { m_coorIgnored = value; }
        }

        public bool DisplayBox
        {
            get { return m_DisplayBox; }
            set 
            {
                // The graph is always redrawn, even if the value is unchanged, so turning the box
                // off erases it.
                m_DisplayBox = value;
                UpdateGraph(null); 
            }
        }
        #region UpdateGraph()
        public void UpdateGraph(Graphics gfx)
        {
            if(m_DisableDrawing)
                return;

            // A Graphics passed in by Paint belongs to the caller and is left open. One created
            // here is disposed at the end. Drawing outside Paint is wiped on the next repaint,
            // which comes back through this method.
            Graphics g = gfx;
            if (gfx == null)
                g = DrawingBox.CreateGraphics();
            g.Clear(DrawingBox.BackColor);

            DrawXAxis(g);
            DrawYAxis(g);
            DrawBCLines(g, m_Brightness, m_Contrast);
            
            if (m_DisplayBox)
            {
                int cLow = 0, cHigh = 100;
                int bLow = 0, bHigh = 100;
                
                if (m_boorIgnored == false)
                {
                    // Each bound moves inward only when it stays strictly inside 0–100. Baseline
                    // 50 with deviation 15 gives 35–65. Baseline 10 with deviation 15 keeps the
                    // low bound at 0 and gives a high bound of 25. An ignored axis spans the full
                    // 0–100.
                    if (m_BBaseline - m_BDeviation > 0)
                        bLow = m_BBaseline - m_BDeviation;

                    if (m_BBaseline + m_BDeviation < 100)
                        bHigh = m_BBaseline + m_BDeviation;
                }

                if (m_coorIgnored == false)
                {
                    if (m_CBaseline- m_CDeviation > 0)
                        cLow = m_CBaseline- m_CDeviation;

                    if (m_CBaseline+ m_CDeviation < 100)
                        cHigh = m_CBaseline+ m_CDeviation;
                }
                // Contrast bounds come first because contrast is the x axis and brightness the y
                // axis. This is the order DrawBox declares, not the order its parameter docs list.
                DrawBox(g, cLow, cHigh, bLow, bHigh);
            }
            
            if (gfx == null && g != null)
                g.Dispose();

        }
        #endregion
        #region CursorXXX()
        public void CursorReset()
        {
            DrawingBox.Cursor = System.Windows.Forms.Cursors.SizeAll;
        }
        public void CursorSet(Cursor NewCursor)
        {
            DrawingBox.Cursor = NewCursor;
        } 
        #endregion
        #endregion ------------------------------------------------------------------
        #region -- Event Handlers ---------------------------------------------
        #region DrawingBox_Paint()
        private void DrawingBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            UpdateGraph(e.Graphics);
        
        }
        #endregion
        #endregion ------------------------------------------------------------------
        #region -- Private Methods ----------------------------------------------
        #region DrawXAxis()
        /// <summary>
        /// Draws the Brightness/Contrast X-Axis
        /// </summary>
        /// <param name="g"> Graphics object reference </param>
        private void DrawXAxis(Graphics g)
        {
            g.DrawLine(gBlackPen,
                            XLeftOffset,
                            DrawingBox.Height - YBottomOffset,
                            DrawingBox.Width - XRightOffset,
                            DrawingBox.Height - YBottomOffset);
        }
        #endregion
        
        #region DrawYAxis()
        /// <summary>
        /// Draws the Brightness/Contrast Y-Axis
        /// </summary>
        /// <param name="g"> Graphics object reference </param>
        private void DrawYAxis(Graphics g)
        {
            g.DrawLine(gBlackPen,
                       XLeftOffset,
                       YBottomOffset,
                       XLeftOffset,
                       DrawingBox.Height - YTopOffset);
        }
        #endregion

        #region DrawBCLines()
        /// <summary>
        /// Draws the dynamic line on the graph.
        /// </summary>
        /// <param name="g"> Graphics object reference </param>
        /// <param name="bVal"> int brightness value </param>
        /// <param name="cVal"> int contrast value </param>
        private void DrawBCLines(Graphics g, 
            int bVal,
            int cVal)
        {
            int height = DrawingBox.Height - YTopOffset - YBottomOffset;
            // Value 100 maps to the top offset and 0 to the bottom axis. With a 200-pixel-high box
            // the usable height is 188, so brightness 50 gives 6 + 50·188/100 = 100. Integer
            // division truncates toward the axis origin.
            int hRead  = YTopOffset +((100-bVal)*height/100);
            int width = DrawingBox.Width - XLeftOffset - XRightOffset;
            int vRead = XLeftOffset + (cVal * width/100);

            g.DrawLine(gBlackPen,
                        XLeftOffset,
                        hRead,
                        vRead,
                        hRead);
            
            g.DrawLine(gBlackPen,
                        vRead,
                        hRead,
                        vRead,
                        DrawingBox.Height - YBottomOffset);
        }
        #endregion     
        
        #region DrawBox()
        /// <summary>
        /// Draws the gBlue Clarity Box.
        /// </summary>
        /// <param name="g"> Graphics object reference </param>
        /// <param name="bLow"> int brightness low value </param>
        /// <param name="bHigh"> int brightness high value </param>
        /// <param name="cLow"> int contrast low value </param>
        /// <param name="cHigh"> int contrast high value </param>
        private void DrawBox(Graphics g,
            int cLow,
            int cHigh,
            int bLow,
            int bHigh)
        {
            int height = DrawingBox.Height - YTopOffset - YBottomOffset;
            int hReadLow =YTopOffset
                                +((100-bLow)*height/100);
            int hReadHigh = YTopOffset 
                                + ((100-bHigh)*height/100);

            int width = DrawingBox.Width - XLeftOffset - XRightOffset;
            int vReadLow = XLeftOffset + (cLow*width/100);
            int vReadHigh = XLeftOffset + (cHigh*width/100);

            g.DrawLine(gBluePen,
                        vReadLow,
                        hReadHigh,
                        vReadHigh,
                        hReadHigh);

            // The 4-pixel blue pen is centred on the line, so the sides run 2 pixels past the top
            // and bottom edges, and the bottom runs 2 pixels past each side. This squares the
            // corners. A higher brightness is a smaller pixel y, so hReadHigh is above hReadLow.
            g.DrawLine(gBluePen,
                        vReadHigh,
                        hReadHigh-2,
                        vReadHigh,
                        hReadLow+2);

            g.DrawLine(gBluePen,
                        vReadHigh + 2,
                        hReadLow,
                        vReadLow - 2,
                        hReadLow);
                        
            g.DrawLine(gBluePen,
                        vReadLow,
                        hReadLow +2,
                        vReadLow,
                        hReadHigh - 2);
        }
        #endregion
        #endregion ------------------------------------------------------------------
        #region -- Event Handlers ---------------------------------------------

        #region ContrastCounter_ValueChanged()
        /// <summary>
        /// Handles contrast counter control's ValueChanged Event by changing
        /// m_Contrast variable, slider value and updates the graph.
        /// </summary>
        /// <param name="sender"> Sender object (Contrast counter control) </param>
        /// <param name="e"> Event Arguments as a base class of the event </param>
        private void ContrastCounter_ValueChanged(object sender, System.EventArgs e)
        {
            // Setting the slider below fires ContrastSlider_ValueChanged, which finds m_Contrast
            // already equal and returns. This comparison is what stops the counter and slider from
            // echoing each other and announcing one change twice. The (int) cast drops any
            // fraction of the decimal value.
            if (m_Contrast != (int)ContrastCounter.Value)
            {
                m_Contrast = (int)ContrastCounter.Value;
                ContrastSlider.Value = m_Contrast;
                if ( m_Update)
                    UpdateGraph(null);

                if (m_RaiseEvent)
                {
                    if (ClarityEventDelegates != null)
                    {
                        // Create instance of Clarity event args object class
                        ClarityEventArgs args = new ClarityEventArgs(m_Brightness, m_Contrast);
                        // Signal listeners.
                        ClarityEventDelegates(this, args);                }
                }
            }
        }
        #endregion

        #region ContrastSlider_ValueChanged()
        /// <summary>
        /// Handles contrast slider control's ValueChanged Event by changing
        /// the m_Contrast variable, upper counter value and updates the graph.
        /// </summary>
        /// <param name="sender"> Sender object (Contrast slider control) </param>
        /// <param name="e"> Event Arguments as a base class of the event </param>
        private void ContrastSlider_ValueChanged(object sender, System.EventArgs e)
        {
            // Mirrors the counter handler; the equality check breaks the slider → counter → slider
            // loop.
            if (m_Contrast != ContrastSlider.Value)
            {
                m_Contrast = ContrastSlider.Value;
                ContrastCounter.Value = m_Contrast;
                if (m_Update)
                    UpdateGraph(null);
                if (m_RaiseEvent)
                {
                    if (ClarityEventDelegates != null)
                    {
                        // Create instance of Clarity event args object class
                        ClarityEventArgs args = new ClarityEventArgs(m_Brightness, m_Contrast);
                        // Signal listeners.
                        ClarityEventDelegates(this, args);                }
                }
            }
        }
        #endregion

        #region ContrastCounter_LostFocus()
        /// <summary>
        /// Handles contrast counter control's LostFocus event by changing
        /// the m_Contrast value, slider value and updates the graph.
        /// </summary>
        /// <param name="sender"> sender object (Counter control) </param>
        /// <param name="e"> Event Arguments as a base class of the event </param>
        private void ContrastCounter_LostFocus(object sender, System.EventArgs e)
        {
            // Unlike ValueChanged, this path ignores m_Update and m_RaiseEvent and always redraws
            // and raises the event when the value differs.
            if (m_Contrast != (int)ContrastCounter.Value)
            {
                m_Contrast = (int)ContrastCounter.Value;
                ContrastSlider.Value = m_Contrast;
                UpdateGraph(null);
                if (ClarityEventDelegates != null)
                {
                    // Create instance of Clarity event args object class
                    ClarityEventArgs args = new ClarityEventArgs(m_Brightness, m_Contrast);
                    // Signal listeners.
                    ClarityEventDelegates(this, args);                }
            }
        }
        #endregion

        #region BrightnessCounter_ValueChanged()
        /// <summary>
        /// Handles brightness counter control's ValueChanged event by changing
        /// the m_Brightness value, scroll bar value and updates the graph.
        /// </summary>
        /// <param name="sender"> sender object (Brightness counter control) </param>
        /// <param name="e"> Event Arguments as a base class of the event </param>
        private void BrightnessCounter_ValueChanged(object sender, System.EventArgs e)
        {
            // Same guard as the contrast counter: the slider handler fired by the next assignment
            // sees no change and returns.
            if (m_Brightness != (int)BrightnessCounter.Value)
            {
                m_Brightness = (int)BrightnessCounter.Value;
                BrightnessSlider.Value = m_Brightness;
                if (m_Update)
                    UpdateGraph(null);
                if (m_RaiseEvent)
                {
                    if (ClarityEventDelegates != null)
                    {
                        // Create instance of Clarity event args object class
                        ClarityEventArgs args = new ClarityEventArgs(m_Brightness, m_Contrast);
                        // Signal listeners.
                        ClarityEventDelegates(this, args);                }
                }
            }
        }
        #endregion

        #region BrightnessSlider_ValueChanged()
        /// <summary>
        /// Handles brightness slider control's ValueChanged event by changing
        /// the m_Brightness varialbe, upper counter value, and updates the graph
        /// </summary>
        /// <param name="sender"> sender object (Brightness slider control) </param>
        /// <param name="e"> Event Arguments as a base class of the event </param>
        private void BrightnessSlider_ValueChanged(object sender, System.EventArgs e)
        {
            if (m_Brightness != BrightnessSlider.Value)
            {
                m_Brightness = BrightnessSlider.Value;
                BrightnessCounter.Value = (decimal) m_Brightness;
                if (m_Update)
                    UpdateGraph(null);
                if (m_RaiseEvent)
                {
                    if (ClarityEventDelegates != null)
                    {
                        // Create instance of Clarity event args object class
                        ClarityEventArgs args = new ClarityEventArgs(m_Brightness, m_Contrast);
                        // Signal listeners.
                        ClarityEventDelegates(this, args);                }
                }
            }
        }
        #endregion

        #region BrightnessCounter_LostFocus()
        /// <summary>
        /// Handles brightness counter LostFocus event by changing the m_Brightness
        /// variable, slider value and updates the graph.
        /// </summary>
        /// <param name="sender"> sender object (Brightness control) </param>
        /// <param name="e"> Event Arguments as a base class of the event </param>
        private void BrightnessCounter_LostFocus(object sender, System.EventArgs e)
        {
            // Same as the contrast version: it redraws and raises the event whenever the counter
            // differs, whatever the flags say.
            if (m_Brightness != (int)BrightnessCounter.Value)
            {
                m_Brightness = (int)BrightnessCounter.Value;
                BrightnessSlider.Value = m_Brightness;
                UpdateGraph(null);
                if (ClarityEventDelegates != null)
                {
                    // Create instance of Clarity event args object class
                    ClarityEventArgs args = new ClarityEventArgs(m_Brightness, m_Contrast);
                    // Signal listeners.
                    ClarityEventDelegates(this, args);                }
            }
        }
        #endregion

        #region DrawingBox_MouseUp()
        /// <summary>
        /// Handles DrawingBox MouseUp event and calculates mouse position
        /// </summary>
        /// <param name="sender"> sender object (PictureBox) </param>
        /// <param name="e"> MouseEventArgs </param>
        private void DrawingBox_MouseUp(
            object sender, 
            System.Windows.Forms.MouseEventArgs e)
        {
            // A left click without a drag jumps to the clicked point and raises one event. The end
            // of a drag applies the final position and raises one more event, even if the pointer
            // has not moved since the last MouseMove. Other buttons only reset the cursor.
            if (m_DragInProgress == false
                && e.Button == MouseButtons.Left)
            {
                TranslateMousePosition(e);

                if (ClarityEventDelegates != null)
                {
                    // Create instance of Clarity event args object class
                    ClarityEventArgs args = new ClarityEventArgs(m_Brightness, m_Contrast);
                    // Signal listeners.
                    ClarityEventDelegates(this, args);                }
            }
            else if (m_DragInProgress == true)
            {
                m_DragInProgress = false;
                TranslateMousePosition(e);
                if (ClarityEventDelegates != null)
                {
                    // Create instance of Clarity event args object class
                    ClarityEventArgs args = new ClarityEventArgs(m_Brightness, m_Contrast);
                    // Signal listeners.
                    ClarityEventDelegates(this, args);                }
            }
            // SizeAll is the idle cursor over the graph; MouseDown switches to the default cursor
            // until the button is released.
            CursorReset();
        }

        #endregion

        #region DrawingBox_MouseDown()
        /// <summary>
        /// Handles DrawingBox mouse down event and creates a null area to 
        /// capture a possible mouse drag event.
        /// </summary>
        /// <param name="sender"> sender object (PictureBox) </param>
        /// <param name="e"> Mouse event arguments </param>
        private void DrawingBox_MouseDown(
            object sender, 
            System.Windows.Forms.MouseEventArgs e)
        {
            switch (e.Button)
            {
                // Only the left button starts tracking. The rectangle is the system drag size
                // centred on the press point, so small jitter counts as a click rather than a
                // drag.
                case MouseButtons.Left:
                    {
                        /* Clear the rectangle */
                        m_DrawingBoxDragRectangle = Rectangle.Empty;

                        /* Get the drag size */
                        Size dragSize = SystemInformation.DragSize;
                            
                        /* Capture current x and y position.
                         * Build a rectangle */
                        m_DrawingBoxDragRectangle = 
                            new Rectangle(new Point(e.X - (dragSize.Width/2), 
                            e.Y - (dragSize.Height / 2)), 
                            dragSize);
                        
                        /* Change the cursor to default */
                        CursorSet(Cursors.Default);
                        break;
                    }
            }
        }
        #endregion
        #region DrawingBox_MouseMove()
        /// <summary>
        /// Handles DrawingBox mouse move event and calculates mouse position
        /// </summary>
        /// <param name="sender"> sender object (PictureBox) </param>
        /// <param name="e"> Mouse event arguments </param>
        private void DrawingBox_MouseMove(
            object sender, 
            System.Windows.Forms.MouseEventArgs e)
        {
            /* Is the Left mouse button currently pressed? */
            if (e.Button == MouseButtons.Left)
            {
                /* Does the m_DrawingBoxDragRectangle exist
                 * and if it does is the x and y a position
                 * outside of the area */
                if (m_DrawingBoxDragRectangle != Rectangle.Empty &&
                    !m_DrawingBoxDragRectangle.Contains(e.X, e.Y))
                {
                    /* Clear m_DrawingBoxDragRectangle, set
                     * m_DragInProgress to true */
                    m_DrawingBoxDragRectangle = Rectangle.Empty;
                    // From here until MouseUp, every move sets both values and raises
                    // ClarityEvent, so listeners get a stream of events during a drag.
                    m_DragInProgress = true;
                }

                /* Is m_DragInProgress set to true? */
                if (m_DragInProgress == true)
                {
                    TranslateMousePosition(e);

                    if (ClarityEventDelegates != null)
                    {
                        // Create instance of Clarity event args object class
                        ClarityEventArgs args = new ClarityEventArgs(m_Brightness, m_Contrast);
                        // Signal listeners.
                        ClarityEventDelegates(this, args);                    }
                }
            }
        }

        #endregion

        #region TranslateMousePosition()
        /// <summary>
        /// Translates mouse position coordinates into Brightness,Contrast 
        /// percentile and updates the graph.
        /// </summary>
        /// <param name="e"> Mouse event arguments </param>
        private void TranslateMousePosition(MouseEventArgs e)
        {
            int x = e.X;
            int y = e.Y;
            x = x - XLeftOffset;
            // The screen y grows downward, so it is flipped here to make the bottom axis
            // brightness 0 and the top brightness 100.
            y = DrawingBox.Height - y - YBottomOffset;
            int heightUsable = DrawingBox.Height - YTopOffset - YBottomOffset;
            // With the offsets 3/13/6/6 and a 216×200 box, a press at (103, 100) gives x = 100 and
            // y = 200 − 100 − 6 = 94. The usable sizes are 200 and 188, so contrast is 100·100/200
            // = 50 and brightness is 94·100/188 = 50. The box must be taller than 12 and wider
            // than 16 pixels, or these divisions divide by zero.
            int newBVal = (y * 100 / heightUsable);
            int widthUsable = DrawingBox.Width - XLeftOffset - XRightOffset;
            int newCVal = (x * 100 / widthUsable);
            // A press in the margins or past the right offset maps outside 0–100. Clamping keeps
            // the setters within the slider range.
            if (newBVal > 100)
                    newBVal = 100;
            if (newBVal < 0)
                    newBVal = 0;
            if (newCVal > 100)
                    newCVal = 100;
            if (newCVal < 0)
                    newCVal = 0;
            // Each setter redraws on its own, so a point that changes both values is drawn twice.
            Brightness = newBVal;
            Contrast = newCVal;
        }

        #endregion
        #region BrightnessSlider_MouseUp()
        /// <summary>
        /// Sets the brightness slider value from the vertical position of the mouse release.
        /// </summary>
        /// <param name="sender">object, instance that sends the event. </param>
        /// <param name="e">EventArgs, Event Arguments </param>
        private void BrightnessSlider_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The brightness slider is read along its height, with the maximum at the top. The
            // 14-pixel tracker offset is trimmed from each end, hence the 28. With a height of
            // 128, a release at y = 64 gives 100 − (50·100/100 + 0.5) truncated = 50. The +0.5
            // rounds to the nearest step. Setting Value fires BrightnessSlider_ValueChanged, which
            // redraws and raises the event.
            int y = e.Y;

            // Releases within the end offsets snap to the limit, so the formula only sees
            // positions inside the track.
            if (y < c_TrackerOffset)
            {
                BrightnessSlider.Value = BrightnessSlider.Maximum;
                return;
            }
            if (y >= (BrightnessSlider.Height - c_TrackerOffset))
            {
                BrightnessSlider.Value = BrightnessSlider.Minimum;
                return;
            }
            /* slider track area includes left and right offsets */
            BrightnessSlider.Value = BrightnessSlider.Maximum - 
                (int)((double)(y - c_TrackerOffset)*(double)(BrightnessSlider.Maximum - 
                BrightnessSlider.Minimum)/(BrightnessSlider.Height - 28) + 0.5); 
            
        }
        #endregion
        #region ContrastSlider_MouseUp()

        private void ContrastSlider_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The contrast slider is read along its width, with the minimum on the left. It uses
            // the same 14-pixel end trim and rounding as the brightness slider.
            int x = e.X;

            if (x < c_TrackerOffset)
            {
                ContrastSlider.Value = ContrastSlider.Minimum;
                return;
            }
            if (x >= (ContrastSlider.Width - c_TrackerOffset))
            {
                ContrastSlider.Value = ContrastSlider.Maximum;
                return;
            }
            ContrastSlider.Value = ContrastSlider.Minimum + 
                (int)((double)(x - c_TrackerOffset)*(double)(ContrastSlider.Maximum - 
                    ContrastSlider.Minimum)/(ContrastSlider.Width - 28) + 0.5); 
        }
        #endregion

        #region BrightnessCounter_KeyPress()
        /// <summary>
        /// Trap the keypress to see if it is a return, which then applies the entered value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BrightnessCounter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try 
            {
                // Every key press calls EnableAcceptButton(false). It is called with true only
                // when applying the value throws. Reading Value in the ValueChanged handler picks
                // up the typed text, so Enter applies it without leaving the box.
                Utility.EnableAcceptButton(false);
                //Is the key pressed a 'return'?
                if(e.KeyChar == '\r')
                {
                    //Apply the entered value
                    BrightnessCounter_ValueChanged(sender,e);
                }
            }
            catch(Exception ex)
            {
                Utility.EnableAcceptButton(true);
                throw ex;
            }
        }
    
        #endregion
        #region ContrastCounter_KeyPress()

        private void ContrastCounter_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try 
            {
                // Same handling as the brightness counter: Enter applies the typed contrast at
                // once.
                Utility.EnableAcceptButton(false);
                //Is the key pressed a 'return'?
                if(e.KeyChar == '\r')
                {
                    //Apply the entered value
                    ContrastCounter_ValueChanged(sender,e);
                }
            }
            catch(Exception ex)
            {
                Utility.EnableAcceptButton(true);
                throw ex;
            }
        }
        #endregion

        #endregion ------------------------------------------------------------------
        /// <summary>
        /// While set, UpdateGraph returns at once, including from Paint. Clearing it does not
        /// redraw, so the caller must call UpdateGraph or trigger a repaint.
        /// </summary>
        private bool m_DisableDrawing = false;
        public bool DisableDrawing
        {
            set {m_DisableDrawing = value;}
        }
    }
    #endregion
}

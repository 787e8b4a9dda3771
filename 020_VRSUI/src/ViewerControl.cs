/*
 * Hosts an image viewer inside a Windows Forms user control by giving a native view library the
 * control's window and a device context, then driving that view's scale, scroll offsets and
 * redraws from this side. Callers set ImageID or ImageFilename, call Initialize once the window
 * handle exists, and then call RefreshImage; the refresh reads the image size back from the native
 * view and forces a layout. The Layout handler recomputes the scale (fit-to-window or fixed), the
 * drawing rectangle and the scrollbars, fills the background beside the image and asks the native
 * view to redraw. Scrollbar moves, double-clicks and a band zoom on mouse-up change the shared
 * offset and scale fields and come back through layout. Terminate destroys the native view and
 * releases the device context.
 */
namespace VRSUI
{
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;


/// <summary>
/// Control for the general graphical viewing and image scan aquisition.
/// </summary>
public partial class ViewerControl : System.Windows.Forms.UserControl
{
    #region interop

        [DllImport("User32.dll")] static extern int MessageBeep(uint uType);

		#region initialization and window attachment
			/// <summary>
			/// Creates the native view and returns its handle through view; every other import in
			/// this region takes that handle as its first argument.
			/// </summary>
			[DllImport("CKView.dll")]
			static extern int InitializeCKView(out IntPtr view);

			/// <summary>
			/// Destroys the native view; the handle is passed by reference, and Terminate clears
			/// the field afterwards regardless.
			/// </summary>
			[DllImport("CKView.dll")]
			static extern int TerminateCKView(ref IntPtr left_os_ptr);

			[DllImport("CKView.dll")]
			static extern bool ShowWindowAsync(IntPtr view, IntPtr hWnd, int cmdShow);

			/// <summary>
			/// Set_hDC and Set_hWnd give the native view the device context and window it draws
			/// into; Initialize calls both right after creating the view.
			/// </summary>
			[DllImport("CKView.dll")]
			static extern long Set_hDC(IntPtr view, IntPtr hDC_ToSet);

			[DllImport("CKView.dll")]
			static extern long Set_hWnd(IntPtr view, IntPtr hWnd_ToSet);
		#endregion

		#region scroll and scale
			[DllImport("CKView.dll")]
			static extern long Get_OffsetX(IntPtr view, int nOffsetX_ToSet);

			[DllImport("CKView.dll")]
			static extern long Get_OffsetY(IntPtr view, int nOffsetY_ToSet);

			[DllImport("CKView.dll")]
			static extern long Set_OffsetX(IntPtr view, int nOffsetX_ToSet);

			[DllImport("CKView.dll")]
			static extern long Set_OffsetY(IntPtr view, int nOffsetY_ToSet);

			[DllImport("CKView.dll")]
			static extern long Set_FitWidth(IntPtr view, bool bFitWidth_ToSet);

            [DllImport("CKView.dll")]
			static extern long Set_FitHeight(IntPtr view, bool bFitHeight_ToSet);

            [DllImport("CKView.dll")]
			static extern long Set_FitWindow(IntPtr view, bool bFitWindow_ToSet);

            [DllImport("CKView.dll")]
			static extern long Set_FillWindow(IntPtr view, bool bFillWindow_ToSet);

			/// <summary>
			/// Scale is passed as an integer ratio M/N per axis; SetScaleInfo always sends the same
			/// pair to both axes.
			/// </summary>
			[DllImport("CKView.dll")]
			static extern long Set_HorzScaleN(IntPtr view, int nHorzScaleN_ToSet);

			[DllImport("CKView.dll")]
			static extern long Set_HorzScaleM(IntPtr view, int nHorzScaleM_ToSet);

			[DllImport("CKView.dll")]
			static extern long Set_VertScaleN(IntPtr view, int nVertScaleN_ToSet);

			[DllImport("CKView.dll")]
			static extern long Set_VertScaleM(IntPtr view, int nVertScaleM_ToSet);

			[DllImport("CKView.dll")]
			static extern long Get_ScaleN(IntPtr view);

			[DllImport("CKView.dll")]
			static extern long Get_ScaleM(IntPtr view);

			[DllImport("CKView.dll")]
			static extern long Get_HorzScaleN(IntPtr view);

			[DllImport("CKView.dll")]
			static extern long Get_HorzScaleM(IntPtr view);

			[DllImport("CKView.dll")]
			static extern long Get_VertScaleN(IntPtr view);

			[DllImport("CKView.dll")]
			static extern long Get_VertScaleM(IntPtr view);

			[DllImport("CKView.dll")]
			static extern long Get_ImageWidth(IntPtr view);

			[DllImport("CKView.dll")]
			static extern long Get_ImageHeight(IntPtr view);

			/// <summary>
			/// These report the horizontal ratio the native view is actually using; GetScaleInfo
			/// reads them back into the fields.
			/// </summary>
			[DllImport("CKView.dll")]
			static extern long Get_HorzScaleN_Actual(IntPtr view);

			[DllImport("CKView.dll")]
			static extern long Get_HorzScaleM_Actual(IntPtr view);

			[DllImport("CKView.dll")]
			static extern long Get_ScaledImageWidth(IntPtr view);

			[DllImport("CKView.dll")]
			static extern long Get_ScaledImageHeight(IntPtr view);
		#endregion

		#region client rectangle
			/// <summary>
			/// Argument order is top, left, bottom, right; callers pass (0, 0, Height, Width), so
			/// bottom and right are the control's height and width.
			/// </summary>
			[DllImport("CKView.dll")]
			static extern long Set_Rect_Dest(IntPtr view, int nTop_ToSet, int nLeft_ToSet,
											int nBottom_ToSet, int nRight_ToSet);

			[DllImport("CKView.dll")]
			static extern long Set_Client_Rect(IntPtr view, int nTop, int nLeft,
											   int nBottom, int nRight);
		#endregion

		#region image load and refresh
			/// <summary>
			/// Loads an image by integer handle into the native view; RefreshHID follows it with
			/// the size getters.
			/// </summary>
			[DllImport("CKView.dll")]
			static extern long SynchronizeImage(IntPtr view, int hID_ImageToPaint);

			[DllImport("CKView.dll")]
			static extern long SynchronizeFileImage(IntPtr view, string filename);

			/// <summary>
			/// Redraws the current image at the current scale and offsets; called from paint,
			/// layout and the scrollbar handlers.
			/// </summary>
			[DllImport("CKView.dll")]
			static extern long ImageRefresh(IntPtr view);

            [DllImport("CKView.dll")]
			static extern long ImageRefreshFromFile(IntPtr view);
		#endregion

		#region drawing
			[DllImport("CKView.dll")]
			static extern long DrawEllipse(IntPtr view);

			[DllImport("CKView.dll")]
			static extern long Draw_ZoomRectangle(IntPtr view, int left, int top,
												  int right, int bottom);

			[DllImport("CKView.dll")]
			static extern long ZoomToRectangle(IntPtr view, int left, int top,
											   int right, int bottom);
		#endregion
	#endregion

	#region Private vars
	private System.ComponentModel.Container components = null;
	/// <summary>
	/// Upper bound on the scale; SetScaleInfo, ZoomArea and GetScaleFactors reject any larger scale
	/// and keep the previous ratio.
	/// </summary>
	private const int MAX_SCALE = 40;

	/// <summary>
	/// When true, layout computes the scale that fits the whole image into the client area and
	/// zeroes both offsets, and neither scrollbar is shown.
	/// </summary>
	private bool m_FitPage = true;
	private bool m_ScrollBars = true;
	private bool m_FastScale = false;
	private bool m_Gray = false;

	private bool m_Initialized = false;
	/// <summary>
	/// Cleared while SetScrollbars assigns scrollbar values, so the ValueChanged handlers do not
	/// send those assignments back to the native view.
	/// </summary>
	private bool m_RespondToUIChanges = true;

	/// <summary>
	/// Zero means no handle-based image; RefreshImage then falls back to the filename.
	/// </summary>
	private int m_hID = 0;
	/// <summary>
	/// The scale is kept as the ratio m_ScaleM / m_ScaleN; GetScaleFactors fixes one side of it at
	/// 255.
	/// </summary>
	private int m_ScaleN = 4;
	private int m_ScaleM = 4;
	private double m_Scale = 1.0;
	/// <summary>
	/// Last scale sent to the native view; the refresh methods reset it to 0.0 so the next
	/// SetScaleInfo resends the ratio, and ZoomArea divides by it to rescale offsets.
	/// </summary>
	private double m_OldScale = 0.0;
	/// <summary>
	/// Source image size in pixels, read from the native view after each refresh; layout does
	/// nothing while either is not positive.
	/// </summary>
	private int m_ImageHeight = 100;
	private int m_ImageWidth = 100;
	/// <summary>
	/// Scroll offsets in scaled pixels, clamped by the _Validate methods to the range 0 to scaled
	/// size minus drawing size.
	/// </summary>
	private int m_HorizontalOffset = 0;
	private int m_VerticalOffset = 0;

	private System.Drawing.Color m_BackColor = System.Drawing.Color.Gray;
	/// <summary>
	/// The Graphics object and its device context stay open between Initialize and Terminate
	/// because the native view is given this device context.
	/// </summary>
	private Graphics m_gfx = null;
	private IntPtr m_hdc = IntPtr.Zero;
	private IntPtr m_View = IntPtr.Zero;
	private string m_Filename = null;

	/// <summary>
	/// Area the image is drawn into; used for scroll ranges, offset limits, the background fill and
	/// the zoom calculation.
	/// </summary>
	private Rectangle m_DrawingRectangle = Rectangle.Empty;
	private Rectangle m_DragRectangle = Rectangle.Empty;
	private Point m_DragOrigin = Point.Empty;
	private bool m_DragInProgress = false;
	private Point m_LastDragEnd = Point.Empty;

	private Cursor m_PanCursor = null;
	private Point m_LastPanPoint = Point.Empty;

	private bool m_bHorizontalScrollbar = false;
	private bool m_bVerticalScrollbar = false;

	/// <summary>
	/// The dashed frame currently drawn on screen, erased on mouse-up by drawing it again;
	/// m_LastZoomRectangle below is the band ZoomArea zooms to.
	/// </summary>
	private Rectangle m_LastSelectionRectangle = Rectangle.Empty;
	private Rectangle m_LastZoomRectangle = Rectangle.Empty;
	private System.Windows.Forms.HScrollBar HScrollBar;
	private System.Windows.Forms.VScrollBar VScrollBar;
	private System.Windows.Forms.Label lblMsgOnViewer;
	/// <summary>
	/// Visibility of the centered message, kept so that each layout can reapply it after
	/// repositioning the label.
	/// </summary>
	private bool m_IsBlank = false;

	#endregion

	#region Public interface
	/// <summary>
	/// Constructor
	/// </summary>
	public ViewerControl()
	{
		// This call is required by the Win Form Designer.
		this.InitializeComponent();
	}

    /// <summary>
    /// Stores the visibility flag for later layouts, sets text and colour, resizes the label for
    /// wrapping and then shows or hides it; recentering happens in the next layout.
    /// </summary>
    public void ShowCenteredMessage( bool bShowIt, string szTextToShow, System.Drawing.Color nColorForText )
    { 
        m_IsBlank = bShowIt;
        this.lblMsgOnViewer.Text = szTextToShow;
        this.lblMsgOnViewer.ForeColor = nColorForText;

        SetCenteredMessageSize();
        
        this.lblMsgOnViewer.Visible = m_IsBlank;
    }

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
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
		this.HScrollBar = new System.Windows.Forms.HScrollBar();
		this.VScrollBar = new System.Windows.Forms.VScrollBar();
		this.lblMsgOnViewer = new System.Windows.Forms.Label();
		this.SuspendLayout();
		// 
		// HScrollBar
		// 
		this.HScrollBar.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.HScrollBar.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.HScrollBar.Location = new System.Drawing.Point(0, 288);
		this.HScrollBar.Name = "HScrollBar";
		this.HScrollBar.Size = new System.Drawing.Size(304, 16);
		this.HScrollBar.TabIndex = 0;
		this.HScrollBar.Visible = false;
		this.HScrollBar.ValueChanged += new System.EventHandler(this.HScrollBar_ValueChanged);
		// 
		// VScrollBar
		// 
		this.VScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
		this.VScrollBar.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.VScrollBar.Location = new System.Drawing.Point(288, 0);
		this.VScrollBar.Name = "VScrollBar";
		this.VScrollBar.Size = new System.Drawing.Size(16, 288);
		this.VScrollBar.TabIndex = 1;
		this.VScrollBar.Visible = false;
		this.VScrollBar.ValueChanged += new System.EventHandler(this.VScrollBar_ValueChanged);
		// 
		// lblMsgOnViewer
		// 
		this.lblMsgOnViewer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		this.lblMsgOnViewer.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F);
		this.lblMsgOnViewer.ForeColor = System.Drawing.Color.Red;
		this.lblMsgOnViewer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.lblMsgOnViewer.Location = new System.Drawing.Point(48, 40);
		this.lblMsgOnViewer.Name = "lblMsgOnViewer";
		this.lblMsgOnViewer.Size = new System.Drawing.Size(192, 184);
		this.lblMsgOnViewer.TabIndex = 2;
		this.lblMsgOnViewer.Text = "This Blank Page Will Be Deleted";
		this.lblMsgOnViewer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// ViewerControl
		// 
		this.BackColor = System.Drawing.Color.LightGray;
		this.Controls.Add(this.lblMsgOnViewer);
		this.Controls.Add(this.VScrollBar);
		this.Controls.Add(this.HScrollBar);
		this.Name = "ViewerControl";
		this.Size = new System.Drawing.Size(304, 304);
		this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ViewerControl_MouseUp);
		this.Paint += new System.Windows.Forms.PaintEventHandler(this.ViewerControl_Paint);
		this.DoubleClick += new System.EventHandler(this.ViewerControl_DoubleClick);
		this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ViewerControl_MouseMove);
		this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ViewerControl_MouseDown);
		this.Layout += new System.Windows.Forms.LayoutEventHandler(this.ViewerControl_Layout);
		this.ResumeLayout(false);
	}
	#endregion

		/// <summary>
		/// Setting the ID or filename only stores it; RefreshImage must be called to load it into
		/// the native view.
		/// </summary>
		public int ImageID { get { return m_hID; }  set { m_hID = value; } }

		public string ImageFilename { get { return m_Filename; }  set { m_Filename = value; } }

		/// <summary>
		/// ShowScrollbars and ScrollBars read and write the same field.
		/// </summary>
		public bool ShowScrollbars { get { return m_ScrollBars; }  set { m_ScrollBars = value; } }

		/// <summary>
		/// Turning fit mode on resets both offsets so the fitted image starts at the origin; either
		/// way PerformLayout recomputes the scale at once.
		/// </summary>
		public bool FitAll
		{
			get { return m_FitPage; }
			set
			{
				m_FitPage = value;

				if (m_FitPage)
				{
					m_HorizontalOffset = 0;
					m_VerticalOffset = 0;
				}
				this.PerformLayout ();
			}
		}

		public bool ScrollBars { get { return m_ScrollBars; } set { m_ScrollBars = value; } }

		public bool FastScale { set { m_FastScale = value; } }

		public System.Drawing.Color BackgroundColor { get { return m_BackColor; }  set { m_BackColor = value; } }

		public bool ScaleToGray { get { return m_Gray; }  set { m_Gray = value; } }

		/// <summary>
		/// Zero selects fit-to-window; any other value turns fit off and is snapped to a 255-based
		/// ratio in the next layout, e.g. 2.0 becomes 255/128 = 1.992, while values above MAX_SCALE
		/// are replaced by the previous ratio with a beep.
		/// </summary>
		public double ImageScale
		{
			set
			{
				m_Scale = value;

				if (m_Scale == 0)
				{
					this.FitAll = true;
				}
				else
				{
					this.FitAll = false;
				}
			}
			get
			{
				return m_Scale;
			}
		}

		/// <summary>
		/// Public interface to refresh the image
		/// </summary>
		public void RefreshImage()
		{
			if (m_hID != 0)
			{
				this.RefreshHID();
			}
			else if ((m_Filename != null) && (m_Filename.Length > 0))
			{
				this.RefreshFile();
			}
		}

		/// <summary>
		/// Loads by handle, caches the image size and forces a relayout; if either size is not
		/// positive it returns before layout, and later layouts also return early on that cached
		/// size.
		/// </summary>
		public void RefreshHID()
		{
			try
			{
				if (m_hID != 0)
				{
					SynchronizeImage(m_View, m_hID);

					m_ImageHeight = (int) Get_ImageHeight(m_View);
					m_ImageWidth = (int) Get_ImageWidth(m_View);

					if ((m_ImageHeight <= 0) || (m_ImageWidth <= 0))
						return;

					// Reset so SetScaleInfo resends the ratio for the new image even when the
					// scale value itself is unchanged.
					m_OldScale = 0.0;

					//Force a relayout
					PerformLayout();
				}
			}
			catch (System.Exception exc)
			{
				// Errors are shown in a message box instead of being passed to the caller.
				MessageBox.Show(exc.Message, "Viewer refresh exception");
			}
		}

		/// <summary>
		/// Same sequence as RefreshHID but loading by filename; only RefreshImage checks for an
		/// empty name, so an empty string still reaches the native loader when this is called
		/// directly.
		/// </summary>
		public void RefreshFile()
		{
			try
			{
				if (m_Filename != null)
				{
					SynchronizeFileImage(m_View, m_Filename);

					m_ImageHeight = (int) Get_ImageHeight(m_View);
					m_ImageWidth = (int) Get_ImageWidth(m_View);

					if ((m_ImageHeight <= 0) || (m_ImageWidth <= 0))
						return;

					m_OldScale = 0.0;

					//Force a relayout
					PerformLayout();
				}
			}
			catch (System.Exception exc)
			{
				MessageBox.Show(exc.Message, "Viewer file refresh exception");
			}
		}

		/// <summary>
		/// Initialize the viewer with the correct gdi/api setup
		/// </summary>
		public void Initialize()
		{
			// Repeat calls are ignored, so the device context is acquired once per Initialize and
			// Terminate pair.
			if (m_Initialized) return;

			try
			{
				m_gfx = this.CreateGraphics();

                m_hdc = m_gfx.GetHdc();

			    InitializeCKView(out m_View); // CKVIEW PTR
    				
                Set_hDC(m_View, m_hdc);

                Set_hWnd(m_View, Handle); 

                // Destination covers the whole control: top and left 0, bottom Height, right
                // Width.
                Set_Rect_Dest(m_View, 0, 0, Height, Width);

			    // The native fit modes are turned off because fitting is calculated here in
			    // SetScaleInfo.
			    Set_FitWidth(m_View, false);
    				
			    Set_FitHeight(m_View, false);

				//Hide the 'this blank page will be deleted' msg
                lblMsgOnViewer.Visible = false;

				// Clears interaction state so a re-initialized control starts with no drag, pan or
				// selection in progress.
				m_RespondToUIChanges = true;

				m_DragRectangle = Rectangle.Empty;
				m_DragOrigin = Point.Empty;
				m_DragInProgress = false;
				m_LastDragEnd = Point.Empty;

				m_PanCursor = null;
				m_LastPanPoint = Point.Empty;

				m_LastSelectionRectangle = Rectangle.Empty;
				m_LastZoomRectangle = Rectangle.Empty;
		    }
			catch (System.Exception exc)
			{
				MessageBox.Show(exc.Message, "Viewer init exception");
			}
			finally
			{
				// Set even when setup throws, so a failed Initialize is not retried and Terminate
				// still runs its cleanup.
				m_Initialized = true;
			}
		}

		/// <summary>
		/// Terminate the viewer with the correct api's being shut down
		/// </summary>
		public void Terminate()
		{
			// Destroys the native view first, then releases the device context before disposing
			// the Graphics object it came from.
			if ( !m_Initialized ) return;

			try
			{
				TerminateCKView(ref m_View);

                if (m_gfx != null)
				{
					if (m_hdc != IntPtr.Zero)
					{
                        m_gfx.ReleaseHdc(m_hdc);
						m_hdc = IntPtr.Zero;
					}

                    m_gfx.Dispose();
				}

				//If we have created a cursor, destroy it
				if (m_PanCursor != null)
				{
					// The shared system cursor used as a fallback is not owned here.
					if (m_PanCursor != Cursors.Cross)
						m_PanCursor.Dispose();
					m_PanCursor = null;
				}

            }
			catch (System.Exception exc)
			{
				MessageBox.Show(exc.Message, "Viewer term exception");
			}
			finally
			{
				// Fields are reset even after an error so a later Initialize starts from scratch.
				m_gfx = null;
				m_View = IntPtr.Zero;
				m_Initialized = false;
			}
		}

		private static int VarPtr(object o)
		{
			GCHandle gch = GCHandle.Alloc(o,GCHandleType.Pinned);
			return gch.AddrOfPinnedObject().ToInt32();
		}

	#endregion

	#region Private methods

	/// <summary>
	/// Double-click returns to fit-to-window, which resets the offsets and recomputes the scale.
	/// </summary>
	private void ViewerControl_DoubleClick(object sender, System.EventArgs e)
	{
        FitAll = true;
		PerformLayout();
	}

	/// <summary>
	/// Layout order matters: SetScaleInfo fixes m_Scale, and SetScrollbars and the background fill
	/// read both that scale and the drawing rectangle set just before them.
	/// </summary>
	private void ViewerControl_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
	{
		if (m_Initialized)
		{
			Graphics gfx;
			Brush b;
			int nWidth, nHeight;
			
			// This early return also keeps SetScaleInfo from dividing by a zero image size.
			if (m_ImageHeight <= 0 ||
				m_ImageWidth <= 0 ||
				this.Height <= 0 ||
				this.Width <= 0) return;

			Set_Rect_Dest(m_View, 0, 0, Height, Width);

			//Update the viewer properties
			SetScaleInfo();

			SetDrawingRectangle();

			SetScrollbars();

			//Keep the 'this page will be deleted' in the middle of the screen
			SetCenteredMessageSize();

			// Centers the label using the size SetCenteredMessageSize just set, e.g. a 300-wide
			// control and a 150-wide label give Left = 150 - 75 = 75.
			this.lblMsgOnViewer.Left =  (Width / 2) - (this.lblMsgOnViewer.Width/2);
			this.lblMsgOnViewer.Top =  (Height / 2) - (this.lblMsgOnViewer.Height/2);
            this.lblMsgOnViewer.Visible = m_IsBlank;

			gfx = this.CreateGraphics();

			//Background color
			b = new SolidBrush(this.BackColor);

			// Fills the strip right of the image: drawing width minus the scaled width still on
			// screen. Example: a 400-wide area, a 300-wide scaled image and offset 0 give a
			// 100-pixel strip starting at Right - 100.
			nWidth = m_DrawingRectangle.Width - ScaledImageWidth + m_HorizontalOffset;
            if (nWidth > 0) gfx.FillRectangle(b, m_DrawingRectangle.Right - nWidth,
											  m_DrawingRectangle.Top, nWidth, m_DrawingRectangle.Height);

			// Same calculation for the strip below the image.
			nHeight = m_DrawingRectangle.Height - ScaledImageHeight + m_VerticalOffset;
			if (nHeight > 0) gfx.FillRectangle(b, m_DrawingRectangle.Left,
											   m_DrawingRectangle.Bottom - nHeight, m_DrawingRectangle.Width, nHeight);

			gfx.Dispose();

			// The native redraw comes after the fill so the image is painted over the cleared
			// area.
			ImageRefresh(m_View);
		}
	}

	/// <summary>
	/// Repainting goes entirely through the native view; the event's Graphics is not used.
	/// </summary>
	private void ViewerControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
	{
        if (m_Initialized)
		{			
			ImageRefresh(m_View);
		}
	}

	private void HScrollBar_ValueChanged(object sender, System.EventArgs e)
	{
		if (m_RespondToUIChanges)
		{
			// The scrollbar value is used as the image offset directly, so it is sent to the
			// native view and redrawn without a full layout.
			m_HorizontalOffset = ScreenToImage(this.HScrollBar.Value);

			Set_OffsetX(m_View, m_HorizontalOffset);

            ImageRefresh(m_View);

			ShowStatus();
		}
	}

	private void VScrollBar_ValueChanged(object sender, System.EventArgs e)
	{
		if (m_RespondToUIChanges)
		{
			m_VerticalOffset = this.ScreenToImage(this.VScrollBar.Value);

            Set_OffsetY(m_View, m_VerticalOffset);

            ImageRefresh(m_View);

			this.ShowStatus();
		}
	}

	/// <summary>
	/// Ends a band-zoom drag: resets the cursor, ignores the middle button, erases the dashed frame
	/// by drawing the same reversible frame again, then zooms; any exception is swallowed.
	/// </summary>
	private void ViewerControl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
	{
		try
		{
			this.Cursor = Cursors.Default;

			if (e.Button == System.Windows.Forms.MouseButtons.Middle)
				return;

			if (m_DragInProgress)
			{
				m_DragInProgress = false;

				if (m_LastSelectionRectangle != Rectangle.Empty)
				{
					ControlPaint.DrawReversibleFrame(m_LastSelectionRectangle, this.BackColor, FrameStyle.Dashed);
					m_LastSelectionRectangle = Rectangle.Empty;
				}

				m_DragOrigin = Point.Empty;

				ZoomArea();
			}
		}
		catch (Exception)
		{
		}
	}
	#endregion

	#region Private support methods

	/// <summary>
	/// Fit mode takes the smaller of the height and width ratios so the whole image fits, e.g. a
	/// 400x300 client and an 800x1000 image give min(0.3, 0.5) = 0.3, snapped to 77/255.
	/// </summary>
	private void SetScaleInfo()
	{
		if (m_FitPage)
		{
			m_HorizontalOffset = 0;
			m_VerticalOffset = 0;

			double percentHeight = (double) ClientRectangle.Height / (double) m_ImageHeight;
			double percentWidth = (double) ClientRectangle.Width / (double) m_ImageWidth;

			m_Scale = (percentHeight < percentWidth ? percentHeight : percentWidth);
		}

		// Too large: fall back to the previous ratio, beep and send nothing to the native view.
		if (m_Scale > MAX_SCALE)
		{
			m_Scale = (double) m_ScaleM / (double) m_ScaleN;
			MessageBeep(0x30);
			return;
		}

		// Snaps the scale to a 255-based ratio and stores the snapped value back, so m_Scale
		// matches what the native view receives.
		GetScaleFactors(out m_ScaleN, out m_ScaleM, m_Scale);
		m_Scale = (double) m_ScaleM / (double) m_ScaleN;

		// The ratio is sent only when it differs from the last one sent; the refresh methods zero
		// m_OldScale to force a resend.
		if (m_OldScale != m_Scale)
		{
			Set_HorzScaleN(m_View, m_ScaleN);       
			Set_HorzScaleM(m_View, m_ScaleM);
			Set_VertScaleN(m_View, m_ScaleN);
			Set_VertScaleM(m_View, m_ScaleM);

			m_OldScale = m_Scale;
		}

		ShowStatus();
	}

	private void SetScrollbars()
	{
		try
		{
			// Suppresses ValueChanged handling during the assignments below; the finally block
			// restores it even if one throws.
			m_RespondToUIChanges = false;

			int hWidth = ClientRectangle.Width;
			int hHeight = ClientRectangle.Height;
			int max, change;

			// A bar is needed only outside fit mode and when the scaled image exceeds the drawing
			// area; otherwise its offset and value are reset to 0.
			if (HScrollIsNeeded())
			{
				m_bHorizontalScrollbar = true;
			}
			else
			{
				m_bHorizontalScrollbar = false;
				m_HorizontalOffset = 0;
				HScrollBar.Value = 0;
			}

			HScrollBar.Visible = m_bHorizontalScrollbar;

			if (VScrollIsNeeded())
			{
				m_bVerticalScrollbar = true;
			}
			else
			{
				m_bVerticalScrollbar = false;
				VScrollBar.Value = 0;
				m_VerticalOffset = 0;
			}

			VScrollBar.Visible = m_bVerticalScrollbar;

			// Offsets are clamped after the visibility decisions and sent to the native view
			// before the ranges are set.
			m_HorizontalOffset = HorizontalOffset_Validate();
			Set_OffsetX(m_View, m_HorizontalOffset);
			m_VerticalOffset = VerticalOffset_Validate();
			Set_OffsetY(m_View, m_VerticalOffset);

			if (m_bHorizontalScrollbar)
			{
				// The range covers the hidden part of the image and is kept between 2 and 32767;
				// e.g. a 1000-pixel scaled width in a 400-pixel area gives 600.
				max = ScaledImageWidth - m_DrawingRectangle.Width;
				if (max < 2)
				{
					max = 2;
				}
				else if (max > 32767)
				{
					max = 32767;
				}

				HScrollBar.Maximum = max;
				HScrollBar.Minimum = 0;
				// One arrow click moves by the scale rounded to the nearest integer, at least 1.
				HScrollBar.SmallChange = Math.Max((int) (m_Scale + .5), 1);

				// A page step is 95% of the visible width, at least 1, and no larger than the
				// range.
				change = (int) (m_DrawingRectangle.Width * .95);
				change = Math.Max(change, 1);

				if (max > change)
				{
					HScrollBar.LargeChange = change;
				}
				else
				{
					HScrollBar.LargeChange = max;
				}

				// A WinForms scrollbar only reaches Maximum - LargeChange + 1, so LargeChange is
				// added; with range 600 and step 380, Maximum is 980 and Value can reach 601.
				HScrollBar.Maximum += HScrollBar.LargeChange;

				HScrollBar.Value = ImageToScreen(m_HorizontalOffset);
				HScrollBar.BringToFront();
			}

			if (m_bVerticalScrollbar)
			{
				// The vertical range uses the client height rather than the drawing rectangle,
				// adding the horizontal bar's height when that bar is visible.
				max = ScaledImageHeight - hHeight;
				if (m_bHorizontalScrollbar)
				{
					max += HScrollBar.Height;
				}
				if (max < 2)
				{
					max = 2;
				}
				else if (max > 32767)
				{
					max = 32767;
				}
				VScrollBar.Maximum = max;
				VScrollBar.Minimum = 0;
				VScrollBar.SmallChange = Math.Max((int) (m_Scale + .5), 1);

				change = (int) (m_DrawingRectangle.Height * .95);
				change = Math.Max(change, 1);

				if (max > change)
				{
					VScrollBar.LargeChange = change;
				}
				else
				{
					VScrollBar.LargeChange = max;
				}

				VScrollBar.Maximum += VScrollBar.LargeChange;

				VScrollBar.Value = ImageToScreen(m_VerticalOffset);
				VScrollBar.BringToFront();
			}
		}
		finally
		{
			m_RespondToUIChanges = true;
		}
	}

	/// <summary>
	/// These conversions return the offset unchanged, and the overloads that take a scale ignore
	/// it, so scrollbar values and image offsets share units.
	/// </summary>
	private int ScreenToImage(int offset)
	{
		return offset;
	}

	private int ImageToScreen(int offset)
	{
		return offset;
	}

	private int ScreenToImage(int offset, double scale)
	{
		return offset;
	}

	private int ImageToScreen(int offset, double scale)
	{
		return offset;
	}

	/// <summary>
	/// Loads the pan cursor from an embedded resource; if that fails the shared Cross cursor is
	/// used, which Terminate therefore does not dispose.
	/// </summary>
	private void CreatePanCursor()
	{
		try
		{
			System.Type objType = this.GetType();
			System.Reflection.Assembly assem = objType.Assembly;
			m_PanCursor = new Cursor(assem.GetManifestResourceStream("VRSUI.Source.trck4way.cur"));
		}
		catch (Exception)
		{
			m_PanCursor = Cursors.Cross;
		}
	}

	/// <summary>
	/// Zooms so the band in m_LastZoomRectangle fills the view; the fit flag, ratio and scale are
	/// saved first and restored when the new scale is rejected.
	/// </summary>
	private void ZoomArea()
	{
		try
		{
			bool FitPage = m_FitPage;
			int ScaleM = m_ScaleM;
			int ScaleN = m_ScaleN;
			double Scale = m_Scale;

			// Fit mode is cleared before the early returns, so it stays off even when the band is
			// empty.
			m_FitPage = false;

			if (m_LastZoomRectangle.Width <= 0 ||
				m_LastZoomRectangle.Height <= 0 ||
				m_LastZoomRectangle.IsEmpty) return;

			if (m_ImageHeight <= 0 ||
				m_ImageWidth <= 0) return;

			if (ClientRectangle.Height <= 0 ||
				ClientRectangle.Width <= 0) return;

			// Top-left corner of the band in current scaled pixels, later rescaled to become the
			// new offsets.
			int NewHorz = m_HorizontalOffset + m_LastZoomRectangle.X;
			int NewVert = m_VerticalOffset + m_LastZoomRectangle.Y;
			double CalculatedScale = 0;

			/*
			 * Calculate the optimal size to zoom to
			 */
			CalculatedScale = CalcScaleForBandZoom(ClientRectangle);

			if (CalculatedScale <= MAX_SCALE)
			{
				int TrialScaleM, TrialScaleN;

				GetScaleFactors(out TrialScaleN, out TrialScaleM, CalculatedScale);

				this.m_Scale = ((double) TrialScaleM / (double) TrialScaleN);

				SetDrawingRectangle();

				CalculatedScale = CalcScaleForBandZoom(m_DrawingRectangle);

				GetScaleFactors(out m_ScaleN, out m_ScaleM, CalculatedScale);

				m_Scale = ((double) m_ScaleM / (double) m_ScaleN);

			}

			// Rejected if the scaled image would reach 32768 pixels on either side or the scale
			// exceeds MAX_SCALE (with a beep); an unchanged or non-positive scale is rejected
			// without a beep.
			bool fTooBig = false;
			if (this.ScaledImageWidth >= 32768 ||
				this.ScaledImageHeight >= 32768 ||
				m_Scale > MAX_SCALE)
			{
				fTooBig = true;
				MessageBeep(0x30);
			}

			if (fTooBig || Scale == m_Scale || m_Scale <= 0)
			{
				this.m_FitPage = FitPage;
				this.m_ScaleM = ScaleM;
				this.m_ScaleN = ScaleN;
				this.m_Scale = Scale;
			}
			else
			{
				// Keeps the band's corner at the view origin, e.g. band X 100 plus offset 200
				// going from scale 0.5 to 2.0 gives 300 * 4 = 1200; layout then clamps it.
				m_HorizontalOffset = (int)(NewHorz * m_Scale / m_OldScale);
				m_VerticalOffset  = (int)(NewVert * m_Scale / m_OldScale);

				PerformLayout();
			}
		}
		catch(Exception)
		{

		}
	}

	private void ShowStatus()
	{
	}

	/// <summary>
	/// Grows one side of rectAreaToChange so that its width-to-height ratio matches the reference;
	/// ratios are compared at two decimals (times 100, rounded), so near matches are left alone.
	/// E.g. a 400x300 reference (133) and a 100x100 band (100) widen the band to 133x100.
	/// </summary>
	private void MatchAspectRatios(System.Drawing.Rectangle rectReferenceArea,
								   ref System.Drawing.Rectangle rectAreaToChange)
	{
		double dRefInvAspect = ((double) rectReferenceArea.Width / (double) rectReferenceArea.Height);
		double dAreaInvAspect = ((double) rectAreaToChange.Width / (double) rectAreaToChange.Height);

		int nRefAspectAsInt = (int) (dRefInvAspect * 100 + 0.5);
		int nToChangeAspectAsInt = (int) (dAreaInvAspect * 100 + 0.5);

		int nWidthTrial = 0;

		//Match the Aspect Ratios of Scaled Image Area and the ClientRect
		if (nRefAspectAsInt != nToChangeAspectAsInt)
		{
			if (nRefAspectAsInt > nToChangeAspectAsInt)
			{
				nWidthTrial = (int) (
					rectAreaToChange.Height * dRefInvAspect + 0.5);
				rectAreaToChange.Width = nWidthTrial;
				return;
			}
			else
			{
				int nHeightTrial = (int) (
					rectAreaToChange.Width / dRefInvAspect + 0.5);
				if (nHeightTrial > rectAreaToChange.Height)
				{
					rectAreaToChange.Height = nHeightTrial;
					return;
				}
			}
        }
    }

	/// <summary>
	/// Returns the scale at which the aspect-matched band fills rectDrawingArea: band sizes are
	/// divided by the current scale to get source pixels, and the smaller area-to-band ratio is
	/// taken. E.g. a 400x300 area and a 133x100 band at scale 1.0 give min(3.0, 3.007) = 3.0.
	/// </summary>
	private double CalcScaleForBandZoom(System.Drawing.Rectangle rectDrawingArea)
	{
		double dCalculatedScale = 0;
		Rectangle rectZoomTrial = m_LastZoomRectangle;

		this.MatchAspectRatios(rectDrawingArea, ref rectZoomTrial);

		double dActualCurrentScaleInverse = (double) m_ScaleM / (double) m_ScaleN;

		double dHorizInverseScale = 0;
		int nZoomHeightInScaledPixels = (int) (rectZoomTrial.Height / dActualCurrentScaleInverse + 0.5);
		dHorizInverseScale = (double) rectDrawingArea.Height / (double) nZoomHeightInScaledPixels;

		double dVertInverseScale = 0;
		int nZoomWidthInScaledPixels = (int) (rectZoomTrial.Width / dActualCurrentScaleInverse + 0.5);
		dVertInverseScale = (double) rectDrawingArea.Width / (double) nZoomWidthInScaledPixels;

		dCalculatedScale = Math.Min(dHorizInverseScale, dVertInverseScale);

		return dCalculatedScale;
	}

	/// <summary>
	/// Converts a scale to an integer ratio M/N with 255 on the larger side: below 1, N is 255 and
	/// M is 255 * scale rounded; otherwise M is 255 and N is 255 / scale rounded. Scales above
	/// MAX_SCALE return the current ratio.
	/// </summary>
	private void GetScaleFactors(out int ScaleN_New, out int ScaleM_New, double ScaleToApply)
	{
		int base_scale = 255;
		int GridsPerScaleUnit = base_scale;

		if (ScaleToApply > MAX_SCALE)
		{
			ScaleM_New = this.m_ScaleM;
			ScaleN_New = this.m_ScaleN;
			return;
		}

		if (ScaleToApply < 1.0)
		{
			ScaleN_New = GridsPerScaleUnit;
			ScaleM_New = (int) (ScaleN_New * ScaleToApply + 0.5);
		}
		else
		{
			ScaleM_New = GridsPerScaleUnit;
			ScaleN_New = (int) (ScaleM_New / ScaleToApply + 0.5);
		}
	}

	/// <summary>
	/// Clamps to the range 0 to scaled width minus drawing width; when the image is narrower the
	/// upper bound is negative, so the result is 0.
	/// </summary>
	private int HorizontalOffset_Validate()
	{
		int newOffset = this.m_HorizontalOffset;

		newOffset = Math.Min(newOffset, this.ScaledImageWidth - this.m_DrawingRectangle.Width);
		newOffset = Math.Max(newOffset, 0);

		return newOffset;
	}

	private int VerticalOffset_Validate()
	{
		int newOffset = m_VerticalOffset;

		newOffset = Math.Min(newOffset, this.ScaledImageHeight - this.m_DrawingRectangle.Height);
		newOffset = Math.Max(newOffset, 0);

		return newOffset;
	}
	 
	/// <summary>
	/// Image size at the current scale, rounded to the nearest pixel, e.g. 800 * 77/255 = 241.57,
	/// giving 242.
	/// </summary>
	private int ScaledImageWidth
	{
		get
		{
			return (int)(m_ImageWidth * m_Scale + 0.5);
		}
	}

	private int ScaledImageHeight
	{
		get
		{
			return (int)( m_ImageHeight * m_Scale + 0.5);
		}
	}

	private bool HScrollIsNeeded()
	{
        if (!this.m_FitPage && this.ScaledImageWidth > this.m_DrawingRectangle.Width)
			return true;

		return false;
	}


	private bool VScrollIsNeeded()
	{
        if (!m_FitPage && this.ScaledImageHeight > this.m_DrawingRectangle.Height)
			return true;

		return false;
	}

	/// <summary>
	/// Reads back the horizontal ratio the native view actually applied and rebuilds m_Scale from
	/// it.
	/// </summary>
	private void GetScaleInfo()
	{
		m_ScaleM = (int) Get_HorzScaleM_Actual(m_View);
		m_ScaleN = (int) Get_HorzScaleN_Actual(m_View);

		m_Scale = (double) m_ScaleM / (double) m_ScaleN;
	}

	#endregion

	/// <summary>
	/// Sizes the label for wrapped text: the width is capped at half the control (at least 150),
	/// and the height allows one line per full cap width plus two. E.g. 500-pixel text with a 200
	/// cap gives 500/200 + 2 = 4 lines at 200 wide.
	/// </summary>
	private void SetCenteredMessageSize()
	{
		const int MIN_LEGIBLE_MSGWIDTH = 150;
		int nCharHeight, nNumLines;
		int nMaxLabelWidth;
		int nTextLength;

		int nReformattedWidth;
		int nReformattedHeight;
		
			nMaxLabelWidth = this.Width/2;//yout CAN widen just the center label across the whole control, but there is zero reason to do so
            if (nMaxLabelWidth < MIN_LEGIBLE_MSGWIDTH) nMaxLabelWidth = MIN_LEGIBLE_MSGWIDTH;
		
			nTextLength = this.lblMsgOnViewer.PreferredWidth;
			
			nCharHeight = this.lblMsgOnViewer.PreferredHeight;
			nNumLines = (nTextLength/nMaxLabelWidth)+2;

			nReformattedHeight = nNumLines*nCharHeight;
			if (nTextLength > nMaxLabelWidth)
				nReformattedWidth = nMaxLabelWidth;
			else
				nReformattedWidth = nTextLength;

			this.lblMsgOnViewer.Height = nReformattedHeight;
            this.lblMsgOnViewer.Width  = nReformattedWidth;
	}
}
}

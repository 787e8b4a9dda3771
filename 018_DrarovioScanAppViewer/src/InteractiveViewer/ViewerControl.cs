/*
 * Shows an image inside a Windows Forms user control by driving a native view handle, and adds
 * fit-to-window, ratio scaling, scrollbars, right-drag panning, left-drag band zoom and a centred
 * message label. Initialize must run first: it creates the native view and hands it this control's
 * device context and window handle, and Terminate releases them. RefreshImage, RefreshHID or
 * RefreshFile loads an image by ID or file name, reads its size back, and triggers a layout. The
 * Layout handler then recomputes the scale, drawing rectangle and scrollbars, and repaints.
 * Offsets, scrollbar values and the selection rectangle all share the same units, scaled image
 * pixels, and m_RespondToUIChanges stops scrollbar events while code itself sets scrollbar values.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using Drarovio.ScanApp.Library;
using Drarovio.ScanApp.Library.Properties;

namespace Drarovio.ScanApp.Viewer.InteractiveViewer
{
	public class ViewerControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Upper bound for m_Scale, in scaled pixels per image pixel; SetScaleInfo and ZoomArea
		/// beep and keep the previous factors when a scale above this is requested.
		/// </summary>
		private const int MAX_SCALE = 40;
		private System.ComponentModel.Container components = null;

		#region DllImports
		[DllImport("User32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
		static extern int MessageBeep(uint uType);

		/// <summary>
		/// Writes the new native view handle into its out parameter; every other native call below
		/// takes that handle as its first argument.
		/// </summary>
		[DllImport("CKView.dll")]
		static extern int InitializeCKView(out IntPtr view);
		[DllImport("CKView.dll")]
		static extern int TerminateCKView(ref IntPtr view);

		[DllImport("CKView.dll")]
		static extern bool ShowWindowAsync(IntPtr view, IntPtr hWnd, int cmdShow);

		[DllImport("CKView.dll")]
		static extern long Set_hDC(IntPtr view, IntPtr hDC_ToSet);
		[DllImport("CKView.dll")]
		static extern long Set_hWnd(IntPtr view, IntPtr hWnd_ToSet);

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
		/// Scale goes to the native view as an M/N ratio per axis; this class always sends the same
		/// pair to both axes, e.g. N=255 and M=510 for a 2x zoom.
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

		[DllImport("CKView.dll")]
		static extern long Get_HorzScaleN_Actual(IntPtr view);
		[DllImport("CKView.dll")]
		static extern long Get_HorzScaleM_Actual(IntPtr view);

		[DllImport("CKView.dll")]
		static extern long Get_ScaledImageWidth(IntPtr view);

		[DllImport("CKView.dll")]
		static extern long Get_ScaledImageHeight(IntPtr view);

		/// <summary>
		/// Argument order is top, left, bottom, right, so callers pass 0, 0, Height, Width.
		/// </summary>
		[DllImport("CKView.dll")]
		static extern long Set_Rect_Dest(IntPtr view, int nTop_ToSet, int nLeft_ToSet, int nBottom_ToSet, int nRight_ToSet);

		[DllImport("CKView.dll")]
		static extern long Set_Client_Rect(IntPtr view, int nTop, int nLeft, int nBottom, int nRight);

		[DllImport("CKView.dll")]
		static extern long SynchronizeImage(IntPtr view, int hID_ImageToPaint);

		[DllImport("CKView.dll")]
		static extern long SynchronizeFileImage(IntPtr view, string filename);

		[DllImport("CKView.dll")]
		static extern long ImageRefresh(IntPtr view);

		[DllImport("CKView.dll")]
		static extern long ImageRefreshFromFile(IntPtr view);

		[DllImport("CKView.dll")]
		static extern long DrawEllipse(IntPtr view);

		[DllImport("CKView.dll")]
		static extern long Draw_ZoomRectangle(IntPtr view, int left, int top, int right, int bottom);

		[DllImport("CKView.dll")]
		static extern long ZoomToRectangle(IntPtr view, int left, int top, int right, int bottom);

		[DllImport("CKView.dll")]
		static extern long ImageClear(IntPtr view);
		#endregion

		/// <summary>
		/// Only builds the child controls; the native view does not exist until Initialize is
		/// called.
		/// </summary>
		public ViewerControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		// for when an interactive viewer control is used to show a blank page:
		public void ShowCenteredMessage(bool bShowIt, string szTextToShow, System.Drawing.Color nColorForText)
		{
			// Remembered so the Layout handler can restore the label's visibility after it
			// repositions the label.
			m_IsBlank = bShowIt;
			lblMsgOnViewer.Text = szTextToShow;
			lblMsgOnViewer.ForeColor = nColorForText; // no need to make the string a resource String, the Display is for internal use only.
			// Sized before it is shown so the text wraps to the current control width.
			SetCenteredMessageSize();
			lblMsgOnViewer.Visible = m_IsBlank;
		}

		/// <summary>
		/// Releases only the designer components; the native view, device context and pan cursor
		/// are released by Terminate.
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
		/// Setting only stores the ID; nothing loads until a refresh method runs, and a nonzero ID
		/// takes priority over ImageFilename in RefreshImage.
		/// </summary>
		public int ImageID
		{
			get
			{
				return m_hID;
			}
			set
			{
				m_hID = value;
			}
		}

		public string ImageFilename
		{
			get
			{
				return m_Filename;
			}
			set	
			{
				m_Filename = value;
			}
		}

		/// <summary>
		/// Shares m_ScrollBars with the ScrollBars property; SetScrollbars decides scrollbar
		/// visibility from image and window size, not from this flag.
		/// </summary>
		public bool ShowScrollbars
		{
			get
			{
				return m_ScrollBars;
			}
			set
			{
				m_ScrollBars = value;
			}
		}

		/// <summary>
		/// Turning fit on zeroes both offsets so the fitted image starts at the top-left; the
		/// fitting scale itself is computed by SetScaleInfo on the next layout.
		/// </summary>
		public bool FitAll
		{
			set
			{
				m_FitPage = value;
				if (m_FitPage)
				{
					m_HorizontalOffset = 0;
					m_VerticalOffset = 0;
				}
			}
			get
			{
				return m_FitPage;
			}
		}

		public bool ScrollBars
		{
			set
			{
				m_ScrollBars = value;
			}
			get
			{
				return m_ScrollBars;
			}
		}

		public bool FastScale
		{
			set
			{
				m_FastScale = value;
			}
		}

		public System.Drawing.Color BackgroundColor
		{
			set
			{
				m_BackColor = value;
			}
			get
			{
				return m_BackColor;
			}
		}

		public bool ScaleToGray
		{
			set
			{
				m_Gray = value;
			}
			get
			{
				return m_Gray;
			}
		}

		/// <summary>
		/// 0 means fit the whole image; any other value turns fitting off. The value reaches the
		/// native view only at the next layout, where SetScaleInfo rounds it to an M/N ratio, e.g.
		/// 1.5 becomes 255/170.
		/// </summary>
		public double ImageScale
		{
			set
			{
				m_Scale = value;
				if (m_Scale == 0)
				{
					FitAll = true;
				}
				else
				{
					FitAll = false;
				}
			}
			get
			{
				return m_Scale;
			}
		}

		/// <summary>
		/// Tries the image ID first, then the file name; with a zero ID and a null or empty name it
		/// does nothing.
		/// </summary>
		public void RefreshImage()
		{
			if (m_hID != 0)
			{
				RefreshHID();
			}
			else if ((m_Filename != null) && (m_Filename.Length > 0))
			{
				RefreshFile();
			}
		}

		public void RefreshHID()
		{
			try
			{
				if (m_hID != 0)
				{
					// Loads the image into the native view; the image size is then read back from
					// the view rather than known here.
					SynchronizeImage(m_View, m_hID);

					m_ImageHeight = (int) Get_ImageHeight(m_View);
					m_ImageWidth = (int) Get_ImageWidth(m_View);

					// A zero or negative size leaves the previous layout untouched.
					if ((m_ImageHeight > 0) && (m_ImageWidth > 0))
					{
						// Clearing m_OldScale forces SetScaleInfo to send the scale factors to the
						// view for the new image even when the ratio has not changed.
						m_OldScale = 0;
						PerformLayout();
					}
				}
			}
			catch (Exception ex)
			{
				// Failures are reported in a message box rather than passed to the caller.
				MessageBox.Show(ex.Message, string.Format(Drarovio.ScanApp.Library.Properties.Resources.ViewerControl_RefreshException, Resources.DRAROVIO_DRAROVIOProfessionalScan));
			}
		}

		public void RefreshFile()
		{
			try
			{
				if (m_Filename != null)
				{
					SynchronizeFileImage(m_View, m_Filename);

					m_ImageHeight = (int) Get_ImageHeight(m_View);
					m_ImageWidth = (int) Get_ImageWidth(m_View);

					if ((m_ImageHeight > 0) && (m_ImageWidth > 0))
					{
						m_OldScale = 0;
						PerformLayout();
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, string.Format(Drarovio.ScanApp.Library.Properties.Resources.ViewerControl_RefreshFileException, Resources.DRAROVIO_DRAROVIOProfessionalScan));
			}
		}

		/// <summary>
		/// Runs once until Terminate is called. Because m_Initialized is set in the finally block,
		/// a failed attempt still counts as initialized and is not retried.
		/// </summary>
		public void Initialize()
		{
			if (m_Initialized)
			{
				return;
			}

			try
			{
				// The graphics object and its HDC are kept for the life of the view, because the
				// native view paints into that DC; Terminate releases them.
				m_gfx = this.CreateGraphics();
				m_hdc = m_gfx.GetHdc();

                InitializeCKView(out m_View);
				Set_hDC(m_View, m_hdc);
				Set_hWnd(m_View, this.Handle);
                
				Set_Rect_Dest(m_View, 0, 0, Height, Width);
				// Native fit-to-width and fit-to-height are turned off because fitting is computed
				// in SetScaleInfo.
				Set_FitWidth(m_View, false);
                Set_FitHeight(m_View, false);
				lblMsgOnViewer.Visible = false;
				m_RespondToUIChanges = true;

				// Resets drag and pan state so a selection left over from an earlier session is
				// never erased or zoomed.
				m_DragRectangle = Rectangle.Empty;
				m_DragOrigin = Point.Empty;
				m_DragInProgress = false;
				m_LastDragEnd = Point.Empty;
				m_PanCursor = null;
				m_LastPanPoint = Point.Empty;
				m_LastSelectionRectangle = Rectangle.Empty;
				m_LastZoomRectangle = Rectangle.Empty;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, string.Format(Drarovio.ScanApp.Library.Properties.Resources.ViewerControl_InitException, Resources.DRAROVIO_DRAROVIOProfessionalScan));
			}
			finally
			{
				m_Initialized = true;
			}
		}

		/// <summary>
		/// Tears down in order: the native view first, then the HDC it painted into, then the
		/// graphics object. The finally block clears the state so Initialize can run again even
		/// after an error.
		/// </summary>
		public void Terminate()
		{
			if (!m_Initialized)
			{
				return;
			}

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

				if (m_PanCursor != null)
				{
					// The shared system cursor used as a fallback is not owned here.
					if (m_PanCursor != Cursors.Cross)
						m_PanCursor.Dispose();
					m_PanCursor = null;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, string.Format(Drarovio.ScanApp.Library.Properties.Resources.ViewerControl_TermException, Resources.DRAROVIO_DRAROVIOProfessionalScan));
			}
			finally
			{
				m_gfx = null;
				m_View = IntPtr.Zero;
				m_Initialized = false;
			}
		}

		public void ClearImage()
		{
			ImageClear(m_View);
		}

		// *****LOCAL
		private static int VarPtr(object o)
		{
			GCHandle gch = GCHandle.Alloc(o, GCHandleType.Pinned);
			return gch.AddrOfPinnedObject().ToInt32();
		}

		/// <summary>
		/// Double-click returns to fit-whole-image mode and lays out again.
		/// </summary>
		private void ViewerControl_DoubleClick(object sender, EventArgs e)
		{
			FitAll = true;
			PerformLayout();
		}

		/// <summary>
		/// Central recompute path. Order matters: the scale must be set first because the scrollbar
		/// checks use the scaled image size, the drawing rectangle must exist before scrollbar
		/// ranges are computed, and the uncovered margins are filled before the native view
		/// repaints the image.
		/// </summary>
		private void ViewerControl_Layout(object sender, LayoutEventArgs evt)
		{
			if (m_Initialized == false)
				return;

			if (m_ImageHeight <= 0 || m_ImageWidth <= 0 || this.Height <= 0 || this.Width <= 0)
			{
				// we are probably obscured by a modal dialog.
				return;
			}

			Set_Rect_Dest(m_View, 0, 0, Height, Width);

			SetScaleInfo();
			SetDrawingRectangle();
			SetScrollbars();
			SetCenteredMessageSize();
			// center the msg on the control:
			lblMsgOnViewer.Left = Width/2 - lblMsgOnViewer.Width/2;
			lblMsgOnViewer.Top = Height/2 - lblMsgOnViewer.Height/2;
			lblMsgOnViewer.Visible = m_IsBlank;

			Graphics gfx = this.CreateGraphics();
			Brush bkg_brush = new SolidBrush(this.BackColor);

			// Paint the regions that are outside the image boundaries.
			int right_width = m_DrawingRectangle.Width - ScaledImageWidth + m_HorizontalOffset;
			if (right_width > 0)
			{
				gfx.FillRectangle(bkg_brush, m_DrawingRectangle.Right - right_width, m_DrawingRectangle.Top, right_width, m_DrawingRectangle.Height);
			}

			int bottom_height = m_DrawingRectangle.Height - ScaledImageHeight + m_VerticalOffset;
			if (bottom_height > 0)
			{
				gfx.FillRectangle(bkg_brush, m_DrawingRectangle.Left, m_DrawingRectangle.Bottom - bottom_height, m_DrawingRectangle.Width, bottom_height);
			}

			gfx.Dispose();
			gfx = null;

			ImageRefresh(m_View);
		}

		/// <summary>
		/// In the designer, or before Initialize, the view handle is zero, so nothing is painted.
		/// </summary>
		private void ViewerControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (!DesignMode && m_View != IntPtr.Zero)
				ImageRefresh(m_View);
		}

		/// <summary>
		/// The scrollbar value is used directly as the offset, since ScreenToImage returns its
		/// input unchanged; events raised while code sets Value are ignored through
		/// m_RespondToUIChanges.
		/// </summary>
		private void HScrollBar_ValueChanged(object sender, System.EventArgs e)
		{
			if (m_RespondToUIChanges == true)
			{
				m_HorizontalOffset = ScreenToImage(HScrollBar.Value);
				Set_OffsetX(m_View, m_HorizontalOffset);
				ImageRefresh(m_View);
				ShowStatus();
			}
		}

		private void VScrollBar_ValueChanged(object sender, System.EventArgs e)
		{
			if (m_RespondToUIChanges == true)
			{
				m_VerticalOffset = ScreenToImage(VScrollBar.Value);
				Set_OffsetY(m_View, m_VerticalOffset);
				ImageRefresh(m_View);
				ShowStatus();
			}
		}

		/// <summary>
		/// A left press only arms a drag. A small system drag-size box is centred on the press
		/// point, and MouseMove starts the real drag once the pointer leaves it. A right press
		/// shows the pan cursor only when at least one scrollbar is active.
		/// </summary>
		private void ViewerControl_MouseDown(object sender, MouseEventArgs e)
		{
			Cursor = Cursors.Default;
			m_DragOrigin = Point.Empty;

			switch (e.Button)
			{
				case MouseButtons.Left:
				{
					// The image is drawn from the client origin, so the press must fall inside
					// both the drawing area and the scaled image.
					if ( ( m_DrawingRectangle.Width >= e.X ) 
						&& ( ScaledImageWidth >= e.X ) 
						&& ( m_DrawingRectangle.Height >= e.Y ) 
						&& ( ScaledImageHeight >= e.Y ) 
						&& ( e.X >= 0 ) && ( e.Y >= 0 ) )
					{
						m_DragRectangle = Rectangle.Empty;
						Size dragSize = SystemInformation.DragSize;
						m_DragRectangle = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
						m_DragOrigin = new Point(e.X, e.Y);
						m_LastDragEnd = m_DragOrigin;
					}
					break;
				}
				case MouseButtons.Right:
				{
					if (m_bHorizontalScrollbar || m_bVerticalScrollbar)
					{
						if (m_PanCursor == null)	// only create the pan cursor the first time you need it.
						{
							CreatePanCursor();
						}
						Cursor = m_PanCursor;
						m_LastPanPoint = new Point(e.X, e.Y);
					}
					break;
				}
				default:
				{
					break;
				}
			}
		}

		/// <summary>
		/// A right release only restores the cursor. A left release that ended a drag erases the
		/// last frame and zooms to m_LastZoomRectangle. Any exception is swallowed.
		/// </summary>
		private void ViewerControl_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				Cursor = Cursors.Default;

				if (e.Button == MouseButtons.Right)
					return;

				// check for left mouse button
				if (m_DragInProgress)
				{
					m_DragInProgress = false;
					if (m_LastSelectionRectangle != Rectangle.Empty)
					{
						// A reversible frame is erased by drawing the same frame again in the same
						// place.
						ControlPaint.DrawReversibleFrame(m_LastSelectionRectangle, this.BackColor, FrameStyle.Dashed);
						m_LastSelectionRectangle = Rectangle.Empty;
					}
					m_DragOrigin = Point.Empty;
					ZoomArea();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Left drag updates the selection frame, and right drag pans. The finally block always
		/// turns scrollbar event handling back on.
		/// </summary>
		private void ViewerControl_MouseMove(object sender, MouseEventArgs e)
		{
			try
			{
				switch (e.Button)
				{
					case MouseButtons.Left:
					{
						// Before the drag has started, moves outside the drawing area or image are
						// ignored; once dragging, the position is clamped instead.
						if (!m_DragInProgress)
						{
							// start dragging if pointer left the drag boundia
							// but stay inside drawing area.
							if ((e.X > m_DrawingRectangle.Width) || (e.X > ScaledImageWidth) || (e.X < 0)
								|| (e.Y > m_DrawingRectangle.Height) || (e.Y > ScaledImageHeight) || (e.Y < 0))
							{
								return;
							}
						}

						Point pos = new Point(e.X, e.Y);

						pos.X = Math.Min(e.X, m_DrawingRectangle.Width);
						pos.X = Math.Min(pos.X, ScaledImageWidth);
						pos.X = Math.Max(pos.X, 0);

						pos.Y = Math.Min(e.Y, m_DrawingRectangle.Height);
						pos.Y = Math.Min(pos.Y, ScaledImageHeight);
						pos.Y = Math.Max(pos.Y, 0);

						// Leaving the drag-size box switches to dragging; that move itself draws
						// nothing.
						if (m_DragRectangle != Rectangle.Empty && !m_DragRectangle.Contains(pos.X, pos.Y))
						{
							m_DragRectangle = Rectangle.Empty;
							m_DragInProgress = true;
						}
						else if (m_DragInProgress)
						{
							// Skips redrawing when the clamped point has not moved, which avoids
							// flicker.
							if (pos.X == m_LastDragEnd.X && pos.Y == m_LastDragEnd.Y)
								return;

							Point current_dragEnd = new Point(pos.X, pos.Y);
							m_LastDragEnd = current_dragEnd;

							// Normalises the corners so dragging up or left works, e.g. origin
							// (100,80) and current (40,120) give left 40, top 80, right 100,
							// bottom 120, a 60x40 selection.
							int newLeft = Math.Min(m_DragOrigin.X, current_dragEnd.X);
							int newTop = Math.Min(m_DragOrigin.Y, current_dragEnd.Y);
							int newRight = Math.Max(m_DragOrigin.X, current_dragEnd.X);
							int newBottom = Math.Max(m_DragOrigin.Y, current_dragEnd.Y);

							Point p = new Point(newLeft, newTop);
							// DrawReversibleFrame works in screen coordinates, while the zoom
							// rectangle stays in client coordinates.
							Point SP = PointToScreen(p);

							Point p2 = new Point(newRight, newBottom);
							Point SP2 = PointToScreen(p2);

							Rectangle rect = new Rectangle(SP.X, SP.Y, SP2.X-SP.X, SP2.Y-SP.Y);

							if (m_LastSelectionRectangle != Rectangle.Empty)
							{
								ControlPaint.DrawReversibleFrame(m_LastSelectionRectangle, this.BackColor, FrameStyle.Dashed);
							}
							ControlPaint.DrawReversibleFrame(rect, this.BackColor, FrameStyle.Dashed);
							m_LastSelectionRectangle = rect;
							m_LastZoomRectangle = new Rectangle(newLeft, newTop, newRight - newLeft, newBottom - newTop);
						}
						break;
					}

					case MouseButtons.Right:
					{

						Point p = new Point(e.X, e.Y);
						// At the client edge the cursor shows a blocked direction and panning
						// stops for this move.
						if (p.X <= 0 || p.X >= ClientRectangle.Width)
						{
							this.Cursor = Cursors.NoMoveHoriz;
							return;
						}
						else if (p.Y <= 0 || p.Y >= ClientRectangle.Height)
						{
							this.Cursor = Cursors.NoMoveVert;
							return;
						}

						if (m_PanCursor == null)	// only create the pan cursor the first time you need it.
						{
							CreatePanCursor();
						}
						Cursor = m_PanCursor;

						int dx = p.X - m_LastPanPoint.X;
						int dy = p.Y - m_LastPanPoint.Y;

						bool changed = false;

						if (m_bHorizontalScrollbar && dx != 0)
						{
							// Moving the pointer right by 10 lowers the offset by 10, so the image
							// follows the pointer; the validators clamp the result to the
							// scrollable range.
							m_HorizontalOffset -= ScreenToImage(dx);
							m_HorizontalOffset = HorizontalOffset_Validate();
							changed = true;
						}

						if (m_bVerticalScrollbar && dy != 0)
						{
							m_VerticalOffset -= ScreenToImage(dy);
							m_VerticalOffset = VerticalOffset_Validate();
							changed = true;
						}

						if (changed)
						{
							// The pan anchor moves only when an offset changed, so small moves
							// along an axis with no scrollbar are measured from the older anchor.
							m_LastPanPoint = p;
							Set_OffsetX(m_View, m_HorizontalOffset);
							Set_OffsetY(m_View, m_VerticalOffset);
	
							// Stops the ValueChanged handlers from running again and sending the
							// same offsets to the view a second time.
							m_RespondToUIChanges = false;
							HScrollBar.Value = ImageToScreen(m_HorizontalOffset);
							VScrollBar.Value = ImageToScreen(m_VerticalOffset);
							m_RespondToUIChanges = true;
	
							ImageRefresh(m_View);
						}
						break;
					}
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				m_RespondToUIChanges = true;
			}
		}

		/// <summary>
		/// Fit mode takes the smaller of the two client-to-image ratios so the whole image fits,
		/// e.g. client 300x400 and image 600x2000 give 0.5 and 0.2, so 0.2. A scale above MAX_SCALE
		/// falls back to the current factors with a beep and sends nothing to the view. Otherwise
		/// the scale is rounded to M/N and sent only when it differs from m_OldScale.
		/// </summary>
		private void SetScaleInfo()
		{
			if (m_FitPage)
			{
				m_HorizontalOffset = 0;
				m_VerticalOffset = 0;

				double vert_scale;
				double horz_scale;

				vert_scale = (double) ClientRectangle.Height / m_ImageHeight;
				horz_scale = (double) ClientRectangle.Width / m_ImageWidth;
				m_Scale = (vert_scale < horz_scale) ? vert_scale : horz_scale;
			}

			if (m_Scale > MAX_SCALE)
			{
				m_Scale = (double) m_ScaleM / m_ScaleN;
				MessageBeep(0x30);
				return;
			}

			GetScaleFactors(out m_ScaleN, out m_ScaleM, m_Scale);
			// m_Scale is replaced by the rounded ratio, so later size math matches what the view
			// draws, e.g. 0.3 becomes 77/255, about 0.302.
			m_Scale = (double) m_ScaleM / m_ScaleN;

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

		// Set scrollbar bounds according to image and paint area
		private void SetScrollbars()
		{
			try
			{
				m_RespondToUIChanges = false;

				int imgWidth;
				int imgHeight;

				// For scrollbar settings, we need Height and Width of {Image - Dest} Area, not {Window - Dest},
				int vDest_Width = ClientRectangle.Width;
				int vDest_Height = ClientRectangle.Height;

				//--------------------------------------------------------------------------------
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


				//--------------------------------------------------------------------------------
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

				//--------------------------------------------------------------------------------			
				m_HorizontalOffset = HorizontalOffset_Validate();
				Set_OffsetX(m_View, m_HorizontalOffset);

				m_VerticalOffset = VerticalOffset_Validate();
				Set_OffsetY(m_View, m_VerticalOffset);

				if (m_bHorizontalScrollbar)
				{
					imgWidth = ScaledImageWidth - m_DrawingRectangle.Width;
					// Keeps a tiny range usable by the scrollbar when the overflow is only 0 or 1
					// pixel.
					if (imgWidth < 2)
						imgWidth = 2;

					// [PROBLEM] HScrollBar.Maximum can't be more than 32767
					//           In Vista, if this value is not correct, both scrollbar appears even if it's not required
					if (imgWidth > ((1 << 15) - 1))
						imgWidth = (1 << 15) - 1;

					HScrollBar.Maximum = imgWidth;
					HScrollBar.Minimum = 0;


					// One arrow click moves about one image pixel at the current scale, e.g. 1 at
					// scale 0.3 and 4 at scale 3.6.
					HScrollBar.SmallChange = Math.Max((int) (m_Scale + .5), 1);

					// One page down should move 95% of one window size in the dest.
					int imgLargeChange = (int) (m_DrawingRectangle.Width * 0.95);
					imgLargeChange = Math.Max(imgLargeChange, 1);
					if (imgWidth > imgLargeChange)
					{
						HScrollBar.LargeChange = imgLargeChange;
					}
					else
					{
						HScrollBar.LargeChange = imgWidth;
					}
					HScrollBar.Maximum += HScrollBar.LargeChange;

					HScrollBar.Value = ImageToScreen(m_HorizontalOffset);
					HScrollBar.BringToFront();
				}

				if (m_bVerticalScrollbar)
				{
					// Starts from the full client height and adds back the horizontal bar's
					// height, which gives the same overflow as measuring against the drawing
					// rectangle.
					imgHeight = ScaledImageHeight - vDest_Height;
					if (m_bHorizontalScrollbar)
						imgHeight += HScrollBar.Height;

					if (imgHeight < 2)
						imgHeight = 2;

					// [PROBLEM] VScrollBar.Maximum can't be more than 32767
					//           In Vista, if this value is not correct, both scrollbar appears even if it's not required
					if (imgHeight > ((1 << 15) - 1))
						imgHeight = (1 << 15) - 1;

					VScrollBar.Maximum = imgHeight;
					VScrollBar.Minimum = 0;
					VScrollBar.SmallChange = Math.Max((int) (m_Scale + .5), 1);

					// One page down should move 95% of one window size in the dest.
					int imgLargeChange = (int) (m_DrawingRectangle.Height * 0.95);
					imgLargeChange = Math.Max(imgLargeChange, 1);
					if (imgHeight > imgLargeChange)
					{
						VScrollBar.LargeChange = imgLargeChange;
					}
					else
					{
						VScrollBar.LargeChange = imgHeight;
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
		/// Offsets and scrollbar values share units, so these conversions and their scale overloads
		/// return the offset unchanged.
		/// </summary>
		private int ScreenToImage(int offset)
		{
			return (offset);
		}

		private int ImageToScreen(int offset)
		{
			return (offset);
		}

		private int ScreenToImage(int offset, double scale)
		{
			return (offset);
		}

		private int ImageToScreen(int offset, double scale)
		{
			return (offset);
		}

		/// <summary>
		/// The drawing area is the whole control minus any scrollbar thickness. The horizontal
		/// check runs against the full height, and the vertical check then sees the height already
		/// reduced by the horizontal bar.
		/// </summary>
		private void SetDrawingRectangle()
		{
			m_DrawingRectangle = new Rectangle(0, 0, Width, Height);

			if (HScrollIsNeeded())
			{
				m_DrawingRectangle.Height -= HScrollBar.Height;
			}

			if (VScrollIsNeeded())
			{
				m_DrawingRectangle.Width -= VScrollBar.Width;
			}

			Set_Client_Rect(m_View, m_DrawingRectangle.Top, m_DrawingRectangle.Left, m_DrawingRectangle.Bottom, m_DrawingRectangle.Right);
		}

		/// <summary>
		/// Load a 4-way arrow cursor from the resource file.
		/// </summary>
		private void CreatePanCursor()
		{
			try
			{
				Type type = this.GetType();
				Assembly assembly = type.Assembly;
				m_PanCursor = new Cursor(assembly.GetManifestResourceStream("VRSUI.Source.trck4way.cur"));
			}
			catch (Exception)
			{
				// we are probably in studio, and the resource name has changed, just find the build in one. 
				m_PanCursor = Cursors.Cross;
			}
		}

		/// <summary>
		/// Zooms so the band selection fills the view, keeping the old factors to restore if the
		/// zoom is rejected.
		/// </summary>
		private void ZoomArea()
		{
			try
			{
				bool oldfitpage = m_FitPage;
				int oldm = m_ScaleM;
				int oldn = m_ScaleN;
				double oldscale = m_Scale;
				m_FitPage = false;

				if (m_LastZoomRectangle.Width <= 0 || m_LastZoomRectangle.Height <= 0 || m_LastZoomRectangle.IsEmpty)
				{
					return;
				}

				if (m_ImageHeight <= 0 || m_ImageWidth <= 0)
				{
					return;
				}

				if (ClientRectangle.Height <= 0 || ClientRectangle.Width <= 0)
				{
					return;
				}

				// The selection's top-left position in scaled-image pixels at the scale currently
				// shown.
				int newLeft = m_HorizontalOffset + m_LastZoomRectangle.X;
				int newTop = m_VerticalOffset + m_LastZoomRectangle.Y;
				double bandScale = 0;

				// Two passes: the first scale decides which scrollbars will appear, and
				// SetDrawingRectangle uses it to shrink the area; the scale is then recomputed for
				// that smaller area.
				bandScale = CalcScaleForBandZoom(ClientRectangle);
				if (bandScale <= MAX_SCALE)
				{
					int firstPassScaleM;
					int firstPassScaleN;
					
					GetScaleFactors(out firstPassScaleN, out firstPassScaleM, bandScale);
					m_Scale = (double) firstPassScaleM / firstPassScaleN;

					SetDrawingRectangle();
					bandScale = CalcScaleForBandZoom(m_DrawingRectangle);
					GetScaleFactors(out m_ScaleN, out m_ScaleM, bandScale);
					m_Scale = (double) m_ScaleM / m_ScaleN;
				}

				// make sure that we don't exceed the 32767 limit of pixel size..
				bool past32767 = false;
				if (ScaledImageWidth >= 32768 || ScaledImageHeight >= 32768)
				{
					past32767 = true;
				}

				// or exceed the 40x scale limit
				if (m_Scale > MAX_SCALE)
				{
					past32767 = true;
				}

				if (past32767)
				{
					MessageBeep(0x30);
				}

				// make sure a zoom was really necessary: was the client rect already zoomed in as far as possible?
				if (!past32767 && oldscale != m_Scale && m_Scale > 0)
				{
					m_HorizontalOffset = (int) (newLeft * m_Scale / m_OldScale);
					m_VerticalOffset = (int) (newTop * m_Scale / m_OldScale);
					PerformLayout();
				}
				else // undoing the rescale: can't make it any larger.
				{
					// Rejected zooms, whether too large or producing no change, put back the
					// previous factors and fit mode.
					m_FitPage = oldfitpage;
					m_ScaleM = oldm;
					m_ScaleN = oldn;
					m_Scale = oldscale;
				}
			}
			catch (Exception)
			{
			}
		}

		private void ShowStatus()
		{
		}

		/// <summary>
		/// Compares aspect ratios rounded to hundredths. If the reference is wider, the selection
		/// is widened: 400x300 (133) against 100x100 (100) gives width 133. Otherwise the height
		/// grows only if that makes it larger: 300x400 (75) against 100x50 (200) gives height 133.
		/// </summary>
		private void MatchAspectRatios(Rectangle rectReferenceArea, ref Rectangle rectAreaToChange)
		{
			// look for a valid width of the tracking rectangle (picturebox) that fits the drawing area's aspect ratio:

			double dReferenceDouble = (double) rectReferenceArea.Width / (double) rectReferenceArea.Height;
			double dRectAreaToChangeDouble = (double) rectAreaToChange.Width / (double) rectAreaToChange.Height;
			
			int nReferenceAsInt = (int) ((dReferenceDouble * 100) + 0.5);
			int nRectAreaToChangeAsInt = (int) ((dRectAreaToChangeDouble * 100) + 0.5);
			if (nReferenceAsInt != nRectAreaToChangeAsInt) // there is a difference. We need to scale at least one of the dimensions of the rect area to change.
			{
				if ((nReferenceAsInt > nRectAreaToChangeAsInt)) // the DrawingArea is wider than its tall. Data area width is the sole variable to scale.
				{
					int newWidth = (int) ( (rectAreaToChange.Height * dReferenceDouble) + 0.5 );
					rectAreaToChange.Width = newWidth;
				}
				else // the reference area is taller than it is wide. Data area height is the sole variable to scale.
				{
					int newHeight = (int) ((rectAreaToChange.Width / dReferenceDouble) + 0.5);
					if (newHeight > rectAreaToChange.Height)
					{
						rectAreaToChange.Height = newHeight;  // this one can be outside the range of the target rectangle. This is OK.
					}
				}
			}
		}

		/// <summary>
		/// Divides the matched selection by the current M/N ratio to get image pixels, then takes
		/// the smaller of the area-to-selection ratios so both dimensions fit. For example, a
		/// 400x300 area and a 133x100 selection at scale 1 give 3.0 and about 3.007, so 3.0.
		/// </summary>
		private double CalcScaleForBandZoom(Rectangle rectDrawingArea)
		{
			Rectangle newRect = m_LastZoomRectangle;
			MatchAspectRatios(rectDrawingArea, ref newRect);

			double dCurrentScale = (double) m_ScaleM / m_ScaleN;
			double dNewScale = 0;

			int newHeight = (int) ((newRect.Height / dCurrentScale) + 0.5);
			double newVScale = (double) rectDrawingArea.Height / newHeight;

			int newWidth = (int) ((newRect.Width / dCurrentScale) + 0.5);
			double newHScale = (double) rectDrawingArea.Width / newWidth;

			dNewScale = Math.Min(newVScale, newHScale);

			return dNewScale;
		}

		/// <summary>
		/// Fixes the larger of N and M at 255 and rounds the other, so scales move in steps of
		/// 1/255: 0.3 gives N=255, M=77, and 1.5 gives M=255, N=170. Above MAX_SCALE the current
		/// factors are returned unchanged.
		/// </summary>
		private void GetScaleFactors(out int ScaleN_New, out int ScaleM_New, double ScaleToApply)
		{
			int max_ScaleFactor = 255;

			if (ScaleToApply > MAX_SCALE)
			{
				ScaleM_New = m_ScaleM;
				ScaleN_New = m_ScaleN;
			}
			else if (ScaleToApply < 1.0)
			{
				ScaleN_New = max_ScaleFactor;
				ScaleM_New = (int) (ScaleN_New * ScaleToApply + 0.5);
			}
			else
			{
				ScaleM_New = max_ScaleFactor;
				ScaleN_New = (int) (ScaleM_New / ScaleToApply + 0.5);
			}
		}

		/// <summary>
		/// Clamps to the range 0 to (scaled width minus drawing width). Max is applied last, so an
		/// image narrower than the area always gets offset 0.
		/// </summary>
		private int HorizontalOffset_Validate()
		{
			int hOffset = m_HorizontalOffset;
			hOffset = Math.Min(hOffset, ScaledImageWidth - m_DrawingRectangle.Width);
			hOffset = Math.Max(hOffset, 0);
			return hOffset;
		}

		private int VerticalOffset_Validate()
		{
			int vOffset = m_VerticalOffset;
			vOffset = Math.Min(vOffset, ScaledImageHeight - m_DrawingRectangle.Height);
			vOffset = Math.Max(vOffset, 0);
			return vOffset;
		}

		private int ScaledImageWidth
		{
			get
			{
				return (int) ((m_ImageWidth * m_Scale) + 0.5);// CK appears to round up for scaled dimensions.
			}
		}

		private int ScaledImageHeight
		{
			get
			{
				return (int) ((m_ImageHeight * m_Scale) + 0.5);// CK appears to round up for scaled dimensions.
			}
		}

		/// <summary>
		/// Fit mode never needs scrollbars, because the whole image already fits.
		/// </summary>
		private bool HScrollIsNeeded()
		{
			if (!m_FitPage && ScaledImageWidth > m_DrawingRectangle.Width)
			{
				return true;
			}
			return false;
		}

		private bool VScrollIsNeeded()
		{
			if (!m_FitPage && ScaledImageHeight > m_DrawingRectangle.Height)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reads back the factors the native view actually applied and rebuilds m_Scale from them.
		/// </summary>
		private void GetScaleInfo()
		{
			m_ScaleM = (int) Get_HorzScaleM_Actual(m_View);
			m_ScaleN = (int) Get_HorzScaleN_Actual(m_View);

			m_Scale = (double) m_ScaleM/m_ScaleN;
		}

		/// <summary>
		/// Caps the label width at half the control width, but never below 150, and makes the label
		/// tall enough for the wrapped lines plus two. For example, a width of 400 gives a cap of
		/// 200, so a preferred width of 500 with a 30-pixel font gives a height of (2+2)*30=120 and
		/// a width of 200.
		/// </summary>
		private void SetCenteredMessageSize()
		{
			int nSmallestClientRectDimensionRatio = Width/2; // V4.48.300
			const int nLimitedFormattingWidth		= 150;

			int lblTotalFontWidth = lblMsgOnViewer.PreferredWidth; // V4.48.300
			
			if  (nSmallestClientRectDimensionRatio < nLimitedFormattingWidth  )
				nSmallestClientRectDimensionRatio = nLimitedFormattingWidth;
			

			int nFontHeight = lblMsgOnViewer.PreferredHeight;

			int lblAdjustedHeight = ((lblTotalFontWidth/nSmallestClientRectDimensionRatio)+2) * nFontHeight;

			if (lblTotalFontWidth > nSmallestClientRectDimensionRatio)
				lblTotalFontWidth = nSmallestClientRectDimensionRatio;

			lblMsgOnViewer.Height = lblAdjustedHeight;
			lblMsgOnViewer.Width = lblTotalFontWidth;
		}	

		/// <summary>
		/// Starts in fit mode, so the first layout fits the whole image.
		/// </summary>
		private bool m_FitPage = true;
		private bool m_ScrollBars = true;
		/// <summary>
		/// Cleared while code sets scrollbar values so the ValueChanged handlers ignore those
		/// changes.
		/// </summary>
		private bool m_RespondToUIChanges = true;
	
		/// <summary>
		/// Default factors 4/4 give a ratio of 1.0 until the first scale is computed.
		/// </summary>
		private int m_ScaleN = 4;
		private int m_ScaleM = 4;
		private double m_Scale = 1.0;
		private int m_ImageHeight = 100;
		private int m_ImageWidth = 100;
		private System.Drawing.Color m_BackColor = System.Drawing.Color.Gray;

		private bool m_FastScale;
		private bool m_Gray;
		
		private bool m_Initialized;

		private bool m_bHorizontalScrollbar = false;
		private bool m_bVerticalScrollbar = false;
		private int m_hID = 0;
		/// <summary>
		/// Scale last sent to the native view; 0 forces the next SetScaleInfo to send it again.
		/// </summary>
		private double m_OldScale = 0;
		/// <summary>
		/// Top-left of the visible part of the scaled image, in scaled pixels.
		/// </summary>
		private int m_HorizontalOffset = 0;
		private int m_VerticalOffset = 0;

		private IntPtr m_hdc = IntPtr.Zero;
		/// <summary>
		/// Zero until Initialize and again after Terminate; Paint checks it.
		/// </summary>
		private IntPtr m_View = IntPtr.Zero;
		private Graphics m_gfx;

		/// <summary>
		/// Client area minus scrollbars, rebuilt by SetDrawingRectangle and also sent to the view.
		/// </summary>
		private Rectangle m_DrawingRectangle = Rectangle.Empty;

		private string m_Filename;

		// Tracking rectangle & mouse event
		private Rectangle m_DragRectangle = Rectangle.Empty;
		private Point m_DragOrigin = Point.Empty;
		private bool m_DragInProgress;
		private Point m_LastDragEnd = Point.Empty;

		private Cursor m_PanCursor;
		private Point m_LastPanPoint = Point.Empty;

		/// <summary>
		/// Screen-coordinate frame currently drawn, which must be erased before the next one is
		/// drawn; m_LastZoomRectangle holds the same area in client coordinates.
		/// </summary>
		private Rectangle m_LastSelectionRectangle = Rectangle.Empty;
		private Rectangle m_LastZoomRectangle = Rectangle.Empty;
		private System.Windows.Forms.HScrollBar HScrollBar;
		private System.Windows.Forms.VScrollBar VScrollBar;
		private System.Windows.Forms.Label lblMsgOnViewer;
		private bool m_IsBlank = false;
	}


}

/*
 * Mouse handling for the image viewer, which shares drag and pan state between MouseDown and
 * MouseMove, so a press must come before the moves that use it. A left press inside the image
 * records the drag origin. Left moves then draw a dashed on-screen frame and keep its client
 * rectangle in m_LastZoomRectangle. A right press and right moves pan the image while a scrollbar
 * is shown. Each pan converts the pointer movement into image offsets, passes them to the view,
 * syncs the scrollbars and refreshes the image. SetDrawingRectangle supplies the bounds that both
 * handlers test against.
 */
namespace VRSUI
{
using System;
using System.Windows.Forms;
using System.Drawing;

public partial class ViewerControl
{
	private void ViewerControl_MouseDown(object sender, MouseEventArgs e)
	{
		Cursor = Cursors.Default;
		// Every press starts with no drag origin; only a left press inside the image sets one
		// again below.
		m_DragOrigin = Point.Empty;

		switch (e.Button)
		{
			case MouseButtons.Left:
			{
				// The bounds are inclusive and are limited by whichever is smaller, the drawing
				// area or the scaled image; a 300-pixel-wide image in a 500-pixel-wide area
				// accepts X from 0 to 300.
				if ((m_DrawingRectangle.Width >= e.X) && (ScaledImageWidth >= e.X)
					&& (m_DrawingRectangle.Height >= e.Y) && (ScaledImageHeight >= e.Y)
					&& (e.X >= 0) && (e.Y >= 0))
				{
					Size dragSize = SystemInformation.DragSize;
					// With a 4x4 drag size, a press at (100, 50) gives a box from (98, 48) that is
					// 4 pixels wide and high; MouseMove starts the drag once the pointer leaves
					// it.
					m_DragRectangle = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
					m_DragOrigin = new Point(e.X, e.Y);
					// Seeding the last end with the origin lets MouseMove skip moves that come
					// back to the press point.
					m_LastDragEnd = m_DragOrigin;
				}
				break;
			}
			case MouseButtons.Right:
			{
				// Without a visible scrollbar, a right press leaves the default cursor and records
				// no pan point.
				if (m_bHorizontalScrollbar || m_bVerticalScrollbar)
				{
					if (m_PanCursor == null)
					{
						CreatePanCursor();
					}
					Cursor = m_PanCursor;
					m_LastPanPoint = new Point(e.X, e.Y);
				}
				break;
			}
		}
	}

	private void ViewerControl_MouseMove(object sender, MouseEventArgs e)
	{
		try
		{
			switch (e.Button)
			{
				case MouseButtons.Left:
				{
					// A drag starts only inside the drawing area and the scaled image.
					if (!m_DragInProgress && ((e.X > m_DrawingRectangle.Width) || (e.X > ScaledImageWidth) || (e.X < 0)
						|| (e.Y > m_DrawingRectangle.Height) || (e.Y > ScaledImageHeight) || (e.Y < 0)))
					{
						// Once a drag is in progress, a pointer outside the image is no longer
						// ignored; its position is clamped instead.
						return;
					}

					// The end point is clamped to the drawing area and the scaled image.
					Point pos = new Point(Math.Max(Math.Min(Math.Min(e.X, m_DrawingRectangle.Width), ScaledImageWidth), 0),
						Math.Max(Math.Min(Math.Min(e.Y, m_DrawingRectangle.Height), ScaledImageHeight), 0));

					// The drag only starts once the pointer leaves the small system drag box around
					// the press point, so a plain click never zooms.
					if (m_DragRectangle != Rectangle.Empty && !m_DragRectangle.Contains(pos.X, pos.Y))
					{
						// Clearing the box lets this branch run once per drag, so the move that
						// starts the drag draws no frame.
						m_DragRectangle = Rectangle.Empty;
						m_DragInProgress = true;
					}
					else if (m_DragInProgress)
					{
						if (pos == m_LastDragEnd)
							return;
						m_LastDragEnd = pos;

						// The corners are normalised so the size is never negative: origin (100,
						// 50) and pointer (60, 80) give left 60, top 50, right 100, bottom 80.
						int newLeft = Math.Min(m_DragOrigin.X, pos.X);
						int newTop = Math.Min(m_DragOrigin.Y, pos.Y);
						int newRight = Math.Max(m_DragOrigin.X, pos.X);
						int newBottom = Math.Max(m_DragOrigin.Y, pos.Y);

						// DrawReversibleFrame works in screen coordinates, so both corners are
						// converted from client coordinates.
						Point SP = PointToScreen(new Point(newLeft, newTop));
						Point SP2 = PointToScreen(new Point(newRight, newBottom));
						Rectangle rect = new Rectangle(SP.X, SP.Y, SP2.X - SP.X, SP2.Y - SP.Y);

						// Reversible frames XOR the screen: drawing the previous frame again erases it.
						if (m_LastSelectionRectangle != Rectangle.Empty)
						{
							ControlPaint.DrawReversibleFrame(m_LastSelectionRectangle, this.BackColor, FrameStyle.Dashed);
						}
						ControlPaint.DrawReversibleFrame(rect, this.BackColor, FrameStyle.Dashed);
						m_LastSelectionRectangle = rect;
						// The zoom band is kept in client coordinates for ZoomArea.
						m_LastZoomRectangle = new Rectangle(newLeft, newTop, newRight - newLeft, newBottom - newTop);
					}
					break;
				}
				case MouseButtons.Right:
				{
					Point p = new Point(e.X, e.Y);
					// At or beyond the client edge, the pointer gets a no-move cursor and no pan
					// happens; the horizontal edge is checked first.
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

					if (m_PanCursor == null)
					{
						CreatePanCursor();
					}
					Cursor = m_PanCursor;

					int dx = p.X - m_LastPanPoint.X;
					int dy = p.Y - m_LastPanPoint.Y;
					bool changed = false;

					if (m_bHorizontalScrollbar && dx != 0)
					{
						// The offset moves by the negated pointer movement, converted to image
						// units, and is then passed through HorizontalOffset_Validate.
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
						// The reference point moves only when an offset changed, so movement along
						// an axis without a scrollbar keeps being measured from the earlier point.
						m_LastPanPoint = p;
						Set_OffsetX(m_View, m_HorizontalOffset);
						Set_OffsetY(m_View, m_VerticalOffset);

						// Scrollbar values are synced without firing their handlers.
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
			// Restores handling of scrollbar changes even when an exception interrupts the sync
			// above.
			m_RespondToUIChanges = true;
		}
	}

	/// <summary>
	/// The drawing area is the control's size less the height of a needed horizontal scrollbar and
	/// the width of a needed vertical one; 640x480 with both 17-pixel bars gives 623x463.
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

		// The arguments go in the order top, left, bottom, right, not a Rectangle's X, Y, width
		// and height.
		Set_Client_Rect(m_View, m_DrawingRectangle.Top, m_DrawingRectangle.Left, m_DrawingRectangle.Bottom, m_DrawingRectangle.Right);
	}
}
}

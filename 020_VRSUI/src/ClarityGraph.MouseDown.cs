using System.Drawing;
using System.Windows.Forms;

namespace VRSUI
{
	public partial class ClarityGraph
	{
		/// <summary>
		/// Handles DrawingBox mouse down event and creates a null area to
		/// capture a possible mouse drag event.
		/// </summary>
		private void DrawingBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			switch (e.Button)
			{
				// Only the left button starts tracking. The rectangle is the system drag size
				// centred on the press point, so small jitter counts as a click rather than a drag.
				case MouseButtons.Left:
				{
					Size dragSize = SystemInformation.DragSize;
					m_DrawingBoxDragRectangle = new Rectangle(new Point(e.X - (dragSize.Width / 2),
						e.Y - (dragSize.Height / 2)), dragSize);
					CursorSet(Cursors.Default);
					break;
				}
			}
		}
	}
}

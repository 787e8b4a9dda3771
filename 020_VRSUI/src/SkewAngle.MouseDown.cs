/*
 * Clears the graph's tooltip on any press; a left press also resets the cursor and centres a
 * rectangle the size of the system drag box on the press point.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VRSUI
{
	public partial class SkewAngle
	{
		private void SkewAngleGraph_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			SkewAngleGraph_Tooltip.SetToolTip(SkewAngleGraph, null);
			switch (e.Button)
			{
				case MouseButtons.Left:
					Size dragSize = SystemInformation.DragSize;
					m_SkewAngleGraphDragRectangle = new Rectangle(new Point(e.X - (dragSize.Width / 2),
						e.Y - (dragSize.Height / 2)), dragSize);
					CursorSet(Cursors.Default);
					break;
			}
		}
	}
}

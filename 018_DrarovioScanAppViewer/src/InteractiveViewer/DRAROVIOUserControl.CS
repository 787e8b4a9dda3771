using System.Windows.Forms;

using Drarovio.ScanApp;
using Drarovio.ScanApp.Utility;

namespace Drarovio.ScanApp.Viewer.InteractiveViewer
{
	public class DRAROVIOUserControl : UserControl
	{
		private bool m_InLayout = false;

		/// <summary>
		///  Suspend Layout and painting
		/// </summary>
		public void BeginLayout()
		{
			SuspendLayout();
			m_InLayout = true;
		}
		
		/// <summary>
		///  Resume Layout and painting
		/// </summary>
		public void EndLayout()
		{
			m_InLayout = false;
			ResumeLayout (true);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (m_InLayout) 
			{
				return;
			}
			base.OnPaint (e);
		}


		public bool VScrollVisible
		{
			get {return VScroll;}
		}
	}
}

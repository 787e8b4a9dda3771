using System.Drawing;
using System.Windows.Forms;

namespace ScannerConfigUI
{
	/// <summary>
	/// Shown without blocking while ConfigureScanner reads the scanner list; the caller hides and
	/// disposes it.
	/// </summary>
	public class WaitForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label MessageLabel;

		public WaitForm()
		{
			this.MessageLabel = new System.Windows.Forms.Label();
			this.MessageLabel.Dock = DockStyle.Fill;
			this.MessageLabel.TextAlign = ContentAlignment.MiddleCenter;
			this.MessageLabel.Text = StringResourceManager.getString("Info.System.Busy.Loading");
			this.Controls.Add(this.MessageLabel);
			this.ClientSize = new Size(300, 70);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.ControlBox = false;
			this.ShowInTaskbar = false;
			this.Text = StringResourceManager.getString("DialogTitle.DRAROVIO.Scanner.Configuration");
		}
	}
}

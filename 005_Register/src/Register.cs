using System;
using System.Windows.Forms;

namespace Register
{
	public class Register
	{
		[STAThread]		/// Com む構造で必要
		public static int Main(string[] args)
		{
			try {
				// Already running: exit immediately with code zero.
				if (KAdminView.Utility.ApplicationRunning("Activate")) {
					return (0);
				}

				Application.EnableVisualStyles();
				Application.DoEvents();
				// Body's result becomes the process exit code.
				return (new KAdminView.Register().Body(args));
			} finally {
				// As in Activate: the single-instance guard is released however Main ends.
				KAdminView.Utility.Dispose();
			}
		}
	}
}

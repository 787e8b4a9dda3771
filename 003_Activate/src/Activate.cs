/*
 * Entry point that returns 0 when Utility.ApplicationRunning("Activate") is true, and otherwise
 * returns the result of KAdminView.Activate().Body(args).
 */
using System;
using System.Windows.Forms;

using KAdminView;

namespace Activate
{
    public class Activate
    {
        [STAThread]
        public static int Main(string[] args)
        {
            try {
                if (Utility.ApplicationRunning("Activate"))
                    return 0;
                Application.EnableVisualStyles();
			    Application.DoEvents();
                return new KAdminView.Activate().Body(args);
            } finally {
                // Runs on every exit path, including the early return and any exception from Body.
                KAdminView.Utility.Dispose();
            }
        }

        public Activate()
        {
        }
    }
}

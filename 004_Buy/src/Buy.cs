/*
 * Entry point: it returns early when Utility.ApplicationRunning("Activate") is true, otherwise it
 * enables visual styles and runs Body on a new KAdminView.Buy, with Utility.Dispose in the finally
 * block.
 */
using System;
using System.Windows.Forms;

namespace Buy
{
    public class Buy
    {
        [STAThread]
        static void Main()
        {
            try
            {
                // アプリケーションが起動中か調べます
                if(KAdminView.Utility.ApplicationRunning("Activate"))
                {
                    return;
                }

                // This comes before KAdminView.Buy is constructed, because WinForms applies visual
                // styles only to controls created after this call.
                System.Windows.Forms.Application.EnableVisualStyles();
                System.Windows.Forms.Application.DoEvents();

                KAdminView.Buy self = new KAdminView.Buy();

                self.Body();
            }
            finally
            {
                // As in Activate: the single-instance guard is released however Main ends.
                KAdminView.Utility.Dispose();
            }
        }
    }
}

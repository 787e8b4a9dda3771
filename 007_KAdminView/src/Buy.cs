/*
 * Opens a new BuyDlg modally each time Body runs.
 */
namespace KAdminView
{
    public class Buy
    {
        public void Body()
        {
            BuyDlg f = new BuyDlg();

            // Blocks until closed; the dialog result is discarded.
            f.ShowDialog();
        }
    }
}

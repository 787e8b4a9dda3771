using System;
using System.Windows.Forms;

using KAdminView;

namespace Deactivate
{
public class Deactivate
{
  [STAThread]
  public static int Main(string[] args)
  {
    try {
      if (Utility.ApplicationRunning("Activate"))
        {
          return 0;
        }
      else
        {
          // Must run before any form is created, or styles won't apply.
          Application.EnableVisualStyles();
          Application.DoEvents();
          return new KAdminView.Deactivate().Body(args);
        }
    } finally {
      // As in Activate: the single-instance guard is released however Main ends.
      KAdminView.Utility.Dispose();
    }
  }
}
}

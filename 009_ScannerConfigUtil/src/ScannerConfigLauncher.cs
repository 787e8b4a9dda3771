/*
 * Starts a scanner-configuration tool. It first deals with another running copy of the same
 * executable, then stops if the native library reports DRAROVIO running, and finally dispatches on
 * the command-line arguments. No arguments or "-ac" open the ConfigureScanner dialog, "-q", "-s"
 * and "-i -s" call ScannerConfig.dll, "-?" shows usage, and anything else shows an error.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices; 
using System.Diagnostics;
using System.IO;
using KAdminView;

namespace ScannerConfigUtil
{
	class ScannerConfigLauncher
	{
		[DllImport("user32.dll")]
		public static extern IntPtr SetForegroundWindow(IntPtr WndHandle);

		/// <summary>
		/// In the "-s" path a nonzero return is shown to the user as an error code;
		/// ScannerConfig_DRAROVIORunning counts as running when nonzero.
		/// </summary>
		[DllImport("ScannerConfig.dll")]
		private static extern int ScannerConfig_ConfigScanner( String scannerName, String driverName, int icDefault, int warnDriverNotInstalled, bool bSilent );
		[DllImport("ScannerConfig.dll")]
		private static extern int ScannerConfig_ConfigScanner_ForAscent( String scannerName, String driverName, int icDefault, int warnDriverNotInstalled, bool bSilent );
		[DllImport("ScannerConfig.dll")]
		private static extern int ScannerConfig_DRAROVIORunning( );
		[DllImport("ScannerConfig.dll")]
		private static extern int ScannerConfig_CreateQCLaterSource( );

        [STAThread]
        static void Main(string[] args)
        {
			try
			{
				string thisProcessName = Path.GetFileName(Application.ExecutablePath);
				// Looks for another process running the same executable file name, so a second
				// launch can be detected.
				Process scuProcess = KAdminView.Utility.FindApplicationRunning(thisProcessName);
				if(scuProcess != null)
				{
					// A second copy with no arguments just exits. With more than one argument it
					// asks the running copy to close and waits. With exactly one argument it
					// continues and leaves the running copy alone.
					if(args.Length == 0)
						return;
					else if( args.Length != 1 && args.Length > 1 )
					{
						String msg = ScannerConfigUI.StringResourceManager.getString("Warning.SCU.Running");
						String dialogTitle = ScannerConfigUI.StringResourceManager.getString("DialogTitle.DRAROVIO.Scanner.Configuration");
						MessageBox.Show(new  KAdminView.Utility.Win32Window(scuProcess.MainWindowHandle), msg, dialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);

						// CloseMainWindow returns false when the close message could not be sent,
						// so the user is asked to close the other copy by hand.
						if(!scuProcess.CloseMainWindow())
						{
							msg = ScannerConfigUI.StringResourceManager.getString("Warning.Close.SCU.Manually");
							MessageBox.Show(new  KAdminView.Utility.Win32Window(scuProcess.MainWindowHandle), msg, dialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						// Blocks until the other copy exits, however it was closed.
						scuProcess.WaitForExit();
					}
				}
				// This check comes before any argument is acted on, so even "-?" is refused while
				// it returns nonzero.
				int drarovioRunning = ScannerConfig_DRAROVIORunning( );
				if( drarovioRunning != 0 )
				{
					String msg = ScannerConfigUI.StringResourceManager.getString("Error.DRAROVIO.Running");
					String dialogTitle = ScannerConfigUI.StringResourceManager.getString("DialogTitle.DRAROVIO.Running");
					MessageBox.Show(  msg, dialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop );
					return;
				}
				if( args.Length == 0 )
				{
					ScannerConfigUI.ConfigureScanner cs = new ScannerConfigUI.ConfigureScanner();
					// Visible is set false before ShowDialog, which then shows the form modally;
					// RunFromAscent selects the mode the form serves.
					cs.Visible = false;
					cs.RunFromAscent = false;
					cs.ShowDialog( );
				}
				else if( args.Length == 1 && String.Compare( args[0], "-ac", true ) == 0 )
				{
					ScannerConfigUI.ConfigureScanner cs = new ScannerConfigUI.ConfigureScanner();
					cs.Visible = false;
					cs.RunFromAscent = true;
					cs.ShowDialog();
				}
				else if( args.Length == 1 && args[0].Equals( "-q" ) )
					ScannerConfig_CreateQCLaterSource( );
				else if( args.Length == 1 && args[0].Equals( "-?" ) )
				{
                    String usagetxt = ScannerConfigUI.StringResourceManager.getString("Info.Usage");
                    String dialogTitle = ScannerConfigUI.StringResourceManager.getString("DialogTitle.DRAROVIO.Scanner.Configuration");
					MessageBox.Show( usagetxt, dialogTitle);
				}
				else if( args.Length > 1 && args[0].Equals( "-s" ) )
				{
					// With "-ac" first, the name starts after it.
					int first = ( args.Length > 2 && String.Compare( args[1], "-ac", true ) == 0 ) ? 2 : 1;
					// The remaining arguments are joined with single spaces to rebuild a scanner
					// name the shell split. For example, "-s -ac My Scanner" gives first 2 and the
					// name "My Scanner", while "-s -ac" alone gives first 1 and the name "-ac".
					String scannername = args[first];
					for( int i=first+1 ; i < args.Length ; i++ )
					{
						scannername += " ";
						scannername += args[i];
					}
					// icDefault is 0 here, where the "-i -s" path passes 1.
					int icDefault = 0;
					int warnDriverNotInstalled = 1;
					int configError = 0;
					if( args.Length > 2 && String.Compare( args[1], "-ac", true ) == 0 )
						configError = ScannerConfig_ConfigScanner_ForAscent( scannername, "", icDefault, warnDriverNotInstalled, false );
					else
						configError = ScannerConfig_ConfigScanner( scannername, "", icDefault, warnDriverNotInstalled, false );
					// Only this path reports a failure; the code is inserted into the
					// "Error.Configure.Scanner" format string.
					if( configError != 0 )
					{
						String errorCodeMsg = String.Format( ScannerConfigUI.StringResourceManager.getString("Error.Configure.Scanner"),configError.ToString( ) );
						MessageBox.Show( errorCodeMsg, ScannerConfigUI.StringResourceManager.getString("DialogTitle.Configuration.Error"), MessageBoxButtons.OK, MessageBoxIcon.Error );
					}
				}
				else if( args.Length > 2 && args[0].Equals( "-i" ) && args[1].Equals( "-s" ) )
				{
					// Same name assembly, shifted by one for the leading "-i". For example, "-i -s
					// -AC X" gives first 3, the name "X", and the Ascent variant, since the "-ac"
					// match ignores case.
					int first = ( args.Length > 3 && String.Compare( args[2], "-ac", true ) == 0 ) ? 3 : 2;
					String scannername = args[first];
					for( int i=first+1 ; i < args.Length ; i++ )
					{
						scannername += " ";
						scannername += args[i];
					}
					int icDefault = 1; // default scanner must be checked.
					int warnDriverNotInstalled = 1;
					// The return code of either call is discarded on this path.
					if( args.Length > 3 && String.Compare( args[2], "-ac", true ) == 0 )
						ScannerConfig_ConfigScanner_ForAscent( scannername, "", icDefault, warnDriverNotInstalled, false );
					else
						ScannerConfig_ConfigScanner( scannername, "", icDefault, warnDriverNotInstalled, false );
				}
				else
				{
					// Rebuilds the whole command line for the message; args is non-empty here
					// because the no-argument case was handled earlier.
					String argument = args[0];
					for( int i=1 ; i < args.Length ; i++ )
					{
						argument += " ";
						argument += args[i];
					}
					String msg = String.Format( ScannerConfigUI.StringResourceManager.getString("Error.Invalid.Arguments"), argument );
					String dialogTitle = ScannerConfigUI.StringResourceManager.getString("DialogTitle.DRAROVIO.Scanner.Configuration");
					MessageBox.Show( msg, dialogTitle );
				}
			}
			finally
			{
				// Runs after every branch, including early returns and exceptions.
				KAdminView.Utility.Dispose( );
			}
		}
	}
}

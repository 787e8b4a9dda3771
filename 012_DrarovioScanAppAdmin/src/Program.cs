/*
 * Entry point of the admin tool. With arguments it parses an enable or disable request, applies it
 * to every add-in through AddInsManager and returns an AppReturnCode as the process exit code.
 * Without arguments it opens AddInAdminForm, but only for a user in the Administrators role.
 */
using System;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Drarovio.ScanApp.Library.Properties;

namespace Drarovio.ScanApp.Admin {
	internal static class Program {
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static int Main(string[] args) {
            AppReturnCode success = AppReturnCode.Success;
            try {
    			// Resource strings follow the UI culture of the current thread.
    			Resources.Culture = Thread.CurrentThread.CurrentUICulture;
    		    Application.EnableVisualStyles();
    		    Application.SetCompatibleTextRenderingDefault(false);
    			if (args.Length > 0) {
    			    AddInsManager manager = new AddInsManager();
                    AdminAction action = ActionParameter(args);
    				switch (action.Action) {
                        case AdminActions.Unknown:
                            success = AppReturnCode.InvalidArguments;
                            // Unrecognised requests report InvalidArguments; the usage text is
                            // shown unless /n or /nodialogs was given.
                            if ( action.Mode != ActionMode.Silent )
                                MessageBox.Show ( Resources.Admin_UsageMessage );
                            break;
                        case AdminActions.Enable:
                            // Running applications are checked before the action. The bound
                            // EnableAll or DisableAll is passed as the AddInEnable delegate so
                            // that HandleActionMode decides whether to call it.
                            success = HandleActionMode ( manager.AreAnyApplicationsRunning(), new AddInEnable ( manager.EnableAll ), action.Mode );
    						break;
    					case AdminActions.Disable:
                            success = HandleActionMode ( manager.AreAnyApplicationsRunning(), new AddInEnable ( manager.DisableAll ), action.Mode );
    						break;
    				}
                    return (int) success;
    			}
    			WindowsIdentity identity = WindowsIdentity.GetCurrent();
    			WindowsPrincipal wp = new WindowsPrincipal(identity);
    			// Non-administrators get no window, and the exit code stays Success.
    			if ( wp.IsInRole ( WindowsBuiltInRole.Administrator ) )
    			    Application.Run ( new AddInAdminForm() );
                return (int) success;
            }
		    catch ( Exception ) {
                return (int)success;
            }
        }

        /// <summary>
        /// Returns the exit code for a command-line action; the delegate's own bool result does not
        /// affect it.
        /// </summary>
        internal static AppReturnCode HandleActionMode ( bool anyAppsRunning, AddInEnable enableMethod, ActionMode mode ) {
            AppReturnCode internalSuccess = AppReturnCode.Success;
            switch (mode) {
                case ActionMode.Silent:
                    // In silent mode the action runs even when applications are open; the
                    // ApplicationsAreRunning code only reports that they were.
                    if ( anyAppsRunning )
                        internalSuccess = AppReturnCode.ApplicationsAreRunning;
                    enableMethod();
                    break;
                case ActionMode.SilentWithDialogs:
                    // Here anyAppsRunning is not used and the status from ApplicationsManager
                    // decides: Cancel skips the action, while Ok and Ignore run it with different
                    // exit codes.
                    RunningAppsStatus status = ApplicationsManager.CheckForRunningApplications();
                    switch ( status ) {
                        case RunningAppsStatus.Cancel:
                            internalSuccess = AppReturnCode.Canceled;
                            break;
                        case RunningAppsStatus.Ok:
                            internalSuccess = AppReturnCode.Success;
                            enableMethod ();
                            break;
                        case RunningAppsStatus.Ignore:
                            internalSuccess = AppReturnCode.ApplicationsAreRunning;
                            enableMethod ();
                            break;
                    }
                    break;
                default:
                    // Any other mode runs the action and reports Success.
                    enableMethod();
                    break;
            }
            return internalSuccess;
        }

        internal static AdminAction ActionParameter ( string[] args ) {
                // These defaults apply when no switch matches: dialogs are allowed and the action
                // is Unknown.
                AdminAction action = new AdminAction ( ActionMode.SilentWithDialogs, AdminActions.Unknown );
                if ( args != null && args.Length > 0 ) {
    				foreach (string parameter in args) {
    					if (!string.IsNullOrEmpty(parameter))
    						switch (parameter.ToLower()) {
    							case "/e":
    							case "/enable":
    								action.Action = AdminActions.Enable;
    								break;
    							case "/disable":
    							case "/d":
    								action.Action = AdminActions.Disable;
    								break;
                                case "/nodialogs":
                                case "/n":
                                    action.Mode = ActionMode.Silent;
                                    break;
    						}
    				}
    			}
            return action;
        }
	}
}

using System;
using System.Windows.Forms;

namespace Drarovio.ScanApp.Admin
{
    /// <summary>
    /// Class to support management of applications
    /// </summary>
    internal class ApplicationsManager
    {
        #region Class methods
        /// <summary>
        /// Checks whether any of the applications that the addins work with are currently running.
        /// </summary>
        /// <returns>A RunningAppsStatus value that defines what the program outcome should be</returns>
        internal static RunningAppsStatus CheckForRunningApplications()
        {
            // With no owner, handler or message, the dialog is shown unparented and no progress is
            // reported.
            return CheckForRunningApplications(null, null, string.Empty);
        }

        /// <summary>
        /// Checks whether any of the applications that the addins work with are currently running.
        /// </summary>
        /// <param name="owner">The parent window of the form that will be displayed to notify
        /// the user additional actions are needed, if any applications are currently running</param>
        /// <param name="progressHandler">The progress event handler to invoke as necessary</param>
        /// <param name="statusMessage">The status message to show in the form</param>
        /// <returns>A RunningAppsStatus value that defines what the program outcome should be</returns>
        internal static RunningAppsStatus CheckForRunningApplications(Form owner,
            EventHandler<ProgressEventArgs> progressHandler, string statusMessage)
        {
            // Stays Ok when nothing is running, so the caller goes ahead without showing a dialog.
            RunningAppsStatus result = RunningAppsStatus.Ok;

            // generate progress event
            InvokeProgressEvent(progressHandler, 10);

            AddInsManager manager = new AddInsManager();
            if (manager.AreAnyApplicationsRunning())
            {
                // The form is created only when an application is running.
                RunningApplicationForm form = new RunningApplicationForm(statusMessage);

                // generate progress event
                InvokeProgressEvent(progressHandler, 40);

                DialogResult response;
                if (owner != null)
                {
                    response = form.ShowDialog(owner);
                }
                else
                {
                    response = form.ShowDialog();
                }

                // Any other dialog result, such as closing the window in an unexpected way, leaves
                // the result at Ok.
                switch (response)
                {
                    case DialogResult.Cancel:
                        result = RunningAppsStatus.Cancel;
                        break;
                    case DialogResult.Ignore:
                        result = RunningAppsStatus.Ignore;
                        break;
                    case DialogResult.OK:
                        result = RunningAppsStatus.Ok;
                        break;
                }

                // generate progress event
                InvokeProgressEvent(progressHandler, 60);
            }

            return result;
        }

        /// <summary>
        /// Invokes the progress event with the given progress amount
        /// </summary>
        /// <param name="progressHandler">The progress event handler to invoke</param>
        /// <param name="progressAmount">The progress value</param>
        internal static void InvokeProgressEvent(EventHandler<ProgressEventArgs> progressHandler,
            int progressAmount)
        {
            // generate progress event
            if (progressHandler != null)
            {
                // The sender is always null; handlers must not rely on it.
                progressHandler(null, new ProgressEventArgs(progressAmount));
            }
        }
        #endregion
    }
}

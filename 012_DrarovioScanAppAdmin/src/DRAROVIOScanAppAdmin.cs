using System.Runtime.CompilerServices;
using Drarovio.ScanApp.Library;

namespace Drarovio.ScanApp.Admin
{
    /// <summary>
    /// Enumeration defining the valid action modes.
    /// </summary>
    public enum ActionMode
    {
        /// <summary>
        /// The interface to show while acting; it is also the default for AdminAction.
        /// </summary>
        FullInterface,
        Silent,
        SilentWithDialogs
    }

    /// <summary>
    /// Enumeration defining the Enabled states.
    /// </summary>
    public enum ActivatedState
    {
        Disabled,
        Enabled
    }

    /// <summary>
    /// Enumeration defining overall success of the console program
    /// </summary>
    public enum AppReturnCode
    {
        /// <summary>
        /// Negative values are failures; callers can test for less than zero.
        /// </summary>
        Success = 0,
        ApplicationsAreRunning = -1,
        Canceled = -2,
        InvalidArguments = -3,
        /// <summary>
        /// Kept far from the other codes so later specific codes can be added between them.
        /// </summary>
        UndefinedError = -100
    }

    /// <summary>
    /// Enumeration defining the operating status of the RunningApplicationForm component.
    /// </summary>
    public enum RunningAppsStatus
    {
        /// <summary>
        /// Cancel is the first member and so the default value.
        /// </summary>
        Cancel,
        Ok,
        Ignore
    }

    /// <summary>
    /// Defines the delegate for methods to enable an addin
    /// </summary>
    /// <returns><c>true</c> if the AddIn is enabled, otherwise <c>false</c></returns>
    public delegate bool AddInEnable();

    /// <summary>
    /// This class represents an interface to the stuff needed to add and remove add-ins
    /// from the user's various applications.
    /// </summary>
    public interface IAddIn
    {
        /// <summary>
        /// Returns the name of the addin.
        /// </summary>
        string Name
        {
            get;
        }

        /// <summary>
        /// Returns the name of the application this addin works with.
        /// </summary>
        string ApplicationName
        {
            get;
        }

        /// <summary>
        /// Returns whether the corresponding application is installed.
        /// </summary>
        /// <returns><c>true</c> if the application is installed, otherwise <c>false</c></returns>
        bool IsApplicationInstalled();

        /// <summary>
        /// Detects whether the corresponding application is currently running.
        /// </summary>
        /// <returns><c>true</c> if the application is running, otherwise <c>false</c></returns>
        bool IsApplicationRunning();

        /// <summary>
        /// Returns whether the addin is installed.
        /// </summary>
        /// <returns><c>true</c> if the addin is installed, otherwise <c>false</c></returns>
        bool IsInstalled();

        /// <summary>
        /// Returns whether the application has the addin enabled.
        /// </summary>
        /// <returns><c>true</c> if the addin is enabled, otherwise <c>false</c></returns>
        bool IsEnabled();

        /// <summary>
        /// Inserts the addin registry entries to enable the addin within the application.
        /// </summary>
        /// <returns><c>true</c> if the add in was enabled, otherwise <c>false</c></returns>
        bool Enable();

        /// <summary>
        /// Removes the addin registry entries to disable the addin within the application.
        /// </summary>
        /// <returns><c>true</c> if the addin was disabled, otherwise <c>false</c></returns>
        bool Disable();
    }
}

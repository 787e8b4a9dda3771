using System;
using Drarovio.ScanApp.Library;

namespace Drarovio.ScanApp.Admin
{
    /// <summary>
    /// Enumeration of the actions supported
    /// </summary>
    internal enum AdminActions
    {
        /// <summary>
        /// Default value until an action is parsed or set.
        /// </summary>
        Unknown,
        Enable,
        Disable
    }

    /// <summary>
    /// Represents an action for the DRAROVIO Scan App Admin application to carry out
    /// </summary>
    internal class AdminAction
    {
        #region Private properties
        private AdminActions m_action;
        private ActionMode m_mode;
        #endregion
        #region Constructor
        /// <summary>
        /// Sets the mode and action together for a known request.
        /// </summary>
        public AdminAction(ActionMode mode, AdminActions action)
        {
            m_mode = mode;
            m_action = action;
        }

        /// <summary>
        /// Default constructor that defines the action to perform on the DRAROVIO Scan App Add-ins
        /// </summary>
        public AdminAction()
        {
            m_action = AdminActions.Unknown;
            // With no arguments, the full interface is the default mode.
            m_mode = ActionMode.FullInterface;
        }
        #endregion
        #region Public properties
        public AdminActions Action
        {
            get { return m_action; }
            set { m_action = value; }
        }

        public ActionMode Mode
        {
            get { return m_mode; }
            set { m_mode = value; }
        }
        #endregion
    }
}

/*
 * Carries a progress value for progress events, kept within 0 to 100 whether it is set through the
 * constructor or the setter.
 */
using System;

namespace Drarovio.ScanApp.Admin
{
    /// <summary>
    /// Declares the event arguments for an event containing a progress value
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        #region Private members
        private int m_progress;
        #endregion

        #region Public properties
        public int Progress
        {
            get { return m_progress; }
            set { SetProgress(value); }
        }
        #endregion

        #region Constructor
        public ProgressEventArgs(int progress)
        {
            SetProgress(progress);
        }
        #endregion

        #region Methods
        internal void SetProgress(int value)
        {
            // Clamps input that is out of range, so 150 becomes 100 and -5 becomes 0, and handlers
            // can read the value as a percentage.
            m_progress = Math.Min(100, Math.Max(0, value));
        }
        #endregion
    }
}

using System.Windows.Forms;

namespace VRSUI
{
    /// <summary>
    /// The base class for controls.
    /// </summary>
    public class DRAROVIOUserControl : UserControl
    {
        private bool m_InLayout = false;

        /// <summary>
        /// Marks the start of a bout of layout changes. Layout is suspended and painting is skipped until EndLayout() is called.
        /// </summary>
        public void BeginLayout() {
            SuspendLayout();
            // This is a single flag, not a count, so one EndLayout restores painting after several
            // BeginLayout calls.
            m_InLayout = true;
        }

        /// <summary>
        /// Marks the end of a bout of layout changes. The code here resumes layout, performs any pending layout and
        /// invalidates the control so that it is repainted.
        /// </summary>
        public void EndLayout() {
            // The flag is cleared before ResumeLayout so that paints raised by the pending layout
            // or by Invalidate are not skipped.
            m_InLayout = false;
            ResumeLayout(true);
            Invalidate();
        }

        /// <summary>
        /// Skips painting if the user interface is in bulk update mode because layout is being adjusted.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            // Skipping base.OnPaint also stops Paint handlers from running, so the control stays
            // stale until EndLayout invalidates it.
            if(m_InLayout) {
                return;
            }
            base.OnPaint(e);
        }

        /// <summary>
        /// Gets a value indicating that a vertical scroll bar is visible.
        /// </summary>
        public bool VScrollVisible {
            get {
                // Makes the protected VScroll value readable from outside the control.
                return VScroll;
            }
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;
using Drarovio.ScanApp.Library.Properties;

namespace Drarovio.ScanApp.Library
{
    /// <summary>
    /// The small window that shows how a scan is getting on, with a Cancel button that hands the
    /// click to the scan's cancel handler.
    /// </summary>
    public class ScanProgressPopup : Form
    {
        private Label m_StatusLabel;
        private ProgressBar m_ProgressBar;
        private Button m_CancelButton;
        private EventHandler m_CancelHandler;

        public ScanProgressPopup(EventHandler cancelHandler)
        {
            m_CancelHandler = cancelHandler;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            m_StatusLabel = new Label();
            m_ProgressBar = new ProgressBar();
            m_CancelButton = new Button();
            SuspendLayout();

            m_StatusLabel.Location = new Point(12, 12);
            m_StatusLabel.Size = new Size(316, 20);
            m_StatusLabel.Name = "m_StatusLabel";

            m_ProgressBar.Location = new Point(12, 38);
            m_ProgressBar.Size = new Size(316, 18);
            m_ProgressBar.Style = ProgressBarStyle.Marquee;
            m_ProgressBar.Name = "m_ProgressBar";

            m_CancelButton.Location = new Point(253, 66);
            m_CancelButton.Size = new Size(75, 24);
            m_CancelButton.Text = Resources.ButtonText_Cancel;
            m_CancelButton.Name = "m_CancelButton";
            m_CancelButton.Click += new EventHandler(CancelButton_Click);

            ClientSize = new Size(340, 100);
            Controls.Add(m_StatusLabel);
            Controls.Add(m_ProgressBar);
            Controls.Add(m_CancelButton);
            CancelButton = m_CancelButton;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = Resources.DRAROVIO_DRAROVIOProfessionalScan;
            Name = "ScanProgressPopup";
            ResumeLayout(false);
        }

        public void SetStatusMsg(string msg)
        {
            m_StatusLabel.Text = msg;
            m_StatusLabel.Update();
        }

        public void ShowCancelButton(bool show)
        {
            m_CancelButton.Visible = show;
        }

        /// <summary>
        /// Readies the window for a new scan: no status text, and a Cancel button that can be
        /// clicked again.
        /// </summary>
        public void ResetState()
        {
            m_StatusLabel.Text = string.Empty;
            m_CancelButton.Enabled = true;
            m_CancelButton.Visible = true;
        }

        /// <summary>One click cancels: the button stays disabled until the next ResetState.</summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            m_CancelButton.Enabled = false;
            if (m_CancelHandler != null)
            {
                m_CancelHandler(this, e);
            }
        }
    }
}

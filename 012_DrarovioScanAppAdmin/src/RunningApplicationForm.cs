using System;
using System.Windows.Forms;
using Drarovio.ScanApp.Library.Properties;

namespace Drarovio.ScanApp.Admin
{
    /// <summary>
    /// Lists the host programs of the add-ins that are running and asks what to do about them:
    /// OK once they are closed (the list is checked again first), Ignore to go on while they run,
    /// Cancel to change nothing.
    /// </summary>
    internal class RunningApplicationForm : Form
    {
        private Label questionLabel;
        private ListBox applicationsListBox;
        private Button okButton;
        private Button ignoreButton;
        private Button cancelButton;
        private AddInsManager addInsManager;

        /// <summary>
        /// "Enable" asks the enable question; "Disable" and the empty string of the command line
        /// ask the other one, as the admin window picks its texts (its text fits both actions).
        /// </summary>
        public RunningApplicationForm(string statusMessage)
        {
            this.InitializeComponent();
            this.addInsManager = new AddInsManager();
            this.Text = Resources.DRAROVIO_DRAROVIOProfessionalScan;
            this.Icon = Resources.Admin_IniFileIcon;
            this.questionLabel.Text = statusMessage.Equals("Enable") ?
                Resources.Admin_RunningAppsQuestionEnable :
                Resources.Admin_RunningAppsQuestionDisable;
            this.okButton.Text = Resources.ButtonText_OK;
            this.ignoreButton.Text = Resources.ButtonText_Ignore;
            this.cancelButton.Text = Resources.ButtonText_Cancel;
            this.ListRunningApplications();
        }

        private void InitializeComponent()
        {
            this.questionLabel = new System.Windows.Forms.Label();
            this.applicationsListBox = new System.Windows.Forms.ListBox();
            this.okButton = new System.Windows.Forms.Button();
            this.ignoreButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // questionLabel
            // 
            this.questionLabel.Location = new System.Drawing.Point(12, 12);
            this.questionLabel.Name = "questionLabel";
            this.questionLabel.Size = new System.Drawing.Size(396, 60);
            this.questionLabel.TabIndex = 0;
            // 
            // applicationsListBox
            // 
            this.applicationsListBox.Location = new System.Drawing.Point(12, 78);
            this.applicationsListBox.Name = "applicationsListBox";
            this.applicationsListBox.Size = new System.Drawing.Size(396, 82);
            this.applicationsListBox.TabIndex = 1;
            this.applicationsListBox.TabStop = false;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(171, 172);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // ignoreButton
            // 
            this.ignoreButton.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.ignoreButton.Location = new System.Drawing.Point(252, 172);
            this.ignoreButton.Name = "ignoreButton";
            this.ignoreButton.Size = new System.Drawing.Size(75, 23);
            this.ignoreButton.TabIndex = 3;
            this.ignoreButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(333, 172);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // RunningApplicationForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(420, 207);
            this.Controls.Add(this.questionLabel);
            this.Controls.Add(this.applicationsListBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.ignoreButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RunningApplicationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Fills the list with the host programs running now and returns how many there are.
        /// </summary>
        private int ListRunningApplications()
        {
            this.applicationsListBox.Items.Clear();
            foreach (string applicationName in this.addInsManager.RunningApplications())
            {
                this.applicationsListBox.Items.Add(applicationName);
            }
            return this.applicationsListBox.Items.Count;
        }

        /// <summary>
        /// The user says the programs are closed: the form closes with OK only when none is
        /// running any more, otherwise it stays open with the programs still running.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (this.ListRunningApplications() == 0)
            {
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}

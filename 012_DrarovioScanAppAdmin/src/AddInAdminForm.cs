/*
 * Shows which add-ins have their application installed and switches all of them on or off in one
 * action. On load, loadForm asks a new AddInsManager for the list, writes each installed add-in's
 * name into the read-only text box, and enables the action button only if at least one name was
 * written. A click picks the direction from AreAllEnabled, then handleEnableAction checks for
 * running applications, calls EnableAll or DisableAll through a delegate, and updates the labels.
 * Before each phase the progress bar is reset to 5, and afterwards it is filled and then hidden by
 * a one-second timer.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Drarovio.ScanApp.Library.Properties;
using Drarovio.ScanApp.Utility;

namespace Drarovio.ScanApp.Admin {
    // ReSharper disable once InconsistentNaming
    public class AddInAdminForm : Form {
        private System.ComponentModel.IContainer components;
        private Label InstructionsLabel;
        private Label BottomLabel;
        private Button cancelButton;
        private Button enableDisableButton;
        private TextBox textBoxAvailableAddIns;
        private TableLayoutPanel tableLayoutPanel1;
        private ProgressBar progressBar1;
        private Label statusLabel;
        private AddInsManager addInsManager;
        private HelpProvider helpProvider1;
        /// <summary>
        /// Static and set in Load, so it holds the top-level control of whichever instance loaded
        /// last.
        /// </summary>
        public static Control tlControl;
        /// <summary>
        /// Created on the first smallDelay call and reused for every later call.
        /// </summary>
        private Timer delayTimer;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddInAdminForm));
            this.InstructionsLabel = new System.Windows.Forms.Label();
            this.BottomLabel = new System.Windows.Forms.Label();
            this.cancelButton = new System.Windows.Forms.Button();
            this.enableDisableButton = new System.Windows.Forms.Button();
            this.textBoxAvailableAddIns = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.statusLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // InstructionsLabel
            // 
            resources.ApplyResources(this.InstructionsLabel, "InstructionsLabel");
            this.InstructionsLabel.Name = "InstructionsLabel";
            // 
            // BottomLabel
            // 
            resources.ApplyResources(this.BottomLabel, "BottomLabel");
            this.BottomLabel.Name = "BottomLabel";
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // enableDisableButton
            // 
            resources.ApplyResources(this.enableDisableButton, "enableDisableButton");
            this.enableDisableButton.Name = "enableDisableButton";
            this.enableDisableButton.UseVisualStyleBackColor = true;
            this.enableDisableButton.Click += new System.EventHandler(this.buttonEnableDisable_Click);
            // 
            // textBoxAvailableAddIns
            // 
            this.textBoxAvailableAddIns.AcceptsReturn = true;
            resources.ApplyResources(this.textBoxAvailableAddIns, "textBoxAvailableAddIns");
            this.textBoxAvailableAddIns.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxAvailableAddIns.ForeColor = System.Drawing.SystemColors.Highlight;
            this.textBoxAvailableAddIns.Name = "textBoxAvailableAddIns";
            this.textBoxAvailableAddIns.ReadOnly = true;
            this.textBoxAvailableAddIns.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.InstructionsLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBoxAvailableAddIns, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.BottomLabel, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // statusLabel
            // 
            resources.ApplyResources(this.statusLabel, "statusLabel");
            this.statusLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.statusLabel.Name = "statusLabel";
            // 
            // AddInAdminForm
            // 
            this.AcceptButton = this.enableDisableButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.enableDisableButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddInAdminForm";
            this.Load += new System.EventHandler(this.PlugInAdminForm_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public AddInAdminForm() {
            this.InitializeComponent();
            // The click handler uses this instance, while loadForm creates its own local manager.
            this.addInsManager = new AddInsManager();
            this.Icon = Resources.Admin_IniFileIcon;
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.helpProvider1.HelpNamespace = FileSystem.GetHomeDir() + Resources.Info_Doc_Help;
            this.helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
            this.helpProvider1.SetHelpKeyword(this, @"Desktop_Productivity/Activating_DRAROVIO_Desktop_Productivity_Add-ins.htm");
            this.helpProvider1.SetShowHelp(this, true);
        }

        private void buttonClose_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void buttonEnableDisable_Click(object sender, EventArgs e) {
            this.enableDisableButton.Enabled = false;
            this.initializeProgressBar();

            // Only when every add-in is enabled does the click disable them; in any other state it
            // enables them all.
            if (this.addInsManager.AreAllEnabled()) {
                this.handleEnableAction("Disable", this.addInsManager.DisableAll, this.UpdateProgress);
            } else {
                this.handleEnableAction("Enable", this.addInsManager.EnableAll, this.UpdateProgress);
            }
            this.closeProgressBar();
        }

        private void handleEnableAction(string statusMessage, AddInEnable addInEnableMethod, EventHandler<ProgressEventArgs> updateProgress)
        {
            // Only the exact string "Enable" selects the enable texts, and any other value selects
            // the disable texts.
            this.statusLabel.Text = statusMessage.Equals("Enable") ?
                Resources.Admin_StatusMessageEnable:
                Resources.Admin_StatusMessageDisable;
            // The bar starts at 5, so it reads 15 here; if the running-app callback does not move
            // it, it reads 25 before the delegate and 35 after it.
            this.progressBar1.Increment(10);

            // Only a Cancel takes the cancelled branch; Ok and Ignore go on to enable or disable.
            if (ApplicationsManager.CheckForRunningApplications(this, updateProgress, statusMessage) != RunningAppsStatus.Cancel)
            {
                this.progressBar1.Increment(10);

                // On a false result the status label keeps the in-progress message.
                if (addInEnableMethod())
                {
                    this.statusLabel.Text = statusMessage.Equals("Enable") ? 
                        Resources.Admin_StatusMessageSuccessEnable :
                        Resources.Admin_StatusMessageSuccessDisable;
                }
                this.progressBar1.Increment(10);

                // The button stays disabled after the action, whether or not it succeeded.
                this.enableDisableButton.Enabled = false;
                this.enableDisableButton.Text = statusMessage.Equals("Enable") ? Resources.ButtonText_Enable : Resources.ButtonText_Disable;
            } else {
                this.statusLabel.Text = statusMessage.Equals("Enable") ?
                    Resources.Admin_CancelEnable:
                    Resources.Admin_CancelDisable;
            }
            // Runs after either branch, so the cancel button always reads as Close once an action
            // has been tried.
            this.cancelButton.Text = Resources.ButtonText_Close;
        }

        private void PlugInAdminForm_Load(object sender, EventArgs e)
        {
            this.loadForm();
            // Assigned after loadForm has filled the form.
            tlControl = this.TopLevelControl;
        }

        private void loadForm() {
            this.initializeProgressBar();
            this.textBoxAvailableAddIns.Text = string.Empty;
            this.statusLabel.Text = string.Empty;
            // This local shadows the field of the same name.
            AddInsManager addInsManager = new AddInsManager();
            Collection<IAddIn> availablePlugIns = addInsManager.List();

            foreach (var availablePlugIn in availablePlugIns) {
                // Every listed add-in adds 5, installed or not. With 10 add-ins the bar reads
                // 5+50=55, then 65 after the final step. Increment stops at Maximum, so a long
                // list just fills the bar.
                this.progressBar1.Increment(5);
                if (availablePlugIn.IsApplicationInstalled()) {
                    this.textBoxAvailableAddIns.Text += string.Format("{0}\r\n", availablePlugIn.Name);
                }
            }
            this.progressBar1.Increment(10);
            // Empty text means no installed add-in, so there is nothing to toggle and the labels
            // stay as loaded.
            this.enableDisableButton.Enabled = this.textBoxAvailableAddIns.Text.Length != 0;
            if (this.enableDisableButton.Enabled) {
                this.showActivatedState(addInsManager.AreAllEnabled() ? ActivatedState.Enabled : ActivatedState.Disabled);
            }
            this.closeProgressBar();
        }

        private void showActivatedState(ActivatedState activatedState) {
            if (activatedState == ActivatedState.Enabled) {
                this.InstructionsLabel.Text = Resources.Admin_InstructionLabelEnable;
                this.enableDisableButton.Text = Resources.ButtonText_Enable;
                this.BottomLabel.Text = Resources.Admin_AddInsEnable;
            }
            else {
                this.InstructionsLabel.Text = Resources.Admin_InstructionLabelDisable;
                this.enableDisableButton.Text = Resources.ButtonText_Disable;
                this.BottomLabel.Text = Resources.Admin_AddInsDisable;
            }
        }

        internal void initializeProgressBar()
        {
            this.progressBar1.Step = 1;
            this.progressBar1.Maximum = 100;
            // Starting at 5 rather than 0 shows some progress at once.
            this.progressBar1.Value = 5;
            this.progressBar1.Visible = true;
        }

        internal void closeProgressBar()
        {
            this.progressBar1.Value = this.progressBar1.Maximum;
            // Repaints the full bar before the timer hides it a second later.
            this.progressBar1.Refresh();
            this.smallDelay(this.progressBarTimerHandler);
        }


        //the intercept for progress bar events
        internal void UpdateProgress(object sender, ProgressEventArgs args)
        {
            // Value must lie between Minimum and Maximum, or ProgressBar throws
            // ArgumentOutOfRangeException.
            this.progressBar1.Value = args.Progress;
        }

        // the timer handler that hides the progress
        internal void progressBarTimerHandler(object sender, EventArgs e)
        {
            // Stopping makes the handler fire once per closeProgressBar.
            this.delayTimer.Stop();
            this.progressBar1.Visible = false;
        }

        // give the user a chance to read 1 second 
        internal void smallDelay(EventHandler timerEventHandler)
        {
            this.smallDelay(timerEventHandler, 1000);
        }

        internal void smallDelay(EventHandler timerEventHandler, int interval)
        {
            if (timerEventHandler != null)
            {
                // Interval and handler are fixed by the first call; later calls only restart that
                // timer, whatever they pass.
                if (this.delayTimer == null)
                {
                    this.delayTimer = new Timer();
                    this.delayTimer.Interval = interval;
                    this.delayTimer.Tick += timerEventHandler;
                }
                this.delayTimer.Start();
            }
        }

    }
}

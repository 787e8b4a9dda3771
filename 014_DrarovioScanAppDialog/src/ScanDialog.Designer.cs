namespace Drarovio.ScanApp.Dialog
{
    partial class ScanDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScanDialog));
            Drarovio.ScanApp.Library.AttachmentOptions attachmentOptions1 = new Drarovio.ScanApp.Library.AttachmentOptions();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonScanPreview = new System.Windows.Forms.Button();
            this.buttonScan = new System.Windows.Forms.Button();
            this.textBoxAttachmentName = new System.Windows.Forms.TextBox();
            this.labelFileName = new System.Windows.Forms.Label();
            this.attachmentOptionsControl1 = new Drarovio.ScanApp.Dialog.Controls.AttachmentOptionsControl();
            this.scanSettingsControl1 = new Drarovio.ScanApp.Dialog.Controls.ScanSettingsControl();
            this.profilesControl1 = new Drarovio.ScanApp.Dialog.Controls.ProfilesControl();
            this.m_helpProvider = new System.Windows.Forms.HelpProvider();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolTip
            // 
            this.toolTip.IsBalloon = true;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonCancel);
            this.panelButtons.Controls.Add(this.buttonScanPreview);
            this.panelButtons.Controls.Add(this.buttonScan);
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Name = "panelButtons";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonScanPreview
            // 
            resources.ApplyResources(this.buttonScanPreview, "buttonScanPreview");
            this.buttonScanPreview.Name = "buttonScanPreview";
            this.buttonScanPreview.UseVisualStyleBackColor = true;
            this.buttonScanPreview.Click += new System.EventHandler(this.buttonScanPreview_Click);
            // 
            // buttonScan
            // 
            resources.ApplyResources(this.buttonScan, "buttonScan");
            this.buttonScan.Name = "buttonScan";
            this.buttonScan.UseVisualStyleBackColor = true;
            this.buttonScan.Click += new System.EventHandler(this.buttonScan_Click);
            // 
            // textBoxAttachmentName
            // 
            resources.ApplyResources(this.textBoxAttachmentName, "textBoxAttachmentName");
            this.textBoxAttachmentName.Name = "textBoxAttachmentName";
            this.textBoxAttachmentName.ShortcutsEnabled = false;
            this.textBoxAttachmentName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxAttachmentName_KeyPress);
            // 
            // labelFileName
            // 
            resources.ApplyResources(this.labelFileName, "labelFileName");
            this.labelFileName.Name = "labelFileName";
            // 
            // attachmentOptionsControl1
            // 
            attachmentOptions1.InsertAsLink = false;
            attachmentOptions1.SaveToBaseDirectoryURL = "";
            this.attachmentOptionsControl1.AttachmentOptions = attachmentOptions1;
            this.attachmentOptionsControl1.CollapseChangedHandler = null;
            this.attachmentOptionsControl1.IsCollapsed = true;
            resources.ApplyResources(this.attachmentOptionsControl1, "attachmentOptionsControl1");
            this.attachmentOptionsControl1.Name = "attachmentOptionsControl1";
            this.attachmentOptionsControl1.Profile = null;
            this.attachmentOptionsControl1.ValuesChanged = null;
            // 
            // scanSettingsControl1
            // 
            this.scanSettingsControl1.AdvancedButtonClicked = null;
            this.scanSettingsControl1.CollapseChangedHandler = null;
            this.scanSettingsControl1.IsCollapsed = true;
            resources.ApplyResources(this.scanSettingsControl1, "scanSettingsControl1");
            this.scanSettingsControl1.Name = "scanSettingsControl1";
            this.scanSettingsControl1.Profile = null;
            this.scanSettingsControl1.ValuesChanged = null;
            // 
            // profilesControl1
            // 
            resources.ApplyResources(this.profilesControl1, "profilesControl1");
            this.profilesControl1.Name = "profilesControl1";
            this.profilesControl1.ProfileChanged = null;
            // 
            // ScanDialog
            // 
            this.AcceptButton = this.buttonScan;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.textBoxAttachmentName);
            this.Controls.Add(this.labelFileName);
            this.Controls.Add(this.attachmentOptionsControl1);
            this.Controls.Add(this.scanSettingsControl1);
            this.Controls.Add(this.profilesControl1);
            this.Controls.Add(this.panelButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.m_helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScanDialog";
            this.m_helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ScanDialog_FormClosed);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonScanPreview;
        private System.Windows.Forms.Button buttonScan;
        private Drarovio.ScanApp.Dialog.Controls.ProfilesControl profilesControl1;
        private Drarovio.ScanApp.Dialog.Controls.ScanSettingsControl scanSettingsControl1;
        private Drarovio.ScanApp.Dialog.Controls.AttachmentOptionsControl attachmentOptionsControl1;
        private System.Windows.Forms.TextBox textBoxAttachmentName;
        private System.Windows.Forms.Label labelFileName;
        private System.Windows.Forms.HelpProvider m_helpProvider;
    }
}

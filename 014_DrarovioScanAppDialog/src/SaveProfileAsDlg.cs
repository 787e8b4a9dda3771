/*
 * A modal dialog that asks for a name and saves a copy of the given profile under it. Keystrokes
 * that are invalid in file names are dropped. OK stays disabled until the name is non-empty and is
 * not a reserved system profile name. On OK, an existing profile with that name is overwritten
 * only after confirmation. The profile is then saved, its name is recorded as last used, and the
 * dialog closes with OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Drarovio.ScanApp.Library;
using System.IO;

namespace Drarovio.ScanApp.Dialog
{
    public class SaveProfileAsDlg : Form
    {
        #region -- Internal member objects --

        /// <summary>
        /// The profile to be copied; buttonOK_Click calls SaveAs on it.
        /// </summary>
        private Profile m_Profile;

        #endregion

        #region -- Designer member objects --

        private IContainer components;
        private Button buttonCancel;
        private Button buttonOK;
        private Label labelProfileName;
        private TextBox textBox1;
        private ErrorProvider errorProvider1;

        #endregion

        #region -- Constructor --

        protected SaveProfileAsDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// OK starts disabled; textBox1_TextChanged enables it once ValidateProfileName passes.
        /// </summary>
        public SaveProfileAsDlg(Profile profile )
        {
            InitializeComponent();

            this.Icon = Library.Properties.Resources.DRAROVIO_DRAROVIOIcon;

            // set object
            m_Profile = profile;

            // clear name
            textBox1.Text = string.Empty;

            // disable OK
            buttonOK.Enabled = false;
        }


        #endregion

        #region -- Forms events --

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The name is trimmed, so "  Scan " is saved as "Scan".
            string name = textBox1.Text.Trim();

            // prompt for overwrite
            if(ProfileFileManager.ProfileExists(name))
            {
                DialogResult dr = MessageBox.Show(
                    this,
                    string.Format(Library.Properties.Resources.ScanDialog_PROFILE_OVERWRITE, name),
                    string.Format(Library.Properties.Resources.ScanDialog_PROFILE_OVERWRITE_DIALOGCAPTION, Library.Properties.Resources.DRAROVIO_DRAROVIOProfessionalScan),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);
                if(dr == DialogResult.No)
                {
                    // buttonOK carries DialogResult.OK and would close the form. Resetting to None
                    // keeps the dialog open so another name can be entered.
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }

            // save profile
            m_Profile.SaveAs(name, true);

            // set as last used profile
            ProfileFileManager.LastUsedProfileName = m_Profile.Name;

            // set result
            this.DialogResult = DialogResult.OK;

            // done
            return;
        }

        /// <summary>
        /// Path.GetInvalidFileNameChars can list control characters such as backspace (8), so 8 is
        /// skipped to keep deleting possible. Pasted text does not pass through KeyPress;
        /// ShortcutsEnabled is turned off in InitializeComponent.
        /// </summary>
        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            foreach(char invalidChar in Path.GetInvalidFileNameChars())
            {
                if(invalidChar != 8) // backspace
                {
                    if(invalidChar == e.KeyChar)
                    {
                        e.Handled = true;
                        return;
                    }
                }
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            buttonOK.Enabled = ValidateProfileName();
        }

        /// <summary>
        /// Also sets or clears the error icon text as a side effect, so the icon always reflects
        /// the latest edit.
        /// </summary>
        private bool ValidateProfileName()
        {
            if(textBox1.Text.Trim() == string.Empty)
            {
                errorProvider1.SetError(textBox1, Library.Properties.Resources.ScanDialog_PROFILENAME_EMPTY);
                return false;
            }

            // check for reserved names
            if(SystemProfileBuilder.IsSystemProfileName(textBox1.Text))
            {
                errorProvider1.SetError(textBox1, string.Format(Library.Properties.Resources.ScanDialog_PROFILENAME_RESERVED, Library.Properties.Resources.DRAROVIO_DRAROVIOProfessionalScan));
                return false;
            }

            // ok
            errorProvider1.SetError(textBox1, "");

            return true;
        }

        #endregion

        #region -- Designer --

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton and CancelButton map Enter to OK and Escape to Cancel. The fixed border and
        /// the hidden minimize and maximize boxes keep the dialog modal-sized.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SaveProfileAsDlg));
            this.buttonCancel = new Button();
            this.buttonOK = new Button();
            this.labelProfileName = new Label();
            this.textBox1 = new TextBox();
            this.errorProvider1 = new ErrorProvider(this.components);
            ((ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // labelProfileName
            // 
            resources.ApplyResources(this.labelProfileName, "labelProfileName");
            this.labelProfileName.Name = "labelProfileName";
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.ShortcutsEnabled = false;
            this.textBox1.KeyPress += new KeyPressEventHandler(this.textBox1_KeyPress);
            this.textBox1.TextChanged += new EventHandler(this.textBox1_TextChanged);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // SaveProfileAsDlg
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.labelProfileName);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveProfileAsDlg";
            this.ShowInTaskbar = false;
            ((ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

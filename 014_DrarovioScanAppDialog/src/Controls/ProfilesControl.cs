/*
 * A user control that lets the user pick a scan profile from a drop-down list, shows whether the
 * selected profile has unsaved changes, and offers save-as and delete. A change of selection
 * refreshes the modified label and the Delete button, then calls the ProfileChanged handler so the
 * host can react. Save-as and delete go through SaveProfileAsDlg or ProfileFileManager and then
 * ReloadProfiles, which refills the list and reselects the last-used profile by name. The handler
 * is called without a null check, so the host should register ProfileChanged before the selection
 * first changes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Drarovio.ScanApp.Library;

namespace Drarovio.ScanApp.Dialog.Controls
{
    public class ProfilesControl : UserControl
    {
        #region -- member variables --

        /// <summary>
        /// Combined delegate built up by the ProfileChanged setter, invoked with this control and
        /// null event args on every selection change.
        /// </summary>
        private EventHandler m_ProfileChanged;

        #endregion

        #region -- Designer member variables --

        private IContainer components;
        private Button buttonDeleteProfile;
        private Button buttonSaveProfileAs;
        private ComboBox comboBoxProfiles;
        private Label labelProfiles;
        private Label labelModified;

        #endregion

        #region -- Constructors --

        public ProfilesControl()
        {
            InitializeComponent();
        }

        #endregion

        #region -- Internal Implementation --

        /// <summary>
        /// After a save-as, SaveProfileAsDlg has already recorded the new name as last used, so
        /// this refill leaves the new copy selected.
        /// </summary>
        private void ReloadProfiles()
        {
            Profiles = Profile.AllProfiles.ToArray();
            SelectProfile(Profile.ExistingFromName(ProfileFileManager.LastUsedProfileName));
        }

        /// <summary>
        /// Delete is enabled only when a profile is selected and it is not read-only.
        /// </summary>
        private void SetUI()
        {
            if(Profile != null)
            {
                buttonDeleteProfile.Enabled = !Profile.IsReadOnly;
            }
            else
            {
                buttonDeleteProfile.Enabled = false;
            }
        }


        /// <summary>
        /// Clears the label first, so it stays blank when nothing is selected or the selected
        /// profile is unchanged.
        /// </summary>
        private void DisplayProfileChangedStatus()
        {
            labelModified.Text = string.Empty;
            if(comboBoxProfiles.SelectedItem != null)
            {
                if(((Profile)comboBoxProfiles.SelectedItem).HasChanged)
                {
                    labelModified.Text = Library.Properties.Resources.ScanDialog_PROFILE_MODIFIED_INDICATOR;
                }
            }
        }


        #endregion

        #region -- Public Properties --

        /// <summary>
        /// Returns the selected combo box item, or null when nothing is selected.
        /// </summary>
        public Profile Profile
        {
            get
            {
                if(comboBoxProfiles.SelectedItem != null)
                {
                    return ((Profile)comboBoxProfiles.SelectedItem);
                }

                return null;
            }
        }

        public bool ProfileHasChanged
        {
            get
            {
                return (Profile != null && Profile.HasChanged);
            }
        }

        /// <summary>
        /// Write-only; it replaces every item but selects nothing, so callers follow it with
        /// SelectProfile.
        /// </summary>
        public Profile[] Profiles
        {
            set
            {
                comboBoxProfiles.Items.Clear();
                comboBoxProfiles.Items.AddRange(value);
            }
        }

        /// <summary>
        /// The setter adds to the existing delegate instead of replacing it, so assigning twice
        /// keeps both handlers and assigning null changes nothing.
        /// </summary>
        public EventHandler ProfileChanged
        {
            get
            {
                return m_ProfileChanged;
            }
            set
            {
                m_ProfileChanged += value;
            }
        }

        #endregion

        #region -- Public Methods --

        /// <summary>
        /// Names are compared trimmed and upper-cased, so " Default " matches "DEFAULT". Only the
        /// first match is selected. With no match, the selection and buttons stay as they were. The
        /// argument must not be null, since its Name is read.
        /// </summary>
        public void SelectProfile(Profile profile)
        {
            foreach(Profile p in comboBoxProfiles.Items)
            {
                if(profile.Name.Trim().ToUpper() == p.Name.Trim().ToUpper())
                {
                    comboBoxProfiles.SelectedItem = p;
                    SetUI();
                    break;
                }
            }
        }

        /// <summary>
        /// Recomputes only the modified indicator; the Delete button and ProfileChanged are left
        /// alone.
        /// </summary>
        public void RefreshProfileDisplayString()
        {
            DisplayProfileChangedStatus();
        }

        public void SaveProfileWithDialogPrompt()
        {
            // Disposed here: left to its finalizer, the dialog lets go of its owner on the finalizer
            // thread, which under Mono could crash the exit.
            using(SaveProfileAsDlg dlg = new SaveProfileAsDlg(Profile))
            {
                // Only OK reloads the list; after Cancel it stays as it was.
                if(dlg.ShowDialog(this) == DialogResult.OK)
                {
                    ReloadProfiles();
                }
            }
        }

        /// <summary>
        /// Expects a selected profile, because Profile is dereferenced without a null check.
        /// </summary>
        public void SaveProfileIfChanged()
        {
            if(Profile.HasChanged == false)
            {
                return;
            }

            // Answering No returns and leaves the changes unsaved.
            if(MessageBox.Show(
                this,
                Library.Properties.Resources.ScanDialog_PROFILECHANGED_SAVEPROMPT,
                string.Format(Library.Properties.Resources.ScanDialog_PROFILECHANGED_SAVEPROMPTCAPTION, Library.Properties.Resources.DRAROVIO_DRAROVIOProfessionalScan),
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    // Writable profiles are saved in place; read-only ones can only be saved as a
                    // copy under a new name through the dialog.
                    if(Profile.IsReadOnly == false)
                    {
                        Profile.Save();
                    }
                    else
                    {
                        SaveProfileWithDialogPrompt();
                    }
                }
                catch(Exception ex)
                {
                    // Errors from either save path are shown here instead of reaching the caller.
                    MessageBox.Show(
                        this,
                        string.Format("{0}.\n\n{1}", Library.Properties.Resources.ScanDialog_PROFILE_SAVE_FAILED, ex.Message),
                        string.Format(Library.Properties.Resources.ScanDialog_PROFILE_SAVE_FAILED_DIALOG_CAPTION, Library.Properties.Resources.DRAROVIO_DRAROVIOProfessionalScan),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation
                        );
                }
            }
        }

        #endregion


        #region -- Forms events --

        /// <summary>
        /// The label and buttons are updated before the host is told, so a host that reads Profile
        /// or ProfileHasChanged sees the new state.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // display profile status
            DisplayProfileChangedStatus();

            // set buttons
            SetUI();

            // inform parent changed
            m_ProfileChanged(this, null);
        }

        /// <summary>
        /// Unlike SaveProfileIfChanged, this offers save-as for any selected profile, changed or
        /// not.
        /// </summary>
        private void buttonSaveProfileAs_Click(object sender, EventArgs e)
        {
            try
            {
                SaveProfileWithDialogPrompt();
            }
            catch(Exception ex)
            {
                MessageBox.Show(
                    this,
                    string.Format("{0}.\n\n{1}", Library.Properties.Resources.ScanDialog_PROFILE_SAVE_FAILED, ex.Message),
                    string.Format(Library.Properties.Resources.ScanDialog_PROFILE_SAVE_FAILED_DIALOG_CAPTION, Library.Properties.Resources.DRAROVIO_DRAROVIOProfessionalScan),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation
                    );
            }
        }

        /// <summary>
        /// Reachable only for a selected, writable profile, since SetUI disables the button
        /// otherwise.
        /// </summary>
        private void buttonDeleteProfile_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show(
                this,
                string.Format(Library.Properties.Resources.ScanDialog_PROFILE_DELETE, Profile.Name),
                string.Format(Library.Properties.Resources.ScanDialog_PROFILE_DELETE_DIALOGCAPTION, Library.Properties.Resources.DRAROVIO_DRAROVIOProfessionalScan),
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);

            if(dr == DialogResult.Yes)
            {
                // remove profile
                ProfileFileManager.DeleteProfile(Profile.Name);

                // repopulate profile collection
                ReloadProfiles();
            }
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
        /// Text and layout come from the resource file through ApplyResources. DropDownList lets
        /// the user pick only existing profiles, never type a name.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProfilesControl));
            this.buttonDeleteProfile = new Button();
            this.buttonSaveProfileAs = new Button();
            this.comboBoxProfiles = new ComboBox();
            this.labelProfiles = new Label();
            this.labelModified = new Label();
            this.SuspendLayout();
            // 
            // buttonDeleteProfile
            // 
            resources.ApplyResources(this.buttonDeleteProfile, "buttonDeleteProfile");
            this.buttonDeleteProfile.Name = "buttonDeleteProfile";
            this.buttonDeleteProfile.UseVisualStyleBackColor = true;
            this.buttonDeleteProfile.Click += new EventHandler(this.buttonDeleteProfile_Click);
            // 
            // buttonSaveProfileAs
            // 
            resources.ApplyResources(this.buttonSaveProfileAs, "buttonSaveProfileAs");
            this.buttonSaveProfileAs.Name = "buttonSaveProfileAs";
            this.buttonSaveProfileAs.UseVisualStyleBackColor = true;
            this.buttonSaveProfileAs.Click += new EventHandler(this.buttonSaveProfileAs_Click);
            // 
            // comboBoxProfiles
            // 
            this.comboBoxProfiles.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxProfiles, "comboBoxProfiles");
            this.comboBoxProfiles.FormattingEnabled = true;
            this.comboBoxProfiles.Name = "comboBoxProfiles";
            this.comboBoxProfiles.SelectedIndexChanged += new EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // labelProfiles
            // 
            resources.ApplyResources(this.labelProfiles, "labelProfiles");
            this.labelProfiles.Name = "labelProfiles";
            // 
            // labelModified
            // 
            resources.ApplyResources(this.labelModified, "labelModified");
            this.labelModified.Name = "labelModified";
            // 
            // ProfilesControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.labelModified);
            this.Controls.Add(this.labelProfiles);
            this.Controls.Add(this.buttonDeleteProfile);
            this.Controls.Add(this.buttonSaveProfileAs);
            this.Controls.Add(this.comboBoxProfiles);
            this.Name = "ProfilesControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

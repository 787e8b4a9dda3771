/*
 * Edits the attachment part of a Profile: the output file type, whether to insert as a link, and
 * the base directory for linked files. Binding a Profile copies its AttachmentOptions into the
 * controls while change handling is held off. After that, each user edit writes straight into
 * Profile.AttachmentOptions, calls MarkAsChanged and raises ValuesChanged. The m_Initializing flag
 * is the state that separates these two directions, so a Profile must be bound before the user can
 * edit. The panel also switches between a collapsed and an expanded height through
 * ICollapsiblePanel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Drarovio.ScanApp.Library;
using Drarovio.Shared.DataTypes;

namespace Drarovio.ScanApp.Dialog.Controls
{
    public class AttachmentOptionsControl : UserControl, ICollapsiblePanel
    {
        /// <summary>
        /// Writing this public field directly skips the resize and button text that the IsCollapsed
        /// setter applies.
        /// </summary>
        public bool m_IsCollapsed = true;
        private Profile m_Profile = null;
        /// <summary>
        /// True while code rather than the user is setting controls; every change handler returns
        /// early while it is set, so nothing is written back into the profile.
        /// </summary>
        private bool m_Initializing = false;
        private EventHandler m_ValuesChanged;
      
        private EventHandler m_CollapseChangedHandler;

        #region Constructors and Destructors

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager( typeof( AttachmentOptionsControl ) );
            this.labelAttachmentOptions = new System.Windows.Forms.Label();
            this.buttonCollapse = new System.Windows.Forms.Button();
            this.buttonBrowseURL = new System.Windows.Forms.Button();
            this.textBoxSaveToDirectoryURL = new System.Windows.Forms.TextBox();
            this.checkBoxInsertAsLink = new System.Windows.Forms.CheckBox();
            this.comboBoxOutputFileType = new System.Windows.Forms.ComboBox();
            this.labelFileType = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelAttachmentOptions
            // 
            resources.ApplyResources( this.labelAttachmentOptions, "labelAttachmentOptions" );
            this.labelAttachmentOptions.Name = "labelAttachmentOptions";
            // 
            // buttonCollapse
            // 
            resources.ApplyResources( this.buttonCollapse, "buttonCollapse" );
            this.buttonCollapse.Name = "buttonCollapse";
            this.buttonCollapse.UseVisualStyleBackColor = true;
            this.buttonCollapse.Click += new System.EventHandler( this.buttonCollapse_Click );
            // 
            // buttonBrowseURL
            // 
            resources.ApplyResources( this.buttonBrowseURL, "buttonBrowseURL" );
            this.buttonBrowseURL.Name = "buttonBrowseURL";
            this.buttonBrowseURL.UseVisualStyleBackColor = true;
            this.buttonBrowseURL.Click += new System.EventHandler( this.buttonBrowseURL_Click );
            // 
            // textBoxSaveToDirectoryURL
            // 
            resources.ApplyResources( this.textBoxSaveToDirectoryURL, "textBoxSaveToDirectoryURL" );
            this.textBoxSaveToDirectoryURL.Name = "textBoxSaveToDirectoryURL";
            this.textBoxSaveToDirectoryURL.TextChanged += new System.EventHandler( this.textBoxSaveToDirectoryURL_TextChanged );
            // 
            // checkBoxInsertAsLink
            // 
            resources.ApplyResources( this.checkBoxInsertAsLink, "checkBoxInsertAsLink" );
            this.checkBoxInsertAsLink.Name = "checkBoxInsertAsLink";
            this.checkBoxInsertAsLink.UseVisualStyleBackColor = true;
            this.checkBoxInsertAsLink.CheckedChanged += new System.EventHandler( this.checkBoxInsertAsLink_CheckedChanged );
            // 
            // comboBoxOutputFileType
            // 
            this.comboBoxOutputFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOutputFileType.FormattingEnabled = true;
            resources.ApplyResources( this.comboBoxOutputFileType, "comboBoxOutputFileType" );
            this.comboBoxOutputFileType.Name = "comboBoxOutputFileType";
            this.comboBoxOutputFileType.SelectedIndexChanged += new System.EventHandler( this.comboBoxOutputFileType_SelectedIndexChanged );
            // 
            // labelFileType
            // 
            resources.ApplyResources( this.labelFileType, "labelFileType" );
            this.labelFileType.Name = "labelFileType";
            // 
            // AttachmentOptionsControl
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add( this.buttonBrowseURL );
            this.Controls.Add( this.textBoxSaveToDirectoryURL );
            this.Controls.Add( this.checkBoxInsertAsLink );
            this.Controls.Add( this.comboBoxOutputFileType );
            this.Controls.Add( this.labelFileType );
            this.Controls.Add( this.labelAttachmentOptions );
            this.Controls.Add( this.buttonCollapse );
            this.Name = "AttachmentOptionsControl";
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion
        
        public EventHandler ValuesChanged
        {
            get { return m_ValuesChanged; }
            // Assigning adds the handler to those already held rather than replacing them; the
            // getter returns the combined delegate.
            set { m_ValuesChanged += value; }
        }

        private System.Windows.Forms.Label labelAttachmentOptions;
        private System.Windows.Forms.Button buttonCollapse;
        private System.Windows.Forms.Button buttonBrowseURL;
        private System.Windows.Forms.TextBox textBoxSaveToDirectoryURL;
        private System.Windows.Forms.CheckBox checkBoxInsertAsLink;
        private System.Windows.Forms.ComboBox comboBoxOutputFileType;
        private System.Windows.Forms.Label labelFileType;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Marks the profile first, then notifies listeners with null event args; it needs a bound
        /// Profile because it calls through it unconditionally.
        /// </summary>
        private void FireValuesChangedEvent()
        {
            Profile.MarkAsChanged();

            if (m_ValuesChanged != null)
                m_ValuesChanged( this, null );
        }

        public AttachmentOptionsControl()
        {
            InitializeComponent();
            // Must come after InitializeComponent because the setter writes buttonCollapse.Text;
            // the panel starts at 30 pixels with a "+" button.
            IsCollapsed = true;

            comboBoxOutputFileType.Items.AddRange( DocumentOutputType.AvailableFormats );
            // Selecting index 0 raises SelectedIndexChanged; the flag stops that handler from
            // writing into a profile that is not bound yet. AvailableFormats must hold at least
            // one entry or this index is out of range.
            m_Initializing = true;
                comboBoxOutputFileType.SelectedIndex = 0;
            m_Initializing = false;
        }

        public AttachmentOptions AttachmentOptions
        {
            get
            {
                // Builds a fresh object from the current control state on each read, so changing
                // the returned object affects neither the controls nor the profile.
                return new AttachmentOptions( (DocumentOutputType) comboBoxOutputFileType.SelectedItem, 
                                               checkBoxInsertAsLink.Checked, 
                                               textBoxSaveToDirectoryURL.Text);
            }
            // value must not be null. Applying it goes through the same control setters a user
            // edit would; with no profile bound yet (the designer sets a default) the change
            // handlers are held off as in the constructor, since they write into the profile.
            set
            {
                // Saves the caller's flag and restores it afterwards, so a call from the Profile
                // setter, which has already raised it, stays suppressed throughout.
                bool initializing = m_Initializing;
                m_Initializing = initializing || m_Profile == null;
                SetOutputCBO( value.DocOutputType );
                SetInsertAsLink( value );
                SetUI();
                m_Initializing = initializing;
            }
        }

        /// <summary>
        /// The directory box and browse button are usable only while insert-as-link is checked; the
        /// startup option hides all three, and nothing here shows them again.
        /// </summary>
        private void SetUI()
        {
            textBoxSaveToDirectoryURL.Enabled = checkBoxInsertAsLink.Checked;
            buttonBrowseURL.Enabled = checkBoxInsertAsLink.Checked;

            if (AppStartupOptions.Instance.SuppressInsertAsLinkOption == true)
            {
                checkBoxInsertAsLink.Visible = false;
                textBoxSaveToDirectoryURL.Visible = false;
                buttonBrowseURL.Visible = false;
            }
        }

        private void checkBoxInsertAsLink_CheckedChanged(object sender, EventArgs e)
        {
            if (m_Initializing)
                return;

            // SetUI runs after the write so that the directory controls follow the new check
            // state.
            Profile.AttachmentOptions.InsertAsLink = checkBoxInsertAsLink.Checked;
            FireValuesChangedEvent();
            SetUI();
        }

        #region ICollapsiblePanel Members

        public int CollapsedHeight
        {
            get { return 30; }
        }

        public int ExpandedHeight
        {
            get { return 110; }
        }

        public bool IsCollapsed
        {
            get
            {
                return m_IsCollapsed;
            }
            set
            {
                m_IsCollapsed = value;

                // Listeners run twice per assignment, once with the old Height and once with the
                // new, even when the value is unchanged.
                if (m_CollapseChangedHandler != null)
                    m_CollapseChangedHandler(this, null);

                if (m_IsCollapsed)
                {
                    Height = CollapsedHeight;
                    buttonCollapse.Text = "+";
                }
                else
                {
                    Height = ExpandedHeight;
                    buttonCollapse.Text = "-";
                }

                if (m_CollapseChangedHandler != null)
                    m_CollapseChangedHandler(this, null);
            }
        }

        public EventHandler CollapseChangedHandler
        {
            get { return m_CollapseChangedHandler; }
            set { m_CollapseChangedHandler += value; }
        }

        #endregion

        private void buttonCollapse_Click( object sender, EventArgs e )
        {
            IsCollapsed = !IsCollapsed;
        }

        private void SetOutputCBO( DocumentOutputType value )
        {
            // Matches on OutputType rather than object identity, since the incoming value need not
            // be one of the listed items; with no match the current selection stays.
            for(int i = 0; i<comboBoxOutputFileType.Items.Count; i++)
            {
                DocumentOutputType type = (DocumentOutputType)comboBoxOutputFileType.Items[i];
                if ( type.OutputType == value.OutputType)
                {
                    comboBoxOutputFileType.SelectedIndex = i;
                    return;
                }
            }
        }

        private void SetInsertAsLink( AttachmentOptions options)
        {
            // These assignments raise CheckedChanged and TextChanged, whose handlers do nothing
            // while m_Initializing is set.
            checkBoxInsertAsLink.Checked = options.InsertAsLink;
            textBoxSaveToDirectoryURL.Text = options.SaveToBaseDirectoryURL;
            SetUI();
        }

        public Profile Profile
        {
            get { return m_Profile; }
            set
            {
                // A null profile is stored but not applied, leaving the controls as they were; the
                // flag is cleared at the end regardless of its earlier value.
                m_Initializing = true;
                m_Profile = value;
                if ( m_Profile != null)
                        AttachmentOptions = Profile.AttachmentOptions;
                m_Initializing = false;
            }
        }

        private void comboBoxOutputFileType_SelectedIndexChanged( object sender, EventArgs e )
        {
            if (m_Initializing)
                return;
            Profile.AttachmentOptions.DocOutputType = (DocumentOutputType)comboBoxOutputFileType.SelectedItem;
            FireValuesChangedEvent();
        }

        private void textBoxSaveToDirectoryURL_TextChanged( object sender, EventArgs e )
        {
            if (m_Initializing)
                return;

            // Runs on every keystroke, so each typed character marks the profile changed and
            // raises ValuesChanged.
            Profile.AttachmentOptions.SaveToBaseDirectoryURL = textBoxSaveToDirectoryURL.Text;
            FireValuesChangedEvent();
        }

        private void buttonBrowseURL_Click( object sender, EventArgs e )
        {
            try
            {
                // create folder dialog box
                CustomDialog.SelectFolderDialog selectURLDialog = new CustomDialog.SelectFolderDialog();

                // if select url folder  is avilable set current folder name to it 
                if (textBoxSaveToDirectoryURL.Text.Length > 0)
                {
                    selectURLDialog.CurrentFolderName = textBoxSaveToDirectoryURL.Text;
                }
                selectURLDialog.Multiselect = false;

                // validate the selected folder
                selectURLDialog.ValidateFolder = true;

                DialogResult rs = selectURLDialog.ShowDialog();
                if (rs == DialogResult.OK)
                {
                    string currentFolderName = selectURLDialog.CurrentFolderName;

                    // if exactly one folder is selected append it to the current folder name
                    if (selectURLDialog.FolderNames.Length == 1)
                    {
                        // With current folder C:\Scans and the one selected name Out, this gives
                        // C:\Scans\Out; with zero or several names, only the current folder is
                        // kept.
                        currentFolderName = currentFolderName + @"\" + selectURLDialog.FolderNames[0];
                    }
                    // Assigning Text raises TextChanged, which stores the path in the profile; a
                    // cancelled dialog changes nothing.
                    textBoxSaveToDirectoryURL.Text = UNCConverter.GetUniversalName(currentFolderName);
                }
            }
            catch (Exception  ex)
            {
                // The exception text is shown in a message box instead of propagating out of the
                // click handler.
                MessageBox.Show( ex.Message );
            }
        }
    }
}

/*
 * A modal Windows Forms dialog that shows the profiles held by a shared Profiles object and lets
 * the user reorder, load, save, create and delete them. Reordering, deleting and saving send
 * commands through the ICondorAll settings interface. The Profiles object is then refreshed, and
 * initList rebuilds the list box from it, so list box positions match profile indices only right
 * after a rebuild. Every selection change runs enableDisableButtons, which decides which buttons
 * can be used.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using CONDORCENTRALLib;

namespace VRSUI
{
	/// <summary>
    /// This is the dialog box that handles rearranging, creating, and deleting profiles.
    /// </summary>
	public class OrganizeProfiles : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Supplied by the caller; source of the names shown, of the active profile index and of
		/// the default-profile test, and shared with the NewProfile dialog.
		/// </summary>
		private Profiles m_myProfList;
        private System.Windows.Forms.Button BtnMoveUp;
        private System.Windows.Forms.Button BtnMoveDown;
        private System.Windows.Forms.Button BtnSaveAs;
        private System.Windows.Forms.Button BtnDelete;
        private System.Windows.Forms.Button BtnSave;
        private System.Windows.Forms.Button BtnClose;
        private System.Windows.Forms.Button BtnLoad;
        private System.Windows.Forms.ListBox ProfileList;
        private System.Windows.Forms.Label LblAvailableProfiles;
		private System.Windows.Forms.ToolTip ProfilesToolTip;
        /// <summary>
        /// Receives the move, delete and save commands; the profile is identified by the list box
        /// item passed by ref.
        /// </summary>
        private ICondorAll m_CondorSettings = null;
        private System.Windows.Forms.ImageList ProfilesImageList;

		public OrganizeProfiles( Profiles list, ICondorAll condorSettings )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            m_myProfList = list;
            m_CondorSettings = condorSettings;
            // Selecting the active profile here raises SelectedIndexChanged, which sets the
            // initial button states.
            initList(true);
		}

        /// <summary>
        /// re-inits the profileList to be in the same order as in the profile mgr's list
        /// and selects the current profile 
        /// </summary>
        private void initList(bool selectItem)
        {
            // Extended multi-selection is needed only by Delete; every other action requires
            // exactly one selected item.
            ProfileList.SelectionMode = SelectionMode.MultiExtended;
            // BeginUpdate and EndUpdate keep the list from redrawing once per added item.
            ProfileList.BeginUpdate();
            ProfileList.Items.Clear();
            int count = m_myProfList.GetCount;
            for (int i = 0; i < count; i++)
            {
                ProfileList.Items.Add(m_myProfList.GetProfile(i));
            }
            ProfileList.EndUpdate();
            // SetSelected raises SelectedIndexChanged, which updates the buttons; when nothing is
            // selected, the else branch updates them directly instead.
            if (selectItem && m_myProfList.ActiveProfileIndex >= 0)
            {
                ProfileList.SetSelected(m_myProfList.ActiveProfileIndex, true);
            }
            else
            {
                enableDisableButtons();
            }
        }


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OrganizeProfiles));
            this.LblAvailableProfiles = new System.Windows.Forms.Label();
            this.BtnMoveUp = new System.Windows.Forms.Button();
            this.ProfilesImageList = new System.Windows.Forms.ImageList(this.components);
            this.BtnMoveDown = new System.Windows.Forms.Button();
            this.BtnDelete = new System.Windows.Forms.Button();
            this.BtnSave = new System.Windows.Forms.Button();
            this.BtnClose = new System.Windows.Forms.Button();
            this.ProfilesToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.BtnLoad = new System.Windows.Forms.Button();
            this.BtnSaveAs = new System.Windows.Forms.Button();
            this.ProfileList = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // LblAvailableProfiles
            // 
            this.LblAvailableProfiles.AccessibleDescription = resources.GetString("LblAvailableProfiles.AccessibleDescription");
            this.LblAvailableProfiles.AccessibleName = resources.GetString("LblAvailableProfiles.AccessibleName");
            this.LblAvailableProfiles.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("LblAvailableProfiles.Anchor")));
            this.LblAvailableProfiles.AutoSize = ((bool)(resources.GetObject("LblAvailableProfiles.AutoSize")));
            this.LblAvailableProfiles.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("LblAvailableProfiles.Dock")));
            this.LblAvailableProfiles.Enabled = ((bool)(resources.GetObject("LblAvailableProfiles.Enabled")));
            this.LblAvailableProfiles.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.LblAvailableProfiles.Font = ((System.Drawing.Font)(resources.GetObject("LblAvailableProfiles.Font")));
            this.LblAvailableProfiles.Image = ((System.Drawing.Image)(resources.GetObject("LblAvailableProfiles.Image")));
            this.LblAvailableProfiles.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("LblAvailableProfiles.ImageAlign")));
            this.LblAvailableProfiles.ImageIndex = ((int)(resources.GetObject("LblAvailableProfiles.ImageIndex")));
            this.LblAvailableProfiles.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("LblAvailableProfiles.ImeMode")));
            this.LblAvailableProfiles.Location = ((System.Drawing.Point)(resources.GetObject("LblAvailableProfiles.Location")));
            this.LblAvailableProfiles.Name = "LblAvailableProfiles";
            this.LblAvailableProfiles.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("LblAvailableProfiles.RightToLeft")));
            this.LblAvailableProfiles.Size = ((System.Drawing.Size)(resources.GetObject("LblAvailableProfiles.Size")));
            this.LblAvailableProfiles.TabIndex = ((int)(resources.GetObject("LblAvailableProfiles.TabIndex")));
            this.LblAvailableProfiles.Text = resources.GetString("LblAvailableProfiles.Text");
            this.LblAvailableProfiles.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("LblAvailableProfiles.TextAlign")));
            this.ProfilesToolTip.SetToolTip(this.LblAvailableProfiles, resources.GetString("LblAvailableProfiles.ToolTip"));
            this.LblAvailableProfiles.Visible = ((bool)(resources.GetObject("LblAvailableProfiles.Visible")));
            // 
            // BtnMoveUp
            // 
            this.BtnMoveUp.AccessibleDescription = resources.GetString("BtnMoveUp.AccessibleDescription");
            this.BtnMoveUp.AccessibleName = resources.GetString("BtnMoveUp.AccessibleName");
            this.BtnMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BtnMoveUp.Anchor")));
            this.BtnMoveUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnMoveUp.BackgroundImage")));
            this.BtnMoveUp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BtnMoveUp.Dock")));
            this.BtnMoveUp.Enabled = ((bool)(resources.GetObject("BtnMoveUp.Enabled")));
            this.BtnMoveUp.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("BtnMoveUp.FlatStyle")));
            this.BtnMoveUp.Font = ((System.Drawing.Font)(resources.GetObject("BtnMoveUp.Font")));
            this.BtnMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("BtnMoveUp.Image")));
            this.BtnMoveUp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnMoveUp.ImageAlign")));
            this.BtnMoveUp.ImageIndex = ((int)(resources.GetObject("BtnMoveUp.ImageIndex")));
            this.BtnMoveUp.ImageList = this.ProfilesImageList;
            this.BtnMoveUp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BtnMoveUp.ImeMode")));
            this.BtnMoveUp.Location = ((System.Drawing.Point)(resources.GetObject("BtnMoveUp.Location")));
            this.BtnMoveUp.Name = "BtnMoveUp";
            this.BtnMoveUp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BtnMoveUp.RightToLeft")));
            this.BtnMoveUp.Size = ((System.Drawing.Size)(resources.GetObject("BtnMoveUp.Size")));
            this.BtnMoveUp.TabIndex = ((int)(resources.GetObject("BtnMoveUp.TabIndex")));
            this.BtnMoveUp.Text = resources.GetString("BtnMoveUp.Text");
            this.BtnMoveUp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnMoveUp.TextAlign")));
            this.ProfilesToolTip.SetToolTip(this.BtnMoveUp, resources.GetString("BtnMoveUp.ToolTip"));
            this.BtnMoveUp.Visible = ((bool)(resources.GetObject("BtnMoveUp.Visible")));
            this.BtnMoveUp.Click += new System.EventHandler(this.upClick);
            // 
            // ProfilesImageList
            // 
            this.ProfilesImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ProfilesImageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("ProfilesImageList.ImageSize")));
            this.ProfilesImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ProfilesImageList.ImageStream")));
            this.ProfilesImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // BtnMoveDown
            // 
            this.BtnMoveDown.AccessibleDescription = resources.GetString("BtnMoveDown.AccessibleDescription");
            this.BtnMoveDown.AccessibleName = resources.GetString("BtnMoveDown.AccessibleName");
            this.BtnMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BtnMoveDown.Anchor")));
            this.BtnMoveDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnMoveDown.BackgroundImage")));
            this.BtnMoveDown.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BtnMoveDown.Dock")));
            this.BtnMoveDown.Enabled = ((bool)(resources.GetObject("BtnMoveDown.Enabled")));
            this.BtnMoveDown.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("BtnMoveDown.FlatStyle")));
            this.BtnMoveDown.Font = ((System.Drawing.Font)(resources.GetObject("BtnMoveDown.Font")));
            this.BtnMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("BtnMoveDown.Image")));
            this.BtnMoveDown.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnMoveDown.ImageAlign")));
            this.BtnMoveDown.ImageIndex = ((int)(resources.GetObject("BtnMoveDown.ImageIndex")));
            this.BtnMoveDown.ImageList = this.ProfilesImageList;
            this.BtnMoveDown.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BtnMoveDown.ImeMode")));
            this.BtnMoveDown.Location = ((System.Drawing.Point)(resources.GetObject("BtnMoveDown.Location")));
            this.BtnMoveDown.Name = "BtnMoveDown";
            this.BtnMoveDown.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BtnMoveDown.RightToLeft")));
            this.BtnMoveDown.Size = ((System.Drawing.Size)(resources.GetObject("BtnMoveDown.Size")));
            this.BtnMoveDown.TabIndex = ((int)(resources.GetObject("BtnMoveDown.TabIndex")));
            this.BtnMoveDown.Text = resources.GetString("BtnMoveDown.Text");
            this.BtnMoveDown.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnMoveDown.TextAlign")));
            this.ProfilesToolTip.SetToolTip(this.BtnMoveDown, resources.GetString("BtnMoveDown.ToolTip"));
            this.BtnMoveDown.Visible = ((bool)(resources.GetObject("BtnMoveDown.Visible")));
            this.BtnMoveDown.Click += new System.EventHandler(this.downClick);
            // 
            // BtnDelete
            // 
            this.BtnDelete.AccessibleDescription = resources.GetString("BtnDelete.AccessibleDescription");
            this.BtnDelete.AccessibleName = resources.GetString("BtnDelete.AccessibleName");
            this.BtnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BtnDelete.Anchor")));
            this.BtnDelete.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnDelete.BackgroundImage")));
            this.BtnDelete.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BtnDelete.Dock")));
            this.BtnDelete.Enabled = ((bool)(resources.GetObject("BtnDelete.Enabled")));
            this.BtnDelete.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("BtnDelete.FlatStyle")));
            this.BtnDelete.Font = ((System.Drawing.Font)(resources.GetObject("BtnDelete.Font")));
            this.BtnDelete.Image = ((System.Drawing.Image)(resources.GetObject("BtnDelete.Image")));
            this.BtnDelete.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnDelete.ImageAlign")));
            this.BtnDelete.ImageIndex = ((int)(resources.GetObject("BtnDelete.ImageIndex")));
            this.BtnDelete.ImageList = this.ProfilesImageList;
            this.BtnDelete.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BtnDelete.ImeMode")));
            this.BtnDelete.Location = ((System.Drawing.Point)(resources.GetObject("BtnDelete.Location")));
            this.BtnDelete.Name = "BtnDelete";
            this.BtnDelete.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BtnDelete.RightToLeft")));
            this.BtnDelete.Size = ((System.Drawing.Size)(resources.GetObject("BtnDelete.Size")));
            this.BtnDelete.TabIndex = ((int)(resources.GetObject("BtnDelete.TabIndex")));
            this.BtnDelete.Text = resources.GetString("BtnDelete.Text");
            this.BtnDelete.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnDelete.TextAlign")));
            this.ProfilesToolTip.SetToolTip(this.BtnDelete, resources.GetString("BtnDelete.ToolTip"));
            this.BtnDelete.Visible = ((bool)(resources.GetObject("BtnDelete.Visible")));
            this.BtnDelete.Click += new System.EventHandler(this.deleteClick);
            // 
            // BtnSave
            // 
            this.BtnSave.AccessibleDescription = resources.GetString("BtnSave.AccessibleDescription");
            this.BtnSave.AccessibleName = resources.GetString("BtnSave.AccessibleName");
            this.BtnSave.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BtnSave.Anchor")));
            this.BtnSave.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnSave.BackgroundImage")));
            this.BtnSave.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BtnSave.Dock")));
            this.BtnSave.Enabled = ((bool)(resources.GetObject("BtnSave.Enabled")));
            this.BtnSave.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("BtnSave.FlatStyle")));
            this.BtnSave.Font = ((System.Drawing.Font)(resources.GetObject("BtnSave.Font")));
            this.BtnSave.Image = ((System.Drawing.Image)(resources.GetObject("BtnSave.Image")));
            this.BtnSave.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnSave.ImageAlign")));
            this.BtnSave.ImageIndex = ((int)(resources.GetObject("BtnSave.ImageIndex")));
            this.BtnSave.ImageList = this.ProfilesImageList;
            this.BtnSave.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BtnSave.ImeMode")));
            this.BtnSave.Location = ((System.Drawing.Point)(resources.GetObject("BtnSave.Location")));
            this.BtnSave.Name = "BtnSave";
            this.BtnSave.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BtnSave.RightToLeft")));
            this.BtnSave.Size = ((System.Drawing.Size)(resources.GetObject("BtnSave.Size")));
            this.BtnSave.TabIndex = ((int)(resources.GetObject("BtnSave.TabIndex")));
            this.BtnSave.Text = resources.GetString("BtnSave.Text");
            this.BtnSave.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnSave.TextAlign")));
            this.ProfilesToolTip.SetToolTip(this.BtnSave, resources.GetString("BtnSave.ToolTip"));
            this.BtnSave.Visible = ((bool)(resources.GetObject("BtnSave.Visible")));
            this.BtnSave.Click += new System.EventHandler(this.saveClick);
            // 
            // BtnClose
            // 
            this.BtnClose.AccessibleDescription = resources.GetString("BtnClose.AccessibleDescription");
            this.BtnClose.AccessibleName = resources.GetString("BtnClose.AccessibleName");
            this.BtnClose.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BtnClose.Anchor")));
            this.BtnClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnClose.BackgroundImage")));
            this.BtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnClose.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BtnClose.Dock")));
            this.BtnClose.Enabled = ((bool)(resources.GetObject("BtnClose.Enabled")));
            this.BtnClose.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("BtnClose.FlatStyle")));
            this.BtnClose.Font = ((System.Drawing.Font)(resources.GetObject("BtnClose.Font")));
            this.BtnClose.Image = ((System.Drawing.Image)(resources.GetObject("BtnClose.Image")));
            this.BtnClose.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnClose.ImageAlign")));
            this.BtnClose.ImageIndex = ((int)(resources.GetObject("BtnClose.ImageIndex")));
            this.BtnClose.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BtnClose.ImeMode")));
            this.BtnClose.Location = ((System.Drawing.Point)(resources.GetObject("BtnClose.Location")));
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BtnClose.RightToLeft")));
            this.BtnClose.Size = ((System.Drawing.Size)(resources.GetObject("BtnClose.Size")));
            this.BtnClose.TabIndex = ((int)(resources.GetObject("BtnClose.TabIndex")));
            this.BtnClose.Text = resources.GetString("BtnClose.Text");
            this.BtnClose.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnClose.TextAlign")));
            this.ProfilesToolTip.SetToolTip(this.BtnClose, resources.GetString("BtnClose.ToolTip"));
            this.BtnClose.Visible = ((bool)(resources.GetObject("BtnClose.Visible")));
            this.BtnClose.Click += new System.EventHandler(this.okClick);
            // 
            // BtnLoad
            // 
            this.BtnLoad.AccessibleDescription = resources.GetString("BtnLoad.AccessibleDescription");
            this.BtnLoad.AccessibleName = resources.GetString("BtnLoad.AccessibleName");
            this.BtnLoad.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BtnLoad.Anchor")));
            this.BtnLoad.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnLoad.BackgroundImage")));
            this.BtnLoad.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BtnLoad.Dock")));
            this.BtnLoad.Enabled = ((bool)(resources.GetObject("BtnLoad.Enabled")));
            this.BtnLoad.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("BtnLoad.FlatStyle")));
            this.BtnLoad.Font = ((System.Drawing.Font)(resources.GetObject("BtnLoad.Font")));
            this.BtnLoad.Image = ((System.Drawing.Image)(resources.GetObject("BtnLoad.Image")));
            this.BtnLoad.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnLoad.ImageAlign")));
            this.BtnLoad.ImageIndex = ((int)(resources.GetObject("BtnLoad.ImageIndex")));
            this.BtnLoad.ImageList = this.ProfilesImageList;
            this.BtnLoad.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BtnLoad.ImeMode")));
            this.BtnLoad.Location = ((System.Drawing.Point)(resources.GetObject("BtnLoad.Location")));
            this.BtnLoad.Name = "BtnLoad";
            this.BtnLoad.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BtnLoad.RightToLeft")));
            this.BtnLoad.Size = ((System.Drawing.Size)(resources.GetObject("BtnLoad.Size")));
            this.BtnLoad.TabIndex = ((int)(resources.GetObject("BtnLoad.TabIndex")));
            this.BtnLoad.Text = resources.GetString("BtnLoad.Text");
            this.BtnLoad.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnLoad.TextAlign")));
            this.ProfilesToolTip.SetToolTip(this.BtnLoad, resources.GetString("BtnLoad.ToolTip"));
            this.BtnLoad.Visible = ((bool)(resources.GetObject("BtnLoad.Visible")));
            this.BtnLoad.Click += new System.EventHandler(this.loadClick);
            // 
            // BtnSaveAs
            // 
            this.BtnSaveAs.AccessibleDescription = resources.GetString("BtnSaveAs.AccessibleDescription");
            this.BtnSaveAs.AccessibleName = resources.GetString("BtnSaveAs.AccessibleName");
            this.BtnSaveAs.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BtnSaveAs.Anchor")));
            this.BtnSaveAs.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnSaveAs.BackgroundImage")));
            this.BtnSaveAs.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BtnSaveAs.Dock")));
            this.BtnSaveAs.Enabled = ((bool)(resources.GetObject("BtnSaveAs.Enabled")));
            this.BtnSaveAs.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("BtnSaveAs.FlatStyle")));
            this.BtnSaveAs.Font = ((System.Drawing.Font)(resources.GetObject("BtnSaveAs.Font")));
            this.BtnSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("BtnSaveAs.Image")));
            this.BtnSaveAs.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnSaveAs.ImageAlign")));
            this.BtnSaveAs.ImageIndex = ((int)(resources.GetObject("BtnSaveAs.ImageIndex")));
            this.BtnSaveAs.ImageList = this.ProfilesImageList;
            this.BtnSaveAs.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BtnSaveAs.ImeMode")));
            this.BtnSaveAs.Location = ((System.Drawing.Point)(resources.GetObject("BtnSaveAs.Location")));
            this.BtnSaveAs.Name = "BtnSaveAs";
            this.BtnSaveAs.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BtnSaveAs.RightToLeft")));
            this.BtnSaveAs.Size = ((System.Drawing.Size)(resources.GetObject("BtnSaveAs.Size")));
            this.BtnSaveAs.TabIndex = ((int)(resources.GetObject("BtnSaveAs.TabIndex")));
            this.BtnSaveAs.Text = resources.GetString("BtnSaveAs.Text");
            this.BtnSaveAs.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BtnSaveAs.TextAlign")));
            this.ProfilesToolTip.SetToolTip(this.BtnSaveAs, resources.GetString("BtnSaveAs.ToolTip"));
            this.BtnSaveAs.Visible = ((bool)(resources.GetObject("BtnSaveAs.Visible")));
            this.BtnSaveAs.Click += new System.EventHandler(this.newClick);
            // 
            // ProfileList
            // 
            this.ProfileList.AccessibleDescription = resources.GetString("ProfileList.AccessibleDescription");
            this.ProfileList.AccessibleName = resources.GetString("ProfileList.AccessibleName");
            this.ProfileList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ProfileList.Anchor")));
            this.ProfileList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ProfileList.BackgroundImage")));
            this.ProfileList.ColumnWidth = ((int)(resources.GetObject("ProfileList.ColumnWidth")));
            this.ProfileList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ProfileList.Dock")));
            this.ProfileList.Enabled = ((bool)(resources.GetObject("ProfileList.Enabled")));
            this.ProfileList.Font = ((System.Drawing.Font)(resources.GetObject("ProfileList.Font")));
            this.ProfileList.HorizontalExtent = ((int)(resources.GetObject("ProfileList.HorizontalExtent")));
            this.ProfileList.HorizontalScrollbar = ((bool)(resources.GetObject("ProfileList.HorizontalScrollbar")));
            this.ProfileList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ProfileList.ImeMode")));
            this.ProfileList.IntegralHeight = ((bool)(resources.GetObject("ProfileList.IntegralHeight")));
            this.ProfileList.ItemHeight = ((int)(resources.GetObject("ProfileList.ItemHeight")));
            this.ProfileList.Location = ((System.Drawing.Point)(resources.GetObject("ProfileList.Location")));
            this.ProfileList.Name = "ProfileList";
            this.ProfileList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ProfileList.RightToLeft")));
            this.ProfileList.ScrollAlwaysVisible = ((bool)(resources.GetObject("ProfileList.ScrollAlwaysVisible")));
            this.ProfileList.Size = ((System.Drawing.Size)(resources.GetObject("ProfileList.Size")));
            this.ProfileList.TabIndex = ((int)(resources.GetObject("ProfileList.TabIndex")));
            this.ProfilesToolTip.SetToolTip(this.ProfileList, resources.GetString("ProfileList.ToolTip"));
            this.ProfileList.Visible = ((bool)(resources.GetObject("ProfileList.Visible")));
            this.ProfileList.DoubleClick += new System.EventHandler(this.ProfileList_DoubleClick);
            this.ProfileList.SelectedIndexChanged += new System.EventHandler(this.selectedIndexChanged);
            // 
            // OrganizeProfiles
            // 
            this.AcceptButton = this.BtnClose;
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.BtnClose;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.ProfileList);
            this.Controls.Add(this.BtnSaveAs);
            this.Controls.Add(this.BtnLoad);
            this.Controls.Add(this.BtnClose);
            this.Controls.Add(this.BtnSave);
            this.Controls.Add(this.BtnDelete);
            this.Controls.Add(this.BtnMoveDown);
            this.Controls.Add(this.BtnMoveUp);
            this.Controls.Add(this.LblAvailableProfiles);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "OrganizeProfiles";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.ProfilesToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.OrganizeProfiles_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.helpRequested);
            this.ResumeLayout(false);

		}
        #endregion

        /// <summary>
        /// Called when the dlg is loaded.
        /// </summary>
        private void OrganizeProfiles_Load(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Called when the move up button is clicked.
        /// </summary>
        private void upClick(object sender, System.EventArgs e)
        {
            // Moving works only on a single selection, and never on the first item.
            int num = ProfileList.SelectedIndices.Count;
            if (num == 1)
            {
                int index = ProfileList.SelectedIndices[0];
                if (index > 0)
                {
                    // SetSetting is called with this same setting ID and 2 in downClick and 0 in
                    // deleteClick, so this argument chooses the operation.
                    int dir = 1;
                    object profileName = ProfileList.Items[index];
                    m_CondorSettings.SetSetting((eCondor_SettingID)eCondor.eCondor_MoveProfileUpDown, ref profileName, dir, 0);
                    // Refresh must run before initList, because initList copies from m_myProfList.
                    // The moved item is then selected again at its new position, for example index
                    // 3 becomes 2.
                    m_myProfList.Refresh();
                    initList(false);
                    ProfileList.SetSelected(index - 1, true);
                }
            }
        }
        /// <summary>
        /// Called when the move down button is clicked.
        /// </summary>
        private void downClick(object sender, System.EventArgs e)
        {
            int num = ProfileList.SelectedIndices.Count;
            if (num == 1)
            {
                int index = ProfileList.SelectedIndices[0];
                // The last item cannot move down; for a list of 5 items, only indices 0 to 3 pass
                // this check.
                if (index < ProfileList.Items.Count - 1)
                {
                    object profileName = ProfileList.Items[index];
                    int dir = 2;
                    m_CondorSettings.SetSetting((eCondor_SettingID)eCondor.eCondor_MoveProfileUpDown, ref profileName, dir, 0);
                    m_myProfList.Refresh();
                    initList(false);
                    ProfileList.SetSelected(index + 1, true);
                }
            }
        }
        /// <summary>
        /// Called when the new button is clicked.
        /// </summary>
        private void newClick(object sender, System.EventArgs e)
        {
            // The new-profile dialog works on the same Profiles object, so after OK only the list
            // box needs rebuilding.
            NewProfile newProf = new NewProfile(m_myProfList);
            if (newProf.ShowDialog(this) == DialogResult.OK)
            {
                initList(true);
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            newProf.Dispose();
        }
        /// <summary>
        /// Called when the load button is clicked.
        /// </summary>
        private void loadClick(object sender, System.EventArgs e)
        {
            int num = ProfileList.SelectedIndices.Count;
            if (num == 1)
            {
                int index = ProfileList.SelectedIndices[0];
                // Loading does not rebuild the list; the cast requires each item added by initList
                // to be a string.
                m_myProfList.LoadProfile((string)(ProfileList.Items[index]));
            }
        }
        /// <summary>
        /// Called when the save button is clicked.
        /// </summary>
        private void saveClick(object sender, System.EventArgs e)
        {
            int num = ProfileList.SelectedIndices.Count;
            if (num == 1)
            {
                int index = ProfileList.SelectedIndices[0];
                if (index < ProfileList.Items.Count)
                {
                    object profileName = ProfileList.Items[index];
                    // The profile is saved under its name first, then Serialize writes the
                    // settings out; it runs only when exactly one profile is selected.
                    m_CondorSettings.SetSetting((eCondor_SettingID)eCondor.eCondor_SaveProfiles, ref profileName, 0, 0);
                    m_CondorSettings.Serialize((short)eCondorSerializeMode.eCondor_WriteSettings);
                }
            }
        }
        /// <summary>
        /// Called when the delete button is clicked.
        /// </summary>
        private void deleteClick(object sender, System.EventArgs e)
        {
            int numSelected = ProfileList.SelectedIndices.Count;
            // The active index is read before any deletion, because Refresh can change it.
            int activeIdx = m_myProfList.ActiveProfileIndex;
            bool deletedActiveProfile = false;
            if (numSelected > 0)
            {
                string msgBoxTitle = StringResourceManager.getString("Info.OrganizeProfiles.ConfirmBeforeDeletingProfilesTitle");
                string msg = StringResourceManager.getString("Info.OrganizeProfiles.ConfirmBeforeDeletingProfilesMsg");
                // Choosing Cancel leaves everything untouched, including the list box and the
                // active profile.
                DialogResult result = MessageBox.Show(this, msg, msgBoxTitle, MessageBoxButtons.OKCancel);
                if (result == DialogResult.Cancel)
                {
                    return;
                }
                int dir = 0;
                // Indices are taken from last to first. The list box itself is not changed inside
                // the loop, so each SelectedIndices entry still points at its original item.
                for (int i = numSelected - 1; i >= 0; i--)
                {
                    int index = ProfileList.SelectedIndices[i];
                    if (index == activeIdx)
                    {
                        deletedActiveProfile = true;
                    }
                    object profileName = ProfileList.Items[index];
                    m_CondorSettings.SetSetting((eCondor_SettingID)eCondor.eCondor_MoveProfileUpDown, ref profileName, dir, 0);
                }
            }
            // Refresh and the rebuild below also run when nothing was selected.
            m_myProfList.Refresh();
            bool activateDefault = true;
            // If the selection was {1, 3} and the active index was 3, then deletedActiveProfile is
            // true. The code then tries to make the default profile active, and that result
            // decides whether initList selects the active entry.
            if( deletedActiveProfile || m_myProfList.ActiveProfileIndex == -1 )
            {
                 activateDefault = m_myProfList.TryToSetProfileToDefault();
            }
            initList(activateDefault);
        }
        /// <summary>
        /// Called when the ok button is clicked.
        /// </summary>
        private void okClick(object sender, System.EventArgs e)
        {
            // The designer gives BtnClose a Cancel result, but this handler sets OK, which also
            // closes the modal dialog.
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Called when the user double clicks on an item in the list.
        /// </summary>
        private void ProfileList_DoubleClick(object sender, System.EventArgs e)
        {
            // A double-click behaves like the Load button and follows the same single-selection
            // rule.
            loadClick(sender, e);
        }
        /// <summary>
        /// Called when the selection in the list box changes.
        /// </summary>
        private void selectedIndexChanged(object sender, System.EventArgs e)
        {
            enableDisableButtons();
        }
        /// <summary>
        /// Enables or disables the command buttons.
        /// </summary>
        private void enableDisableButtons()
        {
            // All flags start disabled except Save As, and are turned on only from the current
            // selection.
            int listCount = ProfileList.Items.Count;
            int numSelected = ProfileList.SelectedIndices.Count;

            bool up = false;
            bool down = false;
            bool saveAsEnabled = true;
            bool loadEnabled   = false;
            bool saveEnabled   = false;
            bool deleteEnabled = false;
            
            // if we have stuff selected, enable items
            if (numSelected > 0)
            {
                // Delete requires at least one profile to remain unselected and no default profile
                // in the selection. With 4 items and 4 selected, it stays disabled.
                if( numSelected < listCount )
                {
                    // If none of the selected are the default profile then enable the delete button.
                    bool isDefaultProfile = false;
                    foreach(string selectedString in ProfileList.SelectedItems)
                    {
                        if( m_myProfList.IsDefaultProfile(selectedString) == true )
                        {
                            isDefaultProfile = true;
                            break;
                        }
                    }
                    if( isDefaultProfile == false )
                    {
                        deleteEnabled = true;
                    }
                }

                // Check to see if at the top of the list
                int firstSel = ProfileList.SelectedIndices[0];
                // A list box returns selected indices in ascending order; Up and Down need a
                // single selection, so here firstSel equals lastSel.
                int lastSel  = ProfileList.SelectedIndices[numSelected-1];
                if (numSelected == 1 && firstSel>0)
                {
                    up = true;
                }
                // Check to see if at the bottom of the list
                if (numSelected == 1 && lastSel < listCount-1)
                {
                    down = true;
                }
                if ( numSelected == 1 )
                {
                    loadEnabled = true;
                    // The default profile can be loaded but not saved over.
                    if( m_myProfList.IsDefaultProfile((string)ProfileList.SelectedItem) == false )
                    {
                        saveEnabled = true;
                    }
                }
            }

            // now enable/disable the buttons
            Utility.EnableCommandButton(BtnMoveUp,   up);
            Utility.EnableCommandButton(BtnMoveDown, down);
            Utility.EnableCommandButton(BtnDelete, deleteEnabled);
            Utility.EnableCommandButton(BtnLoad,     loadEnabled);
            Utility.EnableCommandButton(BtnSave,     saveEnabled);
            // Save As is enabled in every case, even with an empty list.
            Utility.EnableCommandButton(BtnSaveAs,   saveAsEnabled);
        }
        /// <summary>
        /// Shows help for the dlg.
        /// </summary>
        private void helpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // Opens the help topic for this dialog; marking the event handled stops it from being
            // passed further.
            DRAROVIOHelp.ShowHelp( this, "Connectivity_Use/Organize_Profiles_Dialog_Box.htm" );
            hlpevent.Handled = true;
        }
    }
}

/*
 * Collects user identity, product identity (through the ProdIdentCtl child control) and a license
 * code, then activates the product in one of two ways: by validating a code the user typed, or by
 * asking the activation server for one. Load seeds the controls from KAdminServices. Both button
 * paths first call GetFields to copy the controls into the m_ fields, and every validation helper
 * reads those fields, so GetFields must run before them. Upgrade paths go through CheckForUpgrade,
 * which may work out an upgrade level and, for the upgrade-to-standard choice, remove an existing
 * license. EnableControlsPerRules recomputes which controls are enabled whenever the radio choice,
 * the part-number prefix or the license code text changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace KAdminView
{
	/// <summary>
	/// Summary description for Activate.
	/// </summary>
	internal class ActivateDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Snapshot of the form's inputs taken by GetFields; the validation, upgrade and activation
		/// methods read these rather than the controls.
		/// </summary>
		private string m_strUserName;
		private string m_strCompany;
		private string m_strEmail;
		private bool m_bSendEmail;
		private string m_strPartNum;
		private string m_strSerialNum;
		private string m_strChecksum;
		/// <summary>
		/// Set once in Load from KAdminServices and sent to the activation server; GetFields never
		/// touches it.
		/// </summary>
		private string m_strMachineID;
		private string m_strVersion;
		private string m_strScanner;
		private string m_strLicenseCode;
		/// <summary>
		/// Last prefix reported by prodIdent; "VS" or "EH" disables the license code group. It
		/// starts empty, so the group stays enabled until a prefix arrives.
		/// </summary>
		private string m_strPartNumPrefix = "";
		/// <summary>
		/// True only while buttonGetLicenseCode_Click runs; EnableControlsPerRules keeps Activate
		/// disabled while it is set, including when the server's code is written into
		/// textLicenseCode.
		/// </summary>
		private bool m_bGettingLicenseCode = false;
		private System.Windows.Forms.Label labelEmail;
		private System.Windows.Forms.TextBox textEmail;
		private System.Windows.Forms.GroupBox groupUserIdent;
		private System.Windows.Forms.GroupBox groupLicenseCode;
		private System.Windows.Forms.Label labelCompany;
		private System.Windows.Forms.TextBox textCompany;
		private System.Windows.Forms.Panel panelButtons;
		private System.Windows.Forms.TextBox textLicenseCode;
		private System.Windows.Forms.Button buttonMoreInfoLicenseCode;
		private System.Windows.Forms.Button buttonActivate;
		private System.Windows.Forms.Button buttonGetLicenseCode;
		private System.Windows.Forms.Button buttonHelpActivate;
		private System.Windows.Forms.Label labelMachineID;
		private System.Windows.Forms.TextBox textMachineID;
		private System.Windows.Forms.TextBox textName;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Label labelLicenseCode;
		private KAdminView.ProdIdentCtl prodIdent;
		private System.Windows.Forms.CheckBox checkboxNoEmail;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.RadioButton radioEnterProductIdent;
		private System.Windows.Forms.Panel panelRadio;
		private System.Windows.Forms.RadioButton radioUpgradeToStandard;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ActivateDlg()
		{
			InitializeComponent();
			// Subscribed after InitializeComponent because prodIdent only exists once that call
			// has built it.
			prodIdent.PartNumPrefixChangeEvent +=new ProdIdentCtl.PartNumPrefixChangeEventHandler(PartNumPrefixChanged);
			prodIdent.ProductIdentChangeEvent +=new ProdIdentCtl.ProductIdentChangeEventHandler(ProductIdentChanged);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ActivateDlg));
			this.labelEmail = new System.Windows.Forms.Label();
			this.textEmail = new System.Windows.Forms.TextBox();
			this.groupUserIdent = new System.Windows.Forms.GroupBox();
			this.checkboxNoEmail = new System.Windows.Forms.CheckBox();
			this.textCompany = new System.Windows.Forms.TextBox();
			this.labelCompany = new System.Windows.Forms.Label();
			this.textName = new System.Windows.Forms.TextBox();
			this.labelName = new System.Windows.Forms.Label();
			this.labelMachineID = new System.Windows.Forms.Label();
			this.textMachineID = new System.Windows.Forms.TextBox();
			this.groupLicenseCode = new System.Windows.Forms.GroupBox();
			this.buttonGetLicenseCode = new System.Windows.Forms.Button();
			this.textLicenseCode = new System.Windows.Forms.TextBox();
			this.buttonMoreInfoLicenseCode = new System.Windows.Forms.Button();
			this.labelLicenseCode = new System.Windows.Forms.Label();
			this.buttonHelpActivate = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonActivate = new System.Windows.Forms.Button();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.prodIdent = new KAdminView.ProdIdentCtl();
			this.panelRadio = new System.Windows.Forms.Panel();
			this.radioEnterProductIdent = new System.Windows.Forms.RadioButton();
			this.radioUpgradeToStandard = new System.Windows.Forms.RadioButton();
			this.groupUserIdent.SuspendLayout();
			this.groupLicenseCode.SuspendLayout();
			this.panelButtons.SuspendLayout();
			this.panelRadio.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelEmail
			// 
            this.labelEmail.AccessibleDescription = resources.GetString("labelEmail.AccessibleDescription");
            this.labelEmail.AccessibleName = resources.GetString("labelEmail.AccessibleName");
            this.labelEmail.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("labelEmail.Anchor"));
            this.labelEmail.AutoSize = ((bool)(resources.GetObject("labelEmail.AutoSize")));
            this.labelEmail.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("labelEmail.Dock"));
            this.labelEmail.Enabled = ((bool)(resources.GetObject("labelEmail.Enabled")));
            this.labelEmail.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelEmail.Font = ((System.Drawing.Font)(resources.GetObject("labelEmail.Font")));
            this.labelEmail.Image = ((System.Drawing.Image)(resources.GetObject("labelEmail.Image")));
            this.labelEmail.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelEmail.ImageAlign")));
            this.labelEmail.ImageIndex = ((int)(resources.GetObject("labelEmail.ImageIndex")));
            this.labelEmail.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelEmail.ImeMode")));
            this.labelEmail.Location = ((System.Drawing.Point)(resources.GetObject("labelEmail.Location")));
            this.labelEmail.Name = "labelEmail";
            this.labelEmail.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelEmail.RightToLeft")));
            this.labelEmail.Size = ((System.Drawing.Size)(resources.GetObject("labelEmail.Size")));
            this.labelEmail.TabIndex = ((int)(resources.GetObject("labelEmail.TabIndex")));
            this.labelEmail.Text = resources.GetString("labelEmail.Text");
            this.labelEmail.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelEmail.TextAlign")));
            this.labelEmail.Visible = ((bool)(resources.GetObject("labelEmail.Visible")));
			// 
			// textEmail
			// 
            this.textEmail.AccessibleDescription = resources.GetString("textEmail.AccessibleDescription");
            this.textEmail.AccessibleName = resources.GetString("textEmail.AccessibleName");
            this.textEmail.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("textEmail.Anchor"));
            this.textEmail.AutoSize = ((bool)(resources.GetObject("textEmail.AutoSize")));
            this.textEmail.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textEmail.BackgroundImage")));
            this.textEmail.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("textEmail.Dock"));
            this.textEmail.Enabled = ((bool)(resources.GetObject("textEmail.Enabled")));
            this.textEmail.Font = ((System.Drawing.Font)(resources.GetObject("textEmail.Font")));
            this.textEmail.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textEmail.ImeMode")));
            this.textEmail.Location = ((System.Drawing.Point)(resources.GetObject("textEmail.Location")));
            this.textEmail.MaxLength = ((int)(resources.GetObject("textEmail.MaxLength")));
            this.textEmail.Multiline = ((bool)(resources.GetObject("textEmail.Multiline")));
            this.textEmail.Name = "textEmail";
            this.textEmail.PasswordChar = ((char)(resources.GetObject("textEmail.PasswordChar")));
            this.textEmail.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textEmail.RightToLeft")));
            this.textEmail.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textEmail.ScrollBars")));
            this.textEmail.Size = ((System.Drawing.Size)(resources.GetObject("textEmail.Size")));
            this.textEmail.TabIndex = ((int)(resources.GetObject("textEmail.TabIndex")));
            this.textEmail.Text = resources.GetString("textEmail.Text");
            this.textEmail.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textEmail.TextAlign")));
            this.textEmail.Visible = ((bool)(resources.GetObject("textEmail.Visible")));
            this.textEmail.WordWrap = ((bool)(resources.GetObject("textEmail.WordWrap")));
			// 
			// groupUserIdent
			// 
            this.groupUserIdent.AccessibleDescription = resources.GetString("groupUserIdent.AccessibleDescription");
            this.groupUserIdent.AccessibleName = resources.GetString("groupUserIdent.AccessibleName");
            this.groupUserIdent.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("groupUserIdent.Anchor"));
            this.groupUserIdent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupUserIdent.BackgroundImage")));
            this.groupUserIdent.Controls.Add(this.checkboxNoEmail);
            this.groupUserIdent.Controls.Add(this.textEmail);
            this.groupUserIdent.Controls.Add(this.textCompany);
            this.groupUserIdent.Controls.Add(this.labelEmail);
            this.groupUserIdent.Controls.Add(this.labelCompany);
            this.groupUserIdent.Controls.Add(this.textName);
            this.groupUserIdent.Controls.Add(this.labelName);
            this.groupUserIdent.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("groupUserIdent.Dock"));
            this.groupUserIdent.Enabled = ((bool)(resources.GetObject("groupUserIdent.Enabled")));
            this.groupUserIdent.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupUserIdent.Font = ((System.Drawing.Font)(resources.GetObject("groupUserIdent.Font")));
            this.groupUserIdent.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupUserIdent.ImeMode")));
            this.groupUserIdent.Location = ((System.Drawing.Point)(resources.GetObject("groupUserIdent.Location")));
            this.groupUserIdent.Name = "groupUserIdent";
            this.groupUserIdent.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupUserIdent.RightToLeft")));
            this.groupUserIdent.Size = ((System.Drawing.Size)(resources.GetObject("groupUserIdent.Size")));
            this.groupUserIdent.TabIndex = ((int)(resources.GetObject("groupUserIdent.TabIndex")));
            this.groupUserIdent.TabStop = false;
            this.groupUserIdent.Text = resources.GetString("groupUserIdent.Text");
            this.groupUserIdent.Visible = ((bool)(resources.GetObject("groupUserIdent.Visible")));
			// 
			// checkboxNoEmail
			// 
            this.checkboxNoEmail.AccessibleDescription = resources.GetString("checkboxNoEmail.AccessibleDescription");
            this.checkboxNoEmail.AccessibleName = resources.GetString("checkboxNoEmail.AccessibleName");
            this.checkboxNoEmail.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("checkboxNoEmail.Anchor"));
            this.checkboxNoEmail.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkboxNoEmail.Appearance")));
            this.checkboxNoEmail.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkboxNoEmail.BackgroundImage")));
            this.checkboxNoEmail.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkboxNoEmail.CheckAlign")));
            this.checkboxNoEmail.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("checkboxNoEmail.Dock"));
            this.checkboxNoEmail.Enabled = ((bool)(resources.GetObject("checkboxNoEmail.Enabled")));
            this.checkboxNoEmail.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkboxNoEmail.FlatStyle")));
            this.checkboxNoEmail.Font = ((System.Drawing.Font)(resources.GetObject("checkboxNoEmail.Font")));
            this.checkboxNoEmail.Image = ((System.Drawing.Image)(resources.GetObject("checkboxNoEmail.Image")));
            this.checkboxNoEmail.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkboxNoEmail.ImageAlign")));
            this.checkboxNoEmail.ImageIndex = ((int)(resources.GetObject("checkboxNoEmail.ImageIndex")));
            this.checkboxNoEmail.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkboxNoEmail.ImeMode")));
            this.checkboxNoEmail.Location = ((System.Drawing.Point)(resources.GetObject("checkboxNoEmail.Location")));
            this.checkboxNoEmail.Name = "checkboxNoEmail";
            this.checkboxNoEmail.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkboxNoEmail.RightToLeft")));
            this.checkboxNoEmail.Size = ((System.Drawing.Size)(resources.GetObject("checkboxNoEmail.Size")));
            this.checkboxNoEmail.TabIndex = ((int)(resources.GetObject("checkboxNoEmail.TabIndex")));
            this.checkboxNoEmail.Text = resources.GetString("checkboxNoEmail.Text");
            this.checkboxNoEmail.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkboxNoEmail.TextAlign")));
            this.checkboxNoEmail.Visible = ((bool)(resources.GetObject("checkboxNoEmail.Visible")));
            this.checkboxNoEmail.CheckedChanged += new System.EventHandler(this.checkboxNoEmail_CheckedChanged);
			// 
			// textCompany
			// 
            this.textCompany.AccessibleDescription = resources.GetString("textCompany.AccessibleDescription");
            this.textCompany.AccessibleName = resources.GetString("textCompany.AccessibleName");
            this.textCompany.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("textCompany.Anchor"));
            this.textCompany.AutoSize = ((bool)(resources.GetObject("textCompany.AutoSize")));
            this.textCompany.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textCompany.BackgroundImage")));
            this.textCompany.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("textCompany.Dock"));
            this.textCompany.Enabled = ((bool)(resources.GetObject("textCompany.Enabled")));
            this.textCompany.Font = ((System.Drawing.Font)(resources.GetObject("textCompany.Font")));
            this.textCompany.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textCompany.ImeMode")));
            this.textCompany.Location = ((System.Drawing.Point)(resources.GetObject("textCompany.Location")));
            this.textCompany.MaxLength = ((int)(resources.GetObject("textCompany.MaxLength")));
            this.textCompany.Multiline = ((bool)(resources.GetObject("textCompany.Multiline")));
            this.textCompany.Name = "textCompany";
            this.textCompany.PasswordChar = ((char)(resources.GetObject("textCompany.PasswordChar")));
            this.textCompany.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textCompany.RightToLeft")));
            this.textCompany.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textCompany.ScrollBars")));
            this.textCompany.Size = ((System.Drawing.Size)(resources.GetObject("textCompany.Size")));
            this.textCompany.TabIndex = ((int)(resources.GetObject("textCompany.TabIndex")));
            this.textCompany.Text = resources.GetString("textCompany.Text");
            this.textCompany.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textCompany.TextAlign")));
            this.textCompany.Visible = ((bool)(resources.GetObject("textCompany.Visible")));
            this.textCompany.WordWrap = ((bool)(resources.GetObject("textCompany.WordWrap")));
			// 
			// labelCompany
			// 
            this.labelCompany.AccessibleDescription = resources.GetString("labelCompany.AccessibleDescription");
            this.labelCompany.AccessibleName = resources.GetString("labelCompany.AccessibleName");
            this.labelCompany.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("labelCompany.Anchor"));
            this.labelCompany.AutoSize = ((bool)(resources.GetObject("labelCompany.AutoSize")));
            this.labelCompany.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("labelCompany.Dock"));
            this.labelCompany.Enabled = ((bool)(resources.GetObject("labelCompany.Enabled")));
            this.labelCompany.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelCompany.Font = ((System.Drawing.Font)(resources.GetObject("labelCompany.Font")));
            this.labelCompany.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelCompany.Image = ((System.Drawing.Image)(resources.GetObject("labelCompany.Image")));
            this.labelCompany.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCompany.ImageAlign")));
            this.labelCompany.ImageIndex = ((int)(resources.GetObject("labelCompany.ImageIndex")));
            this.labelCompany.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelCompany.ImeMode")));
            this.labelCompany.Location = ((System.Drawing.Point)(resources.GetObject("labelCompany.Location")));
            this.labelCompany.Name = "labelCompany";
            this.labelCompany.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelCompany.RightToLeft")));
            this.labelCompany.Size = ((System.Drawing.Size)(resources.GetObject("labelCompany.Size")));
            this.labelCompany.TabIndex = ((int)(resources.GetObject("labelCompany.TabIndex")));
            this.labelCompany.Text = resources.GetString("labelCompany.Text");
            this.labelCompany.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCompany.TextAlign")));
            this.labelCompany.Visible = ((bool)(resources.GetObject("labelCompany.Visible")));
			// 
			// textName
			// 
            this.textName.AccessibleDescription = resources.GetString("textName.AccessibleDescription");
            this.textName.AccessibleName = resources.GetString("textName.AccessibleName");
            this.textName.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("textName.Anchor"));
            this.textName.AutoSize = ((bool)(resources.GetObject("textName.AutoSize")));
            this.textName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textName.BackgroundImage")));
            this.textName.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("textName.Dock"));
            this.textName.Enabled = ((bool)(resources.GetObject("textName.Enabled")));
            this.textName.Font = ((System.Drawing.Font)(resources.GetObject("textName.Font")));
            this.textName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textName.ImeMode")));
            this.textName.Location = ((System.Drawing.Point)(resources.GetObject("textName.Location")));
            this.textName.MaxLength = ((int)(resources.GetObject("textName.MaxLength")));
            this.textName.Multiline = ((bool)(resources.GetObject("textName.Multiline")));
            this.textName.Name = "textName";
            this.textName.PasswordChar = ((char)(resources.GetObject("textName.PasswordChar")));
            this.textName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textName.RightToLeft")));
            this.textName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textName.ScrollBars")));
            this.textName.Size = ((System.Drawing.Size)(resources.GetObject("textName.Size")));
            this.textName.TabIndex = ((int)(resources.GetObject("textName.TabIndex")));
            this.textName.Text = resources.GetString("textName.Text");
            this.textName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textName.TextAlign")));
            this.textName.Visible = ((bool)(resources.GetObject("textName.Visible")));
            this.textName.WordWrap = ((bool)(resources.GetObject("textName.WordWrap")));
			// 
			// labelName
			// 
            this.labelName.AccessibleDescription = resources.GetString("labelName.AccessibleDescription");
            this.labelName.AccessibleName = resources.GetString("labelName.AccessibleName");
            this.labelName.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("labelName.Anchor"));
            this.labelName.AutoSize = ((bool)(resources.GetObject("labelName.AutoSize")));
            this.labelName.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("labelName.Dock"));
            this.labelName.Enabled = ((bool)(resources.GetObject("labelName.Enabled")));
            this.labelName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelName.Font = ((System.Drawing.Font)(resources.GetObject("labelName.Font")));
            this.labelName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelName.Image = ((System.Drawing.Image)(resources.GetObject("labelName.Image")));
            this.labelName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelName.ImageAlign")));
            this.labelName.ImageIndex = ((int)(resources.GetObject("labelName.ImageIndex")));
            this.labelName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelName.ImeMode")));
            this.labelName.Location = ((System.Drawing.Point)(resources.GetObject("labelName.Location")));
            this.labelName.Name = "labelName";
            this.labelName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelName.RightToLeft")));
            this.labelName.Size = ((System.Drawing.Size)(resources.GetObject("labelName.Size")));
            this.labelName.TabIndex = ((int)(resources.GetObject("labelName.TabIndex")));
            this.labelName.Text = resources.GetString("labelName.Text");
            this.labelName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelName.TextAlign")));
            this.labelName.Visible = ((bool)(resources.GetObject("labelName.Visible")));
			// 
			// labelMachineID
			// 
            this.labelMachineID.AccessibleDescription = resources.GetString("labelMachineID.AccessibleDescription");
            this.labelMachineID.AccessibleName = resources.GetString("labelMachineID.AccessibleName");
            this.labelMachineID.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("labelMachineID.Anchor"));
            this.labelMachineID.AutoSize = ((bool)(resources.GetObject("labelMachineID.AutoSize")));
            this.labelMachineID.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("labelMachineID.Dock"));
            this.labelMachineID.Enabled = ((bool)(resources.GetObject("labelMachineID.Enabled")));
            this.labelMachineID.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelMachineID.Font = ((System.Drawing.Font)(resources.GetObject("labelMachineID.Font")));
            this.labelMachineID.Image = ((System.Drawing.Image)(resources.GetObject("labelMachineID.Image")));
            this.labelMachineID.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMachineID.ImageAlign")));
            this.labelMachineID.ImageIndex = ((int)(resources.GetObject("labelMachineID.ImageIndex")));
            this.labelMachineID.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelMachineID.ImeMode")));
            this.labelMachineID.Location = ((System.Drawing.Point)(resources.GetObject("labelMachineID.Location")));
            this.labelMachineID.Name = "labelMachineID";
            this.labelMachineID.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelMachineID.RightToLeft")));
            this.labelMachineID.Size = ((System.Drawing.Size)(resources.GetObject("labelMachineID.Size")));
            this.labelMachineID.TabIndex = ((int)(resources.GetObject("labelMachineID.TabIndex")));
            this.labelMachineID.Text = resources.GetString("labelMachineID.Text");
            this.labelMachineID.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMachineID.TextAlign")));
            this.labelMachineID.Visible = ((bool)(resources.GetObject("labelMachineID.Visible")));
			// 
			// textMachineID
			// 
            this.textMachineID.AccessibleDescription = resources.GetString("textMachineID.AccessibleDescription");
            this.textMachineID.AccessibleName = resources.GetString("textMachineID.AccessibleName");
            this.textMachineID.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("textMachineID.Anchor"));
            this.textMachineID.AutoSize = ((bool)(resources.GetObject("textMachineID.AutoSize")));
            this.textMachineID.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textMachineID.BackgroundImage")));
            this.textMachineID.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("textMachineID.Dock"));
            this.textMachineID.Enabled = ((bool)(resources.GetObject("textMachineID.Enabled")));
            this.textMachineID.Font = ((System.Drawing.Font)(resources.GetObject("textMachineID.Font")));
            this.textMachineID.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textMachineID.ImeMode")));
            this.textMachineID.Location = ((System.Drawing.Point)(resources.GetObject("textMachineID.Location")));
            this.textMachineID.MaxLength = ((int)(resources.GetObject("textMachineID.MaxLength")));
            this.textMachineID.Multiline = ((bool)(resources.GetObject("textMachineID.Multiline")));
            this.textMachineID.Name = "textMachineID";
            this.textMachineID.PasswordChar = ((char)(resources.GetObject("textMachineID.PasswordChar")));
            this.textMachineID.ReadOnly = true;
            this.textMachineID.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textMachineID.RightToLeft")));
            this.textMachineID.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textMachineID.ScrollBars")));
            this.textMachineID.Size = ((System.Drawing.Size)(resources.GetObject("textMachineID.Size")));
            this.textMachineID.TabIndex = ((int)(resources.GetObject("textMachineID.TabIndex")));
            this.textMachineID.TabStop = false;
            this.textMachineID.Text = resources.GetString("textMachineID.Text");
            this.textMachineID.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textMachineID.TextAlign")));
            this.textMachineID.Visible = ((bool)(resources.GetObject("textMachineID.Visible")));
            this.textMachineID.WordWrap = ((bool)(resources.GetObject("textMachineID.WordWrap")));
			// 
			// groupLicenseCode
			// 
            this.groupLicenseCode.AccessibleDescription = resources.GetString("groupLicenseCode.AccessibleDescription");
            this.groupLicenseCode.AccessibleName = resources.GetString("groupLicenseCode.AccessibleName");
            this.groupLicenseCode.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("groupLicenseCode.Anchor"));
            this.groupLicenseCode.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupLicenseCode.BackgroundImage")));
            this.groupLicenseCode.Controls.Add(this.buttonGetLicenseCode);
            this.groupLicenseCode.Controls.Add(this.textLicenseCode);
            this.groupLicenseCode.Controls.Add(this.buttonMoreInfoLicenseCode);
            this.groupLicenseCode.Controls.Add(this.labelLicenseCode);
            this.groupLicenseCode.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("groupLicenseCode.Dock"));
            this.groupLicenseCode.Enabled = ((bool)(resources.GetObject("groupLicenseCode.Enabled")));
            this.groupLicenseCode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupLicenseCode.Font = ((System.Drawing.Font)(resources.GetObject("groupLicenseCode.Font")));
            this.groupLicenseCode.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupLicenseCode.ImeMode")));
            this.groupLicenseCode.Location = ((System.Drawing.Point)(resources.GetObject("groupLicenseCode.Location")));
            this.groupLicenseCode.Name = "groupLicenseCode";
            this.groupLicenseCode.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupLicenseCode.RightToLeft")));
            this.groupLicenseCode.Size = ((System.Drawing.Size)(resources.GetObject("groupLicenseCode.Size")));
            this.groupLicenseCode.TabIndex = ((int)(resources.GetObject("groupLicenseCode.TabIndex")));
            this.groupLicenseCode.TabStop = false;
            this.groupLicenseCode.Text = resources.GetString("groupLicenseCode.Text");
            this.groupLicenseCode.Visible = ((bool)(resources.GetObject("groupLicenseCode.Visible")));
            this.groupLicenseCode.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.groupLicenseCode_HelpRequested);
			// 
			// buttonGetLicenseCode
			// 
            this.buttonGetLicenseCode.AccessibleDescription = resources.GetString("buttonGetLicenseCode.AccessibleDescription");
            this.buttonGetLicenseCode.AccessibleName = resources.GetString("buttonGetLicenseCode.AccessibleName");
            this.buttonGetLicenseCode.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonGetLicenseCode.Anchor"));
            this.buttonGetLicenseCode.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonGetLicenseCode.BackgroundImage")));
            this.buttonGetLicenseCode.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("buttonGetLicenseCode.Dock"));
            this.buttonGetLicenseCode.Enabled = ((bool)(resources.GetObject("buttonGetLicenseCode.Enabled")));
            this.buttonGetLicenseCode.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonGetLicenseCode.FlatStyle")));
            this.buttonGetLicenseCode.Font = ((System.Drawing.Font)(resources.GetObject("buttonGetLicenseCode.Font")));
            this.buttonGetLicenseCode.Image = ((System.Drawing.Image)(resources.GetObject("buttonGetLicenseCode.Image")));
            this.buttonGetLicenseCode.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonGetLicenseCode.ImageAlign")));
            this.buttonGetLicenseCode.ImageIndex = ((int)(resources.GetObject("buttonGetLicenseCode.ImageIndex")));
            this.buttonGetLicenseCode.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonGetLicenseCode.ImeMode")));
            this.buttonGetLicenseCode.Location = ((System.Drawing.Point)(resources.GetObject("buttonGetLicenseCode.Location")));
            this.buttonGetLicenseCode.Name = "buttonGetLicenseCode";
            this.buttonGetLicenseCode.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonGetLicenseCode.RightToLeft")));
            this.buttonGetLicenseCode.Size = ((System.Drawing.Size)(resources.GetObject("buttonGetLicenseCode.Size")));
            this.buttonGetLicenseCode.TabIndex = ((int)(resources.GetObject("buttonGetLicenseCode.TabIndex")));
            this.buttonGetLicenseCode.Text = resources.GetString("buttonGetLicenseCode.Text");
            this.buttonGetLicenseCode.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonGetLicenseCode.TextAlign")));
            this.buttonGetLicenseCode.Visible = ((bool)(resources.GetObject("buttonGetLicenseCode.Visible")));
            this.buttonGetLicenseCode.Click += new System.EventHandler(this.buttonGetLicenseCode_Click);
			// 
			// textLicenseCode
			// 
            this.textLicenseCode.AccessibleDescription = resources.GetString("textLicenseCode.AccessibleDescription");
            this.textLicenseCode.AccessibleName = resources.GetString("textLicenseCode.AccessibleName");
            this.textLicenseCode.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("textLicenseCode.Anchor"));
            this.textLicenseCode.AutoSize = ((bool)(resources.GetObject("textLicenseCode.AutoSize")));
            this.textLicenseCode.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textLicenseCode.BackgroundImage")));
            this.textLicenseCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textLicenseCode.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("textLicenseCode.Dock"));
            this.textLicenseCode.Enabled = ((bool)(resources.GetObject("textLicenseCode.Enabled")));
            this.textLicenseCode.Font = ((System.Drawing.Font)(resources.GetObject("textLicenseCode.Font")));
            this.textLicenseCode.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textLicenseCode.ImeMode")));
            this.textLicenseCode.Location = ((System.Drawing.Point)(resources.GetObject("textLicenseCode.Location")));
            this.textLicenseCode.MaxLength = ((int)(resources.GetObject("textLicenseCode.MaxLength")));
            this.textLicenseCode.Multiline = ((bool)(resources.GetObject("textLicenseCode.Multiline")));
            this.textLicenseCode.Name = "textLicenseCode";
            this.textLicenseCode.PasswordChar = ((char)(resources.GetObject("textLicenseCode.PasswordChar")));
            this.textLicenseCode.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textLicenseCode.RightToLeft")));
            this.textLicenseCode.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textLicenseCode.ScrollBars")));
            this.textLicenseCode.Size = ((System.Drawing.Size)(resources.GetObject("textLicenseCode.Size")));
            this.textLicenseCode.TabIndex = ((int)(resources.GetObject("textLicenseCode.TabIndex")));
            this.textLicenseCode.Text = resources.GetString("textLicenseCode.Text");
            this.textLicenseCode.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textLicenseCode.TextAlign")));
            this.textLicenseCode.Visible = ((bool)(resources.GetObject("textLicenseCode.Visible")));
            this.textLicenseCode.WordWrap = ((bool)(resources.GetObject("textLicenseCode.WordWrap")));
            this.textLicenseCode.TextChanged += new System.EventHandler(this.textLicenseCode_TextChanged);
			// 
			// buttonMoreInfoLicenseCode
			// 
            this.buttonMoreInfoLicenseCode.AccessibleDescription = resources.GetString("buttonMoreInfoLicenseCode.AccessibleDescription");
            this.buttonMoreInfoLicenseCode.AccessibleName = resources.GetString("buttonMoreInfoLicenseCode.AccessibleName");
            this.buttonMoreInfoLicenseCode.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonMoreInfoLicenseCode.Anchor"));
            this.buttonMoreInfoLicenseCode.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonMoreInfoLicenseCode.BackgroundImage")));
            this.buttonMoreInfoLicenseCode.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("buttonMoreInfoLicenseCode.Dock"));
            this.buttonMoreInfoLicenseCode.Enabled = ((bool)(resources.GetObject("buttonMoreInfoLicenseCode.Enabled")));
            this.buttonMoreInfoLicenseCode.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonMoreInfoLicenseCode.FlatStyle")));
            this.buttonMoreInfoLicenseCode.Font = ((System.Drawing.Font)(resources.GetObject("buttonMoreInfoLicenseCode.Font")));
            this.buttonMoreInfoLicenseCode.Image = ((System.Drawing.Image)(resources.GetObject("buttonMoreInfoLicenseCode.Image")));
            this.buttonMoreInfoLicenseCode.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonMoreInfoLicenseCode.ImageAlign")));
            this.buttonMoreInfoLicenseCode.ImageIndex = ((int)(resources.GetObject("buttonMoreInfoLicenseCode.ImageIndex")));
            this.buttonMoreInfoLicenseCode.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonMoreInfoLicenseCode.ImeMode")));
            this.buttonMoreInfoLicenseCode.Location = ((System.Drawing.Point)(resources.GetObject("buttonMoreInfoLicenseCode.Location")));
            this.buttonMoreInfoLicenseCode.Name = "buttonMoreInfoLicenseCode";
            this.buttonMoreInfoLicenseCode.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonMoreInfoLicenseCode.RightToLeft")));
            this.buttonMoreInfoLicenseCode.Size = ((System.Drawing.Size)(resources.GetObject("buttonMoreInfoLicenseCode.Size")));
            this.buttonMoreInfoLicenseCode.TabIndex = ((int)(resources.GetObject("buttonMoreInfoLicenseCode.TabIndex")));
            this.buttonMoreInfoLicenseCode.Text = resources.GetString("buttonMoreInfoLicenseCode.Text");
            this.buttonMoreInfoLicenseCode.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonMoreInfoLicenseCode.TextAlign")));
            this.buttonMoreInfoLicenseCode.Visible = ((bool)(resources.GetObject("buttonMoreInfoLicenseCode.Visible")));
            this.buttonMoreInfoLicenseCode.Click += new System.EventHandler(this.buttonMoreInfoLicenseCode_Click);
			// 
			// labelLicenseCode
			// 
            this.labelLicenseCode.AccessibleDescription = resources.GetString("labelLicenseCode.AccessibleDescription");
            this.labelLicenseCode.AccessibleName = resources.GetString("labelLicenseCode.AccessibleName");
            this.labelLicenseCode.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("labelLicenseCode.Anchor"));
            this.labelLicenseCode.AutoSize = ((bool)(resources.GetObject("labelLicenseCode.AutoSize")));
            this.labelLicenseCode.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("labelLicenseCode.Dock"));
            this.labelLicenseCode.Enabled = ((bool)(resources.GetObject("labelLicenseCode.Enabled")));
            this.labelLicenseCode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelLicenseCode.Font = ((System.Drawing.Font)(resources.GetObject("labelLicenseCode.Font")));
            this.labelLicenseCode.Image = ((System.Drawing.Image)(resources.GetObject("labelLicenseCode.Image")));
            this.labelLicenseCode.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelLicenseCode.ImageAlign")));
            this.labelLicenseCode.ImageIndex = ((int)(resources.GetObject("labelLicenseCode.ImageIndex")));
            this.labelLicenseCode.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelLicenseCode.ImeMode")));
            this.labelLicenseCode.Location = ((System.Drawing.Point)(resources.GetObject("labelLicenseCode.Location")));
            this.labelLicenseCode.Name = "labelLicenseCode";
            this.labelLicenseCode.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelLicenseCode.RightToLeft")));
            this.labelLicenseCode.Size = ((System.Drawing.Size)(resources.GetObject("labelLicenseCode.Size")));
            this.labelLicenseCode.TabIndex = ((int)(resources.GetObject("labelLicenseCode.TabIndex")));
            this.labelLicenseCode.Text = resources.GetString("labelLicenseCode.Text");
            this.labelLicenseCode.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelLicenseCode.TextAlign")));
            this.labelLicenseCode.Visible = ((bool)(resources.GetObject("labelLicenseCode.Visible")));
			// 
			// buttonHelpActivate
			// 
            this.buttonHelpActivate.AccessibleDescription = resources.GetString("buttonHelpActivate.AccessibleDescription");
            this.buttonHelpActivate.AccessibleName = resources.GetString("buttonHelpActivate.AccessibleName");
            this.buttonHelpActivate.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonHelpActivate.Anchor"));
            this.buttonHelpActivate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonHelpActivate.BackgroundImage")));
            this.buttonHelpActivate.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("buttonHelpActivate.Dock"));
            this.buttonHelpActivate.Enabled = ((bool)(resources.GetObject("buttonHelpActivate.Enabled")));
            this.buttonHelpActivate.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonHelpActivate.FlatStyle")));
            this.buttonHelpActivate.Font = ((System.Drawing.Font)(resources.GetObject("buttonHelpActivate.Font")));
            this.buttonHelpActivate.Image = ((System.Drawing.Image)(resources.GetObject("buttonHelpActivate.Image")));
            this.buttonHelpActivate.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonHelpActivate.ImageAlign")));
            this.buttonHelpActivate.ImageIndex = ((int)(resources.GetObject("buttonHelpActivate.ImageIndex")));
            this.buttonHelpActivate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonHelpActivate.ImeMode")));
            this.buttonHelpActivate.Location = ((System.Drawing.Point)(resources.GetObject("buttonHelpActivate.Location")));
            this.buttonHelpActivate.Name = "buttonHelpActivate";
            this.buttonHelpActivate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonHelpActivate.RightToLeft")));
            this.buttonHelpActivate.Size = ((System.Drawing.Size)(resources.GetObject("buttonHelpActivate.Size")));
            this.buttonHelpActivate.TabIndex = ((int)(resources.GetObject("buttonHelpActivate.TabIndex")));
            this.buttonHelpActivate.Text = resources.GetString("buttonHelpActivate.Text");
            this.buttonHelpActivate.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonHelpActivate.TextAlign")));
            this.buttonHelpActivate.Visible = ((bool)(resources.GetObject("buttonHelpActivate.Visible")));
            this.buttonHelpActivate.Click += new System.EventHandler(this.buttonHelpActivate_Click);
			// 
			// buttonCancel
			// 
            this.buttonCancel.AccessibleDescription = resources.GetString("buttonCancel.AccessibleDescription");
            this.buttonCancel.AccessibleName = resources.GetString("buttonCancel.AccessibleName");
            this.buttonCancel.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonCancel.Anchor"));
            this.buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage")));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("buttonCancel.Dock"));
            this.buttonCancel.Enabled = ((bool)(resources.GetObject("buttonCancel.Enabled")));
            this.buttonCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonCancel.FlatStyle")));
            this.buttonCancel.Font = ((System.Drawing.Font)(resources.GetObject("buttonCancel.Font")));
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.ImageAlign")));
            this.buttonCancel.ImageIndex = ((int)(resources.GetObject("buttonCancel.ImageIndex")));
            this.buttonCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonCancel.ImeMode")));
            this.buttonCancel.Location = ((System.Drawing.Point)(resources.GetObject("buttonCancel.Location")));
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonCancel.RightToLeft")));
            this.buttonCancel.Size = ((System.Drawing.Size)(resources.GetObject("buttonCancel.Size")));
            this.buttonCancel.TabIndex = ((int)(resources.GetObject("buttonCancel.TabIndex")));
            this.buttonCancel.Text = resources.GetString("buttonCancel.Text");
            this.buttonCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.TextAlign")));
            this.buttonCancel.Visible = ((bool)(resources.GetObject("buttonCancel.Visible")));
			// 
			// buttonActivate
			// 
            this.buttonActivate.AccessibleDescription = resources.GetString("buttonActivate.AccessibleDescription");
            this.buttonActivate.AccessibleName = resources.GetString("buttonActivate.AccessibleName");
            this.buttonActivate.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonActivate.Anchor"));
            this.buttonActivate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonActivate.BackgroundImage")));
            this.buttonActivate.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("buttonActivate.Dock"));
            this.buttonActivate.Enabled = ((bool)(resources.GetObject("buttonActivate.Enabled")));
            this.buttonActivate.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonActivate.FlatStyle")));
            this.buttonActivate.Font = ((System.Drawing.Font)(resources.GetObject("buttonActivate.Font")));
            this.buttonActivate.Image = ((System.Drawing.Image)(resources.GetObject("buttonActivate.Image")));
            this.buttonActivate.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonActivate.ImageAlign")));
            this.buttonActivate.ImageIndex = ((int)(resources.GetObject("buttonActivate.ImageIndex")));
            this.buttonActivate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonActivate.ImeMode")));
            this.buttonActivate.Location = ((System.Drawing.Point)(resources.GetObject("buttonActivate.Location")));
            this.buttonActivate.Name = "buttonActivate";
            this.buttonActivate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonActivate.RightToLeft")));
            this.buttonActivate.Size = ((System.Drawing.Size)(resources.GetObject("buttonActivate.Size")));
            this.buttonActivate.TabIndex = ((int)(resources.GetObject("buttonActivate.TabIndex")));
            this.buttonActivate.Text = resources.GetString("buttonActivate.Text");
            this.buttonActivate.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonActivate.TextAlign")));
            this.buttonActivate.Visible = ((bool)(resources.GetObject("buttonActivate.Visible")));
            this.buttonActivate.Click += new System.EventHandler(this.buttonActivate_Click);
			// 
			// panelButtons
			// 
            this.panelButtons.AccessibleDescription = resources.GetString("panelButtons.AccessibleDescription");
            this.panelButtons.AccessibleName = resources.GetString("panelButtons.AccessibleName");
            this.panelButtons.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("panelButtons.Anchor"));
            this.panelButtons.AutoScroll = ((bool)(resources.GetObject("panelButtons.AutoScroll")));
            this.panelButtons.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelButtons.AutoScrollMargin")));
            this.panelButtons.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelButtons.AutoScrollMinSize")));
            this.panelButtons.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelButtons.BackgroundImage")));
            this.panelButtons.Controls.Add(this.buttonActivate);
            this.panelButtons.Controls.Add(this.buttonCancel);
            this.panelButtons.Controls.Add(this.buttonHelpActivate);
            this.panelButtons.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("panelButtons.Dock"));
            this.panelButtons.Enabled = ((bool)(resources.GetObject("panelButtons.Enabled")));
            this.panelButtons.Font = ((System.Drawing.Font)(resources.GetObject("panelButtons.Font")));
            this.panelButtons.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelButtons.ImeMode")));
            this.panelButtons.Location = ((System.Drawing.Point)(resources.GetObject("panelButtons.Location")));
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelButtons.RightToLeft")));
            this.panelButtons.Size = ((System.Drawing.Size)(resources.GetObject("panelButtons.Size")));
            this.panelButtons.TabIndex = ((int)(resources.GetObject("panelButtons.TabIndex")));
            this.panelButtons.Text = resources.GetString("panelButtons.Text");
            this.panelButtons.Visible = ((bool)(resources.GetObject("panelButtons.Visible")));
			// 
			// prodIdent
			// 
            this.prodIdent.AccessibleDescription = resources.GetString("prodIdent.AccessibleDescription");
            this.prodIdent.AccessibleName = resources.GetString("prodIdent.AccessibleName");
            this.prodIdent.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("prodIdent.Anchor"));
            this.prodIdent.AutoScroll = ((bool)(resources.GetObject("prodIdent.AutoScroll")));
            this.prodIdent.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("prodIdent.AutoScrollMargin")));
            this.prodIdent.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("prodIdent.AutoScrollMinSize")));
            this.prodIdent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("prodIdent.BackgroundImage")));
            this.prodIdent.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("prodIdent.Dock"));
            this.prodIdent.Enabled = ((bool)(resources.GetObject("prodIdent.Enabled")));
            this.prodIdent.Font = ((System.Drawing.Font)(resources.GetObject("prodIdent.Font")));
            this.prodIdent.IdentTypeChoice = KAdminView.IdentType.License;
            this.prodIdent.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("prodIdent.ImeMode")));
            this.prodIdent.Location = ((System.Drawing.Point)(resources.GetObject("prodIdent.Location")));
            this.prodIdent.Name = "prodIdent";
            this.prodIdent.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("prodIdent.RightToLeft")));
            this.prodIdent.Size = ((System.Drawing.Size)(resources.GetObject("prodIdent.Size")));
            this.prodIdent.TabIndex = ((int)(resources.GetObject("prodIdent.TabIndex")));
            this.prodIdent.Visible = ((bool)(resources.GetObject("prodIdent.Visible")));
			// 
			// panelRadio
			// 
            this.panelRadio.AccessibleDescription = resources.GetString("panelRadio.AccessibleDescription");
            this.panelRadio.AccessibleName = resources.GetString("panelRadio.AccessibleName");
            this.panelRadio.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("panelRadio.Anchor"));
            this.panelRadio.AutoScroll = ((bool)(resources.GetObject("panelRadio.AutoScroll")));
            this.panelRadio.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelRadio.AutoScrollMargin")));
            this.panelRadio.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelRadio.AutoScrollMinSize")));
            this.panelRadio.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelRadio.BackgroundImage")));
            this.panelRadio.Controls.Add(this.radioEnterProductIdent);
            this.panelRadio.Controls.Add(this.radioUpgradeToStandard);
            this.panelRadio.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("panelRadio.Dock"));
            this.panelRadio.Enabled = ((bool)(resources.GetObject("panelRadio.Enabled")));
            this.panelRadio.Font = ((System.Drawing.Font)(resources.GetObject("panelRadio.Font")));
            this.panelRadio.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelRadio.ImeMode")));
            this.panelRadio.Location = ((System.Drawing.Point)(resources.GetObject("panelRadio.Location")));
            this.panelRadio.Name = "panelRadio";
            this.panelRadio.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelRadio.RightToLeft")));
            this.panelRadio.Size = ((System.Drawing.Size)(resources.GetObject("panelRadio.Size")));
            this.panelRadio.TabIndex = ((int)(resources.GetObject("panelRadio.TabIndex")));
            this.panelRadio.Text = resources.GetString("panelRadio.Text");
            this.panelRadio.Visible = ((bool)(resources.GetObject("panelRadio.Visible")));
			// 
			// radioEnterProductIdent
			// 
            this.radioEnterProductIdent.AccessibleDescription = resources.GetString("radioEnterProductIdent.AccessibleDescription");
            this.radioEnterProductIdent.AccessibleName = resources.GetString("radioEnterProductIdent.AccessibleName");
            this.radioEnterProductIdent.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("radioEnterProductIdent.Anchor"));
            this.radioEnterProductIdent.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioEnterProductIdent.Appearance")));
            this.radioEnterProductIdent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioEnterProductIdent.BackgroundImage")));
            this.radioEnterProductIdent.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioEnterProductIdent.CheckAlign")));
            this.radioEnterProductIdent.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("radioEnterProductIdent.Dock"));
            this.radioEnterProductIdent.Enabled = ((bool)(resources.GetObject("radioEnterProductIdent.Enabled")));
            this.radioEnterProductIdent.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioEnterProductIdent.FlatStyle")));
            this.radioEnterProductIdent.Font = ((System.Drawing.Font)(resources.GetObject("radioEnterProductIdent.Font")));
            this.radioEnterProductIdent.Image = ((System.Drawing.Image)(resources.GetObject("radioEnterProductIdent.Image")));
            this.radioEnterProductIdent.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioEnterProductIdent.ImageAlign")));
            this.radioEnterProductIdent.ImageIndex = ((int)(resources.GetObject("radioEnterProductIdent.ImageIndex")));
            this.radioEnterProductIdent.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioEnterProductIdent.ImeMode")));
            this.radioEnterProductIdent.Location = ((System.Drawing.Point)(resources.GetObject("radioEnterProductIdent.Location")));
            this.radioEnterProductIdent.Name = "radioEnterProductIdent";
            this.radioEnterProductIdent.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioEnterProductIdent.RightToLeft")));
            this.radioEnterProductIdent.Size = ((System.Drawing.Size)(resources.GetObject("radioEnterProductIdent.Size")));
            this.radioEnterProductIdent.TabIndex = ((int)(resources.GetObject("radioEnterProductIdent.TabIndex")));
            this.radioEnterProductIdent.TabStop = true;
            this.radioEnterProductIdent.Text = resources.GetString("radioEnterProductIdent.Text");
            this.radioEnterProductIdent.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioEnterProductIdent.TextAlign")));
            this.radioEnterProductIdent.Visible = ((bool)(resources.GetObject("radioEnterProductIdent.Visible")));
            this.radioEnterProductIdent.CheckedChanged += new System.EventHandler(this.radioEnterProductIdent_CheckedChanged);
			// 
			// radioUpgradeToStandard
			// 
            this.radioUpgradeToStandard.AccessibleDescription = resources.GetString("radioUpgradeToStandard.AccessibleDescription");
            this.radioUpgradeToStandard.AccessibleName = resources.GetString("radioUpgradeToStandard.AccessibleName");
            this.radioUpgradeToStandard.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("radioUpgradeToStandard.Anchor"));
            this.radioUpgradeToStandard.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioUpgradeToStandard.Appearance")));
            this.radioUpgradeToStandard.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioUpgradeToStandard.BackgroundImage")));
            this.radioUpgradeToStandard.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioUpgradeToStandard.CheckAlign")));
            this.radioUpgradeToStandard.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("radioUpgradeToStandard.Dock"));
            this.radioUpgradeToStandard.Enabled = ((bool)(resources.GetObject("radioUpgradeToStandard.Enabled")));
            this.radioUpgradeToStandard.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioUpgradeToStandard.FlatStyle")));
            this.radioUpgradeToStandard.Font = ((System.Drawing.Font)(resources.GetObject("radioUpgradeToStandard.Font")));
            this.radioUpgradeToStandard.Image = ((System.Drawing.Image)(resources.GetObject("radioUpgradeToStandard.Image")));
            this.radioUpgradeToStandard.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioUpgradeToStandard.ImageAlign")));
            this.radioUpgradeToStandard.ImageIndex = ((int)(resources.GetObject("radioUpgradeToStandard.ImageIndex")));
            this.radioUpgradeToStandard.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioUpgradeToStandard.ImeMode")));
            this.radioUpgradeToStandard.Location = ((System.Drawing.Point)(resources.GetObject("radioUpgradeToStandard.Location")));
            this.radioUpgradeToStandard.Name = "radioUpgradeToStandard";
            this.radioUpgradeToStandard.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioUpgradeToStandard.RightToLeft")));
            this.radioUpgradeToStandard.Size = ((System.Drawing.Size)(resources.GetObject("radioUpgradeToStandard.Size")));
            this.radioUpgradeToStandard.TabIndex = ((int)(resources.GetObject("radioUpgradeToStandard.TabIndex")));
            this.radioUpgradeToStandard.TabStop = true;
            this.radioUpgradeToStandard.Text = resources.GetString("radioUpgradeToStandard.Text");
            this.radioUpgradeToStandard.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioUpgradeToStandard.TextAlign")));
            this.radioUpgradeToStandard.Visible = ((bool)(resources.GetObject("radioUpgradeToStandard.Visible")));
			// 
			// ActivateDlg
			// 
            this.AcceptButton = this.buttonActivate;
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.buttonCancel;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.panelRadio);
            this.Controls.Add(this.prodIdent);
            this.Controls.Add(this.textMachineID);
            this.Controls.Add(this.labelMachineID);
            this.Controls.Add(this.groupLicenseCode);
            this.Controls.Add(this.groupUserIdent);
            this.Controls.Add(this.panelButtons);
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
            this.Name = "ActivateDlg";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ActivateDlg_Closing);
            this.Load += new System.EventHandler(this.ActivateDlg_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ActivateDlg_HelpRequested);
            this.groupUserIdent.ResumeLayout(false);
            this.groupLicenseCode.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.panelRadio.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private void ActivateDlg_Load(object sender, System.EventArgs e)
		{
			LicenseLevel licProd = KAdminServices.GetLicenseLevel();

			// Both radios sit in panelRadio, so checking one unchecks the other; each Checked
			// change on radioEnterProductIdent re-runs EnableControlsPerRules.
			radioEnterProductIdent.Checked = true;
			if (KAdminServices.GetUpgradeToStandard())
			{
				radioUpgradeToStandard.Checked = true;
			}
			else
			{
				// Upgrade-to-standard is disabled when an upgrade level is already recorded and
				// the current license is Standard.
				if (KAdminServices.GetUpgradeLevel() > LicenseLevel.NotLicensed && licProd == LicenseLevel.Standard)
				{
					// Can't upgrade Standard license if upgrading from a Standard
					// Avoids prompting to remove Standard license when pressing OK.
					radioUpgradeToStandard.Enabled = false;
				}
			}

			// Machine ID
			m_strMachineID = KAdminServices.GetMachineID();
			textMachineID.Text = m_strMachineID;
			if (m_strMachineID.Length == 0)
			{
				// Couldn't determine the Machine ID, so close the dialog.
				Close();
			}

			// User IDent
			string strName, strCompany, strEmail;
			bool bSendEmail;
			KAdminServices.GetUserIdent(out strName, out strCompany, out strEmail, out bSendEmail);
			textName.Text = strName;
			textCompany.Text = strCompany;
			// The checkbox is the inverse of the stored send-email flag, and the stored address is
			// shown only when sending is on.
			checkboxNoEmail.Checked = !bSendEmail;
			if (bSendEmail)
				textEmail.Text = strEmail;
			else
				textEmail.Text = "";

			// Registration
			prodIdent.IdentTypeChoice = IdentType.License;
			prodIdent.LoadFields();
			// Loaded after prodIdent.LoadFields, so if LoadFields raises ProductIdentChanged
			// (which empties this box), the stored code is not wiped.
			textLicenseCode.Text = KAdminServices.GetLicenseCode();
		}

		/// <summary>
		/// Tests the first two characters of the part number: "UP1234" gives true, and "U" gives
		/// false because of the length guard. m_strPartNum is null until GetFields has run.
		/// </summary>
		private bool IsVersionUpgrade()
		{
			return (m_strPartNum.Length >= 2 && m_strPartNum.Substring(0,2) == "UP");
		}

		/// <summary>
		/// The same two-character test as IsVersionUpgrade, but for the "U0" prefix.
		/// </summary>
		private bool IsPlusUpgrade()
		{
			return (m_strPartNum.Length >= 2 && m_strPartNum.Substring(0,2) == "U0");
		}

		/// <summary>
		/// Trims all text. When the no-email box is checked, the address is blanked whatever the
		/// text field holds.
		/// </summary>
		private void GetFields()
		{
			// User IDent
			m_strUserName = textName.Text.Trim();
			m_strCompany = textCompany.Text.Trim();
			if (checkboxNoEmail.Checked)
			{
				m_strEmail = "";
				m_bSendEmail = false;
			}
			else
			{
				m_strEmail = textEmail.Text.Trim();
				m_bSendEmail = true;
			}

			// Product IDent
			prodIdent.GetFields();
			m_strPartNum = prodIdent.m_strPartNum;
			m_strSerialNum = prodIdent.m_strSerialNum;
			m_strChecksum = prodIdent.m_strChecksum;
			m_strVersion = prodIdent.m_strVersion;
			m_strScanner = prodIdent.m_strScanner;

			// License Code
			m_strLicenseCode = textLicenseCode.Text.Trim();
		}

		/// <summary>
		/// Checks name, then company, then email (email only when sending). Only the first empty
		/// field gets focus, and one message covers all of them; text that is only whitespace
		/// counts as empty because GetFields trimmed it.
		/// </summary>
		private bool UserIdentComplete()
		{
			bool bComplete = false;

			if (m_strUserName.Length == 0)
			{
				textName.Focus();
			}
			else if (m_strCompany.Length == 0)
			{
				textCompany.Focus();
			}
			else if (!checkboxNoEmail.Checked && m_strEmail.Length == 0)
			{
				textEmail.Focus();
			}
			else
			{
				bComplete = true;
			}

			if (!bComplete)
				MessageBox.Show(this, StringResourceManager.getString("Error.Activate.UserIdentIncomplete"), StringResourceManager.getString("Error.Activate.UserIdentIncompleteCaption"), 
					MessageBoxButtons.OK, MessageBoxIcon.Error);

			return bComplete;
		}

		private bool EmailValid()
		{
			if (checkboxNoEmail.Checked)
				return true;
			Regex reEmail = new Regex(@".+@.+\..+");
			if (!reEmail.IsMatch(m_strEmail))
			{
				MessageBox.Show(this, StringResourceManager.getString("Error.Activate.EmailInvalid"), 
						StringResourceManager.getString("Info.Activate.ActivationCaption"), 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				textEmail.Focus();
				return false;
			}
			return true;
		}

		private bool LicenseCodeComplete()
		{
			// Focus goes to the Get License Code button so the user can fetch a code from the
			// server.
			if (m_strLicenseCode.Length == 0)
			{
				// Either no license code entered or they don't have our product.
				buttonGetLicenseCode.Focus();
				MessageBox.Show(this, StringResourceManager.getString("Error.Activate.LicenseCodeRequired"), StringResourceManager.getString("Error.Activate.LicenseCodeRequiredCaption"), 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

		private bool SetLicenseCode()
		{
			// KAdminServices decides whether the code is valid; a rejection shows the invalid-code
			// error and stops the caller.
			if (!KAdminServices.SetLicenseCode(m_strLicenseCode))
			{
				MessageBox.Show(this, StringResourceManager.getString("Error.Activate.LicenseCodeInvalid"), 
					StringResourceManager.getString("Error.Activate.LicenseCodeInvalidCaption"), 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

		/// <summary>
		/// When no upgrade level is stored, it warns if there is no default source and then probes
		/// for one. When a level is already stored, the probing is skipped and that same level is
		/// stored again at the end.
		/// </summary>
		private bool CheckForUpgrade()
		{
			LicenseLevel upgradeLevel = KAdminServices.GetUpgradeLevel();
			if (upgradeLevel == LicenseLevel.NotLicensed)
			{
				// No upgrade level yet, so we have to figure out what it is.

				if (KAdminServices.GetDefaultSource() == "")
				{
					if (MessageBox.Show(this, 
						StringResourceManager.getString("Error.Activate.UpgradeScannerWarning"), 
						StringResourceManager.getString("Info.Activate.UpgradeCaption"), 
						MessageBoxButtons.YesNo) == DialogResult.No)
					{
						return false;
					}
				}

				// Retry probes again; any other answer aborts. The grace-period note is shown only
				// for "UP" part numbers.
				while ((upgradeLevel = KAdminServices.DetermineUpgradeLevel()) <= LicenseLevel.NotLicensed)
				{
					if (MessageBox.Show(this, 
						StringResourceManager.getString("Error.Activate.UpgradeHardwareLicenseRequired"), 
						StringResourceManager.getString("Info.Activate.UpgradeCaption"), 
						MessageBoxButtons.RetryCancel) != DialogResult.Retry)
					{
						if (this.IsVersionUpgrade())
						{
							MessageBox.Show(this, 
								StringResourceManager.getString("Info.Activate.UpgradeGracePeriod"), 
								StringResourceManager.getString("Info.Activate.UpgradeCaption"));
						}
						return false;
					}
				}
			}
			// The upgrade-to-standard choice must also clear out any existing license of Standard
			// level or higher before the level is saved.
			if (this.radioUpgradeToStandard.Checked)
			{
				// Upgrading to a Standard license.

				if (!RemoveExistingLicenseForStandardUpgrade())
					return false;
			}

			KAdminServices.SetUpgradeLevel(upgradeLevel);
			return true;
		}

		private bool RemoveExistingLicenseForStandardUpgrade()
		{
			LicenseLevel productLevel = KAdminServices.GetProductLevel();
			string strMessage;

			// Product levels below Standard have nothing to remove, so the method returns true.
			if (productLevel >= LicenseLevel.Standard)
			{
				// If we allow this situation, they'll become really worked up when their
				// key no longer works in the scanners they thought.
				while (true)
				{
					// The message is rebuilt on each pass, so text from a previous pass is never
					// repeated.
					strMessage = StringResourceManager.getString("Error.Activate.Different");
					if (KAdminServices.GetOEMName() != "")
					{
						strMessage += "\n" + StringResourceManager.getString("Info.Activate.AllScanners");
					}
					if (productLevel > LicenseLevel.Standard)
						strMessage += "\n" + StringResourceManager.getString("Info.Activate.LowerLevel");
					else
						strMessage += "\n" + StringResourceManager.getString("Info.Activate.SameLevel");

					// With no valid license, the loop is left and the simpler remove-existing
					// prompt below is used instead.
					if (!KAdminServices.ValidLicenseExists())
						break;

					strMessage += "\n" + StringResourceManager.getString("Info.Activate.DeactivateExisting");
					if (MessageBox.Show(this, strMessage, 
						StringResourceManager.getString("Error.Activate.LicenseWarningCaption"), 
						MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
					{
						// Give them the opportunity to deactivate an existing license.
						if (new DeactivateDlg().ShowDialog() != DialogResult.OK)
							continue;

						// Proceed with the download
						KAdminServices.SetOEMName("");		// Don't get a license for another scanner
						return true;
					}
					return false;
				}

				// Give them a chance not to get the new license
				strMessage += "\n\n" + StringResourceManager.getString("Info.Activate.RemoveExisting");
				// OK deactivates the current license and clears the OEM name before the caller
				// proceeds.
				if (MessageBox.Show(this, strMessage, 
					StringResourceManager.getString("Error.Activate.LicenseWarningCaption"), 
						MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
				{
					// Proceed with the download
					KAdminServices.DeactivateLicense();
					KAdminServices.SetOEMName("");		// Don't get a license for another scanner
					return true;
				}
				else
				{
					return false;
				}
			}
			return true;
		}

		private void checkboxNoEmail_CheckedChanged(object sender, System.EventArgs e)
		{
			// An opted-out user cannot edit the address; GetFields ignores it anyway.
			textEmail.Enabled = !checkboxNoEmail.Checked;
		}

		private void buttonMoreInfoLicenseCode_Click(object sender, System.EventArgs e)
		{
			KHelp.ShowHelp(this, KHelp.HELP_TOPIC_GetLicenseCodeInfo);
		}

		private void buttonGetLicenseCode_Click(object sender, System.EventArgs e)
		{
			// The finally clears the flag even if GetLicenseCode throws.
			try
			{
				m_bGettingLicenseCode = true;
				this.GetLicenseCode();
			}
			finally
			{
				m_bGettingLicenseCode = false;
			}
		}

		private void GetLicenseCode()
		{
			// Same validation chain as Activate, except that product ident is always required and
			// CheckForUpgrade applies only to "UP" part numbers.
			GetFields();

			if (!UserIdentComplete())
				return;

			if (!EmailValid())
				return;

			if (!prodIdent.ProductIdentComplete())
				return;

			if (!prodIdent.SetProductIdent())
				return;

			if (IsVersionUpgrade() && !CheckForUpgrade())
				return;

			// The upgrade-to-standard flag is cleared and user ident is saved before the Standard
			// check, so both persist even when no server call follows.
			KAdminServices.SetUpgradeToStandard(false);
			KAdminServices.SetUserIdent(m_strUserName, m_strCompany, m_strEmail, m_bSendEmail);
			// A Standard product level needs no code, so the method returns without contacting the
			// server.
			if (KAdminServices.GetProductLevel() == LicenseLevel.Standard)
			{
				// No license code required
				MessageBox.Show(this, StringResourceManager.getString("Info.Activate.LicenseNotRequired"), 
					StringResourceManager.getString("Info.Activate.ActivationCaption"), 
					MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			// Contact the license server.
			DateTime dtExpiration;
			string strLicenseCode, strServiceMsg;
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			ActServerInterface asi = new ActServerInterface();
			// The server returns an error value, plus the expiration, license code and service
			// message as out values.
			KAdminView.com.galtarix.activation.LicError err = asi.Activate(m_strUserName, m_strEmail, 
				m_strCompany, m_strPartNum, m_strSerialNum, m_strChecksum, m_strMachineID, 
				m_strVersion, m_strScanner, out dtExpiration, out strLicenseCode, out strServiceMsg);
			if (err == KAdminView.com.galtarix.activation.LicError.OK)
			{
				// Writing the box fires TextChanged while m_bGettingLicenseCode is still true, so
				// Activate stays disabled at this point.
				textLicenseCode.Text = strLicenseCode;
				textLicenseCode.Focus();
				m_strLicenseCode = strLicenseCode;
				if (!SetLicenseCode())
					return;
				// No error, so this is a registered user
				KAdminServices.SetRegistered(true);
				string strExtra;
				// Enterprise part numbers also get a licensing file stamped with the server's
				// expiration. If creating it fails, a warning is shown and the extra text starts
				// empty, but the enterprise deactivation note is still appended.
				if (KAdminServices.IsEnterprisePartNum(m_strPartNum))
				{
					if (EnterpriseLicensingFile.CreateEnterpriseLicensingFile(m_strPartNum, m_strSerialNum, dtExpiration))
					{
						strExtra = string.Format(StringResourceManager.getString("Info.Activate.EnterpriseFileCreated"), EnterpriseLicensingFile.GetLicensingFilePath()) + "\n\n";
					}
					else
					{
						strExtra = "";
						MessageBox.Show(this, StringResourceManager.getString("Error.Activate.EnterpriseLicenseFileCreationFailed"), 
							StringResourceManager.getString("Error.Activate.LicenseWarningCaption"), 
							MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					strExtra += StringResourceManager.getString("Info.Activate.EnterpriseDeactivationNote");
				}
				else
				{
					strExtra = StringResourceManager.getString("Info.Activate.DeactivationNote");
				}
				MessageBox.Show(this, StringResourceManager.getString("Info.Activate.ActivationSuccessful") + "\n\n" + Utility.GetLicenseDescription()
					+ "\n\n" + strExtra + "\n\n" + String.Format(StringResourceManager.getString("Info.Activate.LicenseCode"), strLicenseCode), 
					StringResourceManager.getString("Info.Activate.ActivationSuccessfulCaption"));
				// Setting DialogResult to OK closes the modal dialog after the success message.
				DialogResult = System.Windows.Forms.DialogResult.OK;
			}
			else
			{
				// The error text is looked up by the enum name: NoConnection reads
				// "Error.ActServer.NoConnection". A blank line and the service message follow only
				// when the server sent one.
				MessageBox.Show(this, 
					StringResourceManager.getString("Error.ActServer." + err.ToString()) + (strServiceMsg.Length > 0 ? "\n\n" : "") + strServiceMsg, 
					StringResourceManager.getString("Error.ActServer.ActivationFailedCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			Cursor.Current = oldCursor;
			// A missing connection also opens a dialog after the cursor is restored.
			if (err == KAdminView.com.galtarix.activation.LicError.NoConnection)
			{
				new ActivateNoConnectionDlg().ShowDialog();
			}
		}

		private void buttonActivate_Click(object sender, System.EventArgs e)
		{
			// Reset first so that any failed check below leaves the dialog open.
			DialogResult = DialogResult.None;	// Don't close
			GetFields();
			if (!UserIdentComplete())
				return;
			if (!EmailValid())
				return;

			// Product ident is validated and stored only when the user chose to enter it; the
			// upgrade-to-standard path skips this.
			if (radioEnterProductIdent.Checked)
			{
				if (!prodIdent.ProductIdentComplete())
					return;

				if (!prodIdent.SetProductIdent())
					return;
			}

			KAdminServices.SetUserIdent(m_strUserName, m_strCompany, m_strEmail, m_bSendEmail);
			// Either the upgrade-to-standard radio or an "UP" part number sends this path through
			// the upgrade check.
			if (radioUpgradeToStandard.Checked || this.IsVersionUpgrade())
			{
				if (!CheckForUpgrade())
					return;
			}

			KAdminServices.SetUpgradeToStandard(false);

			// A typed code is required only when entering product ident and the product level is
			// not Standard.
			if (radioEnterProductIdent.Checked && KAdminServices.GetProductLevel() != LicenseLevel.Standard)
			{
				// This is an existing license key, so validate it.
				// This doesn't require activation over the Internet, so the customer won't be
				// registered.

				if (!LicenseCodeComplete())
					return;

				if (!SetLicenseCode())
					return;

				KAdminServices.SetRegistered(true);
			}

			// Hidden so the success message shows alone; the form stays open until DialogResult is
			// set.
			Hide();
			string strExtra;
			if (KAdminServices.IsEnterprisePartNum(m_strPartNum))
			{
				strExtra = StringResourceManager.getString("Info.Activate.EnterpriseLicensingFileNote") + "\n\n" + StringResourceManager.getString("Info.Activate.EnterpriseDeactivationNote");
			}
			else
			{
				strExtra = StringResourceManager.getString("Info.Activate.DeactivationNote");
			}
			MessageBox.Show(this, StringResourceManager.getString("Info.Activate.ActivationSuccessful") + "\n\n" + Utility.GetLicenseDescription()
				+ "\n\n" + strExtra, 
				StringResourceManager.getString("Info.Activate.ActivationSuccessfulCaption"));
			DialogResult = System.Windows.Forms.DialogResult.OK;

			// A Standard license that is not registered leads to a registration prompt after the
			// success message.
			if (KAdminServices.GetLicenseLevel() == LicenseLevel.Standard && !KAdminServices.GetRegistered())
			{
				// If customers have their standard license programmed into the scanner,
				// we have no way of knowing that they are registered, so we will ask them.
				new RegisterDlg().ShowDialog();
			}
		}

		private void buttonHelpActivate_Click(object sender, System.EventArgs e)
		{
			KHelp.ShowHelp(this, KHelp.HELP_TOPIC_ActivateHelp);
		}

		private void ActivateDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Only cancellation is handled; OK closes go through unchanged.
			if (DialogResult == System.Windows.Forms.DialogResult.Cancel)
			{
				// If they have a purchased license, warn them that they won't be able to
				// operate the scanner.
				if (KAdminServices.GetLicenseLevel() == LicenseLevel.Purchased)
				{
					Hide();
					// Let them re-run activation wizard
					DialogResult = new ActivateReminderDlg(true).ShowDialog(this);
					if (DialogResult == System.Windows.Forms.DialogResult.Retry)
					{
						// Customer may have entered their user and product ident information, so let them see it.
						DialogResult = System.Windows.Forms.DialogResult.None;
						Show();
					}
				}

				// Still cancelling (either not Purchased, or the reminder also cancelled):
				// whatever user ident is in the fields is saved so it comes back next time.
				if (DialogResult == System.Windows.Forms.DialogResult.Cancel)
				{
					// Save user ident information
					this.GetFields();
					KAdminServices.SetUserIdent(m_strUserName, m_strCompany, m_strEmail, m_bSendEmail);
				}
			}
		}

		private void PartNumPrefixChanged(string strPrefix)
		{
			m_strPartNumPrefix = strPrefix;
			this.EnableControlsPerRules();
		}

		private void ProductIdentChanged()
		{
			// Any product ident change empties both the stored code and the box; clearing the box
			// fires TextChanged and so re-runs the enable rules.
			m_strLicenseCode = "";
			textLicenseCode.Text = "";
		}

		private void textLicenseCode_TextChanged(object sender, System.EventArgs e)
		{
			this.EnableControlsPerRules();
		}

		/// <summary>
		/// Example: enter-ident checked, prefix "AB" and a box holding "  ". The group is enabled,
		/// the trimmed text is empty, so Activate is disabled. With prefix "VS" the group is
		/// disabled and Activate is enabled.
		/// </summary>
		private void EnableControlsPerRules()
		{
			prodIdent.Enabled = radioEnterProductIdent.Checked;
			groupLicenseCode.Enabled = radioEnterProductIdent.Checked
				&& (m_strPartNumPrefix != "VS" && m_strPartNumPrefix != "EH");
			buttonActivate.Enabled = !m_bGettingLicenseCode
				&& (!this.groupLicenseCode.Enabled || this.textLicenseCode.Text.Trim() != "");
		}

		private void radioEnterProductIdent_CheckedChanged(object sender, System.EventArgs e)
		{
			this.EnableControlsPerRules();
		}

		private void ActivateDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			KHelp.ShowHelp(this, KHelp.HELP_TOPIC_ActivateHelp);
			// Marking the request handled stops it going on to parent controls.
			hlpevent.Handled = true;
		}

		private void groupLicenseCode_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			KHelp.ShowHelp(this, KHelp.HELP_TOPIC_GetLicenseCodeInfo);
			// Handled here so the form-level handler does not also show the general activation
			// topic.
			hlpevent.Handled = true;
		}
	}
}

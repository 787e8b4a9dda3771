/*
 * Shows a modal dialog where the user buys or upgrades a license and then enters the identifying
 * data they received. On load, it shows the current license, resets the product-identity control,
 * and switches to upgrade texts and help when the product level lies strictly between None and
 * Purchased. OK copies the entered fields into the identity control and closes the dialog only
 * when they are complete and stored. It then opens an activation or registration dialog, depending
 * on the new license level. Buy Now builds a purchase query from service values and the user
 * identity, URL-encodes each value, and opens it in a browser.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace KAdminView
{
	/// <summary>
	/// Dialog for buying or upgrading a product license.
	/// </summary>
	internal class BuyDlg : System.Windows.Forms.Form
	{
		// Signifies whether an upgrade or purchase is underway.
		private bool m_bUpgrade = false;

		// Base url for purchasing products.
		private const string strPurchaseBaseURL = "https://shop.example/drarovio/buynow.aspx";

		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonBuyNow;
		private KAdminView.ProdIdentCtl prodIdent;
		private System.Windows.Forms.TextBox textIntro;
		private System.Windows.Forms.Label labelAfterBuyNow;
		private System.Windows.Forms.Button buttonMoreInfo;
		private System.Windows.Forms.Label labelCurrentLicense;
		private System.Windows.Forms.TextBox textCurrentLicense;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		public BuyDlg()
		{
			// InitializeComponent must run first because it creates prodIdent, and the next lines
			// would otherwise hit a null reference.
			InitializeComponent();

			// PartNumPrefixChanged ignores the prefix, so prefix changes have no effect in this
			// dialog.
			prodIdent.PartNumPrefixChangeEvent += new ProdIdentCtl.PartNumPrefixChangeEventHandler(PartNumPrefixChanged);
			prodIdent.m_bShowMoreInfo = false;
		}

		// Receive part number prefix change events
		private void PartNumPrefixChanged(string strPrefix)
		{
			// Prefix does not matter for buy
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are released only on an explicit Dispose, not from the finalizer,
			// while the base call always runs.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BuyDlg));
            this.textIntro = new System.Windows.Forms.TextBox();
            this.buttonBuyNow = new System.Windows.Forms.Button();
            this.labelAfterBuyNow = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.prodIdent = new KAdminView.ProdIdentCtl();
            this.buttonMoreInfo = new System.Windows.Forms.Button();
            this.labelCurrentLicense = new System.Windows.Forms.Label();
            this.textCurrentLicense = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textIntro
            // 
            this.textIntro.AccessibleDescription = resources.GetString("textIntro.AccessibleDescription");
            this.textIntro.AccessibleName = resources.GetString("textIntro.AccessibleName");
            this.textIntro.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textIntro.Anchor")));
            this.textIntro.AutoSize = ((bool)(resources.GetObject("textIntro.AutoSize")));
            this.textIntro.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textIntro.BackgroundImage")));
            this.textIntro.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textIntro.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textIntro.Dock")));
            this.textIntro.Enabled = ((bool)(resources.GetObject("textIntro.Enabled")));
            this.textIntro.Font = ((System.Drawing.Font)(resources.GetObject("textIntro.Font")));
            this.textIntro.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textIntro.ImeMode")));
            this.textIntro.Location = ((System.Drawing.Point)(resources.GetObject("textIntro.Location")));
            this.textIntro.MaxLength = ((int)(resources.GetObject("textIntro.MaxLength")));
            this.textIntro.Multiline = ((bool)(resources.GetObject("textIntro.Multiline")));
            this.textIntro.Name = "textIntro";
            this.textIntro.PasswordChar = ((char)(resources.GetObject("textIntro.PasswordChar")));
            this.textIntro.ReadOnly = true;
            this.textIntro.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textIntro.RightToLeft")));
            this.textIntro.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textIntro.ScrollBars")));
            this.textIntro.Size = ((System.Drawing.Size)(resources.GetObject("textIntro.Size")));
            this.textIntro.TabIndex = ((int)(resources.GetObject("textIntro.TabIndex")));
            this.textIntro.TabStop = false;
            this.textIntro.Text = resources.GetString("textIntro.Text");
            this.textIntro.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textIntro.TextAlign")));
            this.textIntro.Visible = ((bool)(resources.GetObject("textIntro.Visible")));
            this.textIntro.WordWrap = ((bool)(resources.GetObject("textIntro.WordWrap")));
            // 
            // buttonBuyNow
            // 
            this.buttonBuyNow.AccessibleDescription = resources.GetString("buttonBuyNow.AccessibleDescription");
            this.buttonBuyNow.AccessibleName = resources.GetString("buttonBuyNow.AccessibleName");
            this.buttonBuyNow.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonBuyNow.Anchor")));
            this.buttonBuyNow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonBuyNow.BackgroundImage")));
            this.buttonBuyNow.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonBuyNow.Dock")));
            this.buttonBuyNow.Enabled = ((bool)(resources.GetObject("buttonBuyNow.Enabled")));
            this.buttonBuyNow.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonBuyNow.FlatStyle")));
            this.buttonBuyNow.Font = ((System.Drawing.Font)(resources.GetObject("buttonBuyNow.Font")));
            this.buttonBuyNow.Image = ((System.Drawing.Image)(resources.GetObject("buttonBuyNow.Image")));
            this.buttonBuyNow.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonBuyNow.ImageAlign")));
            this.buttonBuyNow.ImageIndex = ((int)(resources.GetObject("buttonBuyNow.ImageIndex")));
            this.buttonBuyNow.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonBuyNow.ImeMode")));
            this.buttonBuyNow.Location = ((System.Drawing.Point)(resources.GetObject("buttonBuyNow.Location")));
            this.buttonBuyNow.Name = "buttonBuyNow";
            this.buttonBuyNow.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonBuyNow.RightToLeft")));
            this.buttonBuyNow.Size = ((System.Drawing.Size)(resources.GetObject("buttonBuyNow.Size")));
            this.buttonBuyNow.TabIndex = ((int)(resources.GetObject("buttonBuyNow.TabIndex")));
            this.buttonBuyNow.Text = resources.GetString("buttonBuyNow.Text");
            this.buttonBuyNow.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonBuyNow.TextAlign")));
            this.buttonBuyNow.Visible = ((bool)(resources.GetObject("buttonBuyNow.Visible")));
            this.buttonBuyNow.Click += new System.EventHandler(this.buttonBuyNow_Click);
            // 
            // labelAfterBuyNow
            // 
            this.labelAfterBuyNow.AccessibleDescription = resources.GetString("labelAfterBuyNow.AccessibleDescription");
            this.labelAfterBuyNow.AccessibleName = resources.GetString("labelAfterBuyNow.AccessibleName");
            this.labelAfterBuyNow.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelAfterBuyNow.Anchor")));
            this.labelAfterBuyNow.AutoSize = ((bool)(resources.GetObject("labelAfterBuyNow.AutoSize")));
            this.labelAfterBuyNow.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelAfterBuyNow.Dock")));
            this.labelAfterBuyNow.Enabled = ((bool)(resources.GetObject("labelAfterBuyNow.Enabled")));
            this.labelAfterBuyNow.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelAfterBuyNow.Font = ((System.Drawing.Font)(resources.GetObject("labelAfterBuyNow.Font")));
            this.labelAfterBuyNow.Image = ((System.Drawing.Image)(resources.GetObject("labelAfterBuyNow.Image")));
            this.labelAfterBuyNow.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelAfterBuyNow.ImageAlign")));
            this.labelAfterBuyNow.ImageIndex = ((int)(resources.GetObject("labelAfterBuyNow.ImageIndex")));
            this.labelAfterBuyNow.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelAfterBuyNow.ImeMode")));
            this.labelAfterBuyNow.Location = ((System.Drawing.Point)(resources.GetObject("labelAfterBuyNow.Location")));
            this.labelAfterBuyNow.Name = "labelAfterBuyNow";
            this.labelAfterBuyNow.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelAfterBuyNow.RightToLeft")));
            this.labelAfterBuyNow.Size = ((System.Drawing.Size)(resources.GetObject("labelAfterBuyNow.Size")));
            this.labelAfterBuyNow.TabIndex = ((int)(resources.GetObject("labelAfterBuyNow.TabIndex")));
            this.labelAfterBuyNow.Text = resources.GetString("labelAfterBuyNow.Text");
            this.labelAfterBuyNow.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelAfterBuyNow.TextAlign")));
            this.labelAfterBuyNow.Visible = ((bool)(resources.GetObject("labelAfterBuyNow.Visible")));
            // 
            // buttonOK
            // 
            this.buttonOK.AccessibleDescription = resources.GetString("buttonOK.AccessibleDescription");
            this.buttonOK.AccessibleName = resources.GetString("buttonOK.AccessibleName");
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonOK.Anchor")));
            this.buttonOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonOK.BackgroundImage")));
            this.buttonOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonOK.Dock")));
            this.buttonOK.Enabled = ((bool)(resources.GetObject("buttonOK.Enabled")));
            this.buttonOK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonOK.FlatStyle")));
            this.buttonOK.Font = ((System.Drawing.Font)(resources.GetObject("buttonOK.Font")));
            this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
            this.buttonOK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonOK.ImageAlign")));
            this.buttonOK.ImageIndex = ((int)(resources.GetObject("buttonOK.ImageIndex")));
            this.buttonOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonOK.ImeMode")));
            this.buttonOK.Location = ((System.Drawing.Point)(resources.GetObject("buttonOK.Location")));
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonOK.RightToLeft")));
            this.buttonOK.Size = ((System.Drawing.Size)(resources.GetObject("buttonOK.Size")));
            this.buttonOK.TabIndex = ((int)(resources.GetObject("buttonOK.TabIndex")));
            this.buttonOK.Text = resources.GetString("buttonOK.Text");
            this.buttonOK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonOK.TextAlign")));
            this.buttonOK.Visible = ((bool)(resources.GetObject("buttonOK.Visible")));
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleDescription = resources.GetString("buttonCancel.AccessibleDescription");
            this.buttonCancel.AccessibleName = resources.GetString("buttonCancel.AccessibleName");
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonCancel.Anchor")));
            this.buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage")));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonCancel.Dock")));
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
            // prodIdent
            // 
            this.prodIdent.AccessibleDescription = resources.GetString("prodIdent.AccessibleDescription");
            this.prodIdent.AccessibleName = resources.GetString("prodIdent.AccessibleName");
            this.prodIdent.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("prodIdent.Anchor")));
            this.prodIdent.AutoScroll = ((bool)(resources.GetObject("prodIdent.AutoScroll")));
            this.prodIdent.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("prodIdent.AutoScrollMargin")));
            this.prodIdent.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("prodIdent.AutoScrollMinSize")));
            this.prodIdent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("prodIdent.BackgroundImage")));
            this.prodIdent.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("prodIdent.Dock")));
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
            // buttonMoreInfo
            // 
            this.buttonMoreInfo.AccessibleDescription = resources.GetString("buttonMoreInfo.AccessibleDescription");
            this.buttonMoreInfo.AccessibleName = resources.GetString("buttonMoreInfo.AccessibleName");
            this.buttonMoreInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonMoreInfo.Anchor")));
            this.buttonMoreInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonMoreInfo.BackgroundImage")));
            this.buttonMoreInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonMoreInfo.Dock")));
            this.buttonMoreInfo.Enabled = ((bool)(resources.GetObject("buttonMoreInfo.Enabled")));
            this.buttonMoreInfo.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonMoreInfo.FlatStyle")));
            this.buttonMoreInfo.Font = ((System.Drawing.Font)(resources.GetObject("buttonMoreInfo.Font")));
            this.buttonMoreInfo.Image = ((System.Drawing.Image)(resources.GetObject("buttonMoreInfo.Image")));
            this.buttonMoreInfo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonMoreInfo.ImageAlign")));
            this.buttonMoreInfo.ImageIndex = ((int)(resources.GetObject("buttonMoreInfo.ImageIndex")));
            this.buttonMoreInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonMoreInfo.ImeMode")));
            this.buttonMoreInfo.Location = ((System.Drawing.Point)(resources.GetObject("buttonMoreInfo.Location")));
            this.buttonMoreInfo.Name = "buttonMoreInfo";
            this.buttonMoreInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonMoreInfo.RightToLeft")));
            this.buttonMoreInfo.Size = ((System.Drawing.Size)(resources.GetObject("buttonMoreInfo.Size")));
            this.buttonMoreInfo.TabIndex = ((int)(resources.GetObject("buttonMoreInfo.TabIndex")));
            this.buttonMoreInfo.Text = resources.GetString("buttonMoreInfo.Text");
            this.buttonMoreInfo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonMoreInfo.TextAlign")));
            this.buttonMoreInfo.Visible = ((bool)(resources.GetObject("buttonMoreInfo.Visible")));
            this.buttonMoreInfo.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // labelCurrentLicense
            // 
            this.labelCurrentLicense.AccessibleDescription = resources.GetString("labelCurrentLicense.AccessibleDescription");
            this.labelCurrentLicense.AccessibleName = resources.GetString("labelCurrentLicense.AccessibleName");
            this.labelCurrentLicense.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelCurrentLicense.Anchor")));
            this.labelCurrentLicense.AutoSize = ((bool)(resources.GetObject("labelCurrentLicense.AutoSize")));
            this.labelCurrentLicense.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelCurrentLicense.Dock")));
            this.labelCurrentLicense.Enabled = ((bool)(resources.GetObject("labelCurrentLicense.Enabled")));
            this.labelCurrentLicense.Font = ((System.Drawing.Font)(resources.GetObject("labelCurrentLicense.Font")));
            this.labelCurrentLicense.Image = ((System.Drawing.Image)(resources.GetObject("labelCurrentLicense.Image")));
            this.labelCurrentLicense.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCurrentLicense.ImageAlign")));
            this.labelCurrentLicense.ImageIndex = ((int)(resources.GetObject("labelCurrentLicense.ImageIndex")));
            this.labelCurrentLicense.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelCurrentLicense.ImeMode")));
            this.labelCurrentLicense.Location = ((System.Drawing.Point)(resources.GetObject("labelCurrentLicense.Location")));
            this.labelCurrentLicense.Name = "labelCurrentLicense";
            this.labelCurrentLicense.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelCurrentLicense.RightToLeft")));
            this.labelCurrentLicense.Size = ((System.Drawing.Size)(resources.GetObject("labelCurrentLicense.Size")));
            this.labelCurrentLicense.TabIndex = ((int)(resources.GetObject("labelCurrentLicense.TabIndex")));
            this.labelCurrentLicense.Text = resources.GetString("labelCurrentLicense.Text");
            this.labelCurrentLicense.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCurrentLicense.TextAlign")));
            this.labelCurrentLicense.Visible = ((bool)(resources.GetObject("labelCurrentLicense.Visible")));
            // 
            // textCurrentLicense
            // 
            this.textCurrentLicense.AccessibleDescription = resources.GetString("textCurrentLicense.AccessibleDescription");
            this.textCurrentLicense.AccessibleName = resources.GetString("textCurrentLicense.AccessibleName");
            this.textCurrentLicense.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textCurrentLicense.Anchor")));
            this.textCurrentLicense.AutoSize = ((bool)(resources.GetObject("textCurrentLicense.AutoSize")));
            this.textCurrentLicense.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textCurrentLicense.BackgroundImage")));
            this.textCurrentLicense.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textCurrentLicense.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textCurrentLicense.Dock")));
            this.textCurrentLicense.Enabled = ((bool)(resources.GetObject("textCurrentLicense.Enabled")));
            this.textCurrentLicense.Font = ((System.Drawing.Font)(resources.GetObject("textCurrentLicense.Font")));
            this.textCurrentLicense.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textCurrentLicense.ImeMode")));
            this.textCurrentLicense.Location = ((System.Drawing.Point)(resources.GetObject("textCurrentLicense.Location")));
            this.textCurrentLicense.MaxLength = ((int)(resources.GetObject("textCurrentLicense.MaxLength")));
            this.textCurrentLicense.Multiline = ((bool)(resources.GetObject("textCurrentLicense.Multiline")));
            this.textCurrentLicense.Name = "textCurrentLicense";
            this.textCurrentLicense.PasswordChar = ((char)(resources.GetObject("textCurrentLicense.PasswordChar")));
            this.textCurrentLicense.ReadOnly = true;
            this.textCurrentLicense.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textCurrentLicense.RightToLeft")));
            this.textCurrentLicense.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textCurrentLicense.ScrollBars")));
            this.textCurrentLicense.Size = ((System.Drawing.Size)(resources.GetObject("textCurrentLicense.Size")));
            this.textCurrentLicense.TabIndex = ((int)(resources.GetObject("textCurrentLicense.TabIndex")));
            this.textCurrentLicense.Text = resources.GetString("textCurrentLicense.Text");
            this.textCurrentLicense.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textCurrentLicense.TextAlign")));
            this.textCurrentLicense.Visible = ((bool)(resources.GetObject("textCurrentLicense.Visible")));
            this.textCurrentLicense.WordWrap = ((bool)(resources.GetObject("textCurrentLicense.WordWrap")));
            // 
            // BuyDlg
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.textCurrentLicense);
            this.Controls.Add(this.textIntro);
            this.Controls.Add(this.labelCurrentLicense);
            this.Controls.Add(this.buttonMoreInfo);
            this.Controls.Add(this.prodIdent);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelAfterBuyNow);
            this.Controls.Add(this.buttonBuyNow);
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
            this.Name = "BuyDlg";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Load += new System.EventHandler(this.BuyDlg_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.BuyDlg_HelpRequested);
            this.ResumeLayout(false);

		}
		#endregion


	
		/// <summary>
		/// Called when this dialog is loaded.  At this point in the execution of the
		/// dialog's code, all strings in the resource file have been loaded and
		/// localized into the proper locale.
		/// </summary>
		private void BuyDlg_Load(object sender, System.EventArgs e)
		{ 
			textCurrentLicense.Text = Utility.GetLicenseDescription();

			// Replaces the designer's License choice with None before the control loads its
			// fields.
			prodIdent.IdentTypeChoice = IdentType.None;
			prodIdent.LoadFields();

			LicenseLevel prodLevel = KAdminServices.GetProductLevel();

			// Only a level strictly between None and Purchased, by enum order, counts as an
			// upgrade; None, Purchased and any higher level keep the buy texts.
			if( (prodLevel > LicenseLevel.None) && 
				(prodLevel < LicenseLevel.Purchased) )
			{
				m_bUpgrade = true;
			}

			// The upgrade strings overwrite the resource texts set in InitializeComponent, and the
			// same flag later picks the upgrade help topic.
			if (m_bUpgrade)
			{
				// upgrade title
				this.textIntro.Text = StringResourceManager.getString("Info.Upgrade.Intro");

				// upgrade button label
				this.buttonBuyNow.Text = StringResourceManager.getString("Info.Upgrade.ButtonLabel");

				// upgrade dlg name
				this.Text = StringResourceManager.getString("Info.Upgrade.Title");
			}
		}

		/// <summary>
		/// Called when the user selects OK.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// The fields must be copied before the completeness check, or it would test stale
			// values.
			prodIdent.GetFields(); // place fields user entered into prodIdent object

			// Because || short-circuits, SetProductIdent runs only when the data is complete.
			if ( !prodIdent.ProductIdentComplete()        || // incomplete data
				 !prodIdent.SetProductIdent() )              // ops failed
			{  // unsuccessful - stay in this dialog
				// None keeps the modal dialog open after this handler returns, so the user can
				// correct the input.
				this.DialogResult = DialogResult.None;
			}
			else
			{
				// successfully set data

				this.DialogResult = DialogResult.OK;

				// The level is read again after storing, so it reflects the data just entered;
				// other levels open no follow-up dialog.
				LicenseLevel level = KAdminServices.GetLicenseLevel();

				if (level == LicenseLevel.Purchased)
				{
					// The follow-up dialog opens while this one is still shown, and this one
					// closes once the handler returns.
					ActivateDlg activateDlg = new ActivateDlg();
					activateDlg.ShowDialog();
				}
				else if (level == LicenseLevel.Standard)
				{
					RegisterDlg registerDlg = new RegisterDlg();
					registerDlg.ShowDialog();
				}
			}
		}


		/// <summary>
		/// Called when the user selects Buy Now
		/// </summary>
		private void buttonBuyNow_Click(object sender, System.EventArgs e)
		{
			string strAffinityID    = KAdminServices.GetAffinityID();
			string strOEMName       = KAdminServices.GetOEMName();
			string strScannerID     = KAdminServices.GetScannerID();
			string strUpgradeLevel  = KAdminServices.GetUpgradeLevel().ToString();
			string strLicenseLevel  = KAdminServices.GetProductLevel().ToString();

			// user identification
			string userName = "";
			string userCompany = "";
			string userContact = "";
			bool UserIdenIsStored=false;

			// provide valid values for encode, rather than nulls
			if (strAffinityID == "")
			{
				strAffinityID = "000000";
			}

			// Get user identification if its exits
			KAdminServices.GetUserIdent(out userName, out userCompany,
				out userContact, out UserIdenIsStored);

			// Without a stored identity only the email is blanked, while name and company keep
			// whatever the call returned.
			if(false == UserIdenIsStored)
			{
				userContact = "";
			}
		
			// Each value is encoded on its own, so an & or = inside a value cannot split the
			// query; a company "A&B" is sent as A%26B.
			string buyURL = strPurchaseBaseURL +
				"?AffinityID="  + Encode(strAffinityID) +
				"&OEMName="		+ Encode(strOEMName) +
				"&Scanner="		+ Encode(strScannerID) +
				"&UpgradeLevel="+ Encode(strUpgradeLevel) +
				"&LicenseLevel="+ Encode(strLicenseLevel) +
				"&UserName="    + Encode(userName) +
				"&Company="     + Encode(userCompany) +
				"&Email="       + Encode(userContact);

			// Navigate to a web page where the user can buy the license.
			try
			{
				// This relies on the shell to pick a handler for the URL; if the fallback below
				// also fails, its exception propagates.
				Process.Start(buyURL);
			}
			catch (System.ComponentModel.Win32Exception)
			{
				// Mono hands no web address to a browser by itself: ask the desktop's opener.
				Process.Start("xdg-open", buyURL);
			}
		}

		/// <summary>
		/// Encodes the argument from KAdminServices into a URL-safe string.
		/// </summary>
		private string Encode(string str)
		{
			// UrlEncode turns spaces into + and escapes reserved characters; a null input returns
			// null, which concatenates as empty text.
			return System.Web.HttpUtility.UrlEncode(str);
		}
	

		/// <summary>
		/// Called when the user clicks the "more help" button.
		/// </summary>
		private void buttonHelp_Click(object sender, System.EventArgs e)
		{
			// Both help entry points pick the topic from the flag set in BuyDlg_Load.
			if (m_bUpgrade)
			{
				KHelp.ShowHelp(this,KHelp.HELP_TOPIC_UpgradeHelp);
			}
			else
			{
				KHelp.ShowHelp(this,KHelp.HELP_TOPIC_BuyHelp);
			}
		}


		/// <summary>
		/// Called when the user clicks the help button or presses F1 for help.
		/// </summary>
		private void BuyDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			if (m_bUpgrade)
			{
				KHelp.ShowHelp(this,KHelp.HELP_TOPIC_UpgradeHelp);
			}
			else
			{
				KHelp.ShowHelp(this,KHelp.HELP_TOPIC_BuyHelp);
			}
			// Marking the event handled stops the default help processing from also running.
			hlpevent.Handled = true;
		}
	}
}

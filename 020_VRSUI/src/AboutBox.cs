using System ;
using System.Drawing ;
using System.ComponentModel ;
using System.Windows.Forms ;
using System.Resources;
using System.Reflection ;
using System.Xml ;
using System.Runtime.InteropServices ;


namespace VRSUI
{
	/// <summary>
	/// Summary description for AboutBox.
	/// </summary>
	public class AboutBox : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panelTitle;
        /// <summary>
        /// Added to the computed bottom of the content in Initialize to get the form Height, which
        /// also covers the title bar and border.
        /// </summary>
        private const int mc_formBorderHeight = 26;
        private const int mc_CopyrightLines = 3;
        private const int mc_CompanyAddressLines = 3;
        private const int mc_SpecialLines = 3;
        /// <summary>
        /// Pixels by which the e-mail, phone and fax rows are pulled up over the row before them,
        /// tightening the spacing of the contact lines.
        /// </summary>
        private const int mc_textOffset = 4;
		private System.Windows.Forms.Panel panelBitmap;
		private System.Windows.Forms.TextBox textSpecial;
		private System.Windows.Forms.TextBox LicenseLevel;
		private System.Windows.Forms.TextBox LicenseLevelCaption;
		private System.Windows.Forms.TextBox VersionNumber;
		private System.Windows.Forms.TextBox VersionLabel;
		private System.Windows.Forms.TextBox Copyright;
		private System.Windows.Forms.Button OK;
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.TextBox CompanyAddress;
		private System.Windows.Forms.LinkLabel CompanyURL;
		private System.Windows.Forms.TextBox CompanyFax;
		private System.Windows.Forms.TextBox CompanyPhone;
		private System.Windows.Forms.LinkLabel CompanyEmail;
		private System.Windows.Forms.TextBox textTitle;
		private System.Windows.Forms.PictureBox GaltarixLogoPictureBox;
		private System.Windows.Forms.PictureBox LogoBitmap;
       /// <summary>
       /// Capacity of the buffer that the native version query writes into.
       /// </summary>
       const int mc_MAX_PATH = 256;
		

		#region KAdminSvrclsWrapper
        /// <summary>
        /// The DLL is resolved at the first call of one of these functions, so a missing library
        /// surfaces as DllNotFoundException at that point rather than at construction.
        /// </summary>
        [DllImport("KAdminServices.dll")]
        private static extern void KAdminServics_GetVersionInfo(System.Text.StringBuilder sbVersionInfo);
        public static string GetVersionInfo()
        {
            // The StringBuilder is marshaled as a writable character buffer of this capacity;
            // ToString returns whatever text the native side placed in it.
            System.Text.StringBuilder sb = new System.Text.StringBuilder("", mc_MAX_PATH);
            KAdminServics_GetVersionInfo(sb);
            return sb.ToString();

        }
        [DllImport("KAdminServices.dll")]
        private static extern void KAdminServics_GetInstallDirectory(System.Text.StringBuilder sbInstallDirectory);
        
        [DllImport("KAdminServices.dll")]
        private static extern int KAdminServics_GetLicenseLevel();
		#endregion KAdminSvrclsWrapper

		private System.ComponentModel.Container components = null;
        /// <summary>
        /// When true, LoadInfo shows the QCLater license caption instead of one derived from the
        /// license level.
        /// </summary>
        private bool m_qcLaterSource = false;
		/// <summary>
		/// Cached license flag value; GetLicenseLevel replaces any value outside 1..32, including
		/// the initial 0, by querying the native library.
		/// </summary>
		private int m_LicenseLevel = 0;
        /// <summary>
        /// Read from the URLLink element; when non-empty it takes precedence over the CompanyURL
        /// text when the link is clicked.
        /// </summary>
        private string m_URLLink = "";//URL given by the spec where you can find more information about drarovio
        /// <summary>
        /// LoadInfo builds a resource key from the member name, so Desktop looks up
        /// "Info.VRSUI.LicenseLevelDesktop" and renaming a member changes the key.
        /// </summary>
        public enum eLicenseLevel
        {
            Unknown = 0,
            Demo = 1,
            Standard = 2,
            Desktop = 4,
            Workgroup = 8,
            Production = 16,
			Import = 32
        }
        public bool QCLaterSource
        {
            set { m_qcLaterSource = value; }
            get { return m_qcLaterSource; }
        }
        /// <summary>
        /// Any value in 1..32 set here before LoadInfo bypasses the native query; a value in that
        /// range that is not a member, such as 3, makes the resource key end in "3".
        /// </summary>
        public int DRAROVIOLicenseLevel
        {
            set { m_LicenseLevel = value; }
            get { return m_LicenseLevel; }
        }

		public AboutBox()
		{
			// Only the resource-defined layout is applied here; run-time content arrives when
			// Initialize is called.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on explicit disposal, not when called from the
			// finalizer.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AboutBox));
			this.panelTitle = new System.Windows.Forms.Panel();
			this.textTitle = new System.Windows.Forms.TextBox();
			this.CompanyAddress = new System.Windows.Forms.TextBox();
			this.panelBitmap = new System.Windows.Forms.Panel();
			this.textSpecial = new System.Windows.Forms.TextBox();
			this.CompanyPhone = new System.Windows.Forms.TextBox();
			this.CompanyEmail = new System.Windows.Forms.LinkLabel();
			this.CompanyURL = new System.Windows.Forms.LinkLabel();
			this.CompanyFax = new System.Windows.Forms.TextBox();
			this.LogoBitmap = new System.Windows.Forms.PictureBox();
			this.panelBottom = new System.Windows.Forms.Panel();
			this.LicenseLevel = new System.Windows.Forms.TextBox();
			this.VersionNumber = new System.Windows.Forms.TextBox();
			this.VersionLabel = new System.Windows.Forms.TextBox();
			this.LicenseLevelCaption = new System.Windows.Forms.TextBox();
			this.OK = new System.Windows.Forms.Button();
			this.Copyright = new System.Windows.Forms.TextBox();
			this.GaltarixLogoPictureBox = new System.Windows.Forms.PictureBox();
			this.panelTitle.SuspendLayout();
			this.panelBitmap.SuspendLayout();
			this.panelBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelTitle
			// 
			this.panelTitle.AccessibleDescription = resources.GetString("panelTitle.AccessibleDescription");
			this.panelTitle.AccessibleName = resources.GetString("panelTitle.AccessibleName");
			this.panelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelTitle.Anchor")));
			this.panelTitle.AutoScroll = ((bool)(resources.GetObject("panelTitle.AutoScroll")));
			this.panelTitle.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelTitle.AutoScrollMargin")));
			this.panelTitle.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelTitle.AutoScrollMinSize")));
			this.panelTitle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelTitle.BackgroundImage")));
			this.panelTitle.Controls.Add(this.textTitle);
			this.panelTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelTitle.Dock")));
			this.panelTitle.Enabled = ((bool)(resources.GetObject("panelTitle.Enabled")));
			this.panelTitle.Font = ((System.Drawing.Font)(resources.GetObject("panelTitle.Font")));
			this.panelTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelTitle.ImeMode")));
			this.panelTitle.Location = ((System.Drawing.Point)(resources.GetObject("panelTitle.Location")));
			this.panelTitle.Name = "panelTitle";
			this.panelTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelTitle.RightToLeft")));
			this.panelTitle.Size = ((System.Drawing.Size)(resources.GetObject("panelTitle.Size")));
			this.panelTitle.TabIndex = ((int)(resources.GetObject("panelTitle.TabIndex")));
			this.panelTitle.Text = resources.GetString("panelTitle.Text");
			this.panelTitle.Visible = ((bool)(resources.GetObject("panelTitle.Visible")));
			// 
			// textTitle
			// 
			this.textTitle.AccessibleDescription = resources.GetString("textTitle.AccessibleDescription");
			this.textTitle.AccessibleName = resources.GetString("textTitle.AccessibleName");
			this.textTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textTitle.Anchor")));
			this.textTitle.AutoSize = ((bool)(resources.GetObject("textTitle.AutoSize")));
			this.textTitle.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.textTitle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textTitle.BackgroundImage")));
			this.textTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textTitle.Dock")));
			this.textTitle.Enabled = ((bool)(resources.GetObject("textTitle.Enabled")));
			this.textTitle.Font = ((System.Drawing.Font)(resources.GetObject("textTitle.Font")));
			this.textTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textTitle.ImeMode")));
			this.textTitle.Location = ((System.Drawing.Point)(resources.GetObject("textTitle.Location")));
			this.textTitle.MaxLength = ((int)(resources.GetObject("textTitle.MaxLength")));
			this.textTitle.Multiline = ((bool)(resources.GetObject("textTitle.Multiline")));
			this.textTitle.Name = "textTitle";
			this.textTitle.PasswordChar = ((char)(resources.GetObject("textTitle.PasswordChar")));
			this.textTitle.ReadOnly = true;
			this.textTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textTitle.RightToLeft")));
			this.textTitle.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textTitle.ScrollBars")));
			this.textTitle.Size = ((System.Drawing.Size)(resources.GetObject("textTitle.Size")));
			this.textTitle.TabIndex = ((int)(resources.GetObject("textTitle.TabIndex")));
			this.textTitle.TabStop = false;
			this.textTitle.Text = resources.GetString("textTitle.Text");
			this.textTitle.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textTitle.TextAlign")));
			this.textTitle.Visible = ((bool)(resources.GetObject("textTitle.Visible")));
			this.textTitle.WordWrap = ((bool)(resources.GetObject("textTitle.WordWrap")));
			// 
			// CompanyAddress
			// 
			this.CompanyAddress.AccessibleDescription = resources.GetString("CompanyAddress.AccessibleDescription");
			this.CompanyAddress.AccessibleName = resources.GetString("CompanyAddress.AccessibleName");
			this.CompanyAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CompanyAddress.Anchor")));
			this.CompanyAddress.AutoSize = ((bool)(resources.GetObject("CompanyAddress.AutoSize")));
			this.CompanyAddress.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.CompanyAddress.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CompanyAddress.BackgroundImage")));
			this.CompanyAddress.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.CompanyAddress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CompanyAddress.Dock")));
			this.CompanyAddress.Enabled = ((bool)(resources.GetObject("CompanyAddress.Enabled")));
			this.CompanyAddress.Font = ((System.Drawing.Font)(resources.GetObject("CompanyAddress.Font")));
			this.CompanyAddress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CompanyAddress.ImeMode")));
			this.CompanyAddress.Location = ((System.Drawing.Point)(resources.GetObject("CompanyAddress.Location")));
			this.CompanyAddress.MaxLength = ((int)(resources.GetObject("CompanyAddress.MaxLength")));
			this.CompanyAddress.Multiline = ((bool)(resources.GetObject("CompanyAddress.Multiline")));
			this.CompanyAddress.Name = "CompanyAddress";
			this.CompanyAddress.PasswordChar = ((char)(resources.GetObject("CompanyAddress.PasswordChar")));
			this.CompanyAddress.ReadOnly = true;
			this.CompanyAddress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CompanyAddress.RightToLeft")));
			this.CompanyAddress.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("CompanyAddress.ScrollBars")));
			this.CompanyAddress.Size = ((System.Drawing.Size)(resources.GetObject("CompanyAddress.Size")));
			this.CompanyAddress.TabIndex = ((int)(resources.GetObject("CompanyAddress.TabIndex")));
			this.CompanyAddress.TabStop = false;
			this.CompanyAddress.Text = resources.GetString("CompanyAddress.Text");
			this.CompanyAddress.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("CompanyAddress.TextAlign")));
			this.CompanyAddress.Visible = ((bool)(resources.GetObject("CompanyAddress.Visible")));
			this.CompanyAddress.WordWrap = ((bool)(resources.GetObject("CompanyAddress.WordWrap")));
			// 
			// panelBitmap
			// 
			this.panelBitmap.AccessibleDescription = resources.GetString("panelBitmap.AccessibleDescription");
			this.panelBitmap.AccessibleName = resources.GetString("panelBitmap.AccessibleName");
			this.panelBitmap.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelBitmap.Anchor")));
			this.panelBitmap.AutoScroll = ((bool)(resources.GetObject("panelBitmap.AutoScroll")));
			this.panelBitmap.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelBitmap.AutoScrollMargin")));
			this.panelBitmap.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelBitmap.AutoScrollMinSize")));
			this.panelBitmap.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelBitmap.BackgroundImage")));
			this.panelBitmap.Controls.Add(this.textSpecial);
			this.panelBitmap.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelBitmap.Dock")));
			this.panelBitmap.Enabled = ((bool)(resources.GetObject("panelBitmap.Enabled")));
			this.panelBitmap.Font = ((System.Drawing.Font)(resources.GetObject("panelBitmap.Font")));
			this.panelBitmap.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelBitmap.ImeMode")));
			this.panelBitmap.Location = ((System.Drawing.Point)(resources.GetObject("panelBitmap.Location")));
			this.panelBitmap.Name = "panelBitmap";
			this.panelBitmap.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelBitmap.RightToLeft")));
			this.panelBitmap.Size = ((System.Drawing.Size)(resources.GetObject("panelBitmap.Size")));
			this.panelBitmap.TabIndex = ((int)(resources.GetObject("panelBitmap.TabIndex")));
			this.panelBitmap.Text = resources.GetString("panelBitmap.Text");
			this.panelBitmap.Visible = ((bool)(resources.GetObject("panelBitmap.Visible")));
			// 
			// textSpecial
			// 
			this.textSpecial.AccessibleDescription = resources.GetString("textSpecial.AccessibleDescription");
			this.textSpecial.AccessibleName = resources.GetString("textSpecial.AccessibleName");
			this.textSpecial.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textSpecial.Anchor")));
			this.textSpecial.AutoSize = ((bool)(resources.GetObject("textSpecial.AutoSize")));
			this.textSpecial.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.textSpecial.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textSpecial.BackgroundImage")));
			this.textSpecial.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textSpecial.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textSpecial.Dock")));
			this.textSpecial.Enabled = ((bool)(resources.GetObject("textSpecial.Enabled")));
			this.textSpecial.Font = ((System.Drawing.Font)(resources.GetObject("textSpecial.Font")));
			this.textSpecial.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textSpecial.ImeMode")));
			this.textSpecial.Location = ((System.Drawing.Point)(resources.GetObject("textSpecial.Location")));
			this.textSpecial.MaxLength = ((int)(resources.GetObject("textSpecial.MaxLength")));
			this.textSpecial.Multiline = ((bool)(resources.GetObject("textSpecial.Multiline")));
			this.textSpecial.Name = "textSpecial";
			this.textSpecial.PasswordChar = ((char)(resources.GetObject("textSpecial.PasswordChar")));
			this.textSpecial.ReadOnly = true;
			this.textSpecial.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textSpecial.RightToLeft")));
			this.textSpecial.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textSpecial.ScrollBars")));
			this.textSpecial.Size = ((System.Drawing.Size)(resources.GetObject("textSpecial.Size")));
			this.textSpecial.TabIndex = ((int)(resources.GetObject("textSpecial.TabIndex")));
			this.textSpecial.TabStop = false;
			this.textSpecial.Text = resources.GetString("textSpecial.Text");
			this.textSpecial.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textSpecial.TextAlign")));
			this.textSpecial.Visible = ((bool)(resources.GetObject("textSpecial.Visible")));
			this.textSpecial.WordWrap = ((bool)(resources.GetObject("textSpecial.WordWrap")));
			// 
			// CompanyPhone
			// 
			this.CompanyPhone.AccessibleDescription = resources.GetString("CompanyPhone.AccessibleDescription");
			this.CompanyPhone.AccessibleName = resources.GetString("CompanyPhone.AccessibleName");
			this.CompanyPhone.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CompanyPhone.Anchor")));
			this.CompanyPhone.AutoSize = ((bool)(resources.GetObject("CompanyPhone.AutoSize")));
			this.CompanyPhone.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.CompanyPhone.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CompanyPhone.BackgroundImage")));
			this.CompanyPhone.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.CompanyPhone.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CompanyPhone.Dock")));
			this.CompanyPhone.Enabled = ((bool)(resources.GetObject("CompanyPhone.Enabled")));
			this.CompanyPhone.Font = ((System.Drawing.Font)(resources.GetObject("CompanyPhone.Font")));
			this.CompanyPhone.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CompanyPhone.ImeMode")));
			this.CompanyPhone.Location = ((System.Drawing.Point)(resources.GetObject("CompanyPhone.Location")));
			this.CompanyPhone.MaxLength = ((int)(resources.GetObject("CompanyPhone.MaxLength")));
			this.CompanyPhone.Multiline = ((bool)(resources.GetObject("CompanyPhone.Multiline")));
			this.CompanyPhone.Name = "CompanyPhone";
			this.CompanyPhone.PasswordChar = ((char)(resources.GetObject("CompanyPhone.PasswordChar")));
			this.CompanyPhone.ReadOnly = true;
			this.CompanyPhone.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CompanyPhone.RightToLeft")));
			this.CompanyPhone.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("CompanyPhone.ScrollBars")));
			this.CompanyPhone.Size = ((System.Drawing.Size)(resources.GetObject("CompanyPhone.Size")));
			this.CompanyPhone.TabIndex = ((int)(resources.GetObject("CompanyPhone.TabIndex")));
			this.CompanyPhone.TabStop = false;
			this.CompanyPhone.Text = resources.GetString("CompanyPhone.Text");
			this.CompanyPhone.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("CompanyPhone.TextAlign")));
			this.CompanyPhone.Visible = ((bool)(resources.GetObject("CompanyPhone.Visible")));
			this.CompanyPhone.WordWrap = ((bool)(resources.GetObject("CompanyPhone.WordWrap")));
			// 
			// CompanyEmail
			// 
			this.CompanyEmail.AccessibleDescription = resources.GetString("CompanyEmail.AccessibleDescription");
			this.CompanyEmail.AccessibleName = resources.GetString("CompanyEmail.AccessibleName");
			this.CompanyEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CompanyEmail.Anchor")));
			this.CompanyEmail.AutoSize = ((bool)(resources.GetObject("CompanyEmail.AutoSize")));
			this.CompanyEmail.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CompanyEmail.Dock")));
			this.CompanyEmail.Enabled = ((bool)(resources.GetObject("CompanyEmail.Enabled")));
			this.CompanyEmail.Font = ((System.Drawing.Font)(resources.GetObject("CompanyEmail.Font")));
			this.CompanyEmail.Image = ((System.Drawing.Image)(resources.GetObject("CompanyEmail.Image")));
			this.CompanyEmail.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CompanyEmail.ImageAlign")));
			this.CompanyEmail.ImageIndex = ((int)(resources.GetObject("CompanyEmail.ImageIndex")));
			this.CompanyEmail.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CompanyEmail.ImeMode")));
			this.CompanyEmail.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("CompanyEmail.LinkArea")));
			this.CompanyEmail.Location = ((System.Drawing.Point)(resources.GetObject("CompanyEmail.Location")));
			this.CompanyEmail.Name = "CompanyEmail";
			this.CompanyEmail.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CompanyEmail.RightToLeft")));
			this.CompanyEmail.Size = ((System.Drawing.Size)(resources.GetObject("CompanyEmail.Size")));
			this.CompanyEmail.TabIndex = ((int)(resources.GetObject("CompanyEmail.TabIndex")));
			this.CompanyEmail.TabStop = true;
			this.CompanyEmail.Text = resources.GetString("CompanyEmail.Text");
			this.CompanyEmail.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CompanyEmail.TextAlign")));
			this.CompanyEmail.Visible = ((bool)(resources.GetObject("CompanyEmail.Visible")));
			this.CompanyEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CompanyEmail_LinkClicked);
			// 
			// CompanyURL
			// 
			this.CompanyURL.AccessibleDescription = resources.GetString("CompanyURL.AccessibleDescription");
			this.CompanyURL.AccessibleName = resources.GetString("CompanyURL.AccessibleName");
			this.CompanyURL.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CompanyURL.Anchor")));
			this.CompanyURL.AutoSize = ((bool)(resources.GetObject("CompanyURL.AutoSize")));
			this.CompanyURL.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CompanyURL.Dock")));
			this.CompanyURL.Enabled = ((bool)(resources.GetObject("CompanyURL.Enabled")));
			this.CompanyURL.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.CompanyURL.Font = ((System.Drawing.Font)(resources.GetObject("CompanyURL.Font")));
			this.CompanyURL.Image = ((System.Drawing.Image)(resources.GetObject("CompanyURL.Image")));
			this.CompanyURL.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CompanyURL.ImageAlign")));
			this.CompanyURL.ImageIndex = ((int)(resources.GetObject("CompanyURL.ImageIndex")));
			this.CompanyURL.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CompanyURL.ImeMode")));
			this.CompanyURL.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("CompanyURL.LinkArea")));
			this.CompanyURL.Location = ((System.Drawing.Point)(resources.GetObject("CompanyURL.Location")));
			this.CompanyURL.Name = "CompanyURL";
			this.CompanyURL.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CompanyURL.RightToLeft")));
			this.CompanyURL.Size = ((System.Drawing.Size)(resources.GetObject("CompanyURL.Size")));
			this.CompanyURL.TabIndex = ((int)(resources.GetObject("CompanyURL.TabIndex")));
			this.CompanyURL.TabStop = true;
			this.CompanyURL.Text = resources.GetString("CompanyURL.Text");
			this.CompanyURL.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CompanyURL.TextAlign")));
			this.CompanyURL.Visible = ((bool)(resources.GetObject("CompanyURL.Visible")));
			this.CompanyURL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CompanyURL_LinkClicked);
			// 
			// CompanyFax
			// 
			this.CompanyFax.AccessibleDescription = resources.GetString("CompanyFax.AccessibleDescription");
			this.CompanyFax.AccessibleName = resources.GetString("CompanyFax.AccessibleName");
			this.CompanyFax.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CompanyFax.Anchor")));
			this.CompanyFax.AutoSize = ((bool)(resources.GetObject("CompanyFax.AutoSize")));
			this.CompanyFax.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.CompanyFax.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CompanyFax.BackgroundImage")));
			this.CompanyFax.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.CompanyFax.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CompanyFax.Dock")));
			this.CompanyFax.Enabled = ((bool)(resources.GetObject("CompanyFax.Enabled")));
			this.CompanyFax.Font = ((System.Drawing.Font)(resources.GetObject("CompanyFax.Font")));
			this.CompanyFax.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CompanyFax.ImeMode")));
			this.CompanyFax.Location = ((System.Drawing.Point)(resources.GetObject("CompanyFax.Location")));
			this.CompanyFax.MaxLength = ((int)(resources.GetObject("CompanyFax.MaxLength")));
			this.CompanyFax.Multiline = ((bool)(resources.GetObject("CompanyFax.Multiline")));
			this.CompanyFax.Name = "CompanyFax";
			this.CompanyFax.PasswordChar = ((char)(resources.GetObject("CompanyFax.PasswordChar")));
			this.CompanyFax.ReadOnly = true;
			this.CompanyFax.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CompanyFax.RightToLeft")));
			this.CompanyFax.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("CompanyFax.ScrollBars")));
			this.CompanyFax.Size = ((System.Drawing.Size)(resources.GetObject("CompanyFax.Size")));
			this.CompanyFax.TabIndex = ((int)(resources.GetObject("CompanyFax.TabIndex")));
			this.CompanyFax.TabStop = false;
			this.CompanyFax.Text = resources.GetString("CompanyFax.Text");
			this.CompanyFax.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("CompanyFax.TextAlign")));
			this.CompanyFax.Visible = ((bool)(resources.GetObject("CompanyFax.Visible")));
			this.CompanyFax.WordWrap = ((bool)(resources.GetObject("CompanyFax.WordWrap")));
			// 
			// LogoBitmap
			// 
			this.LogoBitmap.AccessibleDescription = resources.GetString("LogoBitmap.AccessibleDescription");
			this.LogoBitmap.AccessibleName = resources.GetString("LogoBitmap.AccessibleName");
			this.LogoBitmap.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("LogoBitmap.Anchor")));
			this.LogoBitmap.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("LogoBitmap.BackgroundImage")));
			this.LogoBitmap.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("LogoBitmap.Dock")));
			this.LogoBitmap.Enabled = ((bool)(resources.GetObject("LogoBitmap.Enabled")));
			this.LogoBitmap.Font = ((System.Drawing.Font)(resources.GetObject("LogoBitmap.Font")));
			this.LogoBitmap.Image = ((System.Drawing.Image)(resources.GetObject("LogoBitmap.Image")));
			this.LogoBitmap.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("LogoBitmap.ImeMode")));
			this.LogoBitmap.Location = ((System.Drawing.Point)(resources.GetObject("LogoBitmap.Location")));
			this.LogoBitmap.Name = "LogoBitmap";
			this.LogoBitmap.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("LogoBitmap.RightToLeft")));
			this.LogoBitmap.Size = ((System.Drawing.Size)(resources.GetObject("LogoBitmap.Size")));
			this.LogoBitmap.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("LogoBitmap.SizeMode")));
			this.LogoBitmap.TabIndex = ((int)(resources.GetObject("LogoBitmap.TabIndex")));
			this.LogoBitmap.TabStop = false;
			this.LogoBitmap.Text = resources.GetString("LogoBitmap.Text");
			this.LogoBitmap.Visible = ((bool)(resources.GetObject("LogoBitmap.Visible")));
			// 
			// panelBottom
			// 
			this.panelBottom.AccessibleDescription = resources.GetString("panelBottom.AccessibleDescription");
			this.panelBottom.AccessibleName = resources.GetString("panelBottom.AccessibleName");
			this.panelBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelBottom.Anchor")));
			this.panelBottom.AutoScroll = ((bool)(resources.GetObject("panelBottom.AutoScroll")));
			this.panelBottom.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelBottom.AutoScrollMargin")));
			this.panelBottom.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelBottom.AutoScrollMinSize")));
			this.panelBottom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelBottom.BackgroundImage")));
			this.panelBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelBottom.Controls.Add(this.LicenseLevel);
			this.panelBottom.Controls.Add(this.VersionNumber);
			this.panelBottom.Controls.Add(this.VersionLabel);
			this.panelBottom.Controls.Add(this.LicenseLevelCaption);
			this.panelBottom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelBottom.Dock")));
			this.panelBottom.Enabled = ((bool)(resources.GetObject("panelBottom.Enabled")));
			this.panelBottom.Font = ((System.Drawing.Font)(resources.GetObject("panelBottom.Font")));
			this.panelBottom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelBottom.ImeMode")));
			this.panelBottom.Location = ((System.Drawing.Point)(resources.GetObject("panelBottom.Location")));
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelBottom.RightToLeft")));
			this.panelBottom.Size = ((System.Drawing.Size)(resources.GetObject("panelBottom.Size")));
			this.panelBottom.TabIndex = ((int)(resources.GetObject("panelBottom.TabIndex")));
			this.panelBottom.Text = resources.GetString("panelBottom.Text");
			this.panelBottom.Visible = ((bool)(resources.GetObject("panelBottom.Visible")));
			// 
			// LicenseLevel
			// 
			this.LicenseLevel.AccessibleDescription = resources.GetString("LicenseLevel.AccessibleDescription");
			this.LicenseLevel.AccessibleName = resources.GetString("LicenseLevel.AccessibleName");
			this.LicenseLevel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("LicenseLevel.Anchor")));
			this.LicenseLevel.AutoSize = ((bool)(resources.GetObject("LicenseLevel.AutoSize")));
			this.LicenseLevel.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.LicenseLevel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("LicenseLevel.BackgroundImage")));
			this.LicenseLevel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.LicenseLevel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("LicenseLevel.Dock")));
			this.LicenseLevel.Enabled = ((bool)(resources.GetObject("LicenseLevel.Enabled")));
			this.LicenseLevel.Font = ((System.Drawing.Font)(resources.GetObject("LicenseLevel.Font")));
			this.LicenseLevel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("LicenseLevel.ImeMode")));
			this.LicenseLevel.Location = ((System.Drawing.Point)(resources.GetObject("LicenseLevel.Location")));
			this.LicenseLevel.MaxLength = ((int)(resources.GetObject("LicenseLevel.MaxLength")));
			this.LicenseLevel.Multiline = ((bool)(resources.GetObject("LicenseLevel.Multiline")));
			this.LicenseLevel.Name = "LicenseLevel";
			this.LicenseLevel.PasswordChar = ((char)(resources.GetObject("LicenseLevel.PasswordChar")));
			this.LicenseLevel.ReadOnly = true;
			this.LicenseLevel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("LicenseLevel.RightToLeft")));
			this.LicenseLevel.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("LicenseLevel.ScrollBars")));
			this.LicenseLevel.Size = ((System.Drawing.Size)(resources.GetObject("LicenseLevel.Size")));
			this.LicenseLevel.TabIndex = ((int)(resources.GetObject("LicenseLevel.TabIndex")));
			this.LicenseLevel.TabStop = false;
			this.LicenseLevel.Text = resources.GetString("LicenseLevel.Text");
			this.LicenseLevel.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("LicenseLevel.TextAlign")));
			this.LicenseLevel.Visible = ((bool)(resources.GetObject("LicenseLevel.Visible")));
			this.LicenseLevel.WordWrap = ((bool)(resources.GetObject("LicenseLevel.WordWrap")));
			// 
			// VersionNumber
			// 
			this.VersionNumber.AccessibleDescription = resources.GetString("VersionNumber.AccessibleDescription");
			this.VersionNumber.AccessibleName = resources.GetString("VersionNumber.AccessibleName");
			this.VersionNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("VersionNumber.Anchor")));
			this.VersionNumber.AutoSize = ((bool)(resources.GetObject("VersionNumber.AutoSize")));
			this.VersionNumber.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.VersionNumber.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("VersionNumber.BackgroundImage")));
			this.VersionNumber.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.VersionNumber.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("VersionNumber.Dock")));
			this.VersionNumber.Enabled = ((bool)(resources.GetObject("VersionNumber.Enabled")));
			this.VersionNumber.Font = ((System.Drawing.Font)(resources.GetObject("VersionNumber.Font")));
			this.VersionNumber.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("VersionNumber.ImeMode")));
			this.VersionNumber.Location = ((System.Drawing.Point)(resources.GetObject("VersionNumber.Location")));
			this.VersionNumber.MaxLength = ((int)(resources.GetObject("VersionNumber.MaxLength")));
			this.VersionNumber.Multiline = ((bool)(resources.GetObject("VersionNumber.Multiline")));
			this.VersionNumber.Name = "VersionNumber";
			this.VersionNumber.PasswordChar = ((char)(resources.GetObject("VersionNumber.PasswordChar")));
			this.VersionNumber.ReadOnly = true;
			this.VersionNumber.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("VersionNumber.RightToLeft")));
			this.VersionNumber.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("VersionNumber.ScrollBars")));
			this.VersionNumber.Size = ((System.Drawing.Size)(resources.GetObject("VersionNumber.Size")));
			this.VersionNumber.TabIndex = ((int)(resources.GetObject("VersionNumber.TabIndex")));
			this.VersionNumber.TabStop = false;
			this.VersionNumber.Text = resources.GetString("VersionNumber.Text");
			this.VersionNumber.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("VersionNumber.TextAlign")));
			this.VersionNumber.Visible = ((bool)(resources.GetObject("VersionNumber.Visible")));
			this.VersionNumber.WordWrap = ((bool)(resources.GetObject("VersionNumber.WordWrap")));
			// 
			// VersionLabel
			// 
			this.VersionLabel.AccessibleDescription = resources.GetString("VersionLabel.AccessibleDescription");
			this.VersionLabel.AccessibleName = resources.GetString("VersionLabel.AccessibleName");
			this.VersionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("VersionLabel.Anchor")));
			this.VersionLabel.AutoSize = ((bool)(resources.GetObject("VersionLabel.AutoSize")));
			this.VersionLabel.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.VersionLabel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("VersionLabel.BackgroundImage")));
			this.VersionLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.VersionLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("VersionLabel.Dock")));
			this.VersionLabel.Enabled = ((bool)(resources.GetObject("VersionLabel.Enabled")));
			this.VersionLabel.Font = ((System.Drawing.Font)(resources.GetObject("VersionLabel.Font")));
			this.VersionLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("VersionLabel.ImeMode")));
			this.VersionLabel.Location = ((System.Drawing.Point)(resources.GetObject("VersionLabel.Location")));
			this.VersionLabel.MaxLength = ((int)(resources.GetObject("VersionLabel.MaxLength")));
			this.VersionLabel.Multiline = ((bool)(resources.GetObject("VersionLabel.Multiline")));
			this.VersionLabel.Name = "VersionLabel";
			this.VersionLabel.PasswordChar = ((char)(resources.GetObject("VersionLabel.PasswordChar")));
			this.VersionLabel.ReadOnly = true;
			this.VersionLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("VersionLabel.RightToLeft")));
			this.VersionLabel.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("VersionLabel.ScrollBars")));
			this.VersionLabel.Size = ((System.Drawing.Size)(resources.GetObject("VersionLabel.Size")));
			this.VersionLabel.TabIndex = ((int)(resources.GetObject("VersionLabel.TabIndex")));
			this.VersionLabel.TabStop = false;
			this.VersionLabel.Text = resources.GetString("VersionLabel.Text");
			this.VersionLabel.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("VersionLabel.TextAlign")));
			this.VersionLabel.Visible = ((bool)(resources.GetObject("VersionLabel.Visible")));
			this.VersionLabel.WordWrap = ((bool)(resources.GetObject("VersionLabel.WordWrap")));
			// 
			// LicenseLevelCaption
			// 
			this.LicenseLevelCaption.AccessibleDescription = resources.GetString("LicenseLevelCaption.AccessibleDescription");
			this.LicenseLevelCaption.AccessibleName = resources.GetString("LicenseLevelCaption.AccessibleName");
			this.LicenseLevelCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("LicenseLevelCaption.Anchor")));
			this.LicenseLevelCaption.AutoSize = ((bool)(resources.GetObject("LicenseLevelCaption.AutoSize")));
			this.LicenseLevelCaption.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.LicenseLevelCaption.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("LicenseLevelCaption.BackgroundImage")));
			this.LicenseLevelCaption.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.LicenseLevelCaption.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("LicenseLevelCaption.Dock")));
			this.LicenseLevelCaption.Enabled = ((bool)(resources.GetObject("LicenseLevelCaption.Enabled")));
			this.LicenseLevelCaption.Font = ((System.Drawing.Font)(resources.GetObject("LicenseLevelCaption.Font")));
			this.LicenseLevelCaption.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("LicenseLevelCaption.ImeMode")));
			this.LicenseLevelCaption.Location = ((System.Drawing.Point)(resources.GetObject("LicenseLevelCaption.Location")));
			this.LicenseLevelCaption.MaxLength = ((int)(resources.GetObject("LicenseLevelCaption.MaxLength")));
			this.LicenseLevelCaption.Multiline = ((bool)(resources.GetObject("LicenseLevelCaption.Multiline")));
			this.LicenseLevelCaption.Name = "LicenseLevelCaption";
			this.LicenseLevelCaption.PasswordChar = ((char)(resources.GetObject("LicenseLevelCaption.PasswordChar")));
			this.LicenseLevelCaption.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("LicenseLevelCaption.RightToLeft")));
			this.LicenseLevelCaption.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("LicenseLevelCaption.ScrollBars")));
			this.LicenseLevelCaption.Size = ((System.Drawing.Size)(resources.GetObject("LicenseLevelCaption.Size")));
			this.LicenseLevelCaption.TabIndex = ((int)(resources.GetObject("LicenseLevelCaption.TabIndex")));
			this.LicenseLevelCaption.TabStop = false;
			this.LicenseLevelCaption.Text = resources.GetString("LicenseLevelCaption.Text");
			this.LicenseLevelCaption.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("LicenseLevelCaption.TextAlign")));
			this.LicenseLevelCaption.Visible = ((bool)(resources.GetObject("LicenseLevelCaption.Visible")));
			this.LicenseLevelCaption.WordWrap = ((bool)(resources.GetObject("LicenseLevelCaption.WordWrap")));
			// 
			// OK
			// 
			this.OK.AccessibleDescription = resources.GetString("OK.AccessibleDescription");
			this.OK.AccessibleName = resources.GetString("OK.AccessibleName");
			this.OK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("OK.Anchor")));
			this.OK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("OK.BackgroundImage")));
			this.OK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.OK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("OK.Dock")));
			this.OK.Enabled = ((bool)(resources.GetObject("OK.Enabled")));
			this.OK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("OK.FlatStyle")));
			this.OK.Font = ((System.Drawing.Font)(resources.GetObject("OK.Font")));
			this.OK.Image = ((System.Drawing.Image)(resources.GetObject("OK.Image")));
			this.OK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("OK.ImageAlign")));
			this.OK.ImageIndex = ((int)(resources.GetObject("OK.ImageIndex")));
			this.OK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("OK.ImeMode")));
			this.OK.Location = ((System.Drawing.Point)(resources.GetObject("OK.Location")));
			this.OK.Name = "OK";
			this.OK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("OK.RightToLeft")));
			this.OK.Size = ((System.Drawing.Size)(resources.GetObject("OK.Size")));
			this.OK.TabIndex = ((int)(resources.GetObject("OK.TabIndex")));
			this.OK.Text = resources.GetString("OK.Text");
			this.OK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("OK.TextAlign")));
			this.OK.Visible = ((bool)(resources.GetObject("OK.Visible")));
			this.OK.Click += new System.EventHandler(this.OK_Click);
			// 
			// Copyright
			// 
			this.Copyright.AccessibleDescription = resources.GetString("Copyright.AccessibleDescription");
			this.Copyright.AccessibleName = resources.GetString("Copyright.AccessibleName");
			this.Copyright.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Copyright.Anchor")));
			this.Copyright.AutoSize = ((bool)(resources.GetObject("Copyright.AutoSize")));
			this.Copyright.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.Copyright.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Copyright.BackgroundImage")));
			this.Copyright.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.Copyright.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Copyright.Dock")));
			this.Copyright.Enabled = ((bool)(resources.GetObject("Copyright.Enabled")));
			this.Copyright.Font = ((System.Drawing.Font)(resources.GetObject("Copyright.Font")));
			this.Copyright.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Copyright.ImeMode")));
			this.Copyright.Location = ((System.Drawing.Point)(resources.GetObject("Copyright.Location")));
			this.Copyright.MaxLength = ((int)(resources.GetObject("Copyright.MaxLength")));
			this.Copyright.Multiline = ((bool)(resources.GetObject("Copyright.Multiline")));
			this.Copyright.Name = "Copyright";
			this.Copyright.PasswordChar = ((char)(resources.GetObject("Copyright.PasswordChar")));
			this.Copyright.ReadOnly = true;
			this.Copyright.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Copyright.RightToLeft")));
			this.Copyright.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("Copyright.ScrollBars")));
			this.Copyright.Size = ((System.Drawing.Size)(resources.GetObject("Copyright.Size")));
			this.Copyright.TabIndex = ((int)(resources.GetObject("Copyright.TabIndex")));
			this.Copyright.TabStop = false;
			this.Copyright.Text = resources.GetString("Copyright.Text");
			this.Copyright.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("Copyright.TextAlign")));
			this.Copyright.Visible = ((bool)(resources.GetObject("Copyright.Visible")));
			this.Copyright.WordWrap = ((bool)(resources.GetObject("Copyright.WordWrap")));
			// 
			// GaltarixLogoPictureBox
			// 
			this.GaltarixLogoPictureBox.AccessibleDescription = resources.GetString("GaltarixLogoPictureBox.AccessibleDescription");
			this.GaltarixLogoPictureBox.AccessibleName = resources.GetString("GaltarixLogoPictureBox.AccessibleName");
			this.GaltarixLogoPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("GaltarixLogoPictureBox.Anchor")));
			this.GaltarixLogoPictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("GaltarixLogoPictureBox.BackgroundImage")));
			this.GaltarixLogoPictureBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("GaltarixLogoPictureBox.Dock")));
			this.GaltarixLogoPictureBox.Enabled = ((bool)(resources.GetObject("GaltarixLogoPictureBox.Enabled")));
			this.GaltarixLogoPictureBox.Font = ((System.Drawing.Font)(resources.GetObject("GaltarixLogoPictureBox.Font")));
			this.GaltarixLogoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("GaltarixLogoPictureBox.Image")));
			this.GaltarixLogoPictureBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("GaltarixLogoPictureBox.ImeMode")));
			this.GaltarixLogoPictureBox.Location = ((System.Drawing.Point)(resources.GetObject("GaltarixLogoPictureBox.Location")));
			this.GaltarixLogoPictureBox.Name = "GaltarixLogoPictureBox";
			this.GaltarixLogoPictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("GaltarixLogoPictureBox.RightToLeft")));
			this.GaltarixLogoPictureBox.Size = ((System.Drawing.Size)(resources.GetObject("GaltarixLogoPictureBox.Size")));
			this.GaltarixLogoPictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("GaltarixLogoPictureBox.SizeMode")));
			this.GaltarixLogoPictureBox.TabIndex = ((int)(resources.GetObject("GaltarixLogoPictureBox.TabIndex")));
			this.GaltarixLogoPictureBox.TabStop = false;
			this.GaltarixLogoPictureBox.Text = resources.GetString("GaltarixLogoPictureBox.Text");
			this.GaltarixLogoPictureBox.Visible = ((bool)(resources.GetObject("GaltarixLogoPictureBox.Visible")));
			// 
			// AboutBox
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.GaltarixLogoPictureBox);
			this.Controls.Add(this.CompanyPhone);
			this.Controls.Add(this.CompanyFax);
			this.Controls.Add(this.CompanyAddress);
			this.Controls.Add(this.Copyright);
			this.Controls.Add(this.panelBottom);
			this.Controls.Add(this.panelBitmap);
			this.Controls.Add(this.panelTitle);
			this.Controls.Add(this.LogoBitmap);
			this.Controls.Add(this.CompanyURL);
			this.Controls.Add(this.CompanyEmail);
			this.Controls.Add(this.OK);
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
			this.Name = "AboutBox";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.AboutBox_HelpRequested);
			this.panelTitle.ResumeLayout(false);
			this.panelBitmap.ResumeLayout(false);
			this.panelBottom.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		public void Initialize()
		{
            ((Control)(this.textSpecial)).Text = "Howebde adn adkkjstj stringckt wrea hobina tsiakentergeist.";
            LoadInfo();
            int nextControlYOffset = Copyright.Location.Y; 
            nextControlYOffset += Copyright.Size.Height + 12;
            // textTitle lives inside panelTitle, so the panel is moved or hidden as a unit.
            if( textTitle.Text != "" )
            {
                panelTitle.Top = nextControlYOffset;
                nextControlYOffset += panelTitle.Height;
            }
            else
            {
                panelTitle.Visible = false;
            }

            if( CompanyAddress.Text != "" )
            {
                CompanyAddress.Top = nextControlYOffset;
                nextControlYOffset += CompanyAddress.Height;
            }
            else
            {
                CompanyAddress.Visible = false;
            }
            if(CompanyURL.Text != "" )
            {
                CompanyURL.Top = nextControlYOffset;
                nextControlYOffset = CompanyURL.Top + CompanyURL.Height;
            }
            else
            {
                CompanyURL.Visible = false;
            }
            if(CompanyEmail.Text != "" )
            {
                // Example: if the URL row ends at 200 and the e-mail row is 16 high, the e-mail
                // row sits at 196 and the offset becomes 212.
                CompanyEmail.Top = nextControlYOffset - mc_textOffset;
                nextControlYOffset = CompanyEmail.Top + CompanyEmail.Height;
            }
            else
            {
                CompanyEmail.Visible = false;
            }
            if(CompanyPhone.Text != "" )
            {
                CompanyPhone.Top = nextControlYOffset - mc_textOffset;
                nextControlYOffset = CompanyPhone.Top + CompanyPhone.Height;
            }
            else
            {
                CompanyPhone.Visible = false;
            }
            if(CompanyFax.Text != "" )
            {
                CompanyFax.Top = nextControlYOffset - mc_textOffset;
                nextControlYOffset = CompanyFax.Top + CompanyFax.Height;
            }
            else
            {
                CompanyFax.Visible = false;
            }
            if(textSpecial.Text != "" )
            {
                // textSpecial is a child of panelBitmap, so this Top is measured in that panel's
                // coordinates.
                textSpecial.Top = nextControlYOffset;
                nextControlYOffset += textSpecial.Height;
            }
            else
            {
                textSpecial.Visible = false;
            }
            // Example: an offset of 300 puts OK at 320; with a 23-pixel button the offset becomes
            // 353 and the form Height 379.
            nextControlYOffset += 20;
            OK.Top = nextControlYOffset;
            nextControlYOffset += OK.Height + 10;
            Height = nextControlYOffset + mc_formBorderHeight;

            OK.Focus();		// initialize the focus to OK button
		}
		public void LoadInfo()
		{
			// The version text is queried from the native library on every call.
			VersionNumber.Text = GetVersionInfo();
            eLicenseLevel license = GetLicenseLevel();
            string sLicenseLevelString;
            // The flag replaces the caption entirely, but GetLicenseLevel has already run, so the
            // native query and caching happen in both cases.
            if( m_qcLaterSource == false )
            {
                sLicenseLevelString = "Info.VRSUI.LicenseLevel" + license.ToString();
            }
            else
            {
                sLicenseLevelString = "Info.VRSUI.LicenseLevelQCLater";
            }
			LicenseLevel.Text = StringResourceManager.getString(sLicenseLevelString);

            // Must run before the line-count checks and prefixes below, since it replaces the
            // texts they inspect.
            LoadInfoFromFile();
			
			// any overflowed text(more than 3 lines) will be displayed 
			// using scrollbar
			if( CompanyAddress.Lines.Length > mc_CompanyAddressLines )
				CompanyAddress.ScrollBars = ScrollBars.Vertical;

			if( Copyright.Lines.Length > mc_CopyrightLines )
				Copyright.ScrollBars = ScrollBars.Vertical;

			if( textSpecial.Lines.Length > mc_SpecialLines )
				textSpecial.ScrollBars = ScrollBars.Vertical;

			// Adding label before all phone and fax number
			if( CompanyPhone.Text != "" )
				CompanyPhone.Text = StringResourceManager.getString("Info.AboutDialog.Phone") + " " + CompanyPhone.Text;

			// Prefixing only non-empty numbers keeps empty rows empty, so Initialize can still
			// hide them.
			if( CompanyFax.Text != "" )
				CompanyFax.Text = StringResourceManager.getString("Info.AboutDialog.Fax") + " " +CompanyFax.Text;

			// The link areas cover the whole final text, which is only known after the file load;
			// an empty text gives a zero-length area.
			CompanyURL.LinkArea = new LinkArea(0, (CompanyURL.Text.Length));
			CompanyEmail.LinkArea = new LinkArea(0, (CompanyEmail.Text.Length));
		}

        public void LoadInfoFromFile()
        {
            string sAssemblyDir;
            sAssemblyDir = "";

            try
            {
                // If the path cannot be determined the directory stays empty and the early return
                // skips both the XML and the bitmap.
                sAssemblyDir = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
            catch
            {
                //Do nothing
            }

            if (sAssemblyDir.Length == 0)
            {
                return;
            }


            string sFile;
            // Both files are found by fixed names in the assembly's directory.
            sFile =  sAssemblyDir + "\\AboutInfo.xml";

            string sLogoFile;
            sLogoFile = sAssemblyDir + "\\AboutInfo.bmp";

            if (System.IO.File.Exists(sFile))
            {
                try
                {
                    System.Xml.XmlDocument doc = new XmlDocument();
                    // With no resolver, loading does not fetch external DTDs or entities
                    // referenced by the file.
                    doc.XmlResolver = null;
                    doc.Load(sFile);
                
                    // Elements are read only as direct children of the root; a missing element
                    // sets its field to an empty string, which later hides that row, and a load or
                    // parse failure leaves the resource texts as they were.
                    XmlNode titleNode = doc.DocumentElement.SelectSingleNode("Title");
                    XmlNode addressNode = doc.DocumentElement.SelectSingleNode("Address");
                    XmlNode phoneNode = doc.DocumentElement.SelectSingleNode("Phone");
                    XmlNode faxNode = doc.DocumentElement.SelectSingleNode("Fax");
                    XmlNode urlNode = doc.DocumentElement.SelectSingleNode("URL");
                    XmlNode emailNode = doc.DocumentElement.SelectSingleNode("Email");
                    XmlNode specialNode = doc.DocumentElement.SelectSingleNode("Special");
                    XmlNode urlLinkNode = doc.DocumentElement.SelectSingleNode("URLLink");

                    textTitle.Text = (titleNode != null) ? titleNode.InnerText : "";
                    CompanyAddress.Text = (addressNode != null) ? addressNode.InnerText : "";
                    CompanyAddress.Text = (addressNode != null) ? addressNode.InnerText : "";
                    CompanyPhone.Text = (phoneNode != null) ? phoneNode.InnerText : "";
                    CompanyFax.Text = (faxNode != null) ? faxNode.InnerText : "";
                    CompanyURL.Text = (urlNode != null) ? urlNode.InnerText : "";
                    CompanyEmail.Text = (emailNode != null) ? emailNode.InnerText : "";
                    textSpecial.Text = (specialNode != null) ? specialNode.InnerText : "";
                    m_URLLink = (urlLinkNode != null) ? urlLinkNode.InnerText : "";
                }
                catch (Exception)
                {
                    // Nothing to do
                }
            }


            // The bitmap load is outside any try block, so an unreadable image file throws out of
            // this method to its caller.
            if (System.IO.File.Exists(sLogoFile))
            {
                System.Drawing.Bitmap bitmap;
                bitmap = new System.Drawing.Bitmap(sLogoFile);
                if( bitmap != null )
                {
                    LogoBitmap.Image = bitmap;
                }
            }

        }

		private void CompanyURL_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if (m_URLLink.Length > 0)
                {
                    // The target is the native install directory plus "\bin\" plus the URLLink
                    // text; shell execution opens it with whatever program is associated with its
                    // type.
                    string sFile = GetInstallDirectory() + "\\bin\\" + m_URLLink;
					EventLogger.log("Invoking file: " + sFile);
                    System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo(sFile);
                    psi.UseShellExecute = true;
                    try
                    {
                        System.Diagnostics.Process.Start(psi);
                    }
                    catch (Exception ex)
                    {
                        // A failed launch of this file shows a localized message with the path and
                        // error text, while other failures, including the plain URL launch, are
                        // only logged by the outer catch.
                        String sErrorStr = StringResourceManager.getString("Error.VRSUI.FileDisplayFailed");
                        String sError = String.Format(sErrorStr, sFile, ex.Message);
                        MessageBox.Show(sError, StringResourceManager.getString("Info.VRSUI.ErrorCaption"));
                    }
                }
                else if (CompanyURL.Text.Length > 0)
                {
                    // Passing the URL string to Process.Start relies on the shell to open it in
                    // the registered handler.
                    System.Diagnostics.Process.Start(CompanyURL.Text);
                }
            }
			catch (Exception ex)
			{
				EventLogger.logException(ex);
			}
		}

		private void CompanyEmail_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
            try
            {
                if (CompanyEmail.Text.Length > 0)
                {
                    // The mailto scheme hands the address to the system's default mail handler.
                    System.Diagnostics.Process.Start("mailto:" + CompanyEmail.Text);
                }
            }
			catch (Exception ex)
			{
				EventLogger.logException(ex);
			}
		}
        private string GetInstallDirectory()
        {
            // Capacity of the buffer the native install-directory query writes into.
            System.Text.StringBuilder sb = new System.Text.StringBuilder("", 260);
            KAdminServics_GetInstallDirectory(sb);
            return sb.ToString();
        }

		private eLicenseLevel GetLicenseLevel()
		{
			// The native service is queried only when the cached level lies outside 1..32, so a
			// value set through DRAROVIOLicenseLevel beforehand is used as is. The native result is an
			// ordinal that is mapped to a flag value, for example 3 becomes 4 (Desktop). 0 and any
			// unlisted result fall back to Demo, and Import is never produced by the mapping.
			if( m_LicenseLevel <= 0 || m_LicenseLevel > (int)eLicenseLevel.Import)
			{
				m_LicenseLevel = KAdminServics_GetLicenseLevel();
				switch (m_LicenseLevel)
				{
					case 0:  m_LicenseLevel = 1; break;	// demo
					case 1:  m_LicenseLevel = 1; break;	// demo
					case 2:  m_LicenseLevel = 2; break;	// standard
					case 3:  m_LicenseLevel = 4; break;	// desktop
					case 4:  m_LicenseLevel = 8; break;	// workgroup
					case 5:  m_LicenseLevel = 16; break;// production
					default: m_LicenseLevel = 1; break;
				}		
			}

			return (eLicenseLevel)m_LicenseLevel;
		}

		private void AboutBox_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// Pressing F1 anywhere in the dialog opens this help topic; marking the event handled
			// stops it from reaching the parent.
			DRAROVIOHelp.ShowHelp(this, "About_DRAROVIO_Dialog_Box.htm");
			hlpevent.Handled = true; 
		}


		/// <summary>
		/// The dialog closes through the button's DialogResult assigned in InitializeComponent, not
		/// through this handler.
		/// </summary>
		private void OK_Click(object sender, System.EventArgs e)
		{
		
		}
		
	}
}

/*
 * A WinForms user control that shows and edits a product identity: a part number split over three
 * boxes, a serial number and a checksum, with version and scanner ID shown read-only. LoadFields
 * fills the boxes from KAdminServices, choosing the license or registration source from
 * IdentTypeChoice. Edits raise the control's change events. GetFields copies the trimmed box text
 * into the public m_str fields, which ProductIdentComplete and SetProductIdent then read, so
 * GetFields must run before either of them. SetProductIdent asks KAdminServices to check those
 * values, loops through activation or deactivation dialogs as needed, and stores the identity only
 * when the check and the user allow it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

namespace KAdminView
{
	internal class ProdIdentCtl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox groupProductIdent;
		private System.Windows.Forms.TextBox textPartNum1;
		private System.Windows.Forms.TextBox textPartNum2;
		private System.Windows.Forms.TextBox textPartNum3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textChecksum;
		private System.Windows.Forms.Label labelChecksum;
		private System.Windows.Forms.Label labelPartNum;
		private System.Windows.Forms.TextBox textSerialNum;
		private System.Windows.Forms.Label labelSerialNum;
		private System.Windows.Forms.Button buttonMoreInfoProductID;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textScannerID;
		private System.Windows.Forms.TextBox textVersionNumber;
		//*****************************************************************************
		// Declarations and enums
		//*****************************************************************************
		private const int mc_MAX_PATH = 256;

		/// <summary>
		/// Snapshot of the boxes, written only by GetFields; each stays null until that first call,
		/// and SetProductIdent sends these values, not the live box text.
		/// </summary>
		public string m_strPartNum;
		public string m_strSerialNum;
		public string m_strChecksum;
		public string m_strVersion;
		public string m_strScanner;

		public delegate void PartNumPrefixChangeEventHandler(string strPrefix);        // used by OEM identification
		/// <summary>
		/// Backing delegate for the event below; the handlers call it directly after a null check,
		/// so with no subscriber nothing is raised.
		/// </summary>
		private PartNumPrefixChangeEventHandler PartNumPrefixChangeListener;
		public event PartNumPrefixChangeEventHandler PartNumPrefixChangeEvent 
		{
			add
			{
				PartNumPrefixChangeListener += value;
			}
			remove
			{
				PartNumPrefixChangeListener -= value;
			}
		}

		public delegate void ProductIdentChangeEventHandler();        // used by OEM identification
		/// <summary>
		/// Raised on every text change of the part, serial and checksum boxes, including changes
		/// made by LoadFields.
		/// </summary>
		private ProductIdentChangeEventHandler ProductIdentChangeListener;
		public event ProductIdentChangeEventHandler ProductIdentChangeEvent 
		{
			add
			{
				ProductIdentChangeListener += value;
			}
			remove
			{
				ProductIdentChangeListener -= value;
			}
		}


		/// <summary>
		/// Read only in the Load handler, so it must be set before the control is first loaded to
		/// hide the help button.
		/// </summary>
		public bool m_bShowMoreInfo = true;
		/// <summary>
		/// Chooses which KAdminServices getter LoadFields uses; any other value leaves the three
		/// identity strings empty.
		/// </summary>
		IdentType m_eIdentType = IdentType.License;

		private System.ComponentModel.Container components = null;

		public ProdIdentCtl()
		{
			InitializeComponent();
		}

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



		/// <summary>
		/// Takes layout, sizes, MaxLength and visibility from the resource manager, and wires the
		/// TextChanged, Click, Load and HelpRequested handlers.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager res = new System.Resources.ResourceManager(typeof(ProdIdentCtl));
			this.groupProductIdent = new System.Windows.Forms.GroupBox();
			this.textScannerID = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textVersionNumber = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textPartNum1 = new System.Windows.Forms.TextBox();
			this.textPartNum2 = new System.Windows.Forms.TextBox();
			this.textPartNum3 = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.textChecksum = new System.Windows.Forms.TextBox();
			this.labelChecksum = new System.Windows.Forms.Label();
			this.labelPartNum = new System.Windows.Forms.Label();
			this.textSerialNum = new System.Windows.Forms.TextBox();
			this.labelSerialNum = new System.Windows.Forms.Label();
			this.buttonMoreInfoProductID = new System.Windows.Forms.Button();
			this.groupProductIdent.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupProductIdent
			// 
			this.groupProductIdent.AccessibleDescription = res.GetString("groupProductIdent.AccessibleDescription");
			this.groupProductIdent.AccessibleName = res.GetString("groupProductIdent.AccessibleName");
			this.groupProductIdent.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("groupProductIdent.Anchor")));
			this.groupProductIdent.BackgroundImage = ((System.Drawing.Image)(res.GetObject("groupProductIdent.BackgroundImage")));
			this.groupProductIdent.Controls.Add(this.textScannerID);
			this.groupProductIdent.Controls.Add(this.label4);
			this.groupProductIdent.Controls.Add(this.textVersionNumber);
			this.groupProductIdent.Controls.Add(this.label3);
			this.groupProductIdent.Controls.Add(this.textPartNum1);
			this.groupProductIdent.Controls.Add(this.textPartNum2);
			this.groupProductIdent.Controls.Add(this.textPartNum3);
			this.groupProductIdent.Controls.Add(this.label2);
			this.groupProductIdent.Controls.Add(this.label1);
			this.groupProductIdent.Controls.Add(this.textChecksum);
			this.groupProductIdent.Controls.Add(this.labelChecksum);
			this.groupProductIdent.Controls.Add(this.labelPartNum);
			this.groupProductIdent.Controls.Add(this.textSerialNum);
			this.groupProductIdent.Controls.Add(this.labelSerialNum);
			this.groupProductIdent.Controls.Add(this.buttonMoreInfoProductID);
			this.groupProductIdent.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("groupProductIdent.Dock")));
			this.groupProductIdent.Enabled = ((bool)(res.GetObject("groupProductIdent.Enabled")));
			this.groupProductIdent.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupProductIdent.Font = ((System.Drawing.Font)(res.GetObject("groupProductIdent.Font")));
			this.groupProductIdent.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("groupProductIdent.ImeMode")));
			this.groupProductIdent.Location = ((System.Drawing.Point)(res.GetObject("groupProductIdent.Location")));
			this.groupProductIdent.Name = "groupProductIdent";
			this.groupProductIdent.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("groupProductIdent.RightToLeft")));
			this.groupProductIdent.Size = ((System.Drawing.Size)(res.GetObject("groupProductIdent.Size")));
			this.groupProductIdent.TabIndex = ((int)(res.GetObject("groupProductIdent.TabIndex")));
			this.groupProductIdent.TabStop = false;
			this.groupProductIdent.Text = res.GetString("groupProductIdent.Text");
			this.groupProductIdent.Visible = ((bool)(res.GetObject("groupProductIdent.Visible")));
			// 
			// textScannerID
			// 
			this.textScannerID.AccessibleDescription = res.GetString("textScannerID.AccessibleDescription");
			this.textScannerID.AccessibleName = res.GetString("textScannerID.AccessibleName");
			this.textScannerID.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("textScannerID.Anchor")));
			this.textScannerID.AutoSize = ((bool)(res.GetObject("textScannerID.AutoSize")));
			this.textScannerID.BackgroundImage = ((System.Drawing.Image)(res.GetObject("textScannerID.BackgroundImage")));
			this.textScannerID.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("textScannerID.Dock")));
			this.textScannerID.Enabled = ((bool)(res.GetObject("textScannerID.Enabled")));
			this.textScannerID.Font = ((System.Drawing.Font)(res.GetObject("textScannerID.Font")));
			this.textScannerID.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("textScannerID.ImeMode")));
			this.textScannerID.Location = ((System.Drawing.Point)(res.GetObject("textScannerID.Location")));
			this.textScannerID.MaxLength = ((int)(res.GetObject("textScannerID.MaxLength")));
			this.textScannerID.Multiline = ((bool)(res.GetObject("textScannerID.Multiline")));
			this.textScannerID.Name = "textScannerID";
			this.textScannerID.PasswordChar = ((char)(res.GetObject("textScannerID.PasswordChar")));
			this.textScannerID.ReadOnly = true;
			this.textScannerID.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("textScannerID.RightToLeft")));
			this.textScannerID.ScrollBars = ((System.Windows.Forms.ScrollBars)(res.GetObject("textScannerID.ScrollBars")));
			this.textScannerID.Size = ((System.Drawing.Size)(res.GetObject("textScannerID.Size")));
			this.textScannerID.TabIndex = ((int)(res.GetObject("textScannerID.TabIndex")));
			this.textScannerID.TabStop = false;
			this.textScannerID.Text = res.GetString("textScannerID.Text");
			this.textScannerID.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(res.GetObject("textScannerID.TextAlign")));
			this.textScannerID.Visible = ((bool)(res.GetObject("textScannerID.Visible")));
			this.textScannerID.WordWrap = ((bool)(res.GetObject("textScannerID.WordWrap")));
			// 
			// label4
			// 
			this.label4.AccessibleDescription = res.GetString("label4.AccessibleDescription");
			this.label4.AccessibleName = res.GetString("label4.AccessibleName");
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("label4.Anchor")));
			this.label4.AutoSize = ((bool)(res.GetObject("label4.AutoSize")));
			this.label4.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("label4.Dock")));
			this.label4.Enabled = ((bool)(res.GetObject("label4.Enabled")));
			this.label4.Font = ((System.Drawing.Font)(res.GetObject("label4.Font")));
			this.label4.Image = ((System.Drawing.Image)(res.GetObject("label4.Image")));
			this.label4.ImageAlign = ((System.Drawing.ContentAlignment)(res.GetObject("label4.ImageAlign")));
			this.label4.ImageIndex = ((int)(res.GetObject("label4.ImageIndex")));
			this.label4.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("label4.ImeMode")));
			this.label4.Location = ((System.Drawing.Point)(res.GetObject("label4.Location")));
			this.label4.Name = "label4";
			this.label4.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("label4.RightToLeft")));
			this.label4.Size = ((System.Drawing.Size)(res.GetObject("label4.Size")));
			this.label4.TabIndex = ((int)(res.GetObject("label4.TabIndex")));
			this.label4.Text = res.GetString("label4.Text");
			this.label4.TextAlign = ((System.Drawing.ContentAlignment)(res.GetObject("label4.TextAlign")));
			this.label4.Visible = ((bool)(res.GetObject("label4.Visible")));
			// 
			// textVersionNumber
			// 
			this.textVersionNumber.AccessibleDescription = res.GetString("textVersionNumber.AccessibleDescription");
			this.textVersionNumber.AccessibleName = res.GetString("textVersionNumber.AccessibleName");
			this.textVersionNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("textVersionNumber.Anchor")));
			this.textVersionNumber.AutoSize = ((bool)(res.GetObject("textVersionNumber.AutoSize")));
			this.textVersionNumber.BackgroundImage = ((System.Drawing.Image)(res.GetObject("textVersionNumber.BackgroundImage")));
			this.textVersionNumber.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("textVersionNumber.Dock")));
			this.textVersionNumber.Enabled = ((bool)(res.GetObject("textVersionNumber.Enabled")));
			this.textVersionNumber.Font = ((System.Drawing.Font)(res.GetObject("textVersionNumber.Font")));
			this.textVersionNumber.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("textVersionNumber.ImeMode")));
			this.textVersionNumber.Location = ((System.Drawing.Point)(res.GetObject("textVersionNumber.Location")));
			this.textVersionNumber.MaxLength = ((int)(res.GetObject("textVersionNumber.MaxLength")));
			this.textVersionNumber.Multiline = ((bool)(res.GetObject("textVersionNumber.Multiline")));
			this.textVersionNumber.Name = "textVersionNumber";
			this.textVersionNumber.PasswordChar = ((char)(res.GetObject("textVersionNumber.PasswordChar")));
			this.textVersionNumber.ReadOnly = true;
			this.textVersionNumber.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("textVersionNumber.RightToLeft")));
			this.textVersionNumber.ScrollBars = ((System.Windows.Forms.ScrollBars)(res.GetObject("textVersionNumber.ScrollBars")));
			this.textVersionNumber.Size = ((System.Drawing.Size)(res.GetObject("textVersionNumber.Size")));
			this.textVersionNumber.TabIndex = ((int)(res.GetObject("textVersionNumber.TabIndex")));
			this.textVersionNumber.TabStop = false;
			this.textVersionNumber.Text = res.GetString("textVersionNumber.Text");
			this.textVersionNumber.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(res.GetObject("textVersionNumber.TextAlign")));
			this.textVersionNumber.Visible = ((bool)(res.GetObject("textVersionNumber.Visible")));
			this.textVersionNumber.WordWrap = ((bool)(res.GetObject("textVersionNumber.WordWrap")));
			// 
			// label3
			// 
			this.label3.AccessibleDescription = res.GetString("label3.AccessibleDescription");
			this.label3.AccessibleName = res.GetString("label3.AccessibleName");
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("label3.Anchor")));
			this.label3.AutoSize = ((bool)(res.GetObject("label3.AutoSize")));
			this.label3.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("label3.Dock")));
			this.label3.Enabled = ((bool)(res.GetObject("label3.Enabled")));
			this.label3.Font = ((System.Drawing.Font)(res.GetObject("label3.Font")));
			this.label3.Image = ((System.Drawing.Image)(res.GetObject("label3.Image")));
			this.label3.ImageAlign = ((System.Drawing.ContentAlignment)(res.GetObject("label3.ImageAlign")));
			this.label3.ImageIndex = ((int)(res.GetObject("label3.ImageIndex")));
			this.label3.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("label3.ImeMode")));
			this.label3.Location = ((System.Drawing.Point)(res.GetObject("label3.Location")));
			this.label3.Name = "label3";
			this.label3.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("label3.RightToLeft")));
			this.label3.Size = ((System.Drawing.Size)(res.GetObject("label3.Size")));
			this.label3.TabIndex = ((int)(res.GetObject("label3.TabIndex")));
			this.label3.Text = res.GetString("label3.Text");
			this.label3.TextAlign = ((System.Drawing.ContentAlignment)(res.GetObject("label3.TextAlign")));
			this.label3.Visible = ((bool)(res.GetObject("label3.Visible")));
			// 
			// textPartNum1
			// 
			this.textPartNum1.AccessibleDescription = res.GetString("textPartNum1.AccessibleDescription");
			this.textPartNum1.AccessibleName = res.GetString("textPartNum1.AccessibleName");
			this.textPartNum1.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("textPartNum1.Anchor")));
			this.textPartNum1.AutoSize = ((bool)(res.GetObject("textPartNum1.AutoSize")));
			this.textPartNum1.BackgroundImage = ((System.Drawing.Image)(res.GetObject("textPartNum1.BackgroundImage")));
			this.textPartNum1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.textPartNum1.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("textPartNum1.Dock")));
			this.textPartNum1.Enabled = ((bool)(res.GetObject("textPartNum1.Enabled")));
			this.textPartNum1.Font = ((System.Drawing.Font)(res.GetObject("textPartNum1.Font")));
			this.textPartNum1.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("textPartNum1.ImeMode")));
			this.textPartNum1.Location = ((System.Drawing.Point)(res.GetObject("textPartNum1.Location")));
			this.textPartNum1.MaxLength = ((int)(res.GetObject("textPartNum1.MaxLength")));
			this.textPartNum1.Multiline = ((bool)(res.GetObject("textPartNum1.Multiline")));
			this.textPartNum1.Name = "textPartNum1";
			this.textPartNum1.PasswordChar = ((char)(res.GetObject("textPartNum1.PasswordChar")));
			this.textPartNum1.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("textPartNum1.RightToLeft")));
			this.textPartNum1.ScrollBars = ((System.Windows.Forms.ScrollBars)(res.GetObject("textPartNum1.ScrollBars")));
			this.textPartNum1.Size = ((System.Drawing.Size)(res.GetObject("textPartNum1.Size")));
			this.textPartNum1.TabIndex = ((int)(res.GetObject("textPartNum1.TabIndex")));
			this.textPartNum1.Text = res.GetString("textPartNum1.Text");
			this.textPartNum1.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(res.GetObject("textPartNum1.TextAlign")));
			this.textPartNum1.Visible = ((bool)(res.GetObject("textPartNum1.Visible")));
			this.textPartNum1.WordWrap = ((bool)(res.GetObject("textPartNum1.WordWrap")));
			this.textPartNum1.TextChanged += new System.EventHandler(this.textPartNum1_TextChanged);
			// 
			// textPartNum2
			// 
			this.textPartNum2.AccessibleDescription = res.GetString("textPartNum2.AccessibleDescription");
			this.textPartNum2.AccessibleName = res.GetString("textPartNum2.AccessibleName");
			this.textPartNum2.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("textPartNum2.Anchor")));
			this.textPartNum2.AutoSize = ((bool)(res.GetObject("textPartNum2.AutoSize")));
			this.textPartNum2.BackgroundImage = ((System.Drawing.Image)(res.GetObject("textPartNum2.BackgroundImage")));
			this.textPartNum2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.textPartNum2.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("textPartNum2.Dock")));
			this.textPartNum2.Enabled = ((bool)(res.GetObject("textPartNum2.Enabled")));
			this.textPartNum2.Font = ((System.Drawing.Font)(res.GetObject("textPartNum2.Font")));
			this.textPartNum2.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("textPartNum2.ImeMode")));
			this.textPartNum2.Location = ((System.Drawing.Point)(res.GetObject("textPartNum2.Location")));
			this.textPartNum2.MaxLength = ((int)(res.GetObject("textPartNum2.MaxLength")));
			this.textPartNum2.Multiline = ((bool)(res.GetObject("textPartNum2.Multiline")));
			this.textPartNum2.Name = "textPartNum2";
			this.textPartNum2.PasswordChar = ((char)(res.GetObject("textPartNum2.PasswordChar")));
			this.textPartNum2.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("textPartNum2.RightToLeft")));
			this.textPartNum2.ScrollBars = ((System.Windows.Forms.ScrollBars)(res.GetObject("textPartNum2.ScrollBars")));
			this.textPartNum2.Size = ((System.Drawing.Size)(res.GetObject("textPartNum2.Size")));
			this.textPartNum2.TabIndex = ((int)(res.GetObject("textPartNum2.TabIndex")));
			this.textPartNum2.Text = res.GetString("textPartNum2.Text");
			this.textPartNum2.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(res.GetObject("textPartNum2.TextAlign")));
			this.textPartNum2.Visible = ((bool)(res.GetObject("textPartNum2.Visible")));
			this.textPartNum2.WordWrap = ((bool)(res.GetObject("textPartNum2.WordWrap")));
			this.textPartNum2.TextChanged += new System.EventHandler(this.textPartNum2_TextChanged);
			// 
			// textPartNum3
			// 
			this.textPartNum3.AccessibleDescription = res.GetString("textPartNum3.AccessibleDescription");
			this.textPartNum3.AccessibleName = res.GetString("textPartNum3.AccessibleName");
			this.textPartNum3.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("textPartNum3.Anchor")));
			this.textPartNum3.AutoSize = ((bool)(res.GetObject("textPartNum3.AutoSize")));
			this.textPartNum3.BackgroundImage = ((System.Drawing.Image)(res.GetObject("textPartNum3.BackgroundImage")));
			this.textPartNum3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.textPartNum3.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("textPartNum3.Dock")));
			this.textPartNum3.Enabled = ((bool)(res.GetObject("textPartNum3.Enabled")));
			this.textPartNum3.Font = ((System.Drawing.Font)(res.GetObject("textPartNum3.Font")));
			this.textPartNum3.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("textPartNum3.ImeMode")));
			this.textPartNum3.Location = ((System.Drawing.Point)(res.GetObject("textPartNum3.Location")));
			this.textPartNum3.MaxLength = ((int)(res.GetObject("textPartNum3.MaxLength")));
			this.textPartNum3.Multiline = ((bool)(res.GetObject("textPartNum3.Multiline")));
			this.textPartNum3.Name = "textPartNum3";
			this.textPartNum3.PasswordChar = ((char)(res.GetObject("textPartNum3.PasswordChar")));
			this.textPartNum3.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("textPartNum3.RightToLeft")));
			this.textPartNum3.ScrollBars = ((System.Windows.Forms.ScrollBars)(res.GetObject("textPartNum3.ScrollBars")));
			this.textPartNum3.Size = ((System.Drawing.Size)(res.GetObject("textPartNum3.Size")));
			this.textPartNum3.TabIndex = ((int)(res.GetObject("textPartNum3.TabIndex")));
			this.textPartNum3.Text = res.GetString("textPartNum3.Text");
			this.textPartNum3.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(res.GetObject("textPartNum3.TextAlign")));
			this.textPartNum3.Visible = ((bool)(res.GetObject("textPartNum3.Visible")));
			this.textPartNum3.WordWrap = ((bool)(res.GetObject("textPartNum3.WordWrap")));
			this.textPartNum3.TextChanged += new System.EventHandler(this.textPartNum3_TextChanged);
			// 
			// label2
			// 
			this.label2.AccessibleDescription = res.GetString("label2.AccessibleDescription");
			this.label2.AccessibleName = res.GetString("label2.AccessibleName");
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("label2.Anchor")));
			this.label2.AutoSize = ((bool)(res.GetObject("label2.AutoSize")));
			this.label2.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("label2.Dock")));
			this.label2.Enabled = ((bool)(res.GetObject("label2.Enabled")));
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Font = ((System.Drawing.Font)(res.GetObject("label2.Font")));
			this.label2.Image = ((System.Drawing.Image)(res.GetObject("label2.Image")));
			this.label2.ImageAlign = ((System.Drawing.ContentAlignment)(res.GetObject("label2.ImageAlign")));
			this.label2.ImageIndex = ((int)(res.GetObject("label2.ImageIndex")));
			this.label2.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("label2.ImeMode")));
			this.label2.Location = ((System.Drawing.Point)(res.GetObject("label2.Location")));
			this.label2.Name = "label2";
			this.label2.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("label2.RightToLeft")));
			this.label2.Size = ((System.Drawing.Size)(res.GetObject("label2.Size")));
			this.label2.TabIndex = ((int)(res.GetObject("label2.TabIndex")));
			this.label2.Text = res.GetString("label2.Text");
			this.label2.TextAlign = ((System.Drawing.ContentAlignment)(res.GetObject("label2.TextAlign")));
			this.label2.Visible = ((bool)(res.GetObject("label2.Visible")));
			// 
			// label1
			// 
			this.label1.AccessibleDescription = res.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = res.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(res.GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(res.GetObject("label1.Enabled")));
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Font = ((System.Drawing.Font)(res.GetObject("label1.Font")));
			this.label1.Image = ((System.Drawing.Image)(res.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(res.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(res.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(res.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(res.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(res.GetObject("label1.TabIndex")));
			this.label1.Text = res.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(res.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(res.GetObject("label1.Visible")));
			// 
			// textChecksum
			// 
			this.textChecksum.AccessibleDescription = res.GetString("textChecksum.AccessibleDescription");
			this.textChecksum.AccessibleName = res.GetString("textChecksum.AccessibleName");
			this.textChecksum.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("textChecksum.Anchor")));
			this.textChecksum.AutoSize = ((bool)(res.GetObject("textChecksum.AutoSize")));
			this.textChecksum.BackgroundImage = ((System.Drawing.Image)(res.GetObject("textChecksum.BackgroundImage")));
			this.textChecksum.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.textChecksum.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("textChecksum.Dock")));
			this.textChecksum.Enabled = ((bool)(res.GetObject("textChecksum.Enabled")));
			this.textChecksum.Font = ((System.Drawing.Font)(res.GetObject("textChecksum.Font")));
			this.textChecksum.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("textChecksum.ImeMode")));
			this.textChecksum.Location = ((System.Drawing.Point)(res.GetObject("textChecksum.Location")));
			this.textChecksum.MaxLength = ((int)(res.GetObject("textChecksum.MaxLength")));
			this.textChecksum.Multiline = ((bool)(res.GetObject("textChecksum.Multiline")));
			this.textChecksum.Name = "textChecksum";
			this.textChecksum.PasswordChar = ((char)(res.GetObject("textChecksum.PasswordChar")));
			this.textChecksum.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("textChecksum.RightToLeft")));
			this.textChecksum.ScrollBars = ((System.Windows.Forms.ScrollBars)(res.GetObject("textChecksum.ScrollBars")));
			this.textChecksum.Size = ((System.Drawing.Size)(res.GetObject("textChecksum.Size")));
			this.textChecksum.TabIndex = ((int)(res.GetObject("textChecksum.TabIndex")));
			this.textChecksum.Text = res.GetString("textChecksum.Text");
			this.textChecksum.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(res.GetObject("textChecksum.TextAlign")));
			this.textChecksum.Visible = ((bool)(res.GetObject("textChecksum.Visible")));
			this.textChecksum.WordWrap = ((bool)(res.GetObject("textChecksum.WordWrap")));
			this.textChecksum.TextChanged += new System.EventHandler(this.textChecksum_TextChanged);
			// 
			// labelChecksum
			// 
			this.labelChecksum.AccessibleDescription = res.GetString("labelChecksum.AccessibleDescription");
			this.labelChecksum.AccessibleName = res.GetString("labelChecksum.AccessibleName");
			this.labelChecksum.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("labelChecksum.Anchor")));
			this.labelChecksum.AutoSize = ((bool)(res.GetObject("labelChecksum.AutoSize")));
			this.labelChecksum.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("labelChecksum.Dock")));
			this.labelChecksum.Enabled = ((bool)(res.GetObject("labelChecksum.Enabled")));
			this.labelChecksum.Font = ((System.Drawing.Font)(res.GetObject("labelChecksum.Font")));
			this.labelChecksum.Image = ((System.Drawing.Image)(res.GetObject("labelChecksum.Image")));
			this.labelChecksum.ImageAlign = ((System.Drawing.ContentAlignment)(res.GetObject("labelChecksum.ImageAlign")));
			this.labelChecksum.ImageIndex = ((int)(res.GetObject("labelChecksum.ImageIndex")));
			this.labelChecksum.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("labelChecksum.ImeMode")));
			this.labelChecksum.Location = ((System.Drawing.Point)(res.GetObject("labelChecksum.Location")));
			this.labelChecksum.Name = "labelChecksum";
			this.labelChecksum.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("labelChecksum.RightToLeft")));
			this.labelChecksum.Size = ((System.Drawing.Size)(res.GetObject("labelChecksum.Size")));
			this.labelChecksum.TabIndex = ((int)(res.GetObject("labelChecksum.TabIndex")));
			this.labelChecksum.Text = res.GetString("labelChecksum.Text");
			this.labelChecksum.TextAlign = ((System.Drawing.ContentAlignment)(res.GetObject("labelChecksum.TextAlign")));
			this.labelChecksum.Visible = ((bool)(res.GetObject("labelChecksum.Visible")));
			// 
			// labelPartNum
			// 
			this.labelPartNum.AccessibleDescription = res.GetString("labelPartNum.AccessibleDescription");
			this.labelPartNum.AccessibleName = res.GetString("labelPartNum.AccessibleName");
			this.labelPartNum.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("labelPartNum.Anchor")));
			this.labelPartNum.AutoSize = ((bool)(res.GetObject("labelPartNum.AutoSize")));
			this.labelPartNum.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("labelPartNum.Dock")));
			this.labelPartNum.Enabled = ((bool)(res.GetObject("labelPartNum.Enabled")));
			this.labelPartNum.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelPartNum.Font = ((System.Drawing.Font)(res.GetObject("labelPartNum.Font")));
			this.labelPartNum.Image = ((System.Drawing.Image)(res.GetObject("labelPartNum.Image")));
			this.labelPartNum.ImageAlign = ((System.Drawing.ContentAlignment)(res.GetObject("labelPartNum.ImageAlign")));
			this.labelPartNum.ImageIndex = ((int)(res.GetObject("labelPartNum.ImageIndex")));
			this.labelPartNum.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("labelPartNum.ImeMode")));
			this.labelPartNum.Location = ((System.Drawing.Point)(res.GetObject("labelPartNum.Location")));
			this.labelPartNum.Name = "labelPartNum";
			this.labelPartNum.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("labelPartNum.RightToLeft")));
			this.labelPartNum.Size = ((System.Drawing.Size)(res.GetObject("labelPartNum.Size")));
			this.labelPartNum.TabIndex = ((int)(res.GetObject("labelPartNum.TabIndex")));
			this.labelPartNum.Text = res.GetString("labelPartNum.Text");
			this.labelPartNum.TextAlign = ((System.Drawing.ContentAlignment)(res.GetObject("labelPartNum.TextAlign")));
			this.labelPartNum.Visible = ((bool)(res.GetObject("labelPartNum.Visible")));
			// 
			// textSerialNum
			// 
			this.textSerialNum.AccessibleDescription = res.GetString("textSerialNum.AccessibleDescription");
			this.textSerialNum.AccessibleName = res.GetString("textSerialNum.AccessibleName");
			this.textSerialNum.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("textSerialNum.Anchor")));
			this.textSerialNum.AutoSize = ((bool)(res.GetObject("textSerialNum.AutoSize")));
			this.textSerialNum.BackgroundImage = ((System.Drawing.Image)(res.GetObject("textSerialNum.BackgroundImage")));
			this.textSerialNum.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.textSerialNum.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("textSerialNum.Dock")));
			this.textSerialNum.Enabled = ((bool)(res.GetObject("textSerialNum.Enabled")));
			this.textSerialNum.Font = ((System.Drawing.Font)(res.GetObject("textSerialNum.Font")));
			this.textSerialNum.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("textSerialNum.ImeMode")));
			this.textSerialNum.Location = ((System.Drawing.Point)(res.GetObject("textSerialNum.Location")));
			this.textSerialNum.MaxLength = ((int)(res.GetObject("textSerialNum.MaxLength")));
			this.textSerialNum.Multiline = ((bool)(res.GetObject("textSerialNum.Multiline")));
			this.textSerialNum.Name = "textSerialNum";
			this.textSerialNum.PasswordChar = ((char)(res.GetObject("textSerialNum.PasswordChar")));
			this.textSerialNum.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("textSerialNum.RightToLeft")));
			this.textSerialNum.ScrollBars = ((System.Windows.Forms.ScrollBars)(res.GetObject("textSerialNum.ScrollBars")));
			this.textSerialNum.Size = ((System.Drawing.Size)(res.GetObject("textSerialNum.Size")));
			this.textSerialNum.TabIndex = ((int)(res.GetObject("textSerialNum.TabIndex")));
			this.textSerialNum.Text = res.GetString("textSerialNum.Text");
			this.textSerialNum.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(res.GetObject("textSerialNum.TextAlign")));
			this.textSerialNum.Visible = ((bool)(res.GetObject("textSerialNum.Visible")));
			this.textSerialNum.WordWrap = ((bool)(res.GetObject("textSerialNum.WordWrap")));
			this.textSerialNum.TextChanged += new System.EventHandler(this.textSerialNum_TextChanged);
			// 
			// labelSerialNum
			// 
			this.labelSerialNum.AccessibleDescription = res.GetString("labelSerialNum.AccessibleDescription");
			this.labelSerialNum.AccessibleName = res.GetString("labelSerialNum.AccessibleName");
			this.labelSerialNum.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("labelSerialNum.Anchor")));
			this.labelSerialNum.AutoSize = ((bool)(res.GetObject("labelSerialNum.AutoSize")));
			this.labelSerialNum.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("labelSerialNum.Dock")));
			this.labelSerialNum.Enabled = ((bool)(res.GetObject("labelSerialNum.Enabled")));
			this.labelSerialNum.Font = ((System.Drawing.Font)(res.GetObject("labelSerialNum.Font")));
			this.labelSerialNum.Image = ((System.Drawing.Image)(res.GetObject("labelSerialNum.Image")));
			this.labelSerialNum.ImageAlign = ((System.Drawing.ContentAlignment)(res.GetObject("labelSerialNum.ImageAlign")));
			this.labelSerialNum.ImageIndex = ((int)(res.GetObject("labelSerialNum.ImageIndex")));
			this.labelSerialNum.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("labelSerialNum.ImeMode")));
			this.labelSerialNum.Location = ((System.Drawing.Point)(res.GetObject("labelSerialNum.Location")));
			this.labelSerialNum.Name = "labelSerialNum";
			this.labelSerialNum.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("labelSerialNum.RightToLeft")));
			this.labelSerialNum.Size = ((System.Drawing.Size)(res.GetObject("labelSerialNum.Size")));
			this.labelSerialNum.TabIndex = ((int)(res.GetObject("labelSerialNum.TabIndex")));
			this.labelSerialNum.Text = res.GetString("labelSerialNum.Text");
			this.labelSerialNum.TextAlign = ((System.Drawing.ContentAlignment)(res.GetObject("labelSerialNum.TextAlign")));
			this.labelSerialNum.Visible = ((bool)(res.GetObject("labelSerialNum.Visible")));
			// 
			// buttonMoreInfoProductID
			// 
			this.buttonMoreInfoProductID.AccessibleDescription = res.GetString("buttonMoreInfoProductID.AccessibleDescription");
			this.buttonMoreInfoProductID.AccessibleName = res.GetString("buttonMoreInfoProductID.AccessibleName");
			this.buttonMoreInfoProductID.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("buttonMoreInfoProductID.Anchor")));
			this.buttonMoreInfoProductID.BackgroundImage = ((System.Drawing.Image)(res.GetObject("buttonMoreInfoProductID.BackgroundImage")));
			this.buttonMoreInfoProductID.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("buttonMoreInfoProductID.Dock")));
			this.buttonMoreInfoProductID.Enabled = ((bool)(res.GetObject("buttonMoreInfoProductID.Enabled")));
			this.buttonMoreInfoProductID.FlatStyle = ((System.Windows.Forms.FlatStyle)(res.GetObject("buttonMoreInfoProductID.FlatStyle")));
			this.buttonMoreInfoProductID.Font = ((System.Drawing.Font)(res.GetObject("buttonMoreInfoProductID.Font")));
			this.buttonMoreInfoProductID.Image = ((System.Drawing.Image)(res.GetObject("buttonMoreInfoProductID.Image")));
			this.buttonMoreInfoProductID.ImageAlign = ((System.Drawing.ContentAlignment)(res.GetObject("buttonMoreInfoProductID.ImageAlign")));
			this.buttonMoreInfoProductID.ImageIndex = ((int)(res.GetObject("buttonMoreInfoProductID.ImageIndex")));
			this.buttonMoreInfoProductID.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("buttonMoreInfoProductID.ImeMode")));
			this.buttonMoreInfoProductID.Location = ((System.Drawing.Point)(res.GetObject("buttonMoreInfoProductID.Location")));
			this.buttonMoreInfoProductID.Name = "buttonMoreInfoProductID";
			this.buttonMoreInfoProductID.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("buttonMoreInfoProductID.RightToLeft")));
			this.buttonMoreInfoProductID.Size = ((System.Drawing.Size)(res.GetObject("buttonMoreInfoProductID.Size")));
			this.buttonMoreInfoProductID.TabIndex = ((int)(res.GetObject("buttonMoreInfoProductID.TabIndex")));
			this.buttonMoreInfoProductID.Text = res.GetString("buttonMoreInfoProductID.Text");
			this.buttonMoreInfoProductID.TextAlign = ((System.Drawing.ContentAlignment)(res.GetObject("buttonMoreInfoProductID.TextAlign")));
			this.buttonMoreInfoProductID.Visible = ((bool)(res.GetObject("buttonMoreInfoProductID.Visible")));
			this.buttonMoreInfoProductID.Click += new System.EventHandler(this.buttonMoreInfoProductID_Click);
			this.buttonMoreInfoProductID.TextChanged += new System.EventHandler(this.buttonMoreInfoProductID_Click);
			// 
			// ProdIdentCtl
			// 
			this.AccessibleDescription = res.GetString("$this.AccessibleDescription");
			this.AccessibleName = res.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(res.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(res.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(res.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(res.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.groupProductIdent);
			this.Enabled = ((bool)(res.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(res.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(res.GetObject("$this.Location")));
			this.Name = "ProdIdentCtl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(res.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.ProdIdentCtl_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ProdIdentCtl_HelpRequested);
			this.groupProductIdent.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private void ProdIdentCtl_Load(object sender, System.EventArgs e)
		{
			// Applies the flag once; later changes to m_bShowMoreInfo do not update the button.
			this.buttonMoreInfoProductID.Visible = m_bShowMoreInfo;
		}

		public void MakeReadOnly()
		{
			// Only the text boxes are locked; the help button still works and change events can
			// still fire if Text is set in code.
			this.textPartNum1.ReadOnly = true;
			this.textPartNum2.ReadOnly = true;
			this.textPartNum3.ReadOnly = true;
			this.textSerialNum.ReadOnly = true;
			this.textChecksum.ReadOnly = true;
			this.textVersionNumber.ReadOnly = true;
			this.textScannerID.ReadOnly = true;
		}

		public IdentType IdentTypeChoice
		{
			get {return m_eIdentType;}
			set {m_eIdentType = value;}
		}

	
		public void LoadFields()
		{
			String strPartNum = "";
			String strSerialNum = "";
			String strChecksum = "";

			// Validation runs before either getter, so the values read afterwards reflect it.
			KAdminServices.ValidateProductIdent();
			// read in product ID
			if (m_eIdentType == IdentType.License)
			{
				KAdminServices.GetProductIdent(out strPartNum, out strSerialNum, out strChecksum);
			}
			else if (m_eIdentType == IdentType.Registration)
			{
				KAdminServices.GetRegistrationProductIdent(out strPartNum, out strSerialNum, out strChecksum);
			}

			// assign the numbers to the text fields
			// part num
			if (strPartNum.Length >= 2)
			{
				// The part number is laid out in fixed positions: for "AB-1234-5678" (length 12)
				// this takes "AB", then "1234" from index 3 and "5678" from index 8, skipping the
				// separators at 2 and 7. A shorter string leaves the later boxes holding their
				// earlier text.
				this.textPartNum1.Text = strPartNum.Substring(0,2);
			}
			if (strPartNum.Length >= 7)
			{
				this.textPartNum2.Text = strPartNum.Substring(3,4);
			}
			if (strPartNum.Length >= 12)
			{
				this.textPartNum3.Text = strPartNum.Substring(8,4);
			}
			// serial num
			this.textSerialNum.Text = strSerialNum;
			// checksum
			this.textChecksum.Text = strChecksum;

			// version number
			this.textVersionNumber.Text = KAdminServices.GetVersionInfo();
			// scanner ID
			this.textScannerID.Text = KAdminServices.GetScannerID();
		}

		private void textPartNum1_TextChanged(object sender, System.EventArgs e)
		{
			// When the caret reaches the box's MaxLength, focus jumps to the next part, so typing
			// flows across the three boxes.
			int cursor_pos = this.textPartNum1.SelectionStart;
			if (cursor_pos >= this.textPartNum1.MaxLength)
			{
				this.textPartNum2.Focus();
			}
			String strPrefix = this.textPartNum1.Text.Trim();
			// notify interested subscribers of part-num prefix change
			// (used by OEM identificaiton)
			this.textChecksum.Enabled = (strPrefix != "EH");
			// The prefix event fires before the general change event.
			if (PartNumPrefixChangeListener != null)            
				PartNumPrefixChangeListener(strPrefix);
			// notify of ProductIdent change
			if (ProductIdentChangeListener != null)
				ProductIdentChangeListener();
		}

		private void textPartNum2_TextChanged(object sender, System.EventArgs e)
		{
			int cursor_pos = this.textPartNum2.SelectionStart;
			// Focus moves forward when the box is full and back to the first part when the caret
			// is at 0, for example after deleting all of the text.
			if (cursor_pos >= this.textPartNum2.MaxLength)
			{
				this.textPartNum3.Focus();
			}
			else if (cursor_pos == 0)
			{
				this.textPartNum1.Focus();
			}
			// notify of ProductIdent change
			if (ProductIdentChangeListener != null)
				ProductIdentChangeListener();

		}

		private void textPartNum3_TextChanged(object sender, System.EventArgs e)
		{
			int cursor_pos = this.textPartNum3.SelectionStart;
			// Last part only steps back, since no box follows it.
			if (cursor_pos == 0)
			{
				this.textPartNum2.Focus();
			}
			// notify of ProductIdent change
			if (ProductIdentChangeListener != null)
				ProductIdentChangeListener();
		}

		private void textSerialNum_TextChanged(object sender, System.EventArgs e)
		{
			// notify of ProductIdent change
			if (ProductIdentChangeListener != null)
				ProductIdentChangeListener();
		}

		private void textChecksum_TextChanged(object sender, System.EventArgs e)
		{
			// notify of ProductIdent change
			if (ProductIdentChangeListener != null)
				ProductIdentChangeListener();
		}



		public void GetFields()
		{
			// Joins the parts with hyphens, so "AB", "1234", "5678" gives "AB-1234-5678", the
			// layout LoadFields splits; three empty boxes give "--", which becomes an empty
			// string.
			this.m_strPartNum = this.textPartNum1.Text.Trim() + "-" + this.textPartNum2.Text.Trim() + "-" + this.textPartNum3.Text.Trim();
			if (this.m_strPartNum == "--")
				this.m_strPartNum = "";
			this.m_strSerialNum = this.textSerialNum.Text.Trim();
			this.m_strChecksum = this.textChecksum.Text.Trim();
			this.m_strVersion = this.textVersionNumber.Text.Trim();
			this.m_strScanner = this.textScannerID.Text.Trim();
		}

		public bool ProductIdentComplete()
		{
			// Set to true only in the final else branch, where every check has passed; false leads
			// to the error box and a false return.
			bool bIncomplete = false;
			String strPrefix = this.textPartNum1.Text.Trim();

			// The checks run in order and focus the first field that fails. Each part box must
			// hold its full MaxLength after trimming; serial and checksum come from the GetFields
			// snapshot, not the boxes.
			if (strPrefix.Length < this.textPartNum1.MaxLength)
			{
				this.textPartNum1.Focus();
			}
			else if (this.textPartNum2.Text.Trim().Length < this.textPartNum2.MaxLength)
			{
				this.textPartNum2.Focus();
			}
			else if (this.textPartNum3.Text.Trim().Length < this.textPartNum3.MaxLength)
			{
				this.textPartNum3.Focus();
			}
			else if (this.m_strSerialNum.Length == 0)
			{
				this.textSerialNum.Focus();
			}
			else if (this.m_strChecksum.Length == 0 && strPrefix != "EH")
			{
				this.textChecksum.Focus();
			}
			else
			{
				bIncomplete = true;
			}
			
			if (bIncomplete == false)
			{
				MessageBox.Show(this, StringResourceManager.getString("Error.Activate.ProductIdentIncomplete"), 
					StringResourceManager.getString("Error.Activate.ProductIdentIncompleteCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return(false);
			}
			return(true);
		}

		public bool SetProductIdent()
		{
			bool bItemsCanBeRemoved = false;
			DialogResult resultRemoveWarning;
			DialogResult resultActivate;

			// Each pass re-checks the snapshot. The activation and deactivation dialogs below lead
			// back here with continue, so the user can fix licensing and retry without leaving
			// this method.
			while(true)
			{
				// bItemsCanBeRemoved is refreshed on every pass and, after the loop, decides
				// whether the OEM name is cleared.
				ResultType eCheckResult =  KAdminServices.CheckProductIdent(this.m_strPartNum, this.m_strSerialNum, this.m_strChecksum, out bItemsCanBeRemoved);

				// Reset every pass so an answer from an earlier pass cannot trigger a dialog
				// again.
				resultRemoveWarning = DialogResult.None;
				resultActivate = DialogResult.None;

				switch (eCheckResult)
				{
			
					case ResultType.ProductIdentUnchanged:
						// Returns true without calling KAdminServices.SetProductIdent.
						return(true);
				
					case ResultType.ProductIdentInvalid:
						MessageBox.Show(this, StringResourceManager.getString("Error.Activate.ProductIdentInvalid"), 
							StringResourceManager.getString("Error.Activate.LicenseErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return(false);
					
					case ResultType.OriginalLicenseRequired:
						// OK opens ActivateDlg and checks again; Cancel returns false.
						resultActivate = MessageBox.Show(this, StringResourceManager.getString("Error.Activate.OriginalLicenseRequired"), 
							StringResourceManager.getString("Error.Activate.LicenseErrorCaption"), MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
						break;
					
					case ResultType.UpgradeOverUnactivated:
						resultActivate = MessageBox.Show(this, StringResourceManager.getString("Error.Activate.UpgradeOverUnactivated"), 
							StringResourceManager.getString("Error.Activate.LicenseErrorCaption"), MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
						break;
					
					case ResultType.UpgradeNotHigher:
						MessageBox.Show(this, StringResourceManager.getString("Error.Activate.UpgradeNotHigher"), 
							StringResourceManager.getString("Error.Activate.LicenseErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return(false);
					
					case ResultType.InvalidOEM:
						MessageBox.Show(this, StringResourceManager.getString("Error.Activate.InvalidOEM"), 
							StringResourceManager.getString("Error.Activate.LicenseErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return(false);
					
					case ResultType.HigherLevel:
					case ResultType.SameLevel:
					case ResultType.LowerLevel:
						String strWarning = StringResourceManager.getString("Error.Activate.Different");

						// OEM-specific
						bool bShowOEMIdent = false;
						// The OEM lines are added only when an OEM name is set.
						if (KAdminServices.GetOEMName() != "")
							bShowOEMIdent = true;

						if (!bItemsCanBeRemoved)
						{
							// include statement that files will be overwritten
							if (bShowOEMIdent)
								strWarning += ("\n" + StringResourceManager.getString("Info.Activate.AllScanners"));
						}

						// specific upgrade/downgrade message
						String	strSpecLevelMsg;
						if (eCheckResult == ResultType.HigherLevel)
							strSpecLevelMsg = "Info.Activate.HigherLevel";
						else if (eCheckResult == ResultType.SameLevel)
							strSpecLevelMsg = "Info.Activate.SameLevel";
						else
							strSpecLevelMsg = "Info.Activate.LowerLevel";
						strWarning += ("\n" + StringResourceManager.getString(strSpecLevelMsg));
						// OEM-specific
						if ((eCheckResult == ResultType.LowerLevel) && bShowOEMIdent)
							strWarning += ("\n" + StringResourceManager.getString("Info.Activate.OEMLower"));
                        
						// With a valid license, OK opens the deactivate dialog below. Without one,
						// OK goes straight to storing the identity and Cancel returns false at
						// once.
						if (KAdminServices.ValidLicenseExists())
						{
							strWarning += ("\n" + StringResourceManager.getString("Info.Activate.DeactivateExisting"));
							resultRemoveWarning = MessageBox.Show(this, strWarning, StringResourceManager.getString("Error.Activate.LicenseWarningCaption"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
						}
						else
						{
							strWarning += ("\n\n" + StringResourceManager.getString("Info.Activate.RemoveExisting"));
							if (MessageBox.Show(this, strWarning, StringResourceManager.getString("Error.Activate.LicenseWarningCaption"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning)
								!= DialogResult.OK)
								return(false);
						}
						break;

					case ResultType.InvalidTempLicense:
						MessageBox.Show(this, StringResourceManager.getString("Error.Activate.InvalidTempLicense"), 
							StringResourceManager.getString("Error.Activate.LicenseErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return(false);

					// Case order does not matter in a switch, so OK is still matched below.
					default:
						MessageBox.Show(this, "Invalid return code from KadminServices.CheckProductIdent", "Internal Error");
						return(false);
			
					case ResultType.OK:
						break;
				}

				// show activation dialog, then check the product ident again
				if (resultActivate == DialogResult.OK)
				{
					ActivateDlg dlgActivate = new ActivateDlg();
					dlgActivate.ShowDialog();
					continue;
				}
				// see if user clicked cancel from activate dialog
				if (resultActivate == DialogResult.Cancel)
					return(false);

				// check for uninstalling any features
				if (resultRemoveWarning == DialogResult.OK)
				{
					DeactivateDlg dlgDeactivate = new DeactivateDlg();
					DialogResult dlgReturn = dlgDeactivate.ShowDialog();

					// Only an OK from the deactivate dialog ends the loop and stores the identity;
					// any other result checks again.
					if (dlgReturn == DialogResult.OK)
						break;
					continue;
				}
				// check for user canceling remove warning
				if (resultRemoveWarning == DialogResult.Cancel)
					return(false);

				break;
			}

			if (bItemsCanBeRemoved == false)
				KAdminServices.SetOEMName("");
    
			// Stores the snapshot taken by GetFields.
			KAdminServices.SetProductIdent(this.m_strPartNum, this.m_strSerialNum, this.m_strChecksum);

			return(true);
		}

		/// <summary>
		/// Also wired to the button's TextChanged in InitializeComponent.
		/// </summary>
		private void buttonMoreInfoProductID_Click(object sender, System.EventArgs e)
		{
			// winhelp not supported in Windows7 and later, so use the following method
			KHelp.ShowHelp(this, KHelp.HELP_TOPIC_ProductIdentInfo);
		}

		private void ProdIdentCtl_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// When the button is hidden, the request is not marked handled and is left to other
			// handlers.
			if (this.buttonMoreInfoProductID.Visible)
			{
				KHelp.ShowHelp(this, KHelp.HELP_TOPIC_ProductIdentInfo);
				hlpevent.Handled = true;
			}
		}

	}
}

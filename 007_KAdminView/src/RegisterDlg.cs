/*
 * Collects the user ident and the registration product ident in a modal dialog and sends them to
 * the activation server through ActServerInterface.Register. Load fills the fields from the stored
 * user ident and from the product ident control. The Register button validates through
 * FieldsComplete, and only a LicError.OK result writes the user ident back and sets the registered
 * flag. A NoConnection result sets m_bNoConnection and shows the save-file button, which writes
 * the same data to a registration file and switches the help topic. On any failure the dialog
 * result stays None, so the form remains open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using KAdminView.com.galtarix.activation;

namespace KAdminView
{
	/// <summary>
	/// Registers the user of a Standard or OEM license with the activation server. The user ident
	/// and the registration product ident are sent; only an accepted registration stores the user
	/// ident and marks the installation registered. Without a connection the dialog offers a
	/// registration file to send instead.
	/// </summary>
	internal class RegisterDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Empty means the typed product ident is checked. Any other value makes FieldsComplete
		/// skip that check and changes the intro text on load.
		/// </summary>
		private string m_strOEMName = "";
		/// <summary>
		/// Read once on load and sent with every registration attempt.
		/// </summary>
		private string m_strMachineID = "";
		/// <summary>
		/// Set after a NoConnection result, and from then on help opens the no-connection topic.
		/// Nothing clears it while the dialog is open.
		/// </summary>
		private bool m_bNoConnection = false;
		private System.Windows.Forms.Label labelIntro;
		private System.Windows.Forms.GroupBox groupUserIdent;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.TextBox textName;
		private System.Windows.Forms.Label labelCompany;
		private System.Windows.Forms.TextBox textCompany;
		private System.Windows.Forms.Label labelEmail;
		private System.Windows.Forms.TextBox textEmail;
		private System.Windows.Forms.CheckBox checkboxNoEmail;
		private KAdminView.ProdIdentCtl prodIdent;
		private System.Windows.Forms.Label labelNoConnection;
		private System.Windows.Forms.Button buttonRegister;
		private System.Windows.Forms.Button buttonSaveFile;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonHelp;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public RegisterDlg()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The OEM whose built-in license is registered; empty for a product ident of our own.
		/// </summary>
		public string OEMName
		{
			get {return m_strOEMName;}
			// Null is stored as an empty string, so the comparisons with "" in Load and
			// FieldsComplete hold for null as well.
			set {m_strOEMName = (value == null) ? "" : value;}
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
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RegisterDlg));
			this.labelIntro = new System.Windows.Forms.Label();
			this.groupUserIdent = new System.Windows.Forms.GroupBox();
			this.labelName = new System.Windows.Forms.Label();
			this.textName = new System.Windows.Forms.TextBox();
			this.labelCompany = new System.Windows.Forms.Label();
			this.textCompany = new System.Windows.Forms.TextBox();
			this.labelEmail = new System.Windows.Forms.Label();
			this.textEmail = new System.Windows.Forms.TextBox();
			this.checkboxNoEmail = new System.Windows.Forms.CheckBox();
			this.prodIdent = new KAdminView.ProdIdentCtl();
			this.labelNoConnection = new System.Windows.Forms.Label();
			this.buttonRegister = new System.Windows.Forms.Button();
			this.buttonSaveFile = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.groupUserIdent.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelIntro
			// 
			this.labelIntro.Location = ((System.Drawing.Point)(resources.GetObject("labelIntro.Location")));
			this.labelIntro.Name = "labelIntro";
			this.labelIntro.Size = ((System.Drawing.Size)(resources.GetObject("labelIntro.Size")));
			this.labelIntro.TabIndex = ((int)(resources.GetObject("labelIntro.TabIndex")));
			this.labelIntro.Text = resources.GetString("labelIntro.Text");
			// 
			// groupUserIdent
			// 
			this.groupUserIdent.Controls.Add(this.labelName);
			this.groupUserIdent.Controls.Add(this.textName);
			this.groupUserIdent.Controls.Add(this.labelCompany);
			this.groupUserIdent.Controls.Add(this.textCompany);
			this.groupUserIdent.Controls.Add(this.labelEmail);
			this.groupUserIdent.Controls.Add(this.textEmail);
			this.groupUserIdent.Controls.Add(this.checkboxNoEmail);
			this.groupUserIdent.Location = ((System.Drawing.Point)(resources.GetObject("groupUserIdent.Location")));
			this.groupUserIdent.Name = "groupUserIdent";
			this.groupUserIdent.Size = ((System.Drawing.Size)(resources.GetObject("groupUserIdent.Size")));
			this.groupUserIdent.TabIndex = ((int)(resources.GetObject("groupUserIdent.TabIndex")));
			this.groupUserIdent.TabStop = false;
			this.groupUserIdent.Text = resources.GetString("groupUserIdent.Text");
			// 
			// labelName
			// 
			this.labelName.Location = ((System.Drawing.Point)(resources.GetObject("labelName.Location")));
			this.labelName.Name = "labelName";
			this.labelName.Size = ((System.Drawing.Size)(resources.GetObject("labelName.Size")));
			this.labelName.TabIndex = ((int)(resources.GetObject("labelName.TabIndex")));
			this.labelName.Text = resources.GetString("labelName.Text");
			// 
			// textName
			// 
			this.textName.Location = ((System.Drawing.Point)(resources.GetObject("textName.Location")));
			this.textName.MaxLength = ((int)(resources.GetObject("textName.MaxLength")));
			this.textName.Name = "textName";
			this.textName.Size = ((System.Drawing.Size)(resources.GetObject("textName.Size")));
			this.textName.TabIndex = ((int)(resources.GetObject("textName.TabIndex")));
			// 
			// labelCompany
			// 
			this.labelCompany.Location = ((System.Drawing.Point)(resources.GetObject("labelCompany.Location")));
			this.labelCompany.Name = "labelCompany";
			this.labelCompany.Size = ((System.Drawing.Size)(resources.GetObject("labelCompany.Size")));
			this.labelCompany.TabIndex = ((int)(resources.GetObject("labelCompany.TabIndex")));
			this.labelCompany.Text = resources.GetString("labelCompany.Text");
			// 
			// textCompany
			// 
			this.textCompany.Location = ((System.Drawing.Point)(resources.GetObject("textCompany.Location")));
			this.textCompany.MaxLength = ((int)(resources.GetObject("textCompany.MaxLength")));
			this.textCompany.Name = "textCompany";
			this.textCompany.Size = ((System.Drawing.Size)(resources.GetObject("textCompany.Size")));
			this.textCompany.TabIndex = ((int)(resources.GetObject("textCompany.TabIndex")));
			// 
			// labelEmail
			// 
			this.labelEmail.Location = ((System.Drawing.Point)(resources.GetObject("labelEmail.Location")));
			this.labelEmail.Name = "labelEmail";
			this.labelEmail.Size = ((System.Drawing.Size)(resources.GetObject("labelEmail.Size")));
			this.labelEmail.TabIndex = ((int)(resources.GetObject("labelEmail.TabIndex")));
			this.labelEmail.Text = resources.GetString("labelEmail.Text");
			// 
			// textEmail
			// 
			this.textEmail.Location = ((System.Drawing.Point)(resources.GetObject("textEmail.Location")));
			this.textEmail.MaxLength = ((int)(resources.GetObject("textEmail.MaxLength")));
			this.textEmail.Name = "textEmail";
			this.textEmail.Size = ((System.Drawing.Size)(resources.GetObject("textEmail.Size")));
			this.textEmail.TabIndex = ((int)(resources.GetObject("textEmail.TabIndex")));
			// 
			// checkboxNoEmail
			// 
			this.checkboxNoEmail.Location = ((System.Drawing.Point)(resources.GetObject("checkboxNoEmail.Location")));
			this.checkboxNoEmail.Name = "checkboxNoEmail";
			this.checkboxNoEmail.Size = ((System.Drawing.Size)(resources.GetObject("checkboxNoEmail.Size")));
			this.checkboxNoEmail.TabIndex = ((int)(resources.GetObject("checkboxNoEmail.TabIndex")));
			this.checkboxNoEmail.Text = resources.GetString("checkboxNoEmail.Text");
			this.checkboxNoEmail.CheckedChanged += new System.EventHandler(this.checkboxNoEmail_CheckedChanged);
			// 
			// prodIdent
			// 
			this.prodIdent.IdentTypeChoice = KAdminView.IdentType.Registration;
			this.prodIdent.Location = ((System.Drawing.Point)(resources.GetObject("prodIdent.Location")));
			this.prodIdent.Name = "prodIdent";
			this.prodIdent.Size = ((System.Drawing.Size)(resources.GetObject("prodIdent.Size")));
			this.prodIdent.TabIndex = ((int)(resources.GetObject("prodIdent.TabIndex")));
			// 
			// labelNoConnection
			// 
			this.labelNoConnection.Location = ((System.Drawing.Point)(resources.GetObject("labelNoConnection.Location")));
			this.labelNoConnection.Name = "labelNoConnection";
			this.labelNoConnection.Size = ((System.Drawing.Size)(resources.GetObject("labelNoConnection.Size")));
			this.labelNoConnection.TabIndex = ((int)(resources.GetObject("labelNoConnection.TabIndex")));
			this.labelNoConnection.Text = resources.GetString("labelNoConnection.Text");
			this.labelNoConnection.Visible = false;
			// 
			// buttonRegister
			// 
			this.buttonRegister.Location = ((System.Drawing.Point)(resources.GetObject("buttonRegister.Location")));
			this.buttonRegister.Name = "buttonRegister";
			this.buttonRegister.Size = ((System.Drawing.Size)(resources.GetObject("buttonRegister.Size")));
			this.buttonRegister.TabIndex = ((int)(resources.GetObject("buttonRegister.TabIndex")));
			this.buttonRegister.Text = resources.GetString("buttonRegister.Text");
			this.buttonRegister.Click += new System.EventHandler(this.buttonRegister_Click);
			// 
			// buttonSaveFile
			// 
			this.buttonSaveFile.Location = ((System.Drawing.Point)(resources.GetObject("buttonSaveFile.Location")));
			this.buttonSaveFile.Name = "buttonSaveFile";
			this.buttonSaveFile.Size = ((System.Drawing.Size)(resources.GetObject("buttonSaveFile.Size")));
			this.buttonSaveFile.TabIndex = ((int)(resources.GetObject("buttonSaveFile.TabIndex")));
			this.buttonSaveFile.Text = resources.GetString("buttonSaveFile.Text");
			this.buttonSaveFile.Visible = false;
			this.buttonSaveFile.Click += new System.EventHandler(this.buttonSaveFile_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = ((System.Drawing.Point)(resources.GetObject("buttonCancel.Location")));
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = ((System.Drawing.Size)(resources.GetObject("buttonCancel.Size")));
			this.buttonCancel.TabIndex = ((int)(resources.GetObject("buttonCancel.TabIndex")));
			this.buttonCancel.Text = resources.GetString("buttonCancel.Text");
			// 
			// buttonHelp
			// 
			this.buttonHelp.Location = ((System.Drawing.Point)(resources.GetObject("buttonHelp.Location")));
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = ((System.Drawing.Size)(resources.GetObject("buttonHelp.Size")));
			this.buttonHelp.TabIndex = ((int)(resources.GetObject("buttonHelp.TabIndex")));
			this.buttonHelp.Text = resources.GetString("buttonHelp.Text");
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// RegisterDlg
			// 
			this.AcceptButton = this.buttonRegister;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.labelIntro);
			this.Controls.Add(this.groupUserIdent);
			this.Controls.Add(this.prodIdent);
			this.Controls.Add(this.labelNoConnection);
			this.Controls.Add(this.buttonRegister);
			this.Controls.Add(this.buttonSaveFile);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonHelp);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RegisterDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.RegisterDlg_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.RegisterDlg_HelpRequested);
			this.groupUserIdent.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void RegisterDlg_Load(object sender, System.EventArgs e)
		{
			// OEMName must be set before the dialog is shown, because the intro text is chosen
			// only here.
			if (m_strOEMName != "")
				labelIntro.Text = String.Format(StringResourceManager.getString("Info.Register.OEMIntro"), m_strOEMName);

			m_strMachineID = KAdminServices.GetMachineID();

			// User IDent
			string strName, strCompany, strEmail;
			bool bSendEmail;
			KAdminServices.GetUserIdent(out strName, out strCompany, out strEmail, out bSendEmail);
			textName.Text = strName;
			textCompany.Text = strCompany;
			// Setting Checked raises CheckedChanged when the value changes, which disables the
			// e-mail box when no e-mail is to be sent.
			checkboxNoEmail.Checked = !bSendEmail;
			// A stored address is not shown when the user chose not to send e-mail.
			textEmail.Text = bSendEmail ? strEmail : "";

			// Registration
			prodIdent.IdentTypeChoice = IdentType.Registration;
			prodIdent.LoadFields();
		}

		private void checkboxNoEmail_CheckedChanged(object sender, System.EventArgs e)
		{
			textEmail.Enabled = !checkboxNoEmail.Checked;
		}

		private string EmailAddress()
		{
			// Validation, registration and the stored ident all use this, so a clear box with a
			// blank address yields "" and fails validation.
			return checkboxNoEmail.Checked ? "" : textEmail.Text.Trim();
		}

		/// <summary>
		/// Checks the user ident as the activation does, and the product ident unless an OEM's
		/// built-in license is registered (that one has none to type).
		/// </summary>
		private bool FieldsComplete()
		{
			string strEmail = EmailAddress();
			// Name and company must each hold a non-blank character. The e-mail is required only
			// while the no-email box is clear.
			if (textName.Text.Trim().Length == 0 || textCompany.Text.Trim().Length == 0
				|| (!checkboxNoEmail.Checked && strEmail.Length == 0))
			{
				MessageBox.Show(this, StringResourceManager.getString("Error.Activate.UserIdentIncomplete"), StringResourceManager.getString("Error.Activate.UserIdentIncompleteCaption"), 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			if (!checkboxNoEmail.Checked && !new Regex(@".+@.+\..+").IsMatch(strEmail))
			{
				MessageBox.Show(this, StringResourceManager.getString("Error.Activate.EmailInvalid"), 
					StringResourceManager.getString("Info.Register.RegisterNoteCaption"), 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				textEmail.Focus();
				return false;
			}
			// GetFields copies the control's entries into the m_str fields that Register and
			// GenerateRegisterFile read, so it must run before either.
			prodIdent.GetFields();
			return (m_strOEMName != "" || prodIdent.ProductIdentComplete());
		}

		private void buttonRegister_Click(object sender, System.EventArgs e)
		{
			// Stays open unless the server accepted the registration.
			DialogResult = DialogResult.None;
			if (!FieldsComplete())
				return;

			string strServiceMsg;
			Cursor oldCursor = Cursor.Current;
			// The wait cursor covers the blocking server call and is put back before any message
			// box.
			Cursor.Current = Cursors.WaitCursor;
			ActServerInterface asi = new ActServerInterface();
			LicError err = asi.Register(textName.Text.Trim(), EmailAddress(), textCompany.Text.Trim(), 
				prodIdent.m_strPartNum, prodIdent.m_strSerialNum, prodIdent.m_strChecksum, m_strMachineID, 
				prodIdent.m_strVersion, prodIdent.m_strScanner, out strServiceMsg);
			Cursor.Current = oldCursor;
			if (err == LicError.OK)
			{
				// The ident is saved only after acceptance, so a failed attempt leaves the stored
				// ident unchanged.
				KAdminServices.SetUserIdent(textName.Text.Trim(), textCompany.Text.Trim(), EmailAddress(), !checkboxNoEmail.Checked);
				KAdminServices.SetRegistered(true);
				MessageBox.Show(this, StringResourceManager.getString("Info.Register.RegistrationSuccessful"), 
					StringResourceManager.getString("Info.Register.RegisterNoteCaption"));
				DialogResult = DialogResult.OK;
				return;
			}
			// The message text is looked up by the error's enum name. The server's own message, if
			// any, follows after a blank line.
			MessageBox.Show(this, 
				StringResourceManager.getString("Error.ActServer." + err.ToString()) + (strServiceMsg.Length > 0 ? "\n\n" : "") + strServiceMsg, 
				StringResourceManager.getString("Error.ActServer.RegistrationFailedCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			if (err == LicError.NoConnection)
			{
				// Offer the registration file instead.
				m_bNoConnection = true;
				labelNoConnection.Visible = true;
				buttonSaveFile.Visible = true;
			}
		}

		private void buttonSaveFile_Click(object sender, System.EventArgs e)
		{
			if (!FieldsComplete())
				return;
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.FileName = "Register.txt";
			dlg.Filter = StringResourceManager.getString("Info.NoConnection.FileFilter");
			if (dlg.ShowDialog(this) == DialogResult.OK)
				SaveRegisterFile(dlg.FileName);
		}

		/// <summary>
		/// Writes the registration file; the licence API takes the user ident from its store, so
		/// it is saved first.
		/// </summary>
		private void SaveRegisterFile(string strFile)
		{
			KAdminServices.SetUserIdent(textName.Text.Trim(), textCompany.Text.Trim(), EmailAddress(), !checkboxNoEmail.Checked);
			KAdminServices.GenerateRegisterFile(strFile, prodIdent.m_strPartNum, prodIdent.m_strSerialNum, prodIdent.m_strChecksum);
			MessageBox.Show(this, String.Format(StringResourceManager.getString("Info.Register.FileSaved"), strFile), 
				StringResourceManager.getString("Info.Register.RegisterNoteCaption"));
		}

		private void ShowHelp()
		{
			// The topic depends on whether a NoConnection result has been seen.
			KHelp.ShowHelp(this, m_bNoConnection ? KHelp.HELP_TOPIC_RegisterNoConnectionHelp : KHelp.HELP_TOPIC_RegistrationHelp);
		}

		private void buttonHelp_Click(object sender, System.EventArgs e)
		{
			ShowHelp();
		}

		private void RegisterDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			ShowHelp();
			// Marks the F1 request handled so it is not passed on to the parent.
			hlpevent.Handled = true;
		}
	}
}

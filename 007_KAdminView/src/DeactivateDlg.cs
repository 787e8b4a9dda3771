/*
 * Shows the current license description and read-only product ident fields on Load, then sends the
 * serial number and deactivation code to ActServerInterface.Deactivate when the user presses
 * Deactivate. Only an OK or NoActiveLicense answer removes the local license and closes the dialog
 * with OK; any other answer shows an error built from the LicError name and keeps the dialog open.
 * A NoConnection answer also sets m_bNoConnection, reveals the save-file controls and switches the
 * help topic.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using KAdminView.com.galtarix.activation;

namespace KAdminView
{
	/// <summary>
	/// Returns the activated license of this computer to the activation server. ShowDialog answers
	/// OK only when the license was really deactivated, by the same steps as a silent
	/// deactivation; without a connection the dialog offers a deactivation file to send instead.
	/// </summary>
	internal class DeactivateDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Turns true only after a deactivation attempt fails with NoConnection, and stays true for
		/// the life of the dialog.
		/// </summary>
		private bool m_bNoConnection = false;
		private System.Windows.Forms.Label labelIntro;
		private System.Windows.Forms.Label labelCurrentLicense;
		private System.Windows.Forms.TextBox textCurrentLicense;
		private KAdminView.ProdIdentCtl prodIdent;
		private System.Windows.Forms.Label labelNoConnection;
		private System.Windows.Forms.Button buttonDeactivate;
		private System.Windows.Forms.Button buttonSaveFile;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonHelp;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DeactivateDlg()
		{
			InitializeComponent();
			// Set after InitializeComponent, which is where prodIdent is created.
			prodIdent.m_bShowMoreInfo = false;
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DeactivateDlg));
			this.labelIntro = new System.Windows.Forms.Label();
			this.labelCurrentLicense = new System.Windows.Forms.Label();
			this.textCurrentLicense = new System.Windows.Forms.TextBox();
			this.prodIdent = new KAdminView.ProdIdentCtl();
			this.labelNoConnection = new System.Windows.Forms.Label();
			this.buttonDeactivate = new System.Windows.Forms.Button();
			this.buttonSaveFile = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonHelp = new System.Windows.Forms.Button();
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
			// labelCurrentLicense
			// 
			this.labelCurrentLicense.Location = ((System.Drawing.Point)(resources.GetObject("labelCurrentLicense.Location")));
			this.labelCurrentLicense.Name = "labelCurrentLicense";
			this.labelCurrentLicense.Size = ((System.Drawing.Size)(resources.GetObject("labelCurrentLicense.Size")));
			this.labelCurrentLicense.TabIndex = ((int)(resources.GetObject("labelCurrentLicense.TabIndex")));
			this.labelCurrentLicense.Text = resources.GetString("labelCurrentLicense.Text");
			// 
			// textCurrentLicense
			// 
			this.textCurrentLicense.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textCurrentLicense.Location = ((System.Drawing.Point)(resources.GetObject("textCurrentLicense.Location")));
			this.textCurrentLicense.Multiline = true;
			this.textCurrentLicense.Name = "textCurrentLicense";
			this.textCurrentLicense.ReadOnly = true;
			this.textCurrentLicense.Size = ((System.Drawing.Size)(resources.GetObject("textCurrentLicense.Size")));
			this.textCurrentLicense.TabIndex = ((int)(resources.GetObject("textCurrentLicense.TabIndex")));
			this.textCurrentLicense.TabStop = false;
			// 
			// prodIdent
			// 
			this.prodIdent.IdentTypeChoice = KAdminView.IdentType.License;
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
			// buttonDeactivate
			// 
			this.buttonDeactivate.Location = ((System.Drawing.Point)(resources.GetObject("buttonDeactivate.Location")));
			this.buttonDeactivate.Name = "buttonDeactivate";
			this.buttonDeactivate.Size = ((System.Drawing.Size)(resources.GetObject("buttonDeactivate.Size")));
			this.buttonDeactivate.TabIndex = ((int)(resources.GetObject("buttonDeactivate.TabIndex")));
			this.buttonDeactivate.Text = resources.GetString("buttonDeactivate.Text");
			this.buttonDeactivate.Click += new System.EventHandler(this.buttonDeactivate_Click);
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
			// DeactivateDlg
			// 
			this.AcceptButton = this.buttonDeactivate;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.labelIntro);
			this.Controls.Add(this.labelCurrentLicense);
			this.Controls.Add(this.textCurrentLicense);
			this.Controls.Add(this.prodIdent);
			this.Controls.Add(this.labelNoConnection);
			this.Controls.Add(this.buttonDeactivate);
			this.Controls.Add(this.buttonSaveFile);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonHelp);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DeactivateDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.DeactivateDlg_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DeactivateDlg_HelpRequested);
			this.ResumeLayout(false);
		}
		#endregion

		private void DeactivateDlg_Load(object sender, System.EventArgs e)
		{
			textCurrentLicense.Text = Utility.GetLicenseDescription();
			prodIdent.IdentTypeChoice = IdentType.License;
			// The fields are loaded and then locked, so they show the installed license ident but
			// can't be edited here.
			prodIdent.LoadFields();
			prodIdent.MakeReadOnly();
		}

		private void buttonDeactivate_Click(object sender, System.EventArgs e)
		{
			// Stays open unless the license was deactivated.
			DialogResult = DialogResult.None;

			// The same steps as the silent deactivation: the serial number and the deactivation
			// code go to the server, and only its acceptance removes the local license.
			string strErrorMessage, strPartNum, strSerialNum, strChecksum;
			string strDeactivationCode = KAdminServices.GetDeactivationCode();
			KAdminServices.GetProductIdent(out strPartNum, out strSerialNum, out strChecksum);
			// The wait cursor covers the blocking server call and is put back as soon as it
			// returns.
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			ActServerInterface asi = new ActServerInterface();
			LicError err = asi.Deactivate(strSerialNum, strDeactivationCode, out strErrorMessage);
			Cursor.Current = oldCursor;
			// NoActiveLicense is treated like OK, so the local license is removed in both cases.
			if ((err == LicError.OK) || (err == LicError.NoActiveLicense))
			{
				KAdminServices.DeactivateLicense();
				MessageBox.Show(this, StringResourceManager.getString("Info.Deactivate.DeactivationSuccessful"), 
					StringResourceManager.getString("Info.Deactivate.DeactivationCaption"));
				DialogResult = DialogResult.OK;
				return;
			}
			// The message key comes from the enum name, so NoConnection looks up
			// Error.ActServer.NoConnection; the server's own text follows after a blank line only
			// when it is non-empty.
			MessageBox.Show(this, 
				StringResourceManager.getString("Error.ActServer." + err.ToString()) + (strErrorMessage.Length > 0 ? "\n\n" : "") + strErrorMessage, 
				StringResourceManager.getString("Error.ActServer.DeactivationFailedCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			// DialogResult is still None here, so the dialog stays open for the user to save a
			// file or cancel.
			if (err == LicError.NoConnection)
			{
				// Offer the deactivation file instead.
				m_bNoConnection = true;
				labelNoConnection.Visible = true;
				buttonSaveFile.Visible = true;
			}
		}

		private void buttonSaveFile_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.FileName = "Deactivate.txt";
			dlg.Filter = StringResourceManager.getString("Info.NoConnection.FileFilter");
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				KAdminServices.GenerateDeactivateFile(dlg.FileName);
				MessageBox.Show(this, String.Format(StringResourceManager.getString("Info.Deactivate.FileSaved"), dlg.FileName), 
					StringResourceManager.getString("Info.Deactivate.DeactivationCaption"));
			}
		}

		/// <summary>
		/// The help topic switches to the no-connection one once a NoConnection failure has been
		/// seen.
		/// </summary>
		private void ShowHelp()
		{
			KHelp.ShowHelp(this, m_bNoConnection ? KHelp.HELP_TOPIC_DeactivateNoConnectionHelp : KHelp.HELP_TOPIC_DeactivateHelp);
		}

		private void buttonHelp_Click(object sender, System.EventArgs e)
		{
			ShowHelp();
		}

		private void DeactivateDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			ShowHelp();
			hlpevent.Handled = true;
		}
	}
}

/*
 * A fixed-size dialog that shows read-only instructions from the form's resources and saves the
 * activation file wherever the user picks. Save File is both the Enter button and the only path to
 * KAdminServices.GenerateActivateFile; Close answers Cancel and writes nothing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace KAdminView
{
	/// <summary>
	/// Offline activation: writes the activation file (user, product and machine ident) that the
	/// customer sends in, and tells how to type the license code that comes back into the
	/// activation dialog.
	/// </summary>
	internal class ActivateNoConnectionDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox textInstructions;
		private System.Windows.Forms.Button buttonSaveFile;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Button buttonHelp;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ActivateNoConnectionDlg()
		{
			InitializeComponent();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ActivateNoConnectionDlg));
			this.textInstructions = new System.Windows.Forms.TextBox();
			this.buttonSaveFile = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textInstructions
			// 
			this.textInstructions.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textInstructions.Location = ((System.Drawing.Point)(resources.GetObject("textInstructions.Location")));
			this.textInstructions.Multiline = true;
			this.textInstructions.Name = "textInstructions";
			this.textInstructions.ReadOnly = true;
			this.textInstructions.Size = ((System.Drawing.Size)(resources.GetObject("textInstructions.Size")));
			this.textInstructions.TabIndex = ((int)(resources.GetObject("textInstructions.TabIndex")));
			this.textInstructions.TabStop = false;
			this.textInstructions.Text = resources.GetString("textInstructions.Text");
			// 
			// buttonSaveFile
			// 
			this.buttonSaveFile.Location = ((System.Drawing.Point)(resources.GetObject("buttonSaveFile.Location")));
			this.buttonSaveFile.Name = "buttonSaveFile";
			this.buttonSaveFile.Size = ((System.Drawing.Size)(resources.GetObject("buttonSaveFile.Size")));
			this.buttonSaveFile.TabIndex = ((int)(resources.GetObject("buttonSaveFile.TabIndex")));
			this.buttonSaveFile.Text = resources.GetString("buttonSaveFile.Text");
			this.buttonSaveFile.Click += new System.EventHandler(this.buttonSaveFile_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = ((System.Drawing.Point)(resources.GetObject("buttonClose.Location")));
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = ((System.Drawing.Size)(resources.GetObject("buttonClose.Size")));
			this.buttonClose.TabIndex = ((int)(resources.GetObject("buttonClose.TabIndex")));
			this.buttonClose.Text = resources.GetString("buttonClose.Text");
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
			// ActivateNoConnectionDlg
			// 
			this.AcceptButton = this.buttonSaveFile;
			this.CancelButton = this.buttonClose;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.textInstructions);
			this.Controls.Add(this.buttonSaveFile);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonHelp);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ActivateNoConnectionDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = resources.GetString("$this.Text");
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ActivateNoConnectionDlg_HelpRequested);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The file is written only when the save dialog answers OK, and the confirmation fills the
		/// chosen path into the resource format string.
		/// </summary>
		private void buttonSaveFile_Click(object sender, System.EventArgs e)
		{
			// The filter comes from the same string resource that DeactivateDlg uses for its
			// deactivation file.
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.FileName = "Activate.txt";
			dlg.Filter = StringResourceManager.getString("Info.NoConnection.FileFilter");
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				KAdminServices.GenerateActivateFile(dlg.FileName);
				MessageBox.Show(this, String.Format(StringResourceManager.getString("Info.ActivateNoConnection.FileSaved"), dlg.FileName), 
					StringResourceManager.getString("Info.Activate.ActivationCaption"));
			}
		}

		private void buttonHelp_Click(object sender, System.EventArgs e)
		{
			KHelp.ShowHelp(this, KHelp.HELP_TOPIC_ActivateNoConnectionHelp);
		}

		/// <summary>
		/// F1 opens the same topic as the Help button; setting Handled keeps the request from going
		/// on to the parent.
		/// </summary>
		private void ActivateNoConnectionDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			KHelp.ShowHelp(this, KHelp.HELP_TOPIC_ActivateNoConnectionHelp);
			hlpevent.Handled = true;
		}
	}
}

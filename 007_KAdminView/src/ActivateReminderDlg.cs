/*
 * The grace days and the stored reminder setting are loaded when the form loads, the user may edit
 * the setting, and Closing writes it back. m_bSettingsShown links the two: it turns true only
 * after Load has filled the controls, so a dialog that closes itself in Load never stores the
 * controls' defaults.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace KAdminView
{
	/// <summary>
	/// Reminds the user that the license is not activated: the grace days left and the reminder
	/// setting. Opened by the activation dialog (bRetry true), "Activate Now" answers Retry so that
	/// the dialog shows itself again; opened on its own (Activate /reminder), it shows only when a
	/// reminder is due and starts the activation dialog itself. Later answers Cancel.
	/// </summary>
	internal class ActivateReminderDlg : System.Windows.Forms.Form
	{
		private bool m_bRetry;
		private bool m_bSettingsShown = false;
		private System.Windows.Forms.Label labelGraceDays;
		private System.Windows.Forms.CheckBox checkboxReminder;
		private System.Windows.Forms.NumericUpDown numericDays;
		private System.Windows.Forms.Label labelDays;
		private System.Windows.Forms.Button buttonActivateNow;
		private System.Windows.Forms.Button buttonLater;
		private System.Windows.Forms.Button buttonHelp;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ActivateReminderDlg(bool bRetry)
		{
			m_bRetry = bRetry;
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ActivateReminderDlg));
			this.labelGraceDays = new System.Windows.Forms.Label();
			this.checkboxReminder = new System.Windows.Forms.CheckBox();
			this.numericDays = new System.Windows.Forms.NumericUpDown();
			this.labelDays = new System.Windows.Forms.Label();
			this.buttonActivateNow = new System.Windows.Forms.Button();
			this.buttonLater = new System.Windows.Forms.Button();
			this.buttonHelp = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numericDays)).BeginInit();
			this.SuspendLayout();
			// 
			// labelGraceDays
			// 
			this.labelGraceDays.Location = ((System.Drawing.Point)(resources.GetObject("labelGraceDays.Location")));
			this.labelGraceDays.Name = "labelGraceDays";
			this.labelGraceDays.Size = ((System.Drawing.Size)(resources.GetObject("labelGraceDays.Size")));
			this.labelGraceDays.TabIndex = ((int)(resources.GetObject("labelGraceDays.TabIndex")));
			// 
			// checkboxReminder
			// 
			this.checkboxReminder.Location = ((System.Drawing.Point)(resources.GetObject("checkboxReminder.Location")));
			this.checkboxReminder.Name = "checkboxReminder";
			this.checkboxReminder.Size = ((System.Drawing.Size)(resources.GetObject("checkboxReminder.Size")));
			this.checkboxReminder.TabIndex = ((int)(resources.GetObject("checkboxReminder.TabIndex")));
			this.checkboxReminder.Text = resources.GetString("checkboxReminder.Text");
			this.checkboxReminder.CheckedChanged += new System.EventHandler(this.checkboxReminder_CheckedChanged);
			// 
			// numericDays
			// 
			this.numericDays.Location = ((System.Drawing.Point)(resources.GetObject("numericDays.Location")));
			this.numericDays.Maximum = new System.Decimal(30);
			this.numericDays.Minimum = new System.Decimal(1);
			this.numericDays.Name = "numericDays";
			this.numericDays.Size = ((System.Drawing.Size)(resources.GetObject("numericDays.Size")));
			this.numericDays.TabIndex = ((int)(resources.GetObject("numericDays.TabIndex")));
			this.numericDays.Value = new System.Decimal(1);
			// 
			// labelDays
			// 
			this.labelDays.Location = ((System.Drawing.Point)(resources.GetObject("labelDays.Location")));
			this.labelDays.Name = "labelDays";
			this.labelDays.Size = ((System.Drawing.Size)(resources.GetObject("labelDays.Size")));
			this.labelDays.TabIndex = ((int)(resources.GetObject("labelDays.TabIndex")));
			this.labelDays.Text = resources.GetString("labelDays.Text");
			// 
			// buttonActivateNow
			// 
			this.buttonActivateNow.Location = ((System.Drawing.Point)(resources.GetObject("buttonActivateNow.Location")));
			this.buttonActivateNow.Name = "buttonActivateNow";
			this.buttonActivateNow.Size = ((System.Drawing.Size)(resources.GetObject("buttonActivateNow.Size")));
			this.buttonActivateNow.TabIndex = ((int)(resources.GetObject("buttonActivateNow.TabIndex")));
			this.buttonActivateNow.Text = resources.GetString("buttonActivateNow.Text");
			this.buttonActivateNow.Click += new System.EventHandler(this.buttonActivateNow_Click);
			// 
			// buttonLater
			// 
			this.buttonLater.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonLater.Location = ((System.Drawing.Point)(resources.GetObject("buttonLater.Location")));
			this.buttonLater.Name = "buttonLater";
			this.buttonLater.Size = ((System.Drawing.Size)(resources.GetObject("buttonLater.Size")));
			this.buttonLater.TabIndex = ((int)(resources.GetObject("buttonLater.TabIndex")));
			this.buttonLater.Text = resources.GetString("buttonLater.Text");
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
			// ActivateReminderDlg
			// 
			this.AcceptButton = this.buttonActivateNow;
			this.CancelButton = this.buttonLater;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.labelGraceDays);
			this.Controls.Add(this.checkboxReminder);
			this.Controls.Add(this.numericDays);
			this.Controls.Add(this.labelDays);
			this.Controls.Add(this.buttonActivateNow);
			this.Controls.Add(this.buttonLater);
			this.Controls.Add(this.buttonHelp);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ActivateReminderDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = resources.GetString("$this.Text");
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ActivateReminderDlg_Closing);
			this.Load += new System.EventHandler(this.ActivateReminderDlg_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ActivateReminderDlg_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.numericDays)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private void ActivateReminderDlg_Load(object sender, System.EventArgs e)
		{
			// On its own, the dialog shows only when a reminder is due.
			if (!m_bRetry && !KAdminServices.ActivateReminderNeeded())
			{
				// Closing from Load ends ShowDialog with Cancel before the form appears;
				// m_bSettingsShown is still false, so the stored reminder stays as it was.
				DialogResult = DialogResult.Cancel;
				Close();
				return;
			}

			// A count of zero or below shows the grace-period-over text instead of a number.
			int nGraceDays = KAdminServices.GetGraceDaysLeft();
			if (nGraceDays > 0)
				labelGraceDays.Text = String.Format(StringResourceManager.getString("Info.ActivateReminder.GraceDaysLeft"), nGraceDays);
			else
				labelGraceDays.Text = StringResourceManager.getString("Info.ActivateReminder.GracePeriodOver");

			bool bOn;
			int nDays;
			KAdminServices.GetActivateReminder(out bOn, out nDays);
			// Clamps the stored day count into the control's range of 1 to 30, since a Value
			// outside it throws; a stored 45 shows as 30 and a stored 0 as 1, and the clamped
			// value is what Closing then saves.
			numericDays.Value = Math.Max(numericDays.Minimum, Math.Min(numericDays.Maximum, nDays));
			checkboxReminder.Checked = bOn;
			// Set directly because the check box starts unchecked: when bOn is false,
			// CheckedChanged does not fire and would leave the field enabled.
			numericDays.Enabled = bOn;
			m_bSettingsShown = true;
		}

		private void checkboxReminder_CheckedChanged(object sender, System.EventArgs e)
		{
			numericDays.Enabled = checkboxReminder.Checked;
		}

		private void buttonActivateNow_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult on the modal form closes it, so the caller receives Retry.
			if (m_bRetry)
			{
				// The activation dialog shows itself again.
				DialogResult = DialogResult.Retry;
				return;
			}
			// Without bRetry the activation dialog runs here, and this dialog answers OK however
			// that one ended.
			new ActivateDlg().ShowDialog(this);
			DialogResult = DialogResult.OK;
		}

		private void ActivateReminderDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The reminder setting is kept however the dialog closes, once it was shown.
			if (m_bSettingsShown)
				KAdminServices.SetActivateReminder(checkboxReminder.Checked, (int)numericDays.Value);
		}

		private void buttonHelp_Click(object sender, System.EventArgs e)
		{
			KHelp.ShowHelp(this, KHelp.HELP_TOPIC_ActivateHelp);
		}

		private void ActivateReminderDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			KHelp.ShowHelp(this, KHelp.HELP_TOPIC_ActivateHelp);
			hlpevent.Handled = true;
		}
	}
}

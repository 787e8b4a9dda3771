using System.Drawing;
using System.Windows.Forms;

namespace VRSUI
{
	/// <summary>
	/// Asks for the name of a new profile and adds it, with the current settings, to the profiles.
	/// </summary>
	public class NewProfile : Form
	{
		private Profiles m_Profiles;
		private TextBox m_Name = new TextBox();

		public NewProfile(Profiles profiles)
		{
			m_Profiles = profiles;
			Text = StringResourceManager.getString("Info.NewProfile.Caption");
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = ShowInTaskbar = false;
			ClientSize = new Size(320, 100);
			Label prompt = new Label();
			prompt.Text = StringResourceManager.getString("Info.NewProfile.Prompt");
			prompt.SetBounds(12, 12, 296, 18);
			m_Name.SetBounds(12, 34, 296, 22);
			Button ok = new Button();
			ok.Text = StringResourceManager.getString("Info.VRSUI.OK");
			ok.SetBounds(150, 66, 76, 26);
			ok.Click += new System.EventHandler(OK_Click);
			Button cancel = new Button();
			cancel.Text = StringResourceManager.getString("Info.VRSUI.Cancel");
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(232, 66, 76, 26);
			Controls.AddRange(new Control[] { prompt, m_Name, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
		}

		/// <summary>
		/// An empty or existing name keeps the dialog open.
		/// </summary>
		private void OK_Click(object sender, System.EventArgs e)
		{
			string name = m_Name.Text.Trim();
			if (name.Length > 0 && m_Profiles.AddProfile(name))
			{
				DialogResult = DialogResult.OK;
			}
			else
			{
				MessageBox.Show(this, StringResourceManager.getString("Info.NewProfile.Exists"), Text);
			}
		}
	}
}

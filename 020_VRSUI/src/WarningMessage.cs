using System.Drawing;
using System.Windows.Forms;

namespace VRSUI
{
	/// <summary>
	/// A warning with a "do not display this message again" box. Closed with the box ticked, it
	/// keeps DisplayWarning = false in its section of the settings file, where its caller reads
	/// whether to show it; the caller also reads DoNotDisplay after ShowDialog.
	/// </summary>
	public class WarningMessage : Form
	{
		private CheckBox m_DoNotDisplay = new CheckBox();
		private string m_Section;

		public const string strDisplayWarning = "DisplayWarning";

		protected WarningMessage(string section, string textKey)
		{
			m_Section = section;
			Text = StringResourceManager.getString("Info.VRSUI.GlobalName");
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = ShowInTaskbar = false;
			ClientSize = new Size(380, 150);
			Label message = new Label();
			message.Text = StringResourceManager.getString(textKey);
			message.SetBounds(12, 12, 356, 70);
			m_DoNotDisplay.Text = StringResourceManager.getString("Info.Warning.DoNotDisplay");
			m_DoNotDisplay.SetBounds(12, 86, 356, 22);
			Button ok = new Button();
			ok.Text = StringResourceManager.getString("Info.VRSUI.OK");
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(292, 114, 76, 26);
			Controls.AddRange(new Control[] { message, m_DoNotDisplay, ok });
			AcceptButton = ok;
		}

		public bool DoNotDisplay
		{
			get { return m_DoNotDisplay.Checked; }
		}

		protected override void OnClosed(System.EventArgs e)
		{
			if (DoNotDisplay)
			{
				Configuration.SaveSetting(m_Section, strDisplayWarning, false);
			}
			base.OnClosed(e);
		}
	}

	/// <summary>
	/// Tells a standard-level user that a tab's features come with the plus level.
	/// </summary>
	public class UpgradeMsg : WarningMessage
	{
		public const string UpgradeMsgSection = "UpgradeMsg";

		public UpgradeMsg() : base(UpgradeMsgSection, "Info.UpgradeMsg.Text")
		{
		}
	}

	/// <summary>
	/// Tells that the scanner switches between colour and black and white on its own.
	/// </summary>
	public class ColorSwitchingWarning : WarningMessage
	{
		public const string strColorSwitchingWarningSection = "ColorSwitchingWarning";

		public ColorSwitchingWarning() : base(strColorSwitchingWarningSection, "Info.ColorSwitchingWarning.Text")
		{
		}
	}
}

using System.Drawing;
using System.Windows.Forms;

namespace VRSUI
{
	/// <summary>
	/// A warning with a "do not display this message again" box; its caller reads DoNotDisplay
	/// after ShowDialog and keeps the choice in the settings file.
	/// </summary>
	public class WarningMessage : Form
	{
		private CheckBox m_DoNotDisplay = new CheckBox();

		public const string strDisplayWarning = "DisplayWarning";

		protected WarningMessage(string textKey)
		{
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
	}

	/// <summary>
	/// Tells a standard-level user that a tab's features come with the plus level.
	/// </summary>
	public class UpgradeMsg : WarningMessage
	{
		public const string UpgradeMsgSection = "UpgradeMsg";

		public UpgradeMsg() : base("Info.UpgradeMsg.Text")
		{
		}
	}

	/// <summary>
	/// Tells that the scanner switches between colour and black and white on its own.
	/// </summary>
	public class ColorSwitchingWarning : WarningMessage
	{
		public const string strColorSwitchingWarningSection = "ColorSwitchingWarning";

		public ColorSwitchingWarning() : base("Info.ColorSwitchingWarning.Text")
		{
		}
	}
}

using System;
using System.Windows.Forms;

namespace Drarovio.ScanApp.Viewer
{
	public class Utility
	{
		public Utility()
		{
		}

		public const int SingleEventDelayTime = 10;
		public const int MultiEventDelayTime = 300;
		/// <summary>
		/// Slider values run 0..255 and settings run 0..100, so one settings unit is 2.55 slider
		/// steps.
		/// </summary>
		private const double c_SettingsRangeAdjustmentFactor = 255.0 / 100.0;
		/// <summary>
		/// A 0..255 slider spans the 200-unit -100..100 settings range, so one settings unit is
		/// 1.275 slider steps.
		/// </summary>
		private const double c_GammaRangeAdjustmentFactor = 255.0 / 200;

		public static object ConvertToObject(bool val)
		{
			return val ? 1 : 0;
		}

		public static object ConvertToObject(int val)
		{
			return val;
		}

		public static object ConvertToObject(long val)
		{
			return val;
		}

		public static object ConvertToObject(string str)
		{
			return str;
		}

		public static int ConvertFrom255To100Range(int val)
		{
			int settingsValue;

			// Adding 0.5 before the cast rounds to nearest, e.g. 128 / 2.55 = 50.2, which gives
			// 50.
			settingsValue = (int)((double)val/c_SettingsRangeAdjustmentFactor + 0.5);
			return settingsValue;
		}

		public static int ConvertFrom100To255Range(int val)
		{
			int sliderValue;

			// Example: 50 * 2.55 = 127.5, and adding 0.5 before the cast gives 128.
			sliderValue = (int)((double)val*c_SettingsRangeAdjustmentFactor + 0.5);
			return sliderValue;
		}

		// Converts 255 range into a -100 to 100 range
		public static int ConvertFrom255ToPlusMinus100Range(int val)
		{
			int settingsValue;

			// Example: 128 / 1.275 - 100 = 0.39, which rounds to 0. The ends map as 0 to -100 and
			// 255 to 100.
			settingsValue = (int)Math.Round((double)val/c_GammaRangeAdjustmentFactor - 100);
			return settingsValue;
		}

		// Converts -100 to 100 range to a 255 range
		public static int ConvertFromPlusMinus100To255Range(int val)
		{
			int sliderValue;

			// Example: (100 + 100) * 1.275 = 255 and (-100 + 100) * 1.275 = 0.
			sliderValue = (int)Math.Round((double)(val + 100) * c_GammaRangeAdjustmentFactor);
			return sliderValue;
		}

		public static void EnableCommandButton(ToolBarButton button, bool enable)
		{
			if (System.Environment.OSVersion.Version >= new Version(5, 1))
			{	// XP OS supports disabling double-state Toolbar buttons
				button.Enabled = enable;
				return;
			}

			// Previous to OS XP use the two-state button trick.
			if (!enable && button.ImageIndex % 2 == 0)
			{
				button.ImageIndex += 1; // Uses default of even/odd indicating pressed/unpressed
			}
			else if (enable && button.ImageIndex % 2 == 1)
			{
				button.ImageIndex -= 1;
			}
			else
			{
				button.Enabled = enable;
			}
		}

		public static void EnableCommandButton(Button button, bool enable)
		{
			if (System.Environment.OSVersion.Version >= new Version(5, 1))
			{	// XP OS supports disabling double-state Toolbar buttons
				button.Enabled = enable;
				return;
			}

			// Previous to OS XP use the two-state button trick.
			if (!enable && button.ImageIndex % 2 == 0)
			{
				button.ImageIndex += 1; // Uses default of even/odd indicating pressed/unpressed
			}
			else if (enable && button.ImageIndex % 2 == 1)
			{
				button.ImageIndex -= 1;
			}
			else
			{
				button.Enabled = enable;
			}
		}

		private static IButtonControl m_AcceptButton;
		private static Form m_MainForm;

		/// <summary>
		/// This must be called before any other accept-button member, or they have no form to act
		/// on.
		/// </summary>
		public static void InitMainFormInfo(Form MainForm, IButtonControl AcceptButton)
		{
			m_MainForm = MainForm;
			m_AcceptButton = AcceptButton;
		}

		public static void EnableAcceptButton(bool enable)
		{
			if (enable && m_MainForm != null && m_AcceptButton != null)
				m_MainForm.AcceptButton = m_AcceptButton;
			else if (!enable && m_MainForm != null && m_AcceptButton != null)
				m_MainForm.AcceptButton = null;
		}

		/// <summary>
		/// This reads m_MainForm with no null check, so it requires InitMainFormInfo first.
		/// </summary>
		public static bool AcceptButtonEnabled
		{ get { return !(m_MainForm.AcceptButton == null); } }
	}

	// Need a class that allows us to pass in a primative type as a parameter
	// that can be updated in the function passed in as a parameter
	public class VRSUIBoolean
	{
		public bool m_Value;

		/// <summary>
		/// A new instance defaults to true.
		/// </summary>
		public VRSUIBoolean()
		{
			m_Value = true;
		}

		public VRSUIBoolean(bool val)
		{
			m_Value = val;
		}
		
		public bool Value
		{
			get { return m_Value; }
			set { m_Value = value; }
		}
	}
}

// Stand-in for the scanning engine (CONDORCENTRALLib's CondorSettings) that hosts the
// image-adjustment window VRSUI. It is not the engine: it holds the settings VRSUI reads and
// writes, keeps one sample page, reprocesses it with the current settings on Apply() and calls
// the window back through Update. Profiles are a list it keeps in $RUN_DIR/condor/profiles.txt;
// each processed page goes to the image store $RUN_DIR/condor/himage/<id>.png, where the CKView
// renderer stand-in finds it by its id. Licence answers: the standard level, plus mode refused.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

namespace CONDORCENTRALLib
{
	public interface ICondorAll
	{
		object GetSetting(eCondor_SettingID id, int index, int field);
		void SetSetting(eCondor_SettingID id, ref object value, int index = 0, int field = 0);
		void Apply();
		void Serialize(short mode);
	}

	public class CondorSettingsClass : ICondorAll
	{
		public enum eCondorLicenseCheck
		{
			eCondor_LicenseCheck_Basic = 0,
			eCondor_LicenseCheck_Plus = 1,
		}

		/// <summary>Field 9 of a setting answers whether the engine can do it.</summary>
		const int c_CapabilityField = 9;

		/// <summary>The image-processing settings a profile holds, with their defaults (Reset).</summary>
		static readonly Dictionary<eCondor_SettingID, int> s_Defaults = new Dictionary<eCondor_SettingID, int>
		{
			{ eCondor_SettingID.eSetting_Brightness, 50 }, { eCondor_SettingID.eSetting_Contrast, 50 },
			{ eCondor_SettingID.eSetting_GrayscaleBrightness, 50 }, { eCondor_SettingID.eSetting_GrayscaleContrast, 50 },
			{ eCondor_SettingID.eSetting_ColorSwitchingDetectedBrightness, 50 },
			{ eCondor_SettingID.eSetting_ColorSwitchingDetectedContrast, 50 },
			{ eCondor_SettingID.eSetting_Gamma, 0 }, { eCondor_SettingID.eSetting_ColorSwitchingDetectedGamma, 0 },
			{ eCondor_SettingID.eSetting_AutoClarityDetectAndSetEnable, 0 }, { eCondor_SettingID.eSetting_AutoContrastEnable, 0 },
			{ eCondor_SettingID.eSetting_AdaptiveThresholding, 0 }, { eCondor_SettingID.eSetting_ThresholdingPerformanceLevel, 3 },
			{ eCondor_SettingID.eCondor_DespeckleEnable, 0 }, { eCondor_SettingID.eCondor_DespeckleLevel, 0 },
			{ eCondor_SettingID.eCondor_ErosionDilation, 5 }, { eCondor_SettingID.eCondor_ErosionDilationEnable, 1 },
			{ eCondor_SettingID.v8_Capability_Grayscale_AutoDeskew, 0 }, { eCondor_SettingID.v8_Grayscale_AutoDeskewRotateEnable, 0 },
			{ eCondor_SettingID.v8_Grayscale_AutoDeskewRotateOrigin, 1 }, { eCondor_SettingID.v8_Grayscale_AutoDeskewRotateAngle, 0 },
			{ eCondor_SettingID.eCondor_AutoQuality_Detection_Mode, 0 }, { eCondor_SettingID.eCondor_DetectOnly, 1 },
			{ eCondor_SettingID.eCondor_AutoQuality_DetectionThreshold, 128 },
		};

		/// <summary>Settings that are the engine's licence answers: no one may write them.</summary>
		static readonly eCondor_SettingID[] s_Licence = {
			eCondor_SettingID.CKF_DRAROVIO_KCONTROL_STANDARD, eCondor_SettingID.CKF_DRAROVIO_STANDARD_DEMO_LICENSED,
			eCondor_SettingID.eCondor_SettingCondorCapabilityLevel };

		class Profile
		{
			public string Name;
			public Dictionary<eCondor_SettingID, int> Values = new Dictionary<eCondor_SettingID, int>(s_Defaults);
		}

		readonly Dictionary<string, object> m_Settings = new Dictionary<string, object>();
		readonly List<Profile> m_Profiles = new List<Profile>();
		string m_ActiveProfile;
		readonly Bitmap m_Page;
		int m_ImageId;
		readonly string m_Folder;

		/// <summary>Each SetSetting the window made, in order, as "name[index,field] = value".</summary>
		public readonly List<string> Written = new List<string>();

		/// <summary>The window's Update, which Apply() calls with status 0 after reprocessing.</summary>
		public Func<int, long> UpdateCallback;

		/// <summary>Holds the page read from pagePath; outputMode 1 color, 2 grayscale, 3 bitonal.</summary>
		public CondorSettingsClass(string pagePath, int outputMode)
		{
			using (Bitmap file = new Bitmap(pagePath))
				m_Page = new Bitmap(file);
			m_Folder = Path.Combine(Environment.GetEnvironmentVariable("RUN_DIR") ?? "run", "condor");
			Directory.CreateDirectory(Path.Combine(m_Folder, "himage"));

			Set(eCondor_SettingID.CKF_DRAROVIO_KCONTROL_STANDARD, 1);
			Set(eCondor_SettingID.CKF_DRAROVIO_STANDARD_DEMO_LICENSED, 0);
			Set(eCondor_SettingID.eCondor_SettingCondorCapabilityLevel, (int)eCondorLicenseCheck.eCondor_LicenseCheck_Basic);
			Set(eCondor_SettingID.CKF_DRAROVIO_INTERACTIVE_BCG, 1);
			Set(eCondor_SettingID.CKF_DRAROVIO_QUALITY, 1, c_CapabilityField);
			Set(eCondor_SettingID.eSetting_AdaptiveThresholding, 1, c_CapabilityField);
			Set(eCondor_SettingID.eSetting_AutoClarityDetectAndSetEnable, 1, c_CapabilityField);
			Set(eCondor_SettingID.v8_Capability_Grayscale_AutoCrop, 1);
			Set(eCondor_SettingID.SID_MULTIFEED_MODE, 2);
			int input = ImageProcessing.DetectColorMode(m_Page, out int confidence);
			Set(eCondor_SettingID.CKF_DRAROVIO_INPUT_IMAGE_MODE, input == 1 ? 1 : 2);
			foreach (eCondor_SettingID id in new[] { eCondor_SettingID.CKF_DRAROVIO_OUTPUT_IMAGE_MODE,
				eCondor_SettingID.CKF_DRAROVIO_DIALOG_IMAGE_MODE, eCondor_SettingID.eSetting_ImageMode })
				Set(id, outputMode);

			LoadProfiles();
			Serialize(1);
			Process();
		}

		static string Key(eCondor_SettingID id, int index, int field)
		{
			return (int)id + "/" + index + "/" + (field & 0xFF);
		}

		void Set(eCondor_SettingID id, object value, int field = 0)
		{
			m_Settings[Key(id, 0, field)] = value;
		}

		int Int(eCondor_SettingID id)
		{
			return Convert.ToInt32(GetSetting(id, 0, 0));
		}

		public object GetSetting(eCondor_SettingID id, int index, int field)
		{
			switch (id)
			{
				case eCondor_SettingID.eCondorProfiles:
					return index < m_Profiles.Count ? m_Profiles[index].Name : "";
				case eCondor_SettingID.eCondorActiveProfile:
					return m_ActiveProfile;
			}
			object value;
			return m_Settings.TryGetValue(Key(id, index, field), out value) ? value : 0;
		}

		public void SetSetting(eCondor_SettingID id, ref object value, int index = 0, int field = 0)
		{
			Written.Add(string.Format("{0}[{1},{2}] = {3}", Enum.IsDefined(typeof(eCondor_SettingID), id) ?
				id.ToString() : ((eCondor)id).ToString(), index, field, value));
			if (Array.IndexOf(s_Licence, id) >= 0 ||
				(id == eCondor_SettingID.eCondor_SettingDRAROVIOPlusMode && Convert.ToInt32(value) != 0))
			{
				// The licence says standard: plus mode and the licence answers stay as they are.
				throw new COMException("Plus features are not licensed on this system.", unchecked((int)0x80070005));
			}
			string name = value as string;
			switch ((int)id)
			{
				case (int)eCondor_SettingID.eCondorActiveProfile:
					m_ActiveProfile = name;
					return;
				case (int)eCondor_SettingID.eCondorAddProfile:
					m_Profiles.Add(new Profile { Name = name, Values = CurrentValues() });
					return;
				case (int)eCondor.eCondor_MoveProfileUpDown:
					// index: 1 moves the profile up, 2 down, 0 deletes it
					int at = m_Profiles.FindIndex(p => p.Name == name);
					if (at < 0)
						return;
					Profile moved = m_Profiles[at];
					m_Profiles.RemoveAt(at);
					if (index != 0)
						m_Profiles.Insert(Math.Max(0, Math.Min(m_Profiles.Count, at + (index == 1 ? -1 : 1))), moved);
					SaveProfiles();
					return;
				case (int)eCondor.eCondor_SaveProfiles:
					Profile saved = m_Profiles.Find(p => p.Name == name);
					if (saved != null)
						saved.Values = CurrentValues();
					return;
				case (int)eCondor_SettingID.eCondor_SettingImageProcessingControlsDefault:
					foreach (KeyValuePair<eCondor_SettingID, int> d in s_Defaults)
						Set(d.Key, d.Value);
					return;
			}
			m_Settings[Key(id, index, field)] = value is bool ? ((bool)value ? 1 : 0) : value;
		}

		Dictionary<eCondor_SettingID, int> CurrentValues()
		{
			Dictionary<eCondor_SettingID, int> values = new Dictionary<eCondor_SettingID, int>();
			foreach (eCondor_SettingID id in s_Defaults.Keys)
				values[id] = Int(id);
			return values;
		}

		/// <summary>Reprocesses the page with the current settings, then calls the window's Update.</summary>
		public void Apply()
		{
			Process();
			if (UpdateCallback != null)
				UpdateCallback(0);
		}

		/// <summary>0 writes the current settings into the active profile and the profiles file;
		/// 1 reads the active profile's settings back.</summary>
		public void Serialize(short mode)
		{
			Profile active = m_Profiles.Find(p => p.Name == m_ActiveProfile);
			if (active == null)
				return;
			if (mode == (short)eCondorSerializeMode.eCondor_WriteSettings)
			{
				active.Values = CurrentValues();
				SaveProfiles();
			}
			else
			{
				foreach (KeyValuePair<eCondor_SettingID, int> v in active.Values)
					Set(v.Key, v.Value);
			}
		}

		void LoadProfiles()
		{
			string file = Path.Combine(m_Folder, "profiles.txt");
			if (!File.Exists(file))
			{
				m_Profiles.Add(new Profile { Name = "F1 - Default settings" });
				Profile light = new Profile { Name = "F5 - Light originals" };
				light.Values[eCondor_SettingID.eSetting_Brightness] = 35;
				light.Values[eCondor_SettingID.eSetting_GrayscaleBrightness] = 65;
				m_Profiles.Add(light);
				m_ActiveProfile = m_Profiles[0].Name;
				SaveProfiles();
				return;
			}
			string[] lines = File.ReadAllLines(file);
			m_ActiveProfile = lines[0];
			for (int i = 1; i < lines.Length; i++)
			{
				string[] parts = lines[i].Split('\t');
				Profile p = new Profile { Name = parts[0] };
				for (int j = 1; j < parts.Length; j++)
				{
					string[] pair = parts[j].Split('=');
					p.Values[(eCondor_SettingID)Enum.Parse(typeof(eCondor_SettingID), pair[0])] = int.Parse(pair[1]);
				}
				m_Profiles.Add(p);
			}
		}

		/// <summary>profiles.txt: the active profile's name, then a line per profile: its name and
		/// its settings as tab-separated name=value pairs.</summary>
		void SaveProfiles()
		{
			List<string> lines = new List<string> { m_ActiveProfile };
			foreach (Profile p in m_Profiles)
			{
				string line = p.Name;
				foreach (KeyValuePair<eCondor_SettingID, int> v in p.Values)
					line += "\t" + v.Key + "=" + v.Value;
				lines.Add(line);
			}
			File.WriteAllLines(Path.Combine(m_Folder, "profiles.txt"), lines.ToArray());
		}

		/// <summary>Processes the page with the current settings, stores it under a new image id and
		/// sets the values the engine detected.</summary>
		void Process()
		{
			int mode = Int(eCondor_SettingID.CKF_DRAROVIO_OUTPUT_IMAGE_MODE);
			bool bitonal = mode != 1 && mode != 2;
			double skew = ImageProcessing.DetectSkew(m_Page);
			double angle = 0;
			if (Int(eCondor_SettingID.v8_Capability_Grayscale_AutoDeskew) == 1)
				angle -= skew;
			if (Int(eCondor_SettingID.v8_Grayscale_AutoDeskewRotateEnable) == 1)
			{
				int origin = Int(eCondor_SettingID.v8_Grayscale_AutoDeskewRotateOrigin);
				angle += (origin == 2 ? 90 : origin == 4 ? 180 : origin == 8 ? 270 : 0) +
					Int(eCondor_SettingID.v8_Grayscale_AutoDeskewRotateAngle) / 100.0;
			}
			int speckles = 0;
			using (Bitmap rotated = ImageProcessing.Rotate(m_Page, angle))
			using (Bitmap result = ImageProcessing.Adjust(rotated, mode,
				Int(bitonal ? eCondor_SettingID.eSetting_Brightness : eCondor_SettingID.eSetting_GrayscaleBrightness),
				Int(bitonal ? eCondor_SettingID.eSetting_Contrast : eCondor_SettingID.eSetting_GrayscaleContrast),
				Int(eCondor_SettingID.eSetting_Gamma)))
			{
				if (bitonal && Int(eCondor_SettingID.eCondor_DespeckleEnable) == 1)
					speckles = ImageProcessing.Despeckle(result, Int(eCondor_SettingID.eCondor_DespeckleLevel) / 4);
				int brightness, contrast;
				double dark = ImageProcessing.Measure(result, out brightness, out contrast);
				int confidence;
				int content = ImageProcessing.DetectColorMode(m_Page, out confidence);
				m_ImageId++;
				result.Save(Path.Combine(m_Folder, "himage", m_ImageId + ".png"), System.Drawing.Imaging.ImageFormat.Png);
				Set(eCondor_SettingID.SID_HIMAGE, m_ImageId);
				Set(eCondor_SettingID.SID_IMAGE_WIDTH, result.Width);
				Set(eCondor_SettingID.SID_IMAGE_LENGTH, result.Height);
				Set(eCondor_SettingID.SID_SKEW_ANGLE, (int)Math.Round(skew * 100));
				Set(eCondor_SettingID.SID_IMAGE_BRIGHTNESS, brightness);
				Set(eCondor_SettingID.SID_IMAGE_CONTRAST, contrast);
				Set(eCondor_SettingID.eSetting_ReturnDataDetectedAndSetBrightness, brightness);
				Set(eCondor_SettingID.eSetting_ReturnDataDetectedAndSetContrast, contrast);
				Set(eCondor_SettingID.SID_SPECKLE_COUNT, speckles);
				Set(eCondor_SettingID.SID_OUTPUTCOLORMODE, bitonal ? 3 : mode);
				Set(eCondor_SettingID.SID_QC_COLOR, content);
				Set(eCondor_SettingID.CKF_DETECT_COLOR_WITH_COLOR_INPUT, content);
				Set(eCondor_SettingID.CKF_DETECT_COLOR_WITH_BW_INPUT, content);
				Set(eCondor_SettingID.SID_QC_COLOR_CONFIDENCE, confidence);
				Set(eCondor_SettingID.SID_OUTCOLORMODE_CONFIDENCE, confidence);
				Set(eCondor_SettingID.SID_SPECKLE_REMOVE_LEVEL_CONFIDENCE, content == 1 ? 1 : 0);
				// A page with almost no dark pixels is blank, when blank-page detection is on.
				int sensitivity = Int(eCondor_SettingID.eCondor_AutoQuality_DetectionThreshold);
				bool blank = Int(eCondor_SettingID.eCondor_AutoQuality_Detection_Mode) == 1 && dark * 25500 < sensitivity;
				Set(eCondor_SettingID.eCondor_OperatorDefinable_Boolean2, blank ? 1 : 0);
			}
		}
	}
}

// Stand-in for the scanning engine (CONDORCENTRALLib's CondorSettings) that hosts the
// image-adjustment window VRSUI. It is not the engine: it holds the settings VRSUI reads and
// writes (those of the six tabs with their ranges: a value outside one is refused), answers what
// it can do (field 9 and the capability settings), keeps one sample page, reprocesses it with the
// current settings on Apply() and calls the window back through Update. Profiles are a list it keeps in $RUN_DIR/condor/profiles.txt;
// each processed page goes to the image store $RUN_DIR/condor/himage/<id>.png, where the CKView
// renderer stand-in finds it by its id. Licence answers: the standard level, plus mode refused.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using VelnetoDRAROVIO.KfxConfigIOCls;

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

		/// <summary>The image-processing settings of the six tabs, which a profile holds: the default
		/// (Reset), the lowest and the highest value the engine takes.</summary>
		static readonly Dictionary<eCondor_SettingID, int[]> s_Ranges = new Dictionary<eCondor_SettingID, int[]>
		{
			// Clarity
			{ eCondor_SettingID.eSetting_Brightness, new[] { 50, 0, 100 } }, { eCondor_SettingID.eSetting_Contrast, new[] { 50, 0, 100 } },
			{ eCondor_SettingID.eSetting_GrayscaleBrightness, new[] { 50, 0, 100 } }, { eCondor_SettingID.eSetting_GrayscaleContrast, new[] { 50, 0, 100 } },
			{ eCondor_SettingID.eSetting_ColorSwitchingDetectedBrightness, new[] { 50, 0, 100 } },
			{ eCondor_SettingID.eSetting_ColorSwitchingDetectedContrast, new[] { 50, 0, 100 } },
			{ eCondor_SettingID.eSetting_Gamma, new[] { 0, -100, 100 } }, { eCondor_SettingID.eSetting_ColorSwitchingDetectedGamma, new[] { 0, -100, 100 } },
			{ eCondor_SettingID.eSetting_AutoClarityDetectAndSetEnable, new[] { 0, 0, 1 } }, { eCondor_SettingID.eSetting_AutoContrastEnable, new[] { 0, 0, 1 } },
			{ eCondor_SettingID.eSetting_AdaptiveThresholding, new[] { 0, 0, 1 } }, { eCondor_SettingID.eSetting_ThresholdingPerformanceLevel, new[] { 3, 1, 5 } },
			{ eCondor_SettingID.eSetting_DetermineColorUsingColorAndGrayscaleInformation, new[] { 0, 0, 1 } },
			{ eCondor_SettingID.eSetting_SeparateTextAndPictorialImages, new[] { 0, 0, 1 } },
			{ eCondor_SettingID.eSetting_RescanFactorToApplyToActualImageAcquisitionVerticalSize, new[] { 100, 1, 100 } },
			// Noise
			{ eCondor_SettingID.eCondor_DespeckleEnable, new[] { 0, 0, 1 } }, { eCondor_SettingID.eCondor_DespeckleLevel, new[] { 0, 0, 100 } },
			{ eCondor_SettingID.eCondor_EnhancementFiltersEnable, new[] { 0, 0, 1 } }, { eCondor_SettingID.eCondor_EnhancementFilterID, new[] { 0, 0, 3 } },
			{ eCondor_SettingID.eCondor_ErosionDilation, new[] { 5, 1, 9 } }, { eCondor_SettingID.eCondor_ErosionDilationEnable, new[] { 1, 0, 1 } },
			{ eCondor_SettingID.eCondor_FillHoles, new[] { 0, 0, 1 } },
			// Skew: the angle in hundredths of a degree from the origin 1, 2, 4 or 8 (0, 90, 180, 270 degrees)
			{ eCondor_SettingID.v8_Capability_Grayscale_AutoDeskew, new[] { 0, 0, 1 } }, { eCondor_SettingID.v8_Grayscale_AutoDeskewRotateEnable, new[] { 0, 0, 1 } },
			{ eCondor_SettingID.v8_Grayscale_AutoDeskewPolarRotateEnable, new[] { 0, 0, 1 } },
			{ eCondor_SettingID.v8_Grayscale_AutoDeskewRotateOrigin, new[] { 1, 1, 8 } }, { eCondor_SettingID.v8_Grayscale_AutoDeskewRotateAngle, new[] { 0, -4500, 4500 } },
			{ eCondor_SettingID.v8_Grayscale_AutoCropEnable, new[] { 0, 0, 1 } }, { eCondor_SettingID.v8_Grayscale_EdgeCleanupEnable, new[] { 0, 0, 1 } },
			{ eCondor_SettingID.v8_Grayscale_AutoOrientationEnable, new[] { 0, 0, 1 } }, { eCondor_SettingID.v8_Internal_Refresh_Factor, new[] { 100, 1, 100 } },
			// Color: sensitivities on 0..255, output choice 1 as detected, 2 color, 3 black and white
			{ eCondor_SettingID.setColorDetectEnable, new[] { 0, 0, 1 } }, { eCondor_SettingID.setSuppressColorDetectedWarning, new[] { 0, 0, 1 } },
			{ eCondor_SettingID.setColorSensitivity, new[] { 128, 0, 255 } }, { eCondor_SettingID.setColorPropDet, new[] { 128, 0, 255 } },
			{ eCondor_SettingID.setColorAreaDetectionEnable, new[] { 1, 0, 1 } }, { eCondor_SettingID.setColorPropEnable, new[] { 1, 0, 1 } },
			{ eCondor_SettingID.setColorAreaSensitivity, new[] { 128, 0, 255 } }, { eCondor_SettingID.setColorAreaPropDet, new[] { 128, 0, 255 } },
			{ eCondor_SettingID.setColorOutputChoice, new[] { 1, 1, 3 } }, { eCondor_SettingID.setColorProcessingMode, new[] { 1, 1, 3 } },
			{ eCondor_SettingID.setDropBackgroundOnlyWithBitonal, new[] { 0, 0, 1 } },
			// Background: tolerances on 0..255, choice 1 automatic, 2 white, 3 black
			{ Background(DRAROVIOUserInterface.eCondorSettingID.BackgroundColorSaturationOn), new[] { 0, 0, 1 } },
			{ Background(DRAROVIOUserInterface.eCondorSettingID.BackgroundColorSaturationTol), new[] { 128, 0, 255 } },
			{ Background(DRAROVIOUserInterface.eCondorSettingID.BackgroundColorSaturationChoice), new[] { 1, 1, 3 } },
			{ Background(DRAROVIOUserInterface.eCondorSettingID.BackgroundBleachOn), new[] { 0, 0, 1 } },
			{ Background(DRAROVIOUserInterface.eCondorSettingID.BackgroundBleachTol), new[] { 128, 0, 255 } },
			{ Background(DRAROVIOUserInterface.eCondorSettingID.BackgroundBleachChoice), new[] { 1, 1, 3 } },
			{ Background(DRAROVIOUserInterface.eCondorSettingID.BackgroundBleachSnapToWhiteOn), new[] { 0, 0, 1 } },
			{ Background(DRAROVIOUserInterface.eCondorSettingID.ColorDetectOn), new[] { 0, 0, 1 } },
			// Blank page: the content threshold on 0..255
			{ eCondor_SettingID.eCondor_AutoQuality_Detection_Mode, new[] { 0, 0, 1 } }, { eCondor_SettingID.eCondor_DetectOnly, new[] { 1, 0, 1 } },
			{ eCondor_SettingID.eCondor_AutoQuality_DetectionThreshold, new[] { 128, 0, 255 } },
			{ eCondor_SettingID.eCondor_AutoQuality_BlankIgnoreHoles, new[] { 0, 0, 1 } },
		};

		static eCondor_SettingID Background(DRAROVIOUserInterface.eCondorSettingID id)
		{
			return (eCondor_SettingID)id;
		}

		/// <summary>The name of a setting id, whichever of the engine's id lists holds it.</summary>
		static string Name(eCondor_SettingID id)
		{
			if (Enum.IsDefined(typeof(eCondor_SettingID), id))
				return id.ToString();
			if (Enum.IsDefined(typeof(DRAROVIOUserInterface.eCondorSettingID), (int)id))
				return ((DRAROVIOUserInterface.eCondorSettingID)id).ToString();
			return ((eCondor)id).ToString();
		}

		static eCondor_SettingID Parse(string name)
		{
			eCondor_SettingID id;
			return Enum.TryParse(name, out id) ? id : Background((DRAROVIOUserInterface.eCondorSettingID)Enum.Parse(typeof(DRAROVIOUserInterface.eCondorSettingID), name));
		}

		/// <summary>Settings that are the engine's licence answers: no one may write them.</summary>
		static readonly eCondor_SettingID[] s_Licence = {
			eCondor_SettingID.CKF_DRAROVIO_KCONTROL_STANDARD, eCondor_SettingID.CKF_DRAROVIO_STANDARD_DEMO_LICENSED,
			eCondor_SettingID.eCondor_SettingCondorCapabilityLevel };

		class Profile
		{
			public string Name;
			public Dictionary<eCondor_SettingID, int> Values = Defaults();
		}

		static Dictionary<eCondor_SettingID, int> Defaults()
		{
			Dictionary<eCondor_SettingID, int> values = new Dictionary<eCondor_SettingID, int>();
			foreach (KeyValuePair<eCondor_SettingID, int[]> r in s_Ranges)
				values[r.Key] = r.Value[0];
			return values;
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
			// adaptive thresholding is on in the engine; background saturation (color), bleaching
			// (grayscale) and snap to white can be done, background suppression by the scanner not
			Set(eCondor_SettingID.eSetting_AdaptiveThresholdingEnable, 1);
			Set(eCondor_SettingID.eCondor_SettingColorSupported, 1);
			Set(eCondor_SettingID.eCondor_SettingBleachingSupported, 1);
			Set(eCondor_SettingID.eCondor_SettingSnapToWhiteSupported, 1);
			Set(eCondor_SettingID.SID_MULTIFEED_MODE, 2);
			int input = ImageProcessing.DetectColorMode(m_Page, out int confidence);
			Set(eCondor_SettingID.CKF_DRAROVIO_INPUT_IMAGE_MODE, input == 1 ? 1 : 2);
			foreach (eCondor_SettingID id in new[] { eCondor_SettingID.CKF_DRAROVIO_OUTPUT_IMAGE_MODE,
				eCondor_SettingID.CKF_DRAROVIO_DIALOG_IMAGE_MODE, eCondor_SettingID.eSetting_ImageMode })
				Set(id, outputMode);

			foreach (KeyValuePair<eCondor_SettingID, int> d in Defaults())
				Set(d.Key, d.Value);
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
			Written.Add(string.Format("{0}[{1},{2}] = {3}", Name(id), index, field, value));
			if (Array.IndexOf(s_Licence, id) >= 0 ||
				(id == eCondor_SettingID.eCondor_SettingDRAROVIOPlusMode && Convert.ToInt32(value) != 0))
			{
				// The licence says standard: plus mode and the licence answers stay as they are.
				throw new COMException("Plus features are not licensed on this system.", unchecked((int)0x80070005));
			}
			int[] range;
			if (s_Ranges.TryGetValue(id, out range) && (Convert.ToInt32(value) < range[1] || Convert.ToInt32(value) > range[2]))
				throw new COMException(string.Format("{0} takes {1} to {2}, not {3}.", Name(id), range[1], range[2], value), unchecked((int)0x80070057));
			string name = value as string;
			switch ((int)id)
			{
				case (int)eCondor_SettingID.eCondorActiveProfile:
					m_ActiveProfile = name;
					SaveProfiles();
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
					foreach (KeyValuePair<eCondor_SettingID, int> d in Defaults())
						Set(d.Key, d.Value);
					return;
			}
			m_Settings[Key(id, index, field)] = value is bool ? ((bool)value ? 1 : 0) : value;
		}

		Dictionary<eCondor_SettingID, int> CurrentValues()
		{
			Dictionary<eCondor_SettingID, int> values = new Dictionary<eCondor_SettingID, int>();
			foreach (eCondor_SettingID id in s_Ranges.Keys)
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
					p.Values[Parse(pair[0])] = int.Parse(pair[1]);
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
					line += "\t" + Name(v.Key) + "=" + v.Value;
				lines.Add(line);
			}
			File.WriteAllLines(Path.Combine(m_Folder, "profiles.txt"), lines.ToArray());
		}

		/// <summary>The output mode of the page: the session's, unless color detection (on a color
		/// session) chooses black and white: always, or as detected when the page's share of color
		/// is below what the sensitivity asks for (higher sensitivity, smaller share; detecting
		/// small areas has a sensitivity of its own).</summary>
		int OutputMode()
		{
			int mode = Int(eCondor_SettingID.CKF_DRAROVIO_OUTPUT_IMAGE_MODE);
			if (mode != 1 || Int(eCondor_SettingID.setColorDetectEnable) != 1)
				return mode;
			int choice = Int(eCondor_SettingID.setColorOutputChoice);
			double share = ImageProcessing.ColorShare(m_Page);
			bool color = share > 0.05 * (255 - Int(eCondor_SettingID.setColorSensitivity)) / 255 ||
				(Int(eCondor_SettingID.setColorAreaDetectionEnable) == 1 && share > 0.005 * (255 - Int(eCondor_SettingID.setColorAreaSensitivity)) / 255);
			return choice == 2 || (choice == 1 && color) ? 1 : 3;
		}

		/// <summary>Processes the page with the current settings, stores it under a new image id and
		/// sets the values the engine detected.</summary>
		void Process()
		{
			int mode = OutputMode();
			bool bitonal = mode != 1 && mode != 2;
			double skew = ImageProcessing.DetectSkew(m_Page);
			double angle = 0;
			bool deskew = Int(eCondor_SettingID.v8_Capability_Grayscale_AutoDeskew) == 1;
			if (deskew)
				angle -= skew;
			if (Int(eCondor_SettingID.v8_Grayscale_AutoDeskewRotateEnable) == 1)
			{
				int origin = Int(eCondor_SettingID.v8_Grayscale_AutoDeskewRotateOrigin);
				angle += (origin == 2 ? 90 : origin == 4 ? 180 : origin == 8 ? 270 : 0) +
					Int(eCondor_SettingID.v8_Grayscale_AutoDeskewRotateAngle) / 100.0;
			}
			// the clarity values of the mode: black and white, grayscale, or the color ones
			eCondor_SettingID[] clarity = bitonal ?
				new[] { eCondor_SettingID.eSetting_Brightness, eCondor_SettingID.eSetting_Contrast, eCondor_SettingID.eSetting_Gamma } :
				mode == 2 ? new[] { eCondor_SettingID.eSetting_GrayscaleBrightness, eCondor_SettingID.eSetting_GrayscaleContrast, eCondor_SettingID.eSetting_Gamma } :
				new[] { eCondor_SettingID.eSetting_ColorSwitchingDetectedBrightness, eCondor_SettingID.eSetting_ColorSwitchingDetectedContrast,
					eCondor_SettingID.eSetting_ColorSwitchingDetectedGamma };
			int speckles = 0;
			using (Bitmap rotated = ImageProcessing.Rotate(m_Page, angle))
			using (Bitmap cropped = deskew && Int(eCondor_SettingID.v8_Grayscale_AutoCropEnable) == 1 ? ImageProcessing.Crop(rotated) : new Bitmap(rotated))
			using (Bitmap result = ImageProcessing.Adjust(cropped, mode, Int(clarity[0]), Int(clarity[1]), Int(clarity[2])))
			{
				if (bitonal && Int(eCondor_SettingID.eCondor_DespeckleEnable) == 1)
					speckles = ImageProcessing.Despeckle(result, Int(eCondor_SettingID.eCondor_DespeckleLevel) / 4);
				if (bitonal && Int(eCondor_SettingID.eCondor_ErosionDilationEnable) == 1)
					ImageProcessing.ChangeLineThickness(result, Int(eCondor_SettingID.eCondor_ErosionDilation));
				// background smoothing: saturation on color pages, bleaching on grayscale ones
				eCondor_SettingID on = Background(mode == 1 ? DRAROVIOUserInterface.eCondorSettingID.BackgroundColorSaturationOn :
					DRAROVIOUserInterface.eCondorSettingID.BackgroundBleachOn);
				if (!bitonal && Int(on) == 1)
					ImageProcessing.SmoothBackground(result, Int(on + 1), Int(on + 2),
						Int(Background(DRAROVIOUserInterface.eCondorSettingID.BackgroundBleachSnapToWhiteOn)) == 1);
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
				Set(eCondor_SettingID.eSetting_ImageColorValue, bitonal ? 3 : mode);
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

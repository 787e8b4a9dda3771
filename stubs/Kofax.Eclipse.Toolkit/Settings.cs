/*
 * Stand-in for the scanning toolkit's settings types (Kofax.Eclipse.Toolkit, README "Stand-ins"):
 * the colour modes, the scanner settings and the clean-up (DRAROVIO) command settings that 011,
 * 014, 016 and 018 read and write, and the licence fields a page carries. Only the members the
 * callers use are here; the settings save themselves through the toolkit's text serializer.
 */
using System;
using System.Reflection;

namespace Kofax.Eclipse.Toolkit
{
	/// <summary>
	/// Colour mode of a scan or of an image. The callers spell the three modes three ways (016
	/// ccm*/BiLevel, 014 TKP_COLORMODE_*, 018 Bitonal/Grayscale/Color); each spelling is the same
	/// value. The numbers are those of the clean-up settings' ColorMode (1 colour, 2 grey, 3 bitonal).
	/// </summary>
	public enum ColorMode
	{
		Color = 1,
		Grayscale = 2,
		Bitonal = 3,
		ccmFullColor = Color,
		ccmGrayscale = Grayscale,
		ccmBlackWhite = Bitonal,
		BiLevel = Bitonal,
		TKP_COLORMODE_COLOR = Color,
		TKP_COLORMODE_GRAYSCALE = Grayscale,
		TKP_COLORMODE_BLACKANDWHITE = Bitonal
	}

	/// <summary>
	/// The scanner setting values, named as ScannerSetting.Sides, ScannerSetting.Feeder ... by 014 and
	/// 016 (016's Profile and ScanDocumentWorker import them with "using static").
	/// </summary>
	public static class ScannerSetting
	{
		public enum Sides { OneSided, TKP_DUPLEX, TKP_SIMPLEX = OneSided }

		public enum Feeder { ADF, Flatbed, TKP_ADF = ADF, TKP_FLATBED = Flatbed }

		public enum PaperOrientation { Portrait }

		/// <summary>Auto scans the whole page; the others scan that paper's area.</summary>
		public enum PaperSize { Auto, Letter, Legal, A3, A4 }

		public enum SaveMasterImage { Yes }

		/// <summary>Return hands a scanner error to the caller as a ScanError event.</summary>
		public enum ErrorAction { Return }
	}

	/// <summary>
	/// Licence level of the toolkit a page was acquired under. The stand-in has no licence: every
	/// page reports Unlicensed.
	/// </summary>
	public enum LicenseLevel { Unlicensed }

	/// <summary>
	/// Ties an image to the caller that acquired it (ToolkitManager.CallerId); kept with the page's
	/// information so that reprocessing runs under the same caller. It grants nothing.
	/// </summary>
	[Serializable]
	public class LicenseValidator
	{
		private readonly string m_CallerId;

		internal LicenseValidator(string callerId)
		{
			m_CallerId = callerId;
		}

		public string CallerId
		{
			get { return m_CallerId; }
		}
	}

	/// <summary>
	/// How the scanner acquires a page: sides, feeder, paper, resolution per colour mode, the colour
	/// modes of the kept master image and of the processed output image, and the error actions.
	/// </summary>
	public class ScannerSettings : ISerialize
	{
		public ScannerSettings()
		{
			OutputColorMode = ColorMode.Color;
			MasterImageColorMode = ColorMode.Color;
			ColorDPI = 200;
			NonColorDPI = 200;
			BatchMode = true;
		}

		public ScannerSetting.Sides Sides { get; set; }
		public bool BatchMode { get; set; }
		public ScannerSetting.PaperOrientation PaperOrientation { get; set; }
		public ScannerSetting.Feeder Feeder { get; set; }
		public ScannerSetting.PaperSize PaperSize { get; set; }
		public ScannerSetting.SaveMasterImage SaveMasterImage { get; set; }
		public ColorMode OutputColorMode { get; set; }
		public ColorMode MasterImageColorMode { get; set; }
		public int ColorDPI { get; set; }
		public int NonColorDPI { get; set; }
		public ScannerSetting.ErrorAction OutOfPaperAction { get; set; }
		public ScannerSetting.ErrorAction PaperJamAction { get; set; }
		public ScannerSetting.ErrorAction CoverOpenAction { get; set; }

		/// <summary>
		/// The resolution the page is scanned at: a colour master is scanned at ColorDPI, a grey or
		/// bitonal one at NonColorDPI.
		/// </summary>
		public int ScanDPI
		{
			get { return MasterImageColorMode == ColorMode.Color ? ColorDPI : NonColorDPI; }
		}

		public int ClassVersion
		{
			get { return 1; }
		}

		public void Serialize(Serializer serializer)
		{
			SettingsIO.Write(this, serializer);
		}

		public void Deserialize(Deserializer deserializer, int classVersion)
		{
			SettingsIO.Read(this, deserializer);
		}
	}

	/// <summary>
	/// The clean-up settings the DRAROVIO processing reads for a page (all integers, 0 = off).
	/// A new one has every clean-up off and the levels neutral: 128 (the middle of 0-255) for the
	/// brightness, contrast, gamma and sensitivity levels, performance level 3 of 1-5, line
	/// weight 5 of 1-9, and the automatic colour and background choices (1).
	/// </summary>
	public class DrarovioCmdSettings : ISerialize
	{
		public DrarovioCmdSettings()
		{
			AdvancedClarityPerf = 3;
			BlnkPgCtntSensitivity = 128;
			ColorDetectColorChoice = 1;
			ColorContentAggr = 128;
			ColorSmallObjectAggr = 128;
			LineWeight = 5;
			BGSmoothingAggr = 128;
			BGSmoothingColor = 1;
			BWBrightness = 128;
			BWContrast = 128;
			GrayGamma = 128;
			GrayBrightness = 128;
			GrayContrast = 128;
			ColorGamma = 128;
			ColorBrightness = 128;
			ColorContrast = 128;
		}

		public int AutoBrightness { get; set; }
		public int IgnoreHoles { get; set; }
		public int EdgeCleanup { get; set; }
		public int AutoDeskew { get; set; }
		public int AutoCrop { get; set; }
		public int AutoOrientation { get; set; }
		public int AdvancedClarity { get; set; }
		public int AdvancedClarityPerf { get; set; }
		public int BlnkPgDeletion { get; set; }
		public int BlnkPgCtntSensitivity { get; set; }
		public int ColorDetect { get; set; }
		public int ColorDetectColorChoice { get; set; }
		public int ColorContentAggr { get; set; }
		public int ColorSmallObject { get; set; }
		public int ColorSmallObjectAggr { get; set; }
		public int IgnoreBackgroundColor { get; set; }
		public int LineWeight { get; set; }
		public int BGSmoothing { get; set; }
		public int BGSmoothingAggr { get; set; }
		public int BGSmoothingColor { get; set; }
		/// <summary>Output colour mode of the processing: 1 colour, 2 grey, 3 bitonal (ColorMode's numbers).</summary>
		public int ColorMode { get; set; }
		public int BWBrightness { get; set; }
		public int BWContrast { get; set; }
		public int GrayGamma { get; set; }
		public int GrayBrightness { get; set; }
		public int GrayContrast { get; set; }
		public int ColorGamma { get; set; }
		public int ColorBrightness { get; set; }
		public int ColorContrast { get; set; }
		public int DespeckleEnable { get; set; }
		public int DespeckleAggr { get; set; }
		public int FilterAlg { get; set; }
		public int FillHoles { get; set; }
		public int RotateFront { get; set; }
		public int RotateBack { get; set; }

		public DrarovioCmdSettings Clone()
		{
			return (DrarovioCmdSettings)MemberwiseClone();
		}

		public int ClassVersion
		{
			get { return 1; }
		}

		public void Serialize(Serializer serializer)
		{
			SettingsIO.Write(this, serializer);
		}

		public void Deserialize(Deserializer deserializer, int classVersion)
		{
			SettingsIO.Read(this, deserializer);
		}
	}

	/// <summary>
	/// Writes and reads every public read-write property of a settings object under its own name;
	/// enums and flags are kept as integers.
	/// </summary>
	internal static class SettingsIO
	{
		internal static void Write(object settings, Serializer serializer)
		{
			foreach (PropertyInfo property in settings.GetType().GetProperties())
			{
				if (!property.CanWrite) continue;
				object value = property.GetValue(settings, null);
				if (value is double) serializer.Write(property.Name, (double)value);
				else serializer.Write(property.Name, Convert.ToInt32(value));
			}
		}

		internal static void Read(object settings, Deserializer deserializer)
		{
			foreach (PropertyInfo property in settings.GetType().GetProperties())
			{
				if (!property.CanWrite) continue;
				Type type = property.PropertyType;
				object value;
				if (type == typeof(double)) value = deserializer.Read<double>(property.Name);
				else if (type == typeof(bool)) value = deserializer.Read<int>(property.Name) != 0;
				else if (type.IsEnum) value = Enum.ToObject(type, deserializer.Read<int>(property.Name));
				else value = deserializer.Read<int>(property.Name);
				property.SetValue(settings, value, null);
			}
		}
	}
}

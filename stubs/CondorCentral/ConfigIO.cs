// Stand-in for the scanning engine's configuration libraries: KfxConfigIO (configuration values
// under registry-like keys, kept here in Mono's registry), the VelnetoDRAROVIO setting ids of the
// background tab, and the DRAROVIOScanningLib value constants.
using Microsoft.Win32;

namespace KfxConfigIO
{
	public static class KCIOConfigParam
	{
		const string c_Prefix = @"KFXREGISTRY\Registry\";

		/// <summary>Opens "KFXREGISTRY\Registry\HKEY_...\path" in the matching hive.</summary>
		static RegistryKey Open(string key, bool write)
		{
			if (key.StartsWith(c_Prefix))
				key = key.Substring(c_Prefix.Length);
			int slash = key.IndexOf('\\');
			string hive = slash < 0 ? key : key.Substring(0, slash);
			string path = slash < 0 ? "" : key.Substring(slash + 1);
			RegistryKey root = hive == "HKEY_LOCAL_MACHINE" ? Registry.LocalMachine : Registry.CurrentUser;
			return write ? root.CreateSubKey(path) : root.OpenSubKey(path);
		}

		public static string GetConfigParamStr(string key, string name)
		{
			using (RegistryKey k = Open(key, false))
				return k == null ? "" : (k.GetValue(name, "") ?? "").ToString();
		}

		public static void SetConfigParamStr(string key, string name, string value)
		{
			using (RegistryKey k = Open(key, true))
				k.SetValue(name, value);
		}

		public static void GetConfigParamInt(string key, string name, out int value)
		{
			value = int.Parse(GetConfigParamStr(key, name));
		}
	}
}

namespace VelnetoDRAROVIO.KfxConfigIOCls
{
	public static class DRAROVIOUserInterface
	{
		/// <summary>Ids of the background settings; the engine takes them as eCondor_SettingID.</summary>
		public enum eCondorSettingID
		{
			BackgroundColorSaturationOn = 300,
			BackgroundColorSaturationTol = 301,
			BackgroundColorSaturationChoice = 302,
			BackgroundBleachOn = 303,
			BackgroundBleachTol = 304,
			BackgroundBleachChoice = 305,
			BackgroundBleachSnapToWhiteOn = 306,
			ColorDetectOn = 307,
		}
	}
}

namespace DRAROVIOScanningLib
{
	/// <summary>Image modes as the engine reports them (1 color, 2 grayscale, 3 bitonal).</summary>
	public static class eValue_ImageMode
	{
		public const int eValue_ImageMode_Grayscale = 2;
		public const int eValue_ImageMode_Bitonal = 3;
	}

	public static class eDitheringThresholdTrapAction
	{
		public const int eDitheringThresholdTrapAction_Ignored = 0;
	}

	public static class eEdgeEnhancementThresholdTrapAction
	{
		public const int eEdgeEnhancementThresholdTrapAction_Ignored = 0;
	}
}

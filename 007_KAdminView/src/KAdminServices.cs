/*
 * Exposes a native licensing and configuration library to managed code through P/Invoke. The class
 * keeps no fields beyond one constant, so every value comes from a fresh native call. Most native
 * entry points are private and are reached through static wrappers that do the marshaling work.
 * String results come back through StringBuilder buffers of MAX_PATH capacity. Integer flags
 * become bools, with zero meaning false and any other value true, and bools go out either as 1/0
 * or as strings. Entry points that need no conversion are published directly under shorter names
 * through EntryPoint.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace KAdminView
{
	 /// <summary>
	 /// API wrapper for KAdmin.
	 /// </summary>
	 public class KAdminServices
	 {
		  #region Declarations
		  /// <summary>
		  /// Capacity given to every StringBuilder output buffer below, so each string result
		  /// handed back by the native side is bounded by 260 characters.
		  /// </summary>
		  public const int MAX_PATH = 260;

		  // Configuration
		  [DllImport("KAdminServices.dll")]
		  private static extern void KAdminServics_GetUserAppDirectory(StringBuilder sbUserAppDirectory);
		  [DllImport("KAdminServices.dll")]
		  private static extern void KAdminServics_GetInstallDirectory(StringBuilder sbInstallDirectory);
		  /// <summary>
		  /// EntryPoint lets the public managed name drop the native prefix, so callers reach the
		  /// native function directly with no wrapper in between.
		  /// </summary>
		  [DllImport("KAdminServices.dll", EntryPoint = "KAdminServics_GetGraceDaysLeft")]
		  public static extern int GetGraceDaysLeft();

		  // Activation Information
		  [DllImport("KAdminServices.dll")]
		  private static extern void KAdminServics_GetMachineID(StringBuilder sbMachineID);
		  /// <summary>
		  /// Both values come back through out parameters; the GetActivateReminder wrapper turns
		  /// the first into a bool and passes the day count through.
		  /// </summary>
		  [DllImport("KAdminServices.dll")]
		  private static extern void KAdminServics_GetActivateReminder(out int nOn,
				out int nDays);
		  [DllImport("KAdminServices.dll")]
		  private static extern void KAdminServics_SetActivateReminder(int nOn, int nDays);
		  [DllImport("KAdminServices.dll")]
		  private static extern int KAdminServics_ActivateReminderNeeded();
		  [DllImport("KAdminServices.dll")]
		  private static extern void KAdminServics_GetUserIdent(StringBuilder sbUserName,
				StringBuilder sbCompany,
				StringBuilder sbEmail,
				StringBuilder sbSendEmail);
		  /// <summary>
		  /// No CharSet is given on these declarations, so string arguments and StringBuilder
		  /// buffers are marshaled as ANSI text under the C# default.
		  /// </summary>
		  [DllImport("KAdminServices.dll")]
		  private static extern void KAdminServics_SetUserIdent(string strUserName,
				string strCompany,
				string strEmail,
				string strSendEmail);
		  [DllImport("KAdminServices.dll")]
		  private static extern void KAdminServics_GetProductIdent(StringBuilder sbPartNum,
				StringBuilder sbSerialNum,
				StringBuilder sbChecksum);
		  [DllImport("KAdminServices.dll")]
		  private static extern void KAdminServics_GetPartNum(StringBuilder sbPartNum);
		  [DllImport("KAdminServices.dll")]
		  private static extern void KAdminServics_GetRegistrationProductIdent(StringBuilder sbPartNum,
				StringBuilder sbSerialNum,
				StringBuilder sbChecksum);
		  [DllImport("KAdminServices.dll", EntryPoint = "KAdminServics_SetProductIdent")]
		  public static extern void SetProductIdent(string strPartNum,
				string strSerialNum,
				string strChecksum);
		  /// <summary>
		  /// The ResultType comes back as the enum's underlying integer, and the OEM flag comes
		  /// back through a by-reference integer that the wrapper sets to zero first.
		  /// </summary>
		  [DllImport("KAdminServices.dll")]
		  private static extern ResultType KAdminServics_CheckProductIdent(string strPartNum,
				string strSerialNum,
				string strChecksum,
				ref int nIsOEM);
		  [DllImport("KAdminServices.dll")]
		  private static extern void KAdminServics_GetLicenseCode(StringBuilder sbLicenseCode);
		  /// <summary>
		  /// Reports success as an integer that SetLicenseCode turns into a bool.
		  /// </summary>
		  [DllImport("KAdminServices.dll")]
		  private static extern int KAdminServics_SetLicenseCode(string strLicenseCode);
		  [DllImport("KAdminServices.dll")]
		  private static extern void KAdminServics_GetDeactivationCode(StringBuilder sbDeactivationCode);
		  [DllImport("KAdminServices.dll", EntryPoint = "KAdminServics_GenerateRegisterFile")]
		  public static extern void GenerateRegisterFile(string szFile,
				string szPartNum,
				string szSerialNum,
				string szProductCode);
		  [DllImport("KAdminServices.dll", EntryPoint = "KAdminServics_GenerateActivateFile")]
		  public static extern void GenerateActivateFile(string strActivateFile);
		  [DllImport("KAdminServices.dll", EntryPoint = "KAdminServics_GenerateDeactivateFile")]
		  public static extern void GenerateDeactivateFile(string strDeactivateFile);
		  [DllImport("KAdminServices.dll", EntryPoint = "KAdminServics_DeactivateLicense")]
		  public static extern void DeactivateLicense();

		  // Checks for OEM
		  [DllImport("KAdminServices.dll", EntryPoint = "KAdminServics_GetProductLevel")]
		  public static extern LicenseLevel GetProductLevel();
		  /// <summary>
		  /// Enum return types such as LicenseLevel are marshaled as their underlying integer, so
		  /// the native values must line up with the managed enum's numbering.
		  /// </summary>
		  [DllImport("KAdminServices.dll", EntryPoint = "KAdminServics_GetLicenseLevel")]
		  public static extern LicenseLevel GetLicenseLevel();
		  [DllImport("KAdminServices.dll")]
		  private static extern int KAdminServics_HaveAscentLicense();
		  [DllImport("KAdminServices.dll")]
		  private static extern int KAdminServics_AscentInstall();
		  [DllImport("KAdminServices.dll")]
		  private static extern int KAdminServics_SilentInstall();
		  [DllImport("KAdminServices.dll")]
		  private static extern int KAdminServics_HaveDongle();

		  [DllImport("KAdminServices.dll", EntryPoint = "KAdminServics_SetMenuItemNames")]
		  public static extern void SetMenuItemNames(string strRegister,
				string strActivate,
				string strDeactivate,
				string strCheckForUpdates,
				string strBuy,
				string strUpgrade,
				string strHowTo);
		  [DllImport("KAdminServices.dll", EntryPoint = "KAdminServics_RefreshMenuItems")]
		  public static extern void RefreshMenuItems();
		  [DllImport("KAdminServices.dll")]
		  private static extern void KAdminServics_GetStartMenuFolder(StringBuilder sbStartMenuFolder);

		  // for Galtarix SBS payment
		  [DllImport("KAdminServices.dll")]
		  private static extern void KAdminServics_GetAffinityID(StringBuilder sbAffinityID);

		  // for detecting if Upgrade is installed in the same directory as Basic
		  [DllImport("KAdminServices.dll")]
		  private static extern int KAdminServics_IsUpgradeInstalled();

		  [DllImport("KAdminServices.dll", EntryPoint = "KAdminServics_InstallInit")]
		  public static extern void InstallInit(string strFileName);

		  [DllImport("KAdminServices.dll")]
		  private static extern void KAdminServics_GetCheckForUpdatesPath(StringBuilder sbPath);

		  [DllImport("KAdminServices.dll")]
		  private static extern void KAdminServics_GetCheckForUpdatesArgs(StringBuilder sbArgs);

		  [DllImport("KAdminServices.dll")]
		  private static extern int KAdminServics_ValidateProductIdent();

		  [DllImport("KAdminServices.dll")]
		  private static extern int KAdminServics_ValidLicenseExists();

		  [DllImport("KAdminServices.dll")]
		  private static extern void KAdminServics_GetOEMName(StringBuilder sbOEMName);

		  [DllImport("KAdminServices.dll", EntryPoint = "KAdminServics_SetOEMName")]
		  public static extern void SetOEMName(string strOEMName);

		  [DllImport("KAdminServices.dll")]
		  private static extern void KAdminServics_GetUpgradeToStandard(StringBuilder sbUpgrade);

		  /// <summary>
		  /// Takes the flag as text; SetUpgradeToStandard sends either "0" or an empty string.
		  /// </summary>
		  [DllImport("KAdminServices.dll")]
		  private static extern void KAdminServics_SetUpgradeToStandard(string sbUpgrade);

		  [DllImport("KAdminServices.dll", EntryPoint = "KAdminServics_DetermineUpgradeLevel")]
		  public static extern LicenseLevel DetermineUpgradeLevel();

		  [DllImport("KAdminServices.dll", EntryPoint = "KAdminServics_GetUpgradeLevel")]
		  public static extern LicenseLevel GetUpgradeLevel();

		  [DllImport("KAdminServices.dll", EntryPoint = "KAdminServics_SetUpgradeLevel")]
		  public static extern void SetUpgradeLevel(LicenseLevel eLevel);

		  /// <summary>
		  /// EnterpriseLicensingFile.CreateLicensingFile uses this lookup to choose the level it
		  /// writes and hashes.
		  /// </summary>
		  [DllImport("KAdminServices.dll", EntryPoint = "KAdminServics_GetPartNumLevel")]
		  public static extern LicenseLevel GetPartNumLevel(string strPartNum);

		  [DllImport("KAdminServices.dll")]
		  private static extern void KAdminServics_GetDefaultSource(StringBuilder sbDefaultSource);

		  [DllImport("KAdminServices.dll")]
		  private static extern void KAdminServics_GetScannerID(StringBuilder sbScannerID);

		  [DllImport("KAdminServices.dll", EntryPoint = "KAdminServics_Uninstall")]
		  public static extern void Uninstall();

		  [DllImport("KAdminServices.dll", EntryPoint = "KAdminServics_ResetLicense")]
		  public static extern void ResetLicense();

		  [DllImport("KAdminServices.dll")]
		  private static extern int KAdminServics_IsVersionUpgrade();
		  [DllImport("KAdminServices.dll")]
		  private static extern int KAdminServics_IsPlusUpgrade();
		  [DllImport("KAdminServices.dll")]
		  private static extern void KAdminServics_GetVersionInfo(StringBuilder sbVersionInfo);
		  [DllImport("KAdminServices.dll")]
		  private static extern void KAdminServics_GetBuild(StringBuilder sbBuild);
		  [DllImport("KAdminServices.dll")]
		  private static extern int KAdminServics_GetRegistered();
		  [DllImport("KAdminServices.dll")]
		  private static extern void KAdminServics_SetRegistered(int nRegistered);

		  [DllImport("KAdminServices.dll")]
		  private static extern void KAdminServics_GetAscentVersion(StringBuilder sbAscentVersion);

		  [DllImport("KAdminServices.dll")]
		  private static extern void KAdminServics_GetAscentServicePack(StringBuilder sbAscentServicePack);

		  [DllImport("KAdminServices.dll")]
		  private static extern void KAdminServics_GetWinVersion(StringBuilder sbWinVersion);

		  /// <summary>
		  /// Returns an integer flag that IsEnterprisePartNum turns into a bool.
		  /// </summary>
		  [DllImport("KAdminServices.dll")]
		  private static extern int KAdminServics_IsEnterprisePartNum(string strPartNum);

		  [DllImport("KAdminServices.dll")]
		  private static extern LicenseLevel KAdminServics_GetEnterpriseStationLevel();

		  /// <summary>
		  /// Takes the enum as its underlying integer, matching the value GetEnterpriseStationLevel
		  /// returns.
		  /// </summary>
		  [DllImport("KAdminServices.dll")]
		  private static extern void KAdminServics_SetEnterpriseStationLevel(LicenseLevel level);

		  [DllImport("KAdminServices.dll")]
		  private static extern void KAdminServics_GenerateInstallationInfoFile();

		  #endregion // Declarations

		  #region Accessors
		  // Configuration
		  public static string GetUserAppDirectory()
		  {
				// Every string getter follows this pattern: allocate an empty buffer with MAX_PATH
				// capacity, let the native call fill it, and return its text. If the native side
				// writes nothing, the result is an empty string.
				StringBuilder sbUserAppDirectory = new StringBuilder("", MAX_PATH);
				KAdminServics_GetUserAppDirectory(sbUserAppDirectory);
				return sbUserAppDirectory.ToString();
		  }
		  public static string GetInstallDirectory()
		  {
				StringBuilder sbInstallDirectory = new StringBuilder("", MAX_PATH);
				KAdminServics_GetInstallDirectory(sbInstallDirectory);
				// EnterpriseLicensingFile builds its file path from this result, so an empty
				// string here puts the license file in the working directory.
				return sbInstallDirectory.ToString();
		  }

		  // Activation Information
		  public static string GetMachineID()
		  {
				StringBuilder sbMachineID = new StringBuilder("", MAX_PATH);
				KAdminServics_GetMachineID(sbMachineID);
				return sbMachineID.ToString();
		  }
		  public static void GetActivateReminder(out bool bOn, out int nDays)
		  {
				int nOn;
				KAdminServics_GetActivateReminder(out nOn, out nDays);
				// Any nonzero value counts as on; nDays is returned as received, with no range
				// check.
				bOn = (nOn == 0) ? false : true;
		  }
		  public static void SetActivateReminder(bool bOn, int nDays)
		  {
				// Writes 1 for true and 0 for false, the same encoding that GetActivateReminder
				// reads back.
				KAdminServics_SetActivateReminder(bOn ? 1 : 0, nDays);
		  }
		  public static bool ActivateReminderNeeded()
		  {
				// Zero maps to false and any other value to true, the same mapping used by every
				// integer-flag wrapper in this class.
				return (KAdminServics_ActivateReminderNeeded() == 0) ? false : true;
		  }
		  public static void GetUserIdent(out string strUserName,
				out string strCompany,
				out string strEmail,
				out bool bSendEmail)
		  {
				// Four separate buffers, each with MAX_PATH capacity, are passed in the order the
				// native signature declares them, so swapping arguments would swap the fields.
				StringBuilder sbUserName = new StringBuilder("", MAX_PATH);
				StringBuilder sbCompany = new StringBuilder("", MAX_PATH);
				StringBuilder sbEmail = new StringBuilder("", MAX_PATH);
				StringBuilder sbSendEmail = new StringBuilder("", MAX_PATH);
				KAdminServics_GetUserIdent(sbUserName,
					 sbCompany,
					 sbEmail,
					 sbSendEmail);
				strUserName = sbUserName.ToString();
				strCompany = sbCompany.ToString();
				strEmail = sbEmail.ToString();
				// The send-email flag travels as text, and only the exact string "0" means false.
				// An empty buffer that the native call leaves untouched therefore reads as true.
				bSendEmail = (sbSendEmail.ToString() != "0");
		  }
		  public static void SetUserIdent(string strUserName,
				string strCompany,
				string strEmail,
				bool bSendEmail)
		  {
				// Writes the flag as "1" or "0", which GetUserIdent reads back as true or false.
				KAdminServics_SetUserIdent(strUserName,
					 strCompany,
					 strEmail,
					 bSendEmail ? "1" : "0");
		  }
		  public static void GetProductIdent(out string strPartNum,
				out string strSerialNum,
				out string strChecksum)
		  {
				StringBuilder sbPartNum = new StringBuilder("", MAX_PATH);
				StringBuilder sbSerialNum = new StringBuilder("", MAX_PATH);
				StringBuilder sbChecksum = new StringBuilder("", MAX_PATH);
				// The three buffers are matched to the native parameters by position: part number,
				// then serial number, then checksum.
				KAdminServics_GetProductIdent(sbPartNum,
					 sbSerialNum,
					 sbChecksum);
				strPartNum = sbPartNum.ToString();
				strSerialNum = sbSerialNum.ToString();
				strChecksum = sbChecksum.ToString();
		  }
		  public static string GetPartNum()
		  {
				StringBuilder sbPartNum = new StringBuilder("", MAX_PATH);
				KAdminServics_GetPartNum(sbPartNum);
				return sbPartNum.ToString();
		  }
		  public static void GetRegistrationProductIdent(out string strPartNum,
				out string strSerialNum,
				out string strChecksum)
		  {
				StringBuilder sbPartNum = new StringBuilder("", MAX_PATH);
				StringBuilder sbSerialNum = new StringBuilder("", MAX_PATH);
				StringBuilder sbChecksum = new StringBuilder("", MAX_PATH);
				// Same three-buffer layout as GetProductIdent, but filled by a different native
				// entry point.
				KAdminServics_GetRegistrationProductIdent(sbPartNum,
					 sbSerialNum,
					 sbChecksum);
				strPartNum = sbPartNum.ToString();
				strSerialNum = sbSerialNum.ToString();
				strChecksum = sbChecksum.ToString();
		  }
		  public static ResultType CheckProductIdent(string strPartNum,
				string strSerialNum,
				string strChecksum,
				out bool bIsOEM)
		  {
				int res = 0;
				// res starts at zero, so bIsOEM stays false if the native call leaves the value
				// unchanged; the ResultType is returned as received.
				ResultType resType = KAdminServics_CheckProductIdent(strPartNum, strSerialNum, strChecksum, ref res);
				bIsOEM = (res == 0) ? false : true;
				return resType;
		  }
		  public static string GetLicenseCode()
		  {
				StringBuilder sbLicenseCode = new StringBuilder("", MAX_PATH);
				KAdminServics_GetLicenseCode(sbLicenseCode);
				return sbLicenseCode.ToString();
		  }
		  public static bool SetLicenseCode(string strLicenseCode)
		  {
				// Returns true when the native call reports a nonzero result for the given code.
				return (KAdminServics_SetLicenseCode(strLicenseCode) == 0) ? false : true;
		  }
		  public static string GetDeactivationCode()
		  {
				StringBuilder sbDeactivationCode = new StringBuilder("", MAX_PATH);
				KAdminServics_GetDeactivationCode(sbDeactivationCode);
				return sbDeactivationCode.ToString();
		  }

		  // Checks for OEM
		  public static bool HaveAscentLicense()
		  {
				return (KAdminServics_HaveAscentLicense() == 0) ? false : true;
		  }
		  public static bool AscentInstall()
		  {
				return (KAdminServics_AscentInstall() == 0) ? false : true;
		  }
		  public static bool SilentInstall()
		  {
				return (KAdminServics_SilentInstall() == 0) ? false : true;
		  }
		  public static bool HaveDongle()
		  {
				return (KAdminServics_HaveDongle() == 0) ? false : true;
		  }

		  public static string GetStartMenuFolder()
		  {
				StringBuilder sbStartMenuFolder = new StringBuilder("", MAX_PATH);
				KAdminServics_GetStartMenuFolder(sbStartMenuFolder);
				// Returns whatever text the native side wrote into the buffer; no path checks are
				// done here.
				return sbStartMenuFolder.ToString();
		  }

		  // for Galtarix SBS payment
		  public static string GetAffinityID()
		  {
				StringBuilder sbAffinityID = new StringBuilder("", MAX_PATH);
				KAdminServics_GetAffinityID(sbAffinityID);
				return sbAffinityID.ToString();
		  }

		  // for checking if Upgrade is installed in the same directory as Basic
		  public static bool IsUpgradeInstalled()
		  {
				// A nonzero native result means true; an unexpected negative value also counts as
				// true.
				return (KAdminServics_IsUpgradeInstalled() == 0) ? false : true;
		  }

		  public static string GetCheckForUpdatesPath()
		  {
				StringBuilder sbPath = new StringBuilder("", MAX_PATH);
				KAdminServics_GetCheckForUpdatesPath(sbPath);
				return sbPath.ToString();
		  }

		  public static string GetCheckForUpdatesArgs()
		  {
				StringBuilder sbArgs = new StringBuilder("", MAX_PATH);
				KAdminServics_GetCheckForUpdatesArgs(sbArgs);
				return sbArgs.ToString();
		  }

		  public static bool ValidateProductIdent()
		  {
				return (KAdminServics_ValidateProductIdent() == 0) ? false : true;
		  }

		  public static bool ValidLicenseExists()
		  {
				return (KAdminServics_ValidLicenseExists() == 0) ? false : true;
		  }

		  public static string GetOEMName()
		  {
				StringBuilder sbOEMName = new StringBuilder("", MAX_PATH);
				KAdminServics_GetOEMName(sbOEMName);
				return sbOEMName.ToString();
		  }

		  public static bool GetUpgradeToStandard()
		  {
				StringBuilder sbUpgrade = new StringBuilder("", MAX_PATH);
				KAdminServics_GetUpgradeToStandard(sbUpgrade);
				// True only when the native text is exactly "0", the opposite of GetUserIdent's
				// convention; an empty string or any other value gives false.
				return (sbUpgrade.ToString() == "0");
		  }

		  public static void SetUpgradeToStandard(bool bUpgrade)
		  {
				// Writes "0" for true and an empty string for false, so a value set here comes
				// back as the same bool from GetUpgradeToStandard.
				KAdminServics_SetUpgradeToStandard(bUpgrade ? "0" : "");
		  }

		  public static string GetDefaultSource()
		  {
				StringBuilder sbDefaultSource = new StringBuilder("", MAX_PATH);
				KAdminServics_GetDefaultSource(sbDefaultSource);
				return sbDefaultSource.ToString();
		  }

		  public static string GetScannerID()
		  {
				StringBuilder sbScannerID = new StringBuilder("", MAX_PATH);
				KAdminServics_GetScannerID(sbScannerID);
				return sbScannerID.ToString();
		  }

		  public static bool IsVersionUpgrade()
		  {
				return (KAdminServics_IsVersionUpgrade() == 0) ? false : true;
		  }

		  public static bool IsPlusUpgrade()
		  {
				return (KAdminServics_IsPlusUpgrade() == 0) ? false : true;
		  }

		  public static string GetVersionInfo()
		  {
				StringBuilder sbVersionInfo = new StringBuilder("", MAX_PATH);
				KAdminServics_GetVersionInfo(sbVersionInfo);
				return sbVersionInfo.ToString();
		  }

		  public static string GetBuild()
		  {
				StringBuilder sbBuild = new StringBuilder("", MAX_PATH);
				KAdminServics_GetBuild(sbBuild);
				return sbBuild.ToString();
		  }

		  public static bool GetRegistered()
		  {
				// Any nonzero stored value reads as registered.
				return (KAdminServics_GetRegistered() == 0) ? false : true;
		  }

		  public static void SetRegistered(bool bRegistered)
		  {
				// Stored as 1 or 0, which GetRegistered reads back as true or false.
				KAdminServics_SetRegistered(bRegistered ? 1 : 0);
		  }

		  public static string GetAscentVersion()
		  {
				StringBuilder sbAscentVersion = new StringBuilder("", MAX_PATH);
				KAdminServics_GetAscentVersion(sbAscentVersion);
				return sbAscentVersion.ToString();
		  }

		  public static string GetAscentServicePack()
		  {
				StringBuilder sbAscentServicePack = new StringBuilder("", MAX_PATH);
				KAdminServics_GetAscentServicePack(sbAscentServicePack);
				return sbAscentServicePack.ToString();
		  }

		  public static string GetWinVersion()
		  {
				StringBuilder sbWinVersion = new StringBuilder("", MAX_PATH);
				KAdminServics_GetWinVersion(sbWinVersion);
				return sbWinVersion.ToString();
		  }

		  public static bool IsEnterprisePartNum(string strPartNum)
		  {
				// The part number goes out as a marshaled string, and the native integer answer is
				// reduced to a bool.
				return (KAdminServics_IsEnterprisePartNum(strPartNum) == 0) ? false : true;
		  }

		  public static LicenseLevel GetEnterpriseStationLevel()
		  {
				// Enum values pass through unchanged in both directions; a native value outside
				// the defined members still arrives here as a LicenseLevel.
				return KAdminServics_GetEnterpriseStationLevel();
		  }

		  public static void SetEnterpriseStationLevel(LicenseLevel level)
		  {
				KAdminServics_SetEnterpriseStationLevel(level);
		  }

		  public static void GenerateInstallationInfoFile()
		  {
				// Takes no arguments and returns nothing, so its success or failure cannot be seen
				// from managed code.
				KAdminServics_GenerateInstallationInfoFile();
		  }

		  #endregion // Accessors
	 }
}

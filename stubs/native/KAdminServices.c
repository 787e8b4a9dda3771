/*
 * Stand-in for KAdminServices.dll, the native licence API of the suite, built into
 * bin/libKAdminServices.so (callers: 007 KAdminServices.cs, 018 and 020 AboutBox/DRAROVIOHelp,
 * 021 through KAdminView). Plain data (user ident, product ident, OEM name, registration flag,
 * reminder setting, menu names, upgrade-to-standard flag) is kept in the state file
 * $RUN_DIR/KAdminServices.state, one "key=value" a line. The licence answers stay unlicensed:
 * no product ident and no licence code is accepted, every level is None, no licence exists.
 * The install folder is $DRAROVIO_INSTALL_DIR (run.sh sets it), else the folder above this library.
 * Strings come and go as ANSI text, buffers are MAX_PATH (260) characters, bools and enums are ints.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <sys/utsname.h>

#define MAX_PATH 260

/* LicenseLevel and ResultType values of KAdminView (IdentityHooks.cs) */
#define LEVEL_NOTLICENSED (-1)
#define LEVEL_NONE 0
#define RESULT_PRODUCTIDENTINVALID 1

static void copy_out(char *buf, const char *value)
{
	if (buf == NULL)
		return;
	size_t len = value ? strlen(value) : 0;
	if (len > MAX_PATH - 1)
		len = MAX_PATH - 1;
	memcpy(buf, value ? value : "", len);	/* no padding: some callers pass smaller buffers */
	buf[len] = '\0';
}

static const char *state_dir(void)
{
	const char *dir = getenv("RUN_DIR");
	if (dir == NULL || *dir == '\0')
		dir = getenv("HOME");
	return (dir == NULL || *dir == '\0') ? "." : dir;
}

static void state_path(char *path, size_t size)
{
	snprintf(path, size, "%s/KAdminServices.state", state_dir());
}

/* The state file helper: reads the value of key into value (MAX_PATH), or the default. */
static void state_get(const char *key, char *value, const char *def)
{
	char path[1024], line[1024];
	size_t len = strlen(key);
	FILE *f;
	copy_out(value, def);
	state_path(path, sizeof path);
	f = fopen(path, "r");
	if (f == NULL)
		return;
	while (fgets(line, sizeof line, f)) {
		line[strcspn(line, "\r\n")] = '\0';
		if (strncmp(line, key, len) == 0 && line[len] == '=') {
			copy_out(value, line + len + 1);
			break;
		}
	}
	fclose(f);
}

/* Writes key=value into the state file, keeping the other lines. */
static void state_set(const char *key, const char *value)
{
	char path[1024], tmp[1100], line[1024];
	size_t len = strlen(key);
	FILE *in, *out;
	state_path(path, sizeof path);
	snprintf(tmp, sizeof tmp, "%s.tmp", path);
	out = fopen(tmp, "w");
	if (out == NULL)
		return;
	in = fopen(path, "r");
	if (in != NULL) {
		while (fgets(line, sizeof line, in)) {
			if (!(strncmp(line, key, len) == 0 && line[len] == '='))
				fputs(line, out);
		}
		fclose(in);
	}
	fprintf(out, "%s=%s\n", key, value ? value : "");
	fclose(out);
	rename(tmp, path);
}

static int state_get_int(const char *key, int def)
{
	char value[MAX_PATH], defstr[32];
	snprintf(defstr, sizeof defstr, "%d", def);
	state_get(key, value, defstr);
	return atoi(value);
}

static void state_set_int(const char *key, int value)
{
	char str[32];
	snprintf(str, sizeof str, "%d", value);
	state_set(key, str);
}

/* Configuration */

void KAdminServics_GetUserAppDirectory(char *sbUserAppDirectory)
{
	copy_out(sbUserAppDirectory, state_dir());
}

void KAdminServics_GetInstallDirectory(char *sbInstallDirectory)
{
	const char *dir = getenv("DRAROVIO_INSTALL_DIR");
	Dl_info info;
	char path[MAX_PATH];
	char *slash;
	if (dir != NULL && *dir != '\0') {
		copy_out(sbInstallDirectory, dir);
		return;
	}
	copy_out(path, ".");
	if (dladdr((void *)KAdminServics_GetInstallDirectory, &info) && info.dli_fname)
		copy_out(path, info.dli_fname);
	/* bin/libKAdminServices.so -> the folder that holds bin */
	for (int i = 0; i < 2 && (slash = strrchr(path, '/')) != NULL; i++)
		*slash = '\0';
	copy_out(sbInstallDirectory, path);
}

int KAdminServics_GetGraceDaysLeft(void)
{
	return 0;
}

/* Activation information */

void KAdminServics_GetMachineID(char *sbMachineID)
{
	char id[MAX_PATH] = "";
	FILE *f = fopen("/etc/machine-id", "r");
	if (f != NULL) {
		if (fgets(id, sizeof id, f) == NULL)
			id[0] = '\0';
		fclose(f);
	}
	id[strcspn(id, "\r\n")] = '\0';
	if (strlen(id) >= 16) {
		char out[32];
		snprintf(out, sizeof out, "%.4s-%.4s-%.4s-%.4s", id, id + 4, id + 8, id + 12);
		for (char *p = out; *p; p++)
			if (*p >= 'a' && *p <= 'z')
				*p -= 'a' - 'A';
		copy_out(sbMachineID, out);
	} else {
		struct utsname u;
		uname(&u);
		copy_out(sbMachineID, u.nodename);
	}
}

void KAdminServics_GetActivateReminder(int *nOn, int *nDays)
{
	*nOn = state_get_int("ActivateReminderOn", 1);
	*nDays = state_get_int("ActivateReminderDays", 7);
}

void KAdminServics_SetActivateReminder(int nOn, int nDays)
{
	state_set_int("ActivateReminderOn", nOn);
	state_set_int("ActivateReminderDays", nDays);
}

int KAdminServics_ActivateReminderNeeded(void)
{
	/* No licence is ever activated here, so the reminder is due whenever it is switched on. */
	return state_get_int("ActivateReminderOn", 1) != 0;
}

void KAdminServics_GetUserIdent(char *sbUserName, char *sbCompany, char *sbEmail, char *sbSendEmail)
{
	state_get("UserName", sbUserName, "");
	state_get("Company", sbCompany, "");
	state_get("Email", sbEmail, "");
	state_get("SendEmail", sbSendEmail, "1");
}

void KAdminServics_SetUserIdent(const char *strUserName, const char *strCompany, const char *strEmail, const char *strSendEmail)
{
	state_set("UserName", strUserName);
	state_set("Company", strCompany);
	state_set("Email", strEmail);
	state_set("SendEmail", strSendEmail);
}

void KAdminServics_GetProductIdent(char *sbPartNum, char *sbSerialNum, char *sbChecksum)
{
	state_get("PartNum", sbPartNum, "");
	state_get("SerialNum", sbSerialNum, "");
	state_get("Checksum", sbChecksum, "");
}

void KAdminServics_GetPartNum(char *sbPartNum)
{
	state_get("PartNum", sbPartNum, "");
}

void KAdminServics_GetRegistrationProductIdent(char *sbPartNum, char *sbSerialNum, char *sbChecksum)
{
	KAdminServics_GetProductIdent(sbPartNum, sbSerialNum, sbChecksum);
}

void KAdminServics_SetProductIdent(const char *strPartNum, const char *strSerialNum, const char *strChecksum)
{
	state_set("PartNum", strPartNum);
	state_set("SerialNum", strSerialNum);
	state_set("Checksum", strChecksum);
}

int KAdminServics_CheckProductIdent(const char *strPartNum, const char *strSerialNum, const char *strChecksum, int *nIsOEM)
{
	/* No product ident is accepted. */
	*nIsOEM = 0;
	return RESULT_PRODUCTIDENTINVALID;
}

void KAdminServics_GetLicenseCode(char *sbLicenseCode)
{
	copy_out(sbLicenseCode, "");
}

int KAdminServics_SetLicenseCode(const char *strLicenseCode)
{
	/* No licence code is accepted. */
	return 0;
}

void KAdminServics_GetDeactivationCode(char *sbDeactivationCode)
{
	copy_out(sbDeactivationCode, "");
}

/* Writes a request file: a title line, then key: value lines of the install's data. */
static void write_request(const char *file, const char *title, const char *partNum, const char *serialNum, const char *productCode)
{
	char value[MAX_PATH];
	FILE *f;
	if (file == NULL || (f = fopen(file, "w")) == NULL)
		return;
	fprintf(f, "%s\n", title);
	state_get("UserName", value, "");
	fprintf(f, "User Name: %s\n", value);
	state_get("Company", value, "");
	fprintf(f, "Company: %s\n", value);
	state_get("Email", value, "");
	fprintf(f, "Email: %s\n", value);
	fprintf(f, "Part Number: %s\n", partNum ? partNum : "");
	fprintf(f, "Serial Number: %s\n", serialNum ? serialNum : "");
	fprintf(f, "Product Code: %s\n", productCode ? productCode : "");
	KAdminServics_GetMachineID(value);
	fprintf(f, "Machine ID: %s\n", value);
	fclose(f);
}

void KAdminServics_GenerateRegisterFile(const char *szFile, const char *szPartNum, const char *szSerialNum, const char *szProductCode)
{
	write_request(szFile, "DRAROVIO registration request", szPartNum, szSerialNum, szProductCode);
}

void KAdminServics_GenerateActivateFile(const char *strActivateFile)
{
	char part[MAX_PATH], serial[MAX_PATH], check[MAX_PATH];
	KAdminServics_GetProductIdent(part, serial, check);
	write_request(strActivateFile, "DRAROVIO activation request", part, serial, check);
}

void KAdminServics_GenerateDeactivateFile(const char *strDeactivateFile)
{
	char part[MAX_PATH], serial[MAX_PATH], check[MAX_PATH];
	KAdminServics_GetProductIdent(part, serial, check);
	write_request(strDeactivateFile, "DRAROVIO deactivation request (deactivation code: none)", part, serial, check);
}

void KAdminServics_DeactivateLicense(void)
{
	/* Removes the stored product ident; there is never a licence code to remove. */
	KAdminServics_SetProductIdent("", "", "");
}

/* Checks for OEM */

int KAdminServics_GetProductLevel(void)
{
	return LEVEL_NONE;
}

int KAdminServics_GetLicenseLevel(void)
{
	return LEVEL_NONE;
}

int KAdminServics_HaveAscentLicense(void)
{
	return 0;
}

int KAdminServics_AscentInstall(void)
{
	return 0;
}

int KAdminServics_SilentInstall(void)
{
	return 0;
}

int KAdminServics_HaveDongle(void)
{
	return 0;
}

void KAdminServics_SetMenuItemNames(const char *strRegister, const char *strActivate, const char *strDeactivate,
	const char *strCheckForUpdates, const char *strBuy, const char *strUpgrade, const char *strHowTo)
{
	state_set("Menu.Register", strRegister);
	state_set("Menu.Activate", strActivate);
	state_set("Menu.Deactivate", strDeactivate);
	state_set("Menu.CheckForUpdates", strCheckForUpdates);
	state_set("Menu.Buy", strBuy);
	state_set("Menu.Upgrade", strUpgrade);
	state_set("Menu.HowTo", strHowTo);
}

void KAdminServics_RefreshMenuItems(void)
{
	/* There is no start menu to refresh. */
}

void KAdminServics_GetStartMenuFolder(char *sbStartMenuFolder)
{
	state_get("StartMenuFolder", sbStartMenuFolder, "");
}

void KAdminServics_GetAffinityID(char *sbAffinityID)
{
	state_get("AffinityID", sbAffinityID, "");
}

int KAdminServics_IsUpgradeInstalled(void)
{
	return 0;
}

void KAdminServics_InstallInit(const char *strFileName)
{
	state_set("InstallInit", strFileName);
}

void KAdminServics_GetCheckForUpdatesPath(char *sbPath)
{
	char dir[MAX_PATH], path[MAX_PATH * 2];
	KAdminServics_GetInstallDirectory(dir);
	snprintf(path, sizeof path, "%s/bin/DRAROVIOUpdateManager.exe", dir);
	copy_out(sbPath, path);
}

void KAdminServics_GetCheckForUpdatesArgs(char *sbArgs)
{
	copy_out(sbArgs, "");
}

int KAdminServics_ValidateProductIdent(void)
{
	return 0;
}

int KAdminServics_ValidLicenseExists(void)
{
	return 0;
}

void KAdminServics_GetOEMName(char *sbOEMName)
{
	state_get("OEMName", sbOEMName, "");
}

void KAdminServics_SetOEMName(const char *strOEMName)
{
	state_set("OEMName", strOEMName);
}

void KAdminServics_GetUpgradeToStandard(char *sbUpgrade)
{
	/* "0" means an upgrade to Standard is pending, "" that none is. */
	state_get("UpgradeToStandard", sbUpgrade, "");
}

void KAdminServics_SetUpgradeToStandard(const char *sbUpgrade)
{
	state_set("UpgradeToStandard", sbUpgrade);
}

int KAdminServics_DetermineUpgradeLevel(void)
{
	return LEVEL_NOTLICENSED;
}

int KAdminServics_GetUpgradeLevel(void)
{
	return LEVEL_NOTLICENSED;
}

void KAdminServics_SetUpgradeLevel(int eLevel)
{
	/* A licence level: not kept. */
}

int KAdminServics_GetPartNumLevel(const char *strPartNum)
{
	return LEVEL_NONE;
}

void KAdminServics_GetDefaultSource(char *sbDefaultSource)
{
	state_get("DefaultSource", sbDefaultSource, "");
}

void KAdminServics_GetScannerID(char *sbScannerID)
{
	state_get("ScannerID", sbScannerID, "");
}

void KAdminServics_Uninstall(void)
{
	char path[1024];
	state_path(path, sizeof path);
	remove(path);
}

void KAdminServics_ResetLicense(void)
{
	KAdminServics_DeactivateLicense();
}

int KAdminServics_IsVersionUpgrade(void)
{
	return 0;
}

int KAdminServics_IsPlusUpgrade(void)
{
	return 0;
}

void KAdminServics_GetVersionInfo(char *sbVersionInfo)
{
	copy_out(sbVersionInfo, "4.10");
}

void KAdminServics_GetBuild(char *sbBuild)
{
	copy_out(sbBuild, "0");
}

int KAdminServics_GetRegistered(void)
{
	return state_get_int("Registered", 0);
}

void KAdminServics_SetRegistered(int nRegistered)
{
	state_set_int("Registered", nRegistered != 0);
}

void KAdminServics_GetAscentVersion(char *sbAscentVersion)
{
	copy_out(sbAscentVersion, "");
}

void KAdminServics_GetAscentServicePack(char *sbAscentServicePack)
{
	copy_out(sbAscentServicePack, "");
}

void KAdminServics_GetWinVersion(char *sbWinVersion)
{
	struct utsname u;
	char version[MAX_PATH];
	uname(&u);
	snprintf(version, sizeof version, "%s %s", u.sysname, u.release);
	copy_out(sbWinVersion, version);
}

int KAdminServics_IsEnterprisePartNum(const char *strPartNum)
{
	return 0;
}

int KAdminServics_GetEnterpriseStationLevel(void)
{
	return LEVEL_NONE;
}

void KAdminServics_SetEnterpriseStationLevel(int level)
{
	/* A licence level: not kept. */
}

void KAdminServics_GenerateInstallationInfoFile(void)
{
	char path[1024], value[MAX_PATH];
	time_t now = time(NULL);
	FILE *f;
	snprintf(path, sizeof path, "%s/InstallationInfo.txt", state_dir());
	f = fopen(path, "w");
	if (f == NULL)
		return;
	fprintf(f, "DRAROVIO installation information\n");
	KAdminServics_GetVersionInfo(value);
	fprintf(f, "Version: %s\n", value);
	KAdminServics_GetInstallDirectory(value);
	fprintf(f, "Install Directory: %s\n", value);
	KAdminServics_GetMachineID(value);
	fprintf(f, "Machine ID: %s\n", value);
	fprintf(f, "License Level: %d\n", KAdminServics_GetLicenseLevel());
	KAdminServics_GetPartNum(value);
	fprintf(f, "Part Number: %s\n", value);
	KAdminServics_GetOEMName(value);
	fprintf(f, "OEM Name: %s\n", value);
	fprintf(f, "Registered: %d\n", KAdminServics_GetRegistered());
	KAdminServics_GetWinVersion(value);
	fprintf(f, "System: %s\n", value);
	fprintf(f, "Written: %s", ctime(&now));
	fclose(f);
}

/* HTML help: 018 and 020 call it only to close the help windows (HH_CLOSE_ALL); hh stand-ins close themselves. */
int KAdminServics_HtmlHelp(int hWndMain, const char *strHelpFile, unsigned int uCommand, const char *strTopic)
{
	return 0;
}

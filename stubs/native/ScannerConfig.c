/*
 * Stand-in for ScannerConfig.dll, the scanner driver configuration library that ScannerConfigUI
 * (008) and ScannerConfigUtil (009) call; built into bin/libScannerConfig.so.
 * The scanner list is read from $RUN_DIR/scannerlist.txt (./run.sh seeds it from
 * stubs/scannerlist.txt): one scanner a line, tab-separated: manufacturer, driver, scanner name,
 * certified (Yes/No), driver installed (Yes/No), support type (1 ISIS, 2 TWAIN, 3 KFX SCSI,
 * 4 ISIS without AIPE, 5 TWAIN hardware, 6 ISIS with toggle patch). The built-in "File Import" device has type 7.
 * The default scanner and each scanner's sources and default source are kept in the state file
 * $RUN_DIR/scannerconfig.state. No driver is installed or run.
 */
#include <ctype.h>
#include <dirent.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define NAME_MAX_LEN 256
#define MAX_SCANNERS 512
#define MAX_SOURCES 1024

#define RC_OK 0
#define RC_NO_LIST 2
#define RC_UNKNOWN_SCANNER 3
#define RC_UNKNOWN_SOURCE 4
#define RC_SOURCE_EXISTS 5
#define RC_BAD_ARGUMENT 6
#define RC_STATE_NOT_SAVED 7
#define RC_TOO_MANY_SOURCES (-181)

static const char FILE_IMPORT_NAME[] = "File Import";
static const char QC_LATER_SOURCE[] = "QC Later";

typedef struct {
	char mfg[NAME_MAX_LEN], driver[NAME_MAX_LEN], name[NAME_MAX_LEN];
	int certified, installed, type;
} Scanner;

typedef struct {
	char scanner[NAME_MAX_LEN], name[NAME_MAX_LEN];
	int type;
} Source;

static Scanner scanners[MAX_SCANNERS];
static int scannerCount;
static int enumIndex;

static char defaultScanner[NAME_MAX_LEN];
static Source sources[MAX_SOURCES];
static int sourceCount;
/* default source of a scanner: "scanner\tsource" pairs */
static Source defaultSources[MAX_SCANNERS];
static int defaultSourceCount;

static void runPath(char *out, size_t sz, const char *file)
{
	const char *dir = getenv("RUN_DIR");
	snprintf(out, sz, "%s/%s", (dir && *dir) ? dir : ".", file);
}

static void copyOut(char *dst, int sz, const char *src)
{
	if (!dst || sz <= 0)
		return;
	strncpy(dst, src, (size_t)sz - 1);
	dst[sz - 1] = '\0';
}

static void chomp(char *s)
{
	size_t n = strlen(s);
	while (n > 0 && (s[n - 1] == '\n' || s[n - 1] == '\r'))
		s[--n] = '\0';
}

/* Splits line at tabs into at most max fields; returns the count. */
static int splitTabs(char *line, char **fields, int max)
{
	int n = 0;
	char *p = line;
	while (n < max) {
		fields[n++] = p;
		p = strchr(p, '\t');
		if (!p)
			break;
		*p++ = '\0';
	}
	return n;
}

static int yes(const char *s)
{
	return strcasecmp(s, "Yes") == 0 || strcmp(s, "1") == 0;
}

static int loadList(void)
{
	char path[1024], line[1024];
	char *f[6];
	FILE *fp;
	runPath(path, sizeof path, "scannerlist.txt");
	scannerCount = 0;
	fp = fopen(path, "r");
	if (!fp)
		return RC_NO_LIST;
	while (fgets(line, sizeof line, fp) && scannerCount < MAX_SCANNERS) {
		chomp(line);
		if (line[0] == '#' || line[0] == '\0')
			continue;
		if (splitTabs(line, f, 6) < 6)
			continue;
		Scanner *s = &scanners[scannerCount++];
		copyOut(s->mfg, NAME_MAX_LEN, f[0]);
		copyOut(s->driver, NAME_MAX_LEN, f[1]);
		copyOut(s->name, NAME_MAX_LEN, f[2]);
		s->certified = yes(f[3]);
		s->installed = yes(f[4]);
		s->type = atoi(f[5]);
	}
	fclose(fp);
	return RC_OK;
}

/* Support type of a scanner by name, 7 for the built-in File Import device, -1 if unknown. */
static int supportType(const char *name)
{
	int i;
	if (!name)
		return -1;
	if (strcmp(name, FILE_IMPORT_NAME) == 0)
		return 7;
	loadList();
	for (i = 0; i < scannerCount; i++)
		if (strcmp(scanners[i].name, name) == 0)
			return scanners[i].type;
	return -1;
}

static void loadState(void)
{
	char path[1024], line[1024];
	char *f[4];
	FILE *fp;
	runPath(path, sizeof path, "scannerconfig.state");
	defaultScanner[0] = '\0';
	sourceCount = defaultSourceCount = 0;
	fp = fopen(path, "r");
	if (!fp)
		return;
	while (fgets(line, sizeof line, fp)) {
		int n;
		chomp(line);
		n = splitTabs(line, f, 4);
		if (n >= 2 && strcmp(f[0], "default") == 0) {
			copyOut(defaultScanner, NAME_MAX_LEN, f[1]);
		} else if (n >= 4 && strcmp(f[0], "source") == 0 && sourceCount < MAX_SOURCES) {
			copyOut(sources[sourceCount].scanner, NAME_MAX_LEN, f[1]);
			copyOut(sources[sourceCount].name, NAME_MAX_LEN, f[2]);
			sources[sourceCount++].type = atoi(f[3]);
		} else if (n >= 3 && strcmp(f[0], "defsource") == 0 && defaultSourceCount < MAX_SCANNERS) {
			copyOut(defaultSources[defaultSourceCount].scanner, NAME_MAX_LEN, f[1]);
			copyOut(defaultSources[defaultSourceCount++].name, NAME_MAX_LEN, f[2]);
		}
	}
	fclose(fp);
}

static int saveState(void)
{
	char path[1024];
	int i;
	FILE *fp;
	runPath(path, sizeof path, "scannerconfig.state");
	fp = fopen(path, "w");
	if (!fp)
		return RC_STATE_NOT_SAVED;
	if (defaultScanner[0])
		fprintf(fp, "default\t%s\n", defaultScanner);
	for (i = 0; i < sourceCount; i++)
		fprintf(fp, "source\t%s\t%s\t%d\n", sources[i].scanner, sources[i].name, sources[i].type);
	for (i = 0; i < defaultSourceCount; i++)
		fprintf(fp, "defsource\t%s\t%s\n", defaultSources[i].scanner, defaultSources[i].name);
	fclose(fp);
	return RC_OK;
}

static int findSource(const char *scanner, const char *name)
{
	int i;
	for (i = 0; i < sourceCount; i++)
		if (strcmp(sources[i].scanner, scanner) == 0 && strcmp(sources[i].name, name) == 0)
			return i;
	return -1;
}

static int findDefaultSource(const char *scanner)
{
	int i;
	for (i = 0; i < defaultSourceCount; i++)
		if (strcmp(defaultSources[i].scanner, scanner) == 0)
			return i;
	return -1;
}

static void setDefaultSource(const char *scanner, const char *name)
{
	int i = findDefaultSource(scanner);
	if (i < 0) {
		if (defaultSourceCount >= MAX_SCANNERS)
			return;
		i = defaultSourceCount++;
		copyOut(defaultSources[i].scanner, NAME_MAX_LEN, scanner);
	}
	copyOut(defaultSources[i].name, NAME_MAX_LEN, name);
}

static void clearDefaultSource(const char *scanner)
{
	int i = findDefaultSource(scanner);
	if (i >= 0)
		defaultSources[i] = defaultSources[--defaultSourceCount];
}

/* Name of a standard source of the type; NULL for a type that is not a source type. */
static const char *standardSourceName(int type)
{
	switch (type) {
	case 11: return "ISIS Software DRAROVIO with AIPE";
	case 12: return "ISIS Software DRAROVIO";
	case 13: return "ISIS with AIPE";
	case 14: return "ISIS";
	case 21: return "TWAIN Software DRAROVIO with AIPE";
	case 22: return "TWAIN Software DRAROVIO";
	case 23: return "TWAIN with AIPE";
	case 24: return "TWAIN";
	case 31: return "SCSI Hardware DRAROVIO with AIPE";
	case 32: return "SCSI Hardware DRAROVIO";
	case 71: return "Import with image processing";
	case 72: return "Import";
	}
	return NULL;
}

static int addSource(const char *scanner, const char *name, int type)
{
	if (!standardSourceName(type))
		return RC_BAD_ARGUMENT;
	if (!name || !*name || strchr(name, ';') || strchr(name, '\t') || strlen(name) >= NAME_MAX_LEN)
		return RC_BAD_ARGUMENT;
	if (findSource(scanner, name) >= 0)
		return RC_SOURCE_EXISTS;
	if (sourceCount >= MAX_SOURCES)
		return RC_TOO_MANY_SOURCES;
	copyOut(sources[sourceCount].scanner, NAME_MAX_LEN, scanner);
	copyOut(sources[sourceCount].name, NAME_MAX_LEN, name);
	sources[sourceCount++].type = type;
	return RC_OK;
}

/* The source types a scanner of the given support type offers, as in ConfigureSources' table. */
static int standardTypes(int supportType, int *types)
{
	switch (supportType) {
	case 1: case 6:
		types[0] = 11; types[1] = 12; types[2] = 13; types[3] = 14;
		return 4;
	case 4:
		types[0] = 12; types[1] = 14;
		return 2;
	case 2: case 5:
		types[0] = 21; types[1] = 22; types[2] = 23; types[3] = 24;
		return 4;
	case 3:
		types[0] = 31; types[1] = 32;
		return 2;
	case 7:
		types[0] = 71; types[1] = 72;
		return 2;
	}
	return 0;
}

/* Adds the standard sources the scanner lacks; the first becomes the default source if it has none. */
static int createStandard(const char *scanner)
{
	int types[4], n, i;
	n = standardTypes(supportType(scanner), types);
	if (n == 0)
		return RC_UNKNOWN_SCANNER;
	for (i = 0; i < n; i++) {
		const char *name = standardSourceName(types[i]);
		int rc = addSource(scanner, name, types[i]);
		if (rc != RC_OK && rc != RC_SOURCE_EXISTS)
			return rc;
		if (findDefaultSource(scanner) < 0)
			setDefaultSource(scanner, name);
	}
	return RC_OK;
}

static int hasSources(const char *scanner)
{
	int i;
	for (i = 0; i < sourceCount; i++)
		if (strcmp(sources[i].scanner, scanner) == 0)
			return 1;
	return 0;
}

int ScannerConfig_Open(void)
{
	enumIndex = 0;
	return RC_OK;
}

int ScannerConfig_Close(void)
{
	return RC_OK;
}

int ScannerConfig_UpdateScannerList(void)
{
	enumIndex = 0;
	return loadList();
}

/* Returns 0 and the next scanner of the list, or 1 when there is none left. */
int ScannerConfig_GetDriverInfo(int bFirst, char *lpName, int cbNameBuf, char *lpMfr, int cbMfrBuf,
	char *lpScannerName, int cbScannerNameBuf, int *nDriverInstalled, int *nIsCertified,
	int *nDRAROVIOSupportType)
{
	Scanner *s;
	if (bFirst)
		enumIndex = 0;
	if (enumIndex >= scannerCount)
		return 1;
	s = &scanners[enumIndex++];
	copyOut(lpName, cbNameBuf, s->driver);
	copyOut(lpMfr, cbMfrBuf, s->mfg);
	copyOut(lpScannerName, cbScannerNameBuf, s->name);
	*nDriverInstalled = s->installed;
	*nIsCertified = s->certified;
	*nDRAROVIOSupportType = s->type;
	return 0;
}

/* Nonzero when the list names any certified scanner. */
int ScannerConfig_CertifiedListExists(void)
{
	int i;
	loadList();
	for (i = 0; i < scannerCount; i++)
		if (scanners[i].certified)
			return 1;
	return 0;
}

int ScannerConfig_GetDefaultScanner(char *name, int sz)
{
	loadState();
	if (!defaultScanner[0])
		return RC_UNKNOWN_SCANNER;
	copyOut(name, sz, defaultScanner);
	return RC_OK;
}

int ScannerConfig_ResetDefaultScanner(void)
{
	loadState();
	defaultScanner[0] = '\0';
	return saveState();
}

int ScannerConfig_GetScannerDefaultSource(const char *scannerName, char *sourceName, int sz)
{
	int i;
	loadState();
	i = findDefaultSource(scannerName);
	copyOut(sourceName, sz, i >= 0 ? defaultSources[i].name : "");
	return RC_OK;
}

int ScannerConfig_SetScannerDefaultSource(const char *scannerName, const char *sourceName)
{
	loadState();
	if (findSource(scannerName, sourceName) < 0)
		return RC_UNKNOWN_SOURCE;
	setDefaultSource(scannerName, sourceName);
	return saveState();
}

int ScannerConfig_DeviceHasSources(const char *deviceName)
{
	loadState();
	return hasSources(deviceName);
}

/* No component installers are known here. */
int ScannerConfig_ComponentInstallExists(const char *scannerName, char *compInstallName, int len)
{
	copyOut(compInstallName, len, "");
	return 0;
}

/* Makes the scanner the default one, with its standard sources if it has none yet. */
int ScannerConfig_ConfigScanner(const char *scannerName, const char *driverName, int icDefault,
	int warnDriverNotInstalled, int bSilent)
{
	int rc;
	if (supportType(scannerName) < 0)
		return RC_UNKNOWN_SCANNER;
	loadState();
	if (!hasSources(scannerName) && (rc = createStandard(scannerName)) != RC_OK)
		return rc;
	copyOut(defaultScanner, NAME_MAX_LEN, scannerName);
	return saveState();
}

int ScannerConfig_ConfigScanner_ForAscent(const char *scannerName, const char *driverName, int icDefault,
	int warnDriverNotInstalled, int bSilent)
{
	return ScannerConfig_ConfigScanner(scannerName, driverName, icDefault, warnDriverNotInstalled, bSilent);
}

/* Replaces the scanner's sources by its standard ones. */
int ScannerConfig_RestoreDefaults(const char *scannerName, const char *driverName)
{
	int i, rc;
	if (supportType(scannerName) < 0)
		return RC_UNKNOWN_SCANNER;
	loadState();
	for (i = sourceCount - 1; i >= 0; i--)
		if (strcmp(sources[i].scanner, scannerName) == 0)
			sources[i] = sources[--sourceCount];
	clearDefaultSource(scannerName);
	if ((rc = createStandard(scannerName)) != RC_OK)
		return rc;
	return saveState();
}

/* ';'-separated names and types; what does not fit is left out and -181 returned. */
int ScannerConfig_GetScannerSources(const char *scannerName, char *names, int sz, char *types, int sz2)
{
	int i, rc = RC_OK;
	size_t nl = 0, tl = 0;
	loadState();
	if (sz > 0) names[0] = '\0';
	if (sz2 > 0) types[0] = '\0';
	for (i = 0; i < sourceCount; i++) {
		char type[16];
		size_t n, t;
		if (strcmp(sources[i].scanner, scannerName) != 0)
			continue;
		snprintf(type, sizeof type, "%d", sources[i].type);
		n = strlen(sources[i].name) + (nl ? 1 : 0);
		t = strlen(type) + (tl ? 1 : 0);
		if (nl + n + 1 > (size_t)sz || tl + t + 1 > (size_t)sz2) {
			rc = RC_TOO_MANY_SOURCES;
			break;
		}
		if (nl) names[nl++] = ';';
		strcpy(names + nl, sources[i].name);
		nl = strlen(names);
		if (tl) types[tl++] = ';';
		strcpy(types + tl, type);
		tl = strlen(types);
	}
	return rc;
}

int ScannerConfig_DeleteSource(const char *scannerName, const char *sourceName)
{
	int i, d;
	loadState();
	i = findSource(scannerName, sourceName);
	if (i < 0)
		return RC_UNKNOWN_SOURCE;
	sources[i] = sources[--sourceCount];
	d = findDefaultSource(scannerName);
	if (d >= 0 && strcmp(defaultSources[d].name, sourceName) == 0)
		clearDefaultSource(scannerName);
	return saveState();
}

int ScannerConfig_CreateStandardSources(const char *scannerName, const char *driverName)
{
	int rc;
	loadState();
	if ((rc = createStandard(scannerName)) != RC_OK)
		return rc;
	return saveState();
}

/* A source of the given type; for SourceProperties. */
int ScannerConfig_CreateSource(const char *scannerName, const char *sourceName, int sourceType)
{
	int rc;
	if (supportType(scannerName) < 0)
		return RC_UNKNOWN_SCANNER;
	loadState();
	if ((rc = addSource(scannerName, sourceName, sourceType)) != RC_OK)
		return rc;
	return saveState();
}

int ScannerConfig_GetSourceType(const char *scannerName, const char *sourceName, int *sourceType)
{
	int i;
	loadState();
	i = findSource(scannerName, sourceName);
	if (i < 0)
		return RC_UNKNOWN_SOURCE;
	*sourceType = sources[i].type;
	return RC_OK;
}

int ScannerConfig_SetSourceType(const char *scannerName, const char *sourceName, int sourceType)
{
	int i;
	if (!standardSourceName(sourceType))
		return RC_BAD_ARGUMENT;
	loadState();
	i = findSource(scannerName, sourceName);
	if (i < 0)
		return RC_UNKNOWN_SOURCE;
	sources[i].type = sourceType;
	return saveState();
}

/* The "QC Later" source of the File Import device: pages imported now, checked later. */
int ScannerConfig_CreateQCLaterSource(void)
{
	int rc;
	loadState();
	rc = addSource(FILE_IMPORT_NAME, QC_LATER_SOURCE, 72);
	if (rc != RC_OK && rc != RC_SOURCE_EXISTS)
		return rc;
	if (findDefaultSource(FILE_IMPORT_NAME) < 0)
		setDefaultSource(FILE_IMPORT_NAME, QC_LATER_SOURCE);
	return saveState();
}

/* Reads /proc/PID/FILE (NUL-separated strings) into buf; returns the length. */
static size_t readProc(const char *pid, const char *file, char *buf, size_t sz)
{
	char path[300];
	size_t n;
	FILE *fp;
	snprintf(path, sizeof path, "/proc/%s/%s", pid, file);
	fp = fopen(path, "r");
	if (!fp)
		return 0;
	n = fread(buf, 1, sz - 1, fp);
	fclose(fp);
	buf[n] = '\0';
	return n;
}

/* Nonzero while the scan application of this install runs: a process whose program or first
 * argument is DrarovioScanApp.exe (under Mono the program is mono and the first argument the .exe),
 * started with the same RUN_DIR (./run.sh gives each install folder its own). */
int ScannerConfig_DRAROVIORunning(void)
{
	DIR *proc = opendir("/proc");
	struct dirent *e;
	const char *runDir = getenv("RUN_DIR");
	int found = 0;
	if (!proc)
		return 0;
	while (!found && (e = readdir(proc)) != NULL) {
		static char buf[65536];
		size_t n, off = 0;
		int arg, isScanApp = 0;
		if (!isdigit((unsigned char)e->d_name[0]))
			continue;
		n = readProc(e->d_name, "cmdline", buf, sizeof buf);
		for (arg = 0; arg < 2 && off < n; arg++) {
			const char *a = buf + off, *base = strrchr(a, '/');
			base = base ? base + 1 : a;
			if (strcasecmp(base, "DrarovioScanApp.exe") == 0)
				isScanApp = 1;
			off += strlen(a) + 1;
		}
		if (!isScanApp)
			continue;
		/* the same install: the same RUN_DIR, or none in both */
		n = readProc(e->d_name, "environ", buf, sizeof buf);
		found = !(runDir && *runDir);
		for (off = 0; off < n; off += strlen(buf + off) + 1) {
			if (strncmp(buf + off, "RUN_DIR=", 8) == 0) {
				found = runDir && strcmp(buf + off + 8, runDir) == 0;
				break;
			}
		}
	}
	closedir(proc);
	return found;
}

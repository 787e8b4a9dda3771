/*
 * Stand-in for the Windows API calls the suite makes (user32, kernel32, shlwapi, mpr), built into
 * bin/libWin32.so. Each assembly that calls them maps the Windows DLL names to it with a Mono
 * dllmap in its own .config file beside it in bin/. Only the calls the code makes are here.
 */
#include <string.h>

/*
 * shlwapi and mpr calls of 016 UNCConverter.cs (GetUniversalName) and the kernel32 call of 016
 * Profile.cs (GetLocaleInfo, the locale's paper size). Paths here are local: only a "\\server"
 * path is UNC, and no path is on a network drive, so WNetGetUniversalName answers
 * ERROR_BAD_DEVICE. The paper size comes from the C library's LC_PAPER locale.
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <langinfo.h>
#include <locale.h>
#include <stdint.h>
#include <stdio.h>

int PathIsUNC(const char *path)
{
	return path != NULL && path[0] == '\\' && path[1] == '\\';
}

/* A URL starts with a scheme of two or more letters, digits, '+', '-' or '.' and a colon. */
int PathIsURL(const char *path)
{
	int i = 0;
	if (path == NULL || !isalpha((unsigned char)path[0]))
		return 0;
	while (isalnum((unsigned char)path[i]) || path[i] == '+' || path[i] == '-' || path[i] == '.')
		i++;
	return i >= 2 && path[i] == ':';
}

int WNetGetUniversalName(const char *localPath, int infoLevel, void *buffer, int *bufferSize)
{
	return 1200; /* ERROR_BAD_DEVICE: not a redirected network path */
}

#define LOCALE_IPAPERSIZE 0x100a

/* Writes the Windows paper size code (1 Letter, 5 Legal, 8 A3, 9 A4) for LOCALE_IPAPERSIZE. */
int GetLocaleInfo(unsigned int locale, unsigned int lcType, char *data, int size)
{
	char code[4];
	int height = 297, length;
	locale_t paper;
	if (lcType != LOCALE_IPAPERSIZE)
		return 0;
	paper = newlocale(LC_PAPER_MASK, "", (locale_t)0);
	if (paper != (locale_t)0) {
		height = (int)(intptr_t)nl_langinfo_l(_NL_PAPER_HEIGHT, paper);
		freelocale(paper);
	}
	snprintf(code, sizeof code, "%d", height == 279 ? 1 : height == 356 ? 5 : height == 420 ? 8 : 9);
	length = (int)strlen(code) + 1;
	if (size == 0)
		return length;
	if (data == NULL || size < length)
		return 0;
	memcpy(data, code, length);
	return length;
}

/*
 * kernel32 GetShortPathName, called by 012 DrarovioScanAppAdmin (NativeMethods.cs, for the Notes
 * add-in's path in notes.ini). Linux has no 8.3 short names: the path is copied as it is and its
 * length returned; a buffer too small gets nothing and the size it needs, with the final NUL.
 */
int GetShortPathName(const char *longPath, char *shortPath, int bufferLength)
{
	int length;

	if (longPath == NULL)
		return 0;
	length = (int)strlen(longPath);
	if (shortPath == NULL || bufferLength <= length)
		return length + 1;
	memcpy(shortPath, longPath, length + 1);
	return length;
}

/*
 * user32 window calls of 007 KAdminView Utility.cs (single-instance guard: FindWindow, GetAppName).
 * There are no Windows windows here: the lookups answer "none" and the window calls do nothing.
 */
#include <stdint.h>

intptr_t SetForegroundWindow(intptr_t hWnd)
{
	return 0;
}

int BringWindowToTop(intptr_t hWnd)
{
	return 0;
}

intptr_t GetForegroundWindow(void)
{
	return 0;
}

intptr_t GetWindow(intptr_t hWnd, unsigned int cmd)
{
	return 0;
}

intptr_t GetWindowText(intptr_t hWnd, char *text, int maxCount)
{
	if (text != NULL && maxCount > 0)
		text[0] = '\0';
	return 0;
}

intptr_t GetWindowThreadProcessId(intptr_t hWnd, int *processId)
{
	if (processId != NULL)
		*processId = 0;
	return 0;
}

void GetWindowModuleFileName(intptr_t hWnd, char *fileName, int max)
{
	if (fileName != NULL && max > 0)
		fileName[0] = '\0';
}

/*
 * kernel32: OpenProcess and GetProcessTimes, for 020 VRSUI (VRSUIForm.EventHandlers.cs LaunchUpdateManager,
 * the host process's start time). A process handle here is the process id; the times come from
 * /proc as FILETIME values (100 ns units; the creation time since 1601).
 * user32: MessageBeep, for the viewers of 018 and 020 (ViewerControl.cs); there is no sound.
 */
#include <stdio.h>
#include <stdint.h>
#include <unistd.h>

void *OpenProcess(int desired, int inherit, int pid)
{
	char path[64];
	snprintf(path, sizeof path, "/proc/%d/stat", pid);
	return access(path, R_OK) == 0 ? (void *)(intptr_t)pid : NULL;
}

int GetProcessTimes(void *process, int64_t *creation, int64_t *exit, int64_t *kernel, int64_t *user)
{
	char path[64], line[256];
	unsigned long long utime = 0, stime = 0, start = 0, boot = 0;
	long ticks = sysconf(_SC_CLK_TCK);
	FILE *f;
	snprintf(path, sizeof path, "/proc/%d/stat", (int)(intptr_t)process);
	if (!(f = fopen(path, "r")))
		return 0;
	/* fields 14, 15 and 22 after the command name, which ends at the last ')' */
	if (fscanf(f, "%*d (%*[^)]) %*c %*d %*d %*d %*d %*d %*u %*u %*u %*u %*u %llu %llu %*d %*d %*d %*d %*d %*d %llu",
			&utime, &stime, &start) != 3) {
		fclose(f);
		return 0;
	}
	fclose(f);
	if ((f = fopen("/proc/stat", "r"))) {
		while (fgets(line, sizeof line, f))
			if (sscanf(line, "btime %llu", &boot) == 1)
				break;
		fclose(f);
	}
	*creation = (int64_t)((boot * 10000000ULL) + start * 10000000ULL / ticks + 116444736000000000ULL);
	*exit = 0;
	*kernel = (int64_t)(stime * 10000000ULL / ticks);
	*user = (int64_t)(utime * 10000000ULL / ticks);
	return 1;
}

int MessageBeep(unsigned int type)
{
	return 1;
}

/*
 * kernel32 calls of 021 DRAROVIOUpdateManagerForm.BtnInstall_Click, which frees its copy of the licence
 * library before the installer runs. No library is known by a Windows module name here: the lookup
 * answers "not loaded", and freeing that frees nothing.
 */
intptr_t GetModuleHandle(const char *fileName)
{
	return 0;
}

int FreeLibrary(intptr_t lib)
{
	return 0;
}

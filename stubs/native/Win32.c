/*
 * Stand-in for the Windows API calls the suite makes (user32, kernel32, shlwapi, mpr), built into
 * bin/libWin32.so. Each assembly that calls them maps the Windows DLL names to it with a Mono
 * dllmap in its own .config file beside it in bin/. Only the calls the code makes are here.
 */
#include <string.h>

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
 * kernel32: OpenProcess and GetProcessTimes, for 020 VRSUI (VRSUIForm.5.cs LaunchUpdateManager,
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

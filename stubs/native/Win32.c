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

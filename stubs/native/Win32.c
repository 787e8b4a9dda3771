/*
 * Stand-in for the Windows API calls the suite makes (user32, kernel32, shlwapi, mpr), built into
 * bin/libWin32.so. Each assembly that calls them maps the Windows DLL names to it with a Mono
 * dllmap in its own .config file beside it in bin/. Only the calls the code makes are here.
 */
#include <string.h>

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

/*
 * Stand-in for the Windows API calls the suite makes (user32, kernel32, shlwapi, mpr), built into
 * bin/libWin32.so. Each assembly that calls them maps the Windows DLL names to it with a Mono
 * dllmap in its own .config file beside it in bin/. Only the calls the code makes are here.
 */
#include <string.h>

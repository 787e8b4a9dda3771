/*
 * Declares the kernel32 GetShortPathName import that LotusNotesAddin.GetShortName uses to turn a
 * full path into its short form.
 */
using System;
using System.Runtime.InteropServices;

namespace Drarovio.ScanApp.Admin {
    class NativeMethods {

        [DllImport("kernel32.dll", EntryPoint = "GetShortPathName", SetLastError = true)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        internal static extern int GetShortPathName(String pathName, System.Text.StringBuilder shortName, int cbShortName);
    
    }
}

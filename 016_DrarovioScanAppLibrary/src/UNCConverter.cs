namespace Drarovio.ScanApp.Library
{
    using System;
    using System.Runtime.InteropServices;
    using System.ComponentModel;

    /// <summary>
    /// Converts mapped-drive paths to UNC share paths through the Windows networking API. All
    /// members are static.
    /// </summary>
    public class UNCConverter
    {
        private const Int32 UNIVERSAL_NAME_INFO_LEVEL = 0x00000001;
        private const Int32 REMOTE_NAME_INFO_LEVEL = 0x00000002;
        private const Int32 ERROR_MORE_DATA = 234;
        private const Int32 ERROR_BAD_DEVICE = 1200;
        private const Int32 NOERROR = 0;

        //When you know that the value is a path to a file or directory, this method uses the PathIsUNC() Win API to verify whether or not the path is a UNC path
        [DllImport( "shlwapi.dll" )]
        private static extern bool PathIsUNC( string path );

        [DllImport( "shlwapi.dll" )]
        private static extern bool PathIsURL( string path );

        [DllImport( "mpr.dll" )]
        [return: MarshalAs( UnmanagedType.U4 )]
        private static extern Int32 WNetGetUniversalName( string localPath,
                                                             [MarshalAs( UnmanagedType.U4 )] Int32 infoLevel,
                                                             IntPtr buffer,
                                                             [MarshalAs( UnmanagedType.U4 )] ref Int32 bufferSize );


        //Returns a universal name from a local path. Empty paths, URLs and UNC paths are returned unchanged.
        public static string GetUniversalName( string localPath )
        {
            // A null path throws here rather than being returned, since Length is read before any
            // other check.
            if ( localPath.Length == 0 )
                return localPath;
            if ( PathIsURL( localPath ) )
                return localPath;

            if ( PathIsUNC( localPath ) )
                return localPath;

            string universalName = null;

            IntPtr nameInfoPtr = IntPtr.Zero;

            try
            {
                int bufferSize = 0;

                //Getting the required buffer size can be tricked by passing a bad pointer. Even though the function returns an error code, the API still returns the required buffer size.
                int apiResult = WNetGetUniversalName( localPath, UNIVERSAL_NAME_INFO_LEVEL, (IntPtr)IntPtr.Size, ref bufferSize );

                // A path that is not on a network device is its own universal name. Any other result
                // than "more data" means the path can't be resolved and surfaces as a Win32Exception.
                if ( apiResult == ERROR_BAD_DEVICE )
                    return localPath;
                if ( apiResult != ERROR_MORE_DATA )
                    throw new Win32Exception( apiResult );

                //Now that we have the buffer size, we can allocate memory for it.
                nameInfoPtr = Marshal.AllocCoTaskMem( bufferSize );

                //Make the call again and now we should get back a NO_ERROR.
                apiResult = WNetGetUniversalName( localPath, UNIVERSAL_NAME_INFO_LEVEL, nameInfoPtr, ref bufferSize );
                if ( apiResult != NOERROR )
                    throw new Win32Exception( apiResult );

                // The buffer begins with a pointer to the universal name string, so that pointer
                // is read first and the string is then taken from it as ANSI text.
                universalName = Marshal.PtrToStringAnsi( Marshal.ReadIntPtr( nameInfoPtr ) );
            }
            finally
            {
                // FreeCoTaskMem ignores a zero pointer, so this cleanup is fine when the first
                // call throws before any allocation.
                Marshal.FreeCoTaskMem( nameInfoPtr );
            }

            return universalName;
        }
    }
}

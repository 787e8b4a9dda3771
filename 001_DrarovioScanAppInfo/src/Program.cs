/*
 * Writes each profile name from Profile.AllProfiles, one per line, to AllProfiles.ProfileList in
 * the user-defined profile directory, replacing any earlier file.
 */
using System;
using System.IO;
using System.Threading;
using Drarovio.ScanApp.Library;
using Drarovio.ScanApp.Library.Properties;

namespace Drarovio.ScanApp.Info
{
    internal class Program
    {
        private static void Main(string[] args)
        {
            Resources.Culture = Thread.CurrentThread.CurrentUICulture;
            string fileNamePath = Path.Combine(ProfileFileManager.UserDefinedProfileDirectoryPath, "AllProfiles.ProfileList");
            StreamWriter profileListFile = null;
            try {
                // false means overwrite rather than append.
                profileListFile = new StreamWriter(fileNamePath, false);
                foreach(Profile profile in Profile.AllProfiles) profileListFile.WriteLine(profile.Name);
            } catch(Exception) {
                // Any exception ends the run silently, possibly leaving a partial list.
                ;
            } finally {
                // Null when the constructor threw; Close flushes buffered names.
                if(profileListFile != null) profileListFile.Close();
            }
        }
    }
}

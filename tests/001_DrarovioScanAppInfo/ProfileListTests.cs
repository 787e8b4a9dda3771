/*
 * Checks the order of the profile list file written by the info program, whose non-public static
 * Main is found and run by reflection. Both user profiles get fresh GUID-suffixed names so that
 * other profiles cannot collide with them. The finally block deletes them even when an assertion
 * fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Drarovio.ScanApp.Library;
using Xunit;

namespace Tests.Info
{
	public class ProfileListTests
	{
		// The program writes AllProfiles.ProfileList: the six system profiles, then the user's.
		[Fact]
		public void ProgramListsSystemThenUserProfiles()
		{
			string first = "List test A " + Guid.NewGuid().ToString("N");
			string second = "List test B " + Guid.NewGuid().ToString("N");
			// The profiles are saved in the reverse of their name order, so finding A before B in
			// the list shows that the list is sorted and does not simply follow save order.
			Profile.New(second).SaveAs(second, false);
			Profile.New(first).SaveAs(first, false);
			try
			{
				Type program = Type.GetType("Drarovio.ScanApp.Info.Program, DrarovioScanAppInfo", true);
				program.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new string[0] });

				List<string> lines = new List<string>(File.ReadAllLines(
					Path.Combine(ProfileFileManager.UserDefinedProfileDirectoryPath, "AllProfiles.ProfileList")));
				Profile[] system = SystemProfileBuilder.SystemDefinedProfiles;
				for (int i = 0; i < system.Length; i++) Assert.Equal(system[i].Name, lines[i]);
				int a = lines.IndexOf(first), b = lines.IndexOf(second);
				Assert.True(a >= system.Length && b > a, "user profiles follow, sorted");
			}
			finally
			{
				ProfileFileManager.DeleteProfile(first);
				ProfileFileManager.DeleteProfile(second);
			}
		}
	}
}

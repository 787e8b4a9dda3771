// Stand-in for the installer that a DRAROVIO update carries. The update service stand-in serves
// this program as the update's file; the update manager (021) saves it as
// DRAROVIO<version>Update<number>.exe and starts it. Installing here means what the manager then
// checks: the update number, taken from the program's own file name, is written to the registry
// value HKLM\Software\Galtarix\Condor "updates".
using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace UpdateInstallerStandIn
{
	public class UpdateInstaller
	{
		public static int Main(string[] args)
		{
			string name = Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location);
			int i = name.LastIndexOf("Update");
			if (i < 0 || i + "Update".Length == name.Length)
			{
				Console.Error.WriteLine(name + ": no update number in the file name, nothing installed");
				return 1;
			}
			string number = name.Substring(i + "Update".Length);
			RegistryKey key = Registry.LocalMachine.CreateSubKey("Software\\Galtarix\\Condor");
			key.SetValue("updates", number);
			key.Close();
			Console.WriteLine(name + ": installed update " + number);
			return 0;
		}
	}
}

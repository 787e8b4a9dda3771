/*
 * Sets up a throwaway host installation for the admin tests. The constructor creates a uniquely
 * named folder under the temp path holding empty files named after the add-in DLLs and host
 * programs, plus a small notes.ini. It then writes the registry values that point the add-ins at
 * those files and creates the empty parent keys for the shell handlers and approvals. Tests read
 * the public paths and key constants to check what the add-ins did. StartOutlook can add a running
 * process named OUTLOOK. Dispose stops that process first, then deletes the registry trees and the
 * folder, so an instance belongs in a using block.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Drarovio.ScanApp.Admin;
using Microsoft.Win32;

namespace Tests.Admin
{
	/// <summary>
	/// The host programs of the add-ins laid down in the test registry and a folder of their own,
	/// as stubs/AddInHosts/install-hosts.sh does for a run; removed again on Dispose.
	/// </summary>
	internal sealed class HostInstallation : IDisposable
	{
		/// <summary>
		/// Of these keys, the add-ins are expected to create OutlookAddInKey and the two handler
		/// keys; this class creates only ApprovedKey and the handler parents.
		/// </summary>
		internal const string OutlookAddInKey = @"Software\Microsoft\Office\Outlook\AddIns\DRAROVIOOutlook.AddIn";
		internal const string FolderHandlerKey = @"Folder\ShellEx\ContextMenuHandlers\DRAROVIOScanMenu";
		internal const string BackgroundHandlerKey = @"Directory\Background\ShellEx\ContextMenuHandlers\DRAROVIOScanMenu";
		internal const string ApprovedKey = @"Software\Microsoft\Windows\CurrentVersion\Shell Extensions\Approved";
		internal const string ContextMenuClassId = "{8297BF6E-EE34-426B-BCDB-42274450DBB7}";
		/// <summary>
		/// This class id ties the registered DRAROVIOOutlook.AddIn class to the DLL path through
		/// its InprocServer32 key. It is used only inside this class.
		/// </summary>
		const string ClassId = "{0B7C3E52-8A41-4F6D-9E27-5C1D8B3F6A90}";

		internal readonly string Folder;
		internal readonly string NotesIni;
		internal readonly string LotusAddIn;
		Process host;

		internal HostInstallation(bool outlook = true)
		{
			// A GUID in N format (32 hex digits, no dashes) keeps parallel or left-over runs from
			// sharing a folder.
			Folder = Path.Combine(Path.GetTempPath(), "hosts-" + Guid.NewGuid().ToString("N"));
			string bin = Path.Combine(Folder, "Condor", "Bin");
			Directory.CreateDirectory(bin);
			Directory.CreateDirectory(Path.Combine(Folder, "Notes"));
			string outlookDll = Path.Combine(bin, "DRAROVIO.Outlook.AddIn.dll");
			LotusAddIn = Path.Combine(bin, "DRAROVIO.Lotus.AddIn.dll");
			NotesIni = Path.Combine(Folder, "Notes", "notes.ini");
			File.WriteAllText(outlookDll, "");
			File.WriteAllText(LotusAddIn, "");
			File.WriteAllText(Path.Combine(Folder, "Notes", "nlnotes.exe"), "");
			File.WriteAllText(Path.Combine(Folder, "Outlook.exe"), "");
			File.WriteAllText(NotesIni, "[Notes]\nKitType=1\n");

			// Leaving out the install root is how a test makes this host absent. The class
			// registration and the DLL file are written either way.
			if (outlook)
				Set(Registry.LocalMachine, @"Software\Microsoft\Office\12.0\Outlook\InstallRoot", "Path", Folder);
			Set(Registry.LocalMachine, @"Software\Classes\DRAROVIOOutlook.AddIn\CLSID", "", ClassId);
			Set(Registry.LocalMachine, @"Software\Classes\CLSID\" + ClassId + @"\InprocServer32", "", outlookDll);
			Set(Registry.LocalMachine, @"Software\Lotus\Notes", "Path", Path.Combine(Folder, "Notes"));
			Set(Registry.LocalMachine, @"SOFTWARE\Galtarix\Condor", "Path", Path.Combine(Folder, "Condor"));
			// These parent keys start out empty, so the approval and handler lists hold nothing
			// before a test runs.
			Registry.LocalMachine.CreateSubKey(ApprovedKey).Close();
			Registry.ClassesRoot.CreateSubKey(@"Folder\ShellEx\ContextMenuHandlers").Close();
			Registry.ClassesRoot.CreateSubKey(@"Directory\Background\ShellEx\ContextMenuHandlers").Close();
		}

		static void Set(RegistryKey root, string key, string name, string value)
		{
			using (RegistryKey k = root.CreateSubKey(key))
				k.SetValue(name, value);
		}

		/// <summary>
		/// Starts a process that the add-ins take for a running Outlook.
		/// </summary>
		internal void StartOutlook()
		{
			string exe = Path.Combine(Folder, "OUTLOOK");
			// The process is a copy of /bin/sleep named OUTLOOK, and the argument 60 makes it end
			// by itself after 60 seconds if it is never stopped. A second call throws, because
			// File.Copy does not overwrite the earlier copy.
			File.Copy("/bin/sleep", exe);
			host = Process.Start(exe, "60");
		}

		internal void StopOutlook()
		{
			// This does nothing when no process was started or it has already ended. WaitForExit
			// makes sure the process is gone before Dispose deletes the folder.
			if (host != null && !host.HasExited)
			{
				host.Kill();
				host.WaitForExit();
			}
		}

		/// <summary>
		/// Runs the program's entry point with the given switches and returns its exit code.
		/// </summary>
		internal static int Run(params string[] args)
		{
			MethodInfo main = typeof(AddInsManager).Assembly.EntryPoint;
			// The entry point is found on the assembly that holds AddInsManager and is invoked
			// with the switches as its single string-array argument. The cast requires Main to
			// return int.
			return (int)main.Invoke(null, new object[] { args });
		}

		internal static bool Exists(RegistryKey root, string key)
		{
			using (RegistryKey k = root.OpenSubKey(key))
				return k != null;
		}

		public void Dispose()
		{
			StopOutlook();
			// Deleting Software\Microsoft\Office removes both the install root and any AddIns key
			// below it. Passing false skips keys that do not exist instead of throwing, as with
			// the Office tree when outlook is false.
			foreach (string key in new[] { @"Software\Microsoft\Office", @"Software\Classes\DRAROVIOOutlook.AddIn",
				@"Software\Classes\CLSID\" + ClassId, @"Software\Lotus", @"SOFTWARE\Galtarix\Condor", ApprovedKey })
				Registry.LocalMachine.DeleteSubKeyTree(key, false);
			Registry.ClassesRoot.DeleteSubKeyTree(@"Folder\ShellEx\ContextMenuHandlers", false);
			Registry.ClassesRoot.DeleteSubKeyTree(@"Directory\Background\ShellEx\ContextMenuHandlers", false);
			// The recursive delete also removes the notes.ini and any OUTLOOK copy made by
			// StartOutlook.
			Directory.Delete(Folder, true);
		}
	}
}

using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using KAdminView;
using Microsoft.Win32;
using Xunit;

namespace Tests.Licence
{
	/// <summary>
	/// The single-instance guard of the licence programs: a second copy finds the running one.
	/// The second copy runs in an application domain of its own, which reads the registry afresh
	/// as a new process does (Mono keeps the keys a domain has opened).
	/// </summary>
	public class GuardTests
	{
		public class SecondCopy : MarshalByRefObject
		{
			public int Holder(string name)
			{
				using (ProcessMutex mutex = new ProcessMutex(name))
				{
					Process process = mutex.GetHoldingProcess();
					return process == null ? 0 : process.Id;
				}
			}

			/// <summary>The holder recorded in the registry, read without taking the lock.</summary>
			public int Recorded(string name)
			{
				using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Galtarix\\Condor\\ProcessMutexs"))
				{
					object value = key == null ? null : key.GetValue(name);
					return value == null ? 0 : (int)value;
				}
			}
		}

		static int HolderSeenBySecondCopy(string name)
		{
			return InSecondCopy(copy => copy.Holder(name));
		}

		static int InSecondCopy(Func<SecondCopy, int> call)
		{
			AppDomain domain = AppDomain.CreateDomain("second copy", null, AppDomain.CurrentDomain.SetupInformation);
			try
			{
				SecondCopy copy = (SecondCopy)domain.CreateInstanceAndUnwrap(typeof(SecondCopy).Assembly.FullName, typeof(SecondCopy).FullName);
				return call(copy);
			}
			finally
			{
				AppDomain.Unload(domain);
			}
		}

		[Fact]
		public void SecondCopyFindsTheRunningProgramOfTheGroup()
		{
			using (LicenceRun run = new LicenceRun())
			{
				// Records that earlier tests of this process let go of reach the registry's file
				// only when flushed: the first copy must not find this process as the holder.
				using (RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Galtarix\\Condor\\ProcessMutexs"))
				{
					key.DeleteValue("GaltarixDRAROVIOGroupActivate", false);
					key.Flush();
				}
				// The first copy: Deactivate, waiting on its "no licence" message.
				Process first = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(LicenceRun.Bin, "Deactivate.exe") + "\"")
					{ UseShellExecute = false });
				try
				{
					// Only once the first copy has recorded itself does a second copy ask, so that
					// the asking copy never stands as the holder while the first one starts.
					for (int i = 0; i < 40 && InSecondCopy(copy => copy.Recorded("GaltarixDRAROVIOGroupActivate")) != first.Id; i++)
					{
						Thread.Sleep(500);
					}
					Assert.Equal(first.Id, HolderSeenBySecondCopy("GaltarixDRAROVIOGroupActivate"));
				}
				finally
				{
					first.Kill();
					first.WaitForExit();
				}
				// A record left by a copy that has ended holds nothing.
				Assert.Equal(0, HolderSeenBySecondCopy("GaltarixDRAROVIOGroupActivate"));
			}
		}
	}
}

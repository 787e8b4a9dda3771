using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using KAdminView;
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
		}

		static int HolderSeenBySecondCopy(string name)
		{
			AppDomain domain = AppDomain.CreateDomain("second copy", null, AppDomain.CurrentDomain.SetupInformation);
			try
			{
				SecondCopy copy = (SecondCopy)domain.CreateInstanceAndUnwrap(typeof(SecondCopy).Assembly.FullName, typeof(SecondCopy).FullName);
				return copy.Holder(name);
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
				// The first copy: Deactivate, waiting on its "no licence" message.
				Process first = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(LicenceRun.Bin, "Deactivate.exe") + "\"")
					{ UseShellExecute = false });
				try
				{
					int holder = 0;
					for (int i = 0; i < 40 && holder != first.Id; i++)
					{
						Thread.Sleep(500);
						holder = HolderSeenBySecondCopy("GaltarixDRAROVIOGroupActivate");
					}
					Assert.Equal(first.Id, holder);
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

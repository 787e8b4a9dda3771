using System.IO;
using Drarovio.ScanApp.Utility;
using Xunit;

namespace Tests.Utility
{
	public class EventLoggerTests
	{
		// The logger opens its error log on first use, so exceptions the programs log are kept in
		// the data folder.
		[Fact]
		public void FirstUseOpensTheErrorLog()
		{
			EventLogger.log("first use");
			string log = Path.Combine(Configuration.DRAROVIODataDirectory.Replace('\\', '/'), "DRAROVIOScanAppLog.txt");
			Assert.True(File.Exists(log));
		}
	}
}

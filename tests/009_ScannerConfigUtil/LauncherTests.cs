/*
 * Runs ScannerConfigUtil's entry point by reflection with each form of its arguments, then checks
 * the window it opens, the message box texts and the state lines it writes. Each test resets the
 * list and state first. Modal fails a test when the program opens a window that has no handler, so
 * a call with no handlers expects no window at all.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using ScannerConfigUI;
using Xunit;
using static Tests.ScannerConfig.ScannerConfigFixture;

namespace Tests.ScannerConfig
{
	/// <summary>ScannerConfigUtil's Main, run with the arguments of each of its jobs.</summary>
	public class LauncherTests
	{
		private static void Main(params string[] args)
		{
			// The argument array is wrapped in object[] so it is passed as the single string[]
			// parameter instead of being spread into several arguments.
			Assembly.Load("ScannerConfigUtil").EntryPoint.Invoke(null, new object[] { args });
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void WithoutArgumentsOpensTheScannerDialog(bool ascent)
		{
			Reset(List, "");
			Modal(() => Main(ascent ? new[] { "-ac" } : new string[0]), delegate(Form f)
			{
				ConfigureScanner cs = Assert.IsType<ConfigureScanner>(f);
				Assert.Equal(ascent, cs.RunFromAscent);
				// List has two manufacturers; with -ac the ScannerList shows one top-level node
				// instead of two.
				Assert.Equal(ascent ? 1 : 2, Field<TreeView>(cs, "ScannerList").Nodes.Count);
				cs.Close();
			});
		}

		// -s NAME and -i -s NAME configure the scanner, whose name may take several arguments and
		// follow -ac.
		[Fact]
		public void ConfiguresTheNamedScanner()
		{
			Reset(List, "");
			// "-ac" sits between -s and the name, and the remaining words are joined with spaces
			// to form "Fast Scan 200".
			Modal(() => Main("-s", "-ac", "Fast", "Scan", "200"));
			Assert.Contains("default\tFast Scan 200", State());

			Modal(() => Main("-i", "-s", "Birch", "T5"));
			Assert.Contains("default\tBirch T5", State());
			// With -i a TWAIN source of type 24 is also written for the scanner.
			Assert.Contains("source\tBirch T5\tTWAIN\t24", State());
		}

		[Fact]
		public void UnknownScannerIsReported()
		{
			Reset(List, "");
			List<string> boxes = new List<string>();
			Modal(() => Main("-s", "No", "Such"), Box(DialogResult.OK, boxes));
			Assert.Equal("Configuration Error: The scanner could not be configured (error 3).", boxes[0]);
		}

		[Fact]
		public void DashQCreatesTheQCLaterSource()
		{
			Reset(List, "");
			Modal(() => Main("-q"));
			Assert.Contains("source\tFile Import\tQC Later\t72", State());
		}

		[Fact]
		public void UsageAndInvalidArgumentsAreShown()
		{
			Reset(List, "");
			List<string> boxes = new List<string>();
			Modal(() => Main("-?"), Box(DialogResult.OK, boxes));
			Modal(() => Main("-x", "y"), Box(DialogResult.OK, boxes));
			Assert.StartsWith("DRAROVIO Scanner Configuration: ScannerConfigUtil [arguments]", boxes[0]);
			Assert.StartsWith("DRAROVIO Scanner Configuration: Invalid arguments: -x y", boxes[1]);
		}

		// Nothing is configured while the scan application runs.
		[Fact]
		public void StopsWhileTheScanApplicationRuns()
		{
			Reset(List, "");
			List<string> boxes = new List<string>();
			// exec -a gives the sleeping process the scan application's name, and sleep keeps it
			// alive; the 300 ms pause lets it start before Main runs.
			using (Process scanApp = Process.Start("bash", "-c \"exec -a DrarovioScanApp.exe sleep 30\""))
			{
				try
				{
					System.Threading.Thread.Sleep(300);
					Modal(() => Main("-q"), Box(DialogResult.OK, boxes));
				}
				finally
				{
					// Kill in finally ends the process even when Modal fails.
					scanApp.Kill();
				}
			}
			Assert.StartsWith("DRAROVIO Is Running", boxes[0]);
			// The refusal must come before the QC Later source is written.
			Assert.DoesNotContain("QC Later", State());
		}
	}
}

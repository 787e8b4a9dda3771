using Drarovio.ScanApp.Library;
using Xunit;

namespace Tests.Library
{
	public class StartupOptionsTests
	{
		// The scan application starts from these options: each switch of its command line must
		// reach the option it stands for.
		[Fact]
		public void SwitchesSetTheStartupOptions()
		{
			string profileName = SystemProfileBuilder.DraftColor.Name;
			AppStartupOptions options = new StartupOptions("/O", "out dir", "/A", "Report", "/S", "1", "/1", "1",
			                                               "/X", "1", "/F", "1", "/P", profileName);

			Assert.Equal("out dir", options.OutputDirectory);
			Assert.Equal("Report", options.AttachmentName);
			Assert.Equal(AppStartupOptions.UIMode.NoScanDialog, options.StartupUIMode);
			Assert.Equal(AppStartupOptions.UIMode.InteractiveViewMode, options.StartupUIMode);
			Assert.True(options.SinglePageScan);
			Assert.True(options.SuppressInsertAsLinkOption);
			Assert.True(options.SimulateScanning);
			Assert.Equal(profileName, options.Profile.Name);
		}

		[Fact]
		public void ParserRulesAndDefaults()
		{
			CommandLineParser parser = new CommandLineParser(new string[] { "dropped", "-a", "x", "-a", "-f", "1", "2", "/lone" });
			Assert.Equal("x", parser["A"]);
			Assert.Equal("2", parser["f"]);
			Assert.Equal("1", parser["lone"]);
			Assert.Null(parser["dropped"]);
			Assert.Null(parser["missing"]);

			// Preview wins over no-dialog; lower-case switches count for O, S and V.
			AppStartupOptions preview = new StartupOptions("/s", "1", "/v", "1", "/o", "lower");
			Assert.Equal(AppStartupOptions.UIMode.PreviewViewMode, preview.StartupUIMode);
			Assert.Equal("lower", preview.OutputDirectory);

			// No switch: the scan dialog, the default folder, no attachment name, and a profile
			// all the same (an unknown name falls back to the last used one or the default).
			AppStartupOptions none = new StartupOptions("/P", "no such profile");
			Assert.Equal(AppStartupOptions.UIMode.ScanDialog, none.StartupUIMode);
			Assert.Equal(AppStartupOptions.UIMode.Headless, none.StartupUIMode);
			Assert.Equal(@"C:\drarovio.scanapp.output", none.OutputDirectory);
			Assert.Null(none.AttachmentName);
			Assert.False(none.SinglePageScan);
			Assert.NotNull(none.Profile);
		}
	}
}

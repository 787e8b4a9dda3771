using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ScannerConfigUI;
using Xunit;
using static Tests.ScannerConfig.ScannerConfigFixture;

namespace Tests.ScannerConfig
{
	public class ConfigureScannerTests
	{
		private static TreeNode Node(TreeNodeCollection nodes, string text)
		{
			foreach (TreeNode n in nodes)
			{
				if (n.Text == text)
					return n;
				TreeNode found = Node(n.Nodes, text);
				if (found != null)
					return found;
			}
			return null;
		}

		private static ConfigureScanner Shown()
		{
			ConfigureScanner cs = new ConfigureScanner();
			cs.Show();
			return cs;
		}

		private static void Click(ConfigureScanner cs, string button)
		{
			Field<Button>(cs, button).PerformClick();
		}

		private static void Select(ConfigureScanner cs, string scanner)
		{
			TreeView tree = Field<TreeView>(cs, "ScannerList");
			tree.SelectedNode = Node(tree.Nodes, scanner);
		}

		// Job 1: the driver list as a tree of manufacturers and scanners (sorted, certified ones
		// only by default), File Import under Other, and the manufacturer combo.
		[Fact]
		public void ListsTheDriversScannersByManufacturerWithFileImport()
		{
			Reset(List, "");
			using (ConfigureScanner cs = Shown())
			{
				TreeView tree = Field<TreeView>(cs, "ScannerList");
				Assert.Equal(new[] { "Scanners", "Other" }, Texts(tree.Nodes));
				Assert.Equal(new[] { "Alder Imaging", "Birch Devices" }, Texts(tree.Nodes[0].Nodes));
				Assert.Equal(new[] { "A Scan", "Fast Scan 200" }, Texts(tree.Nodes[0].Nodes[0].Nodes));
				Assert.Equal(new[] { "File Import" }, Texts(tree.Nodes[1].Nodes));
				Assert.Equal(new object[] { "All", "Alder Imaging", "Birch Devices" },
					Field<ComboBox>(cs, "comboBoxMfgs").Items.Cast<object>().ToArray());

				// Mono raises CheckStateChanged, which the dialog listens to, from CheckState (as a
				// click does), not from Checked.
				Field<CheckBox>(cs, "checkBoxDRAROVIOCertified").CheckState = CheckState.Unchecked;
				Assert.Equal(new[] { "A Scan", "Desk 10", "Fast Scan 200" }, Texts(tree.Nodes[0].Nodes[0].Nodes));
			}
		}

		// Job 1, Set Default: the driver API makes the scanner the default, the labels show it and
		// its default source, and the two icons swap.
		[Fact]
		public void SetDefaultMakesTheSelectedScannerTheDefault()
		{
			Reset(List, "default\tBirch T5\n");
			using (ConfigureScanner cs = Shown())
			{
				TreeView tree = Field<TreeView>(cs, "ScannerList");
				Assert.Equal(5, Node(tree.Nodes, "Birch T5").ImageIndex);
				Select(cs, "Fast Scan 200");
				Click(cs, "SetDefaultButton");

				Assert.Contains("default\tFast Scan 200", State());
				Assert.Equal("Fast Scan 200", Field<Label>(cs, "defaultDeviceNameLabel").Text);
				Assert.Equal("ISIS Software DRAROVIO with AIPE", Field<Label>(cs, "defaultSourceNameLabel").Text);
				Assert.Equal(5, Node(tree.Nodes, "Fast Scan 200").ImageIndex);
				Assert.Equal(4, Node(tree.Nodes, "Birch T5").ImageIndex);
			}
		}

		[Fact]
		public void SetDefaultWarnsOfAMissingDriverAndStillSetsIt()
		{
			Reset(List, "");
			using (ConfigureScanner cs = Shown())
			{
				Select(cs, "A Scan");
				List<string> boxes = new List<string>();
				Modal(() => Click(cs, "SetDefaultButton"), Box(DialogResult.OK, boxes));

				Assert.Contains("ald_a.pxd", boxes[0]);
				Assert.Contains("default\tA Scan", State());
				Assert.Equal(7, Node(Field<TreeView>(cs, "ScannerList").Nodes, "A Scan").ImageIndex);
			}
		}

		// The driver API refusing the scanner (here: gone from the driver list since the dialog
		// read it) is reported and the default stays.
		[Fact]
		public void SetDefaultReportsTheDriversRefusal()
		{
			Reset(List, "default\tBirch T5\n");
			using (ConfigureScanner cs = Shown())
			{
				File.WriteAllText(Path.Combine(RunDir, "scannerlist.txt"), List.Replace("Fast Scan 200", "Fast Scan 300"));
				Select(cs, "Fast Scan 200");
				List<string> boxes = new List<string>();
				Modal(() => Click(cs, "SetDefaultButton"), Box(DialogResult.OK, boxes));

				Assert.Equal("Configuration Error: The scanner could not be configured (error 3).", boxes[0]);
				Assert.Contains("default\tBirch T5", State());
			}
		}

		// Job 1, Close: the filters and the manufacturer are in the settings file at the next start.
		[Fact]
		public void CloseKeepsTheFiltersAndManufacturerForTheNextStart()
		{
			Reset(List, "");
			using (ConfigureScanner cs = Shown())
			{
				Field<CheckBox>(cs, "checkBoxDRAROVIOCertified").CheckState = CheckState.Unchecked;
				Field<ComboBox>(cs, "comboBoxMfgs").SelectedItem = "Birch Devices";
				Assert.Equal(new[] { "Birch Devices" }, Texts(Field<TreeView>(cs, "ScannerList").Nodes[0].Nodes));
				Click(cs, "CloseButton");
			}
			using (ConfigureScanner cs = Shown())
			{
				Assert.False(Field<CheckBox>(cs, "checkBoxDRAROVIOCertified").Checked);
				Assert.Equal("Birch Devices", Field<ComboBox>(cs, "comboBoxMfgs").Text);
				Assert.Equal(new[] { "Birch Devices" }, Texts(Field<TreeView>(cs, "ScannerList").Nodes[0].Nodes));
			}
		}

		[Fact]
		public void ConfiguredFilterShowsOnlyScannersWithSources()
		{
			Reset(List, "source\tDesk 10\tTWAIN\t24\n");
			using (ConfigureScanner cs = Shown())
			{
				Field<CheckBox>(cs, "checkBoxDRAROVIOCertified").CheckState = CheckState.Unchecked;
				Field<CheckBox>(cs, "checkBoxConfigured").CheckState = CheckState.Checked;
				TreeView tree = Field<TreeView>(cs, "ScannerList");
				Assert.Equal(new[] { "Alder Imaging" }, Texts(tree.Nodes[0].Nodes));
				Assert.Equal(new[] { "Desk 10" }, Texts(tree.Nodes[0].Nodes[0].Nodes));
			}
		}

		// A default scanner that left the list: the user is asked, and Yes clears it.
		[Fact]
		public void DefaultScannerNoLongerListedIsClearedOnYes()
		{
			Reset(List, "default\tOld Scanner\n");
			List<string> boxes = new List<string>();
			ConfigureScanner cs = null;
			Modal(() => cs = Shown(), Box(DialogResult.Yes, boxes));
			using (cs)
			{
				Assert.Contains("Old Scanner", boxes[0]);
				Assert.DoesNotContain("default\t", State());
				Assert.Equal("", Field<Label>(cs, "defaultDeviceNameLabel").Text);
			}
		}

		// Job 2: the Ascent variant has no Other branch and no source controls; Set Default closes it.
		[Fact]
		public void AscentVariantSetsTheDefaultAndCloses()
		{
			Reset(List, "");
			ConfigureScanner cs = Shown();
			cs.RunFromAscent = true;
			Assert.Equal("Select Scanner", cs.Text);
			Assert.Equal(new[] { "Scanners" }, Texts(Field<TreeView>(cs, "ScannerList").Nodes));
			Assert.False(Field<Button>(cs, "ConfigureSourcesButton").Visible);

			Select(cs, "Birch T5");
			Click(cs, "SetDefaultButton");
			Assert.Contains("default\tBirch T5", State());
			Assert.True(cs.IsDisposed);
		}

		[Fact]
		public void RefreshListReadsTheDriverListAgain()
		{
			Reset(List, "");
			using (ConfigureScanner cs = Shown())
			{
				File.AppendAllText(Path.Combine(RunDir, "scannerlist.txt"), "Cedar Systems\tcedar_i6.pxd\tCedar i6\tYes\tYes\t4\n");
				Click(cs, "RefreshListButton");
				Assert.Equal(new[] { "Alder Imaging", "Birch Devices", "Cedar Systems" },
					Texts(Field<TreeView>(cs, "ScannerList").Nodes[0].Nodes));
			}
		}

		[Fact]
		public void RestoreDefaultsGivesTheScannerItsStandardSources()
		{
			Reset(List, "source\tBirch T5\tMine\t24\n");
			using (ConfigureScanner cs = Shown())
			{
				Select(cs, "Birch T5");
				Assert.True(Field<Button>(cs, "RestoreDefaultsButton").Enabled);
				Click(cs, "RestoreDefaultsButton");
				string state = State();
				Assert.DoesNotContain("Mine", state);
				Assert.Contains("source\tBirch T5\tTWAIN\t24", state);
				Assert.Contains("source\tBirch T5\tTWAIN Software DRAROVIO with AIPE\t21", state);
			}
		}

		[Fact]
		public void HelpNamesTheMissingHelpFile()
		{
			Reset(List, "");
			using (ConfigureScanner cs = Shown())
			{
				// As the program starts it: the help file is chosen by the (static) Ascent flag.
				cs.RunFromAscent = false;
				List<string> boxes = new List<string>();
				Modal(() => Click(cs, "MyHelpButton"), Box(DialogResult.OK, boxes));
				Assert.StartsWith("Help File Not Found", boxes[0]);
				Assert.Contains("ScannerConfig.chm", boxes[0]);
			}
		}
	}
}

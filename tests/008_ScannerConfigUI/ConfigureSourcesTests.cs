/*
 * Drives the ConfigureSources dialog against a state file that the fixture writes. Each test
 * resets the scanner list and the state text, opens the dialog for Birch T5, clicks its buttons
 * and checks both the SourceList tree and the lines written back to the state. State lines are
 * tab-separated: "source, scanner, name, type" and "defsource, scanner, name". The private tree
 * and buttons are reached by reflection through Field, and Modal answers the windows that a click
 * opens.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ScannerConfigUI;
using Xunit;
using static Tests.ScannerConfig.ScannerConfigFixture;

namespace Tests.ScannerConfig
{
	public class ConfigureSourcesTests
	{
		/// <summary>
		/// Builds scanner info that matches the Birch T5 row of the fixture's List, with the TWAIN
		/// support type that decides which standard sources are created.
		/// </summary>
		private static ScannerData.ScannerInfo BirchT5()
		{
			ScannerData.ScannerInfo si = new ScannerData.ScannerInfo();
			si.Manufacturer = "Birch Devices";
			si.Name = "Birch T5";
			si.Driver = "birch_t5.ds";
			si.DRAROVIOCertified = true;
			si.DriverInstalled = true;
			si.DrarovioSupportType = ScannerData.ScannerInfo.c_drarovio_twain;
			return si;
		}

		/// <summary>
		/// The state is written before the dialog is built, so the tree it shows comes from that
		/// state.
		/// </summary>
		private static ConfigureSources Shown(string state)
		{
			Reset(List, state);
			ConfigureSources dlg = new ConfigureSources(BirchT5());
			dlg.Show();
			return dlg;
		}

		private static TreeView Sources(ConfigureSources dlg)
		{
			return Field<TreeView>(dlg, "SourceList");
		}

		private static TreeNode Source(ConfigureSources dlg, string name)
		{
			// Single throws when no node, or more than one node, has the name, so a missing or
			// duplicated source fails the test here.
			return Sources(dlg).Nodes.Cast<TreeNode>().Single(n => n.Text == name);
		}

		// Job 3: the Configure Sources button opens the dialog for the selected scanner, which
		// lists its sources with their types and marks the default one.
		[Fact]
		public void ConfigureSourcesButtonListsTheScannersSources()
		{
			Reset(List, "source\tBirch T5\tDay\t22\nsource\tBirch T5\tNight\t24\ndefsource\tBirch T5\tNight\n");
			using (ConfigureScanner cs = new ConfigureScanner())
			{
				cs.Show();
				TreeView tree = Field<TreeView>(cs, "ScannerList");
				// This path through the ScannerList tree, as filled from List, picks the Birch T5
				// node that the dialog then opens for.
				tree.SelectedNode = tree.Nodes[0].Nodes[1].Nodes[0];
				Modal(() => Field<Button>(cs, "ConfigureSourcesButton").PerformClick(), delegate(Form f)
				{
					ConfigureSources dlg = (ConfigureSources)f;
					Assert.Equal("Configure Sources for Birch T5", dlg.Text);
					Assert.Equal(new[] { "Day", "Night" }, Texts(Sources(dlg).Nodes));
					// ImageIndex 1 marks the default source and 0 marks the others; Night is the
					// defsource here.
					Assert.Equal(0, Source(dlg, "Day").ImageIndex);
					Assert.Equal(1, Source(dlg, "Night").ImageIndex);
					// The node's tag carries the type number from the state line, 22 for Day.
					Assert.Equal(22, ((SourceListNodeTag)Source(dlg, "Day").Tag).m_sourceTypeInt);
					Assert.Equal("Night", Sources(dlg).SelectedNode.Text);
					dlg.Close();
				});
			}
		}

		[Fact]
		public void CreateStandardSourcesAddsTheTypesOfTheScannersKind()
		{
			using (ConfigureSources dlg = Shown(""))
			{
				Assert.Empty(Sources(dlg).Nodes);
				Field<Button>(dlg, "CreateStandardSourcesButton").PerformClick();

				Assert.Equal(new[] { "TWAIN", "TWAIN Software DRAROVIO", "TWAIN Software DRAROVIO with AIPE", "TWAIN with AIPE" },
					Texts(Sources(dlg).Nodes));
				// With no default yet, the created "with AIPE" software source ends up as the
				// default.
				Assert.Equal(1, Source(dlg, "TWAIN Software DRAROVIO with AIPE").ImageIndex);
				Assert.Equal(24, ((SourceListNodeTag)Source(dlg, "TWAIN").Tag).m_sourceTypeInt);
			}
		}

		// Delete asks first; No keeps the source. Deleting the default makes the first remaining
		// source the default.
		[Fact]
		public void DeletingTheDefaultSourceMakesTheFirstRemainingOneDefault()
		{
			string state = "source\tBirch T5\tDay\t22\nsource\tBirch T5\tNight\t24\nsource\tBirch T5\tWeekend\t21\ndefsource\tBirch T5\tNight\n";
			using (ConfigureSources dlg = Shown(state))
			{
				List<string> boxes = new List<string>();
				Sources(dlg).SelectedNode = Source(dlg, "Night");
				// The first click is answered No, so the Night line must still be in the state.
				Modal(() => Field<Button>(dlg, "DeleteButton").PerformClick(), Box(DialogResult.No, boxes));
				Assert.Contains("source\tBirch T5\tNight\t24", State());

				Modal(() => Field<Button>(dlg, "DeleteButton").PerformClick(), Box(DialogResult.Yes, boxes));
				// boxes[1] is the confirmation from the second click, and it names the source.
				Assert.Contains("Night", boxes[1]);
				Assert.Equal(new[] { "Day", "Weekend" }, Texts(Sources(dlg).Nodes));
				// Checking for "\tNight" covers both the source line and the defsource line.
				Assert.DoesNotContain("\tNight", State());
				Assert.Contains("defsource\tBirch T5\tDay", State());
				// Day is the first remaining source, so it takes the default mark.
				Assert.Equal(1, Source(dlg, "Day").ImageIndex);
			}
		}

		[Fact]
		public void SetDefaultSourceMovesTheMark()
		{
			using (ConfigureSources dlg = Shown("source\tBirch T5\tDay\t22\nsource\tBirch T5\tNight\t24\ndefsource\tBirch T5\tNight\n"))
			{
				Sources(dlg).SelectedNode = Source(dlg, "Day");
				Field<Button>(dlg, "SetDeviceDefaultSourceButton").PerformClick();
				Assert.Contains("defsource\tBirch T5\tDay", State());
				Assert.Equal(1, Source(dlg, "Day").ImageIndex);
				Assert.Equal(0, Source(dlg, "Night").ImageIndex);
			}
		}

		// New: SourceProperties creates the source with the chosen type; with no default source
		// yet it becomes the default.
		[Fact]
		public void NewSourceIsCreatedWithItsTypeAndBecomesTheDefault()
		{
			using (ConfigureSources dlg = Shown(""))
			{
				Modal(() => Field<Button>(dlg, "NewButton").PerformClick(), delegate(Form f)
				{
					ListBox types = Field<ListBox>(f, "SourceTypeList");
					Assert.Equal("TWAIN scanning", types.Items[3]);
					Field<TextBox>(f, "SourceNameBox").Text = "Batch";
					// Index 1 in the type list gives type 22, as the state line below shows.
					types.SelectedIndex = 1;
					Field<Button>(f, "OKButton").PerformClick();
				});
				Assert.Contains("source\tBirch T5\tBatch\t22", State());
				Assert.Contains("defsource\tBirch T5\tBatch", State());
				Assert.Equal(22, ((SourceListNodeTag)Source(dlg, "Batch").Tag).m_sourceTypeInt);
				Assert.Equal(1, Source(dlg, "Batch").ImageIndex);
			}
		}

		// A name the driver refuses (one that exists already) is reported and the dialog stays.
		[Fact]
		public void NewSourceWithATakenNameIsRefused()
		{
			using (ConfigureSources dlg = Shown("source\tBirch T5\tDay\t22\n"))
			{
				List<string> boxes = new List<string>();
				Modal(() => Field<Button>(dlg, "NewButton").PerformClick(), delegate(Form f)
				{
					Field<TextBox>(f, "SourceNameBox").Text = "Day";
					// The refused OK opens a message box from inside the handler, so an inner
					// Modal answers it; the fixture pauses its own timer while a handler runs.
					Modal(() => Field<Button>(f, "OKButton").PerformClick(), Box(DialogResult.OK, boxes));
					// The dialog is still visible after the refusal, and closing it lets the outer
					// Modal return.
					Assert.True(f.Visible);
					f.Close();
				});
				Assert.StartsWith("Configuration Error", boxes[0]);
				Assert.Equal(new[] { "Day" }, Texts(Sources(dlg).Nodes));
			}
		}

		[Fact]
		public void PropertiesChangeTheSourceType()
		{
			using (ConfigureSources dlg = Shown("source\tBirch T5\tDay\t22\n"))
			{
				Sources(dlg).SelectedNode = Source(dlg, "Day");
				Modal(() => Field<Button>(dlg, "PropertiesButton").PerformClick(), delegate(Form f)
				{
					ListBox types = Field<ListBox>(f, "SourceTypeList");
					// The list opens on index 1, the entry that matches Day's type 22; the name
					// box is read-only, so only the type can change.
					Assert.Equal(1, types.SelectedIndex);
					Assert.True(Field<TextBox>(f, "SourceNameBox").ReadOnly);
					// Index 3 gives type 24, which replaces 22 in Day's state line.
					types.SelectedIndex = 3;
					Field<Button>(f, "OKButton").PerformClick();
				});
				Assert.Contains("source\tBirch T5\tDay\t24", State());
			}
		}
	}
}

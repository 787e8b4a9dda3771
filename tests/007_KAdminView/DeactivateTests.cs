/*
 * Runs the Deactivate program and DeactivateDlg inside a LicenceRun, which gives each test its own
 * run folder, environment and activation server, while a Windows helper hands each new window to a
 * handler. The tests check exit codes, window captions in the order seen, message texts against
 * the string table and values of the licence API's state file.
 */
using System.IO;
using System.Windows.Forms;
using KAdminView;
using Xunit;

namespace Tests.Licence
{
	/// <summary>Deactivate: the program's runs without a licence, and DeactivateDlg against the server stand-in.</summary>
	public class DeactivateTests
	{
		[Fact]
		public void SilentRunWithNothingToRemoveExitsZeroAndWritesTheInfoFile()
		{
			using (LicenceRun run = new LicenceRun())
			{
				// No handler answers windows here, so the run has to end by itself.
				Assert.Equal(0, Deactivate.Deactivate.Main(new[] { "/silent" }));
				Assert.True(File.Exists(run.InfoFile));
			}
		}

		[Fact]
		public void RunWithNothingToRemoveSaysSo()
		{
			using (LicenceRun run = new LicenceRun())
			{
				Windows windows = new Windows();
				string text = null;
				Assert.Equal(0, windows.Answer(() => Deactivate.Deactivate.Main(new string[0]), box =>
				{
					text = Windows.MessageText(box);
					Windows.Click(box, "OK");
				}));
				Assert.Equal(new[] { "Deactivation" }, windows.Seen);
				Assert.Equal(StringResourceManager.getString("Info.Deactivate.NoLicense"), text);
			}
		}

		[Fact]
		public void DeactivationDialogAnswersOkOnlyWhenTheServerDeactivated()
		{
			using (LicenceRun run = new LicenceRun())
			{
				KAdminServices.SetProductIdent("AB-1234-5678", "SN1", "PC1");
				Windows windows = new Windows();
				string refusal = null, serial = null;
				// Cancel is expected because a failed deactivation leaves the dialog open until
				// buttonCancel is clicked.
				Assert.Equal(DialogResult.Cancel, windows.Answer(() => new DeactivateDlg().ShowDialog(), form =>
				{
					// The failure box opens inside the buttonDeactivate click and is answered from
					// its modal loop.
					if (!(form is DeactivateDlg))
					{
						refusal = Windows.MessageText(form);
						Windows.Click(form, "OK");
						return;
					}
					serial = Windows.Find<TextBox>(form, "textSerialNum").Text;
					Windows.Click(form, "buttonDeactivate");
					Windows.Click(form, "buttonCancel");
				}));
				Assert.Equal(new[] { "Deactivate DRAROVIO", "Deactivation Failed" }, windows.Seen);
				Assert.Equal("SN1", serial);
				Assert.StartsWith(StringResourceManager.getString("Error.ActServer.DeactivationCodeMissing"), refusal);
				// The product ident stays, as nothing was deactivated.
				Assert.Equal("SN1", run.State("SerialNum"));
			}
		}
	}
}

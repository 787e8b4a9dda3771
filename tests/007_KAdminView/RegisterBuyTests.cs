/*
 * Drives the Register and Buy programs, RegisterDlg and BuyDlg through a Windows helper inside a
 * LicenceRun, after setting licence API state with KAdminServices setters. Each test checks the
 * window captions in the order seen, message texts against the string table, the licence API state
 * file, and the line the browser was asked to open.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using KAdminView;
using Xunit;

namespace Tests.Licence
{
	/// <summary>Register's flows by licence level and RegisterDlg; Buy's BuyDlg.</summary>
	public class RegisterBuyTests
	{
		[Fact]
		public void RegisterWithoutLicenceOffersActivationThenThePurchase()
		{
			using (LicenceRun run = new LicenceRun())
			{
				Windows windows = new Windows();
				Assert.Equal(0, windows.Answer(() => Register.Register.Main(new string[0]), form =>
				{
					if (form is BuyDlg)
						Windows.Click(form, "buttonCancel");
					else
						Windows.Click(form, windows.Seen.Count == 1 ? "No" : "Yes");
				}));
				Assert.Equal(new[] { "Registration", "Registration", "Buy DRAROVIO" }, windows.Seen);
				Assert.True(File.Exists(run.InfoFile));
			}
		}

		[Fact]
		public void RegistrationOfAnOemLicenceIsRefusedAndLeavesTheInstallUnregistered()
		{
			using (LicenceRun run = new LicenceRun())
			{
				KAdminServices.SetOEMName("Acme Scanners");
				Windows windows = new Windows();
				string intro = null, refusal = null;
				// Main still returns 0 though the registration is refused.
				Assert.Equal(0, windows.Answer(() => Register.Register.Main(new string[0]), form =>
				{
					if (!(form is RegisterDlg))
					{
						refusal = Windows.MessageText(form);
						Windows.Click(form, "OK");
						return;
					}
					intro = Windows.Find<Label>(form, "labelIntro").Text;
					Windows.Type(form, "textName", "Ann Example");
					Windows.Type(form, "textCompany", "ACME Scanning");
					Windows.Find<CheckBox>(form, "checkboxNoEmail").Checked = true;
					// The refusal box opens within this click, so buttonCancel runs only after it
					// has been answered.
					Windows.Click(form, "buttonRegister");
					Windows.Click(form, "buttonCancel");
				}));
				Assert.Equal(new[] { "Register DRAROVIO", "Registration Failed" }, windows.Seen);
				Assert.Contains("Acme Scanners", intro);
				Assert.StartsWith(StringResourceManager.getString("Error.ActServer.ProductInfoIncomplete"), refusal);
				Assert.False(KAdminServices.GetRegistered());
				Assert.Null(run.State("UserName"));
			}
		}

		[Fact]
		public void RegisterDialogChecksTheProductIdentBeforeTheServer()
		{
			using (LicenceRun run = new LicenceRun())
			{
				Windows windows = new Windows();
				Assert.Equal(DialogResult.Cancel, windows.Answer(() => new RegisterDlg().ShowDialog(), form =>
				{
					if (!(form is RegisterDlg))
					{
						Windows.Click(form, "OK");
						return;
					}
					Windows.Type(form, "textName", "Ann Example");
					Windows.Type(form, "textCompany", "ACME Scanning");
					// An address without a dot after the @ makes the first click stop with a
					// "Registration" box.
					Windows.Type(form, "textEmail", "ann@example");
					Windows.Click(form, "buttonRegister");
					Windows.Type(form, "textEmail", "ann@example.com");
					// The second part has three digits, so the next click ends at "Product
					// Identification Incomplete" and no server reply is seen.
					Windows.ProductIdent(form, "AB", "123", "5678", "SN1", "PC1");
					Windows.Click(form, "buttonRegister");
					Windows.Click(form, "buttonCancel");
				}));
				Assert.Equal(new[] { "Register DRAROVIO", "Registration", "Product Identification Incomplete" }, windows.Seen);
			}
		}

		static void Buy()
		{
			// Buy's Main is non-public and takes no arguments, so it is reached by reflection.
			typeof(Buy.Buy).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
		}

		[Fact]
		public void BuyNowOpensTheShopWithTheInstallationsQueryAndOkRefusesTheIdent()
		{
			using (LicenceRun run = new LicenceRun())
			{
				// The ampersand, space and @ show up encoded in the shop query as %26, + and %40.
				KAdminServices.SetUserIdent("Ann Example", "ACME & Co", "ann@example.com", true);
				Windows windows = new Windows();
				string license = null;
				// Starts as OK so the assertion fails if the handler never reads the result.
				DialogResult afterOk = DialogResult.OK;
				windows.Answer(() => { Buy(); return 0; }, form =>
				{
					if (!(form is BuyDlg))
					{
						Windows.Click(form, "OK");
						return;
					}
					license = Windows.Find<TextBox>(form, "textCurrentLicense").Text;
					Windows.Click(form, "buttonBuyNow");
					Windows.ProductIdent(form, "AB", "1234", "5678", "SN1", "PC1");
					// The ident is refused with a "License Error" box, and the dialog's result
					// stays None, so it does not close.
					Windows.Click(form, "buttonOK");
					afterOk = form.DialogResult;
					Windows.Click(form, "buttonCancel");
				});
				Assert.Equal(new[] { "Buy DRAROVIO", "License Error" }, windows.Seen);
				Assert.Equal(StringResourceManager.getString("Info.Activate.LicenseLevelNone"), license);
				Assert.Equal(DialogResult.None, afterOk);
				Assert.Equal("browser https://shop.example/drarovio/buynow.aspx?AffinityID=000000&OEMName=&Scanner=&UpgradeLevel=NotLicensed"
					+ "&LicenseLevel=None&UserName=Ann+Example&Company=ACME+%26+Co&Email=ann%40example.com\n", run.Opened);
			}
		}
	}
}

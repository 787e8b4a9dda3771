using System;
using KAdminView;
using KAdminView.com.galtarix.activation;
using Xunit;

namespace Tests.Licence
{
	/// <summary>The rules the licence flows rest on: the levels' order and numbers, and the texts built from names.</summary>
	public class RuleTests
	{
		[Fact]
		public void LicenceLevelsKeepTheNumbersOfTheLicenceApiAndTheOrderTheFlowsCompare()
		{
			// The about boxes of 018 and 020 decode these numbers.
			Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, new[] { (int)LicenseLevel.None, (int)LicenseLevel.Pilot, (int)LicenseLevel.Standard,
				(int)LicenseLevel.Desktop, (int)LicenseLevel.Workgroup, (int)LicenseLevel.Production });
			Assert.Equal(LicenseLevel.None, default(LicenseLevel));
			Assert.True(LicenseLevel.NotLicensed < LicenseLevel.None);
			Assert.Equal(LicenseLevel.Pilot, LicenseLevel.DemoServer);
			// BuyDlg: every licensed level lies between None and Purchased, so buying is an upgrade.
			foreach (LicenseLevel level in new[] { LicenseLevel.Pilot, LicenseLevel.Standard, LicenseLevel.Production, LicenseLevel.LEVEL_PROFESSIONAL })
				Assert.True(level > LicenseLevel.None && level < LicenseLevel.Purchased);
		}

		[Fact]
		public void EveryTextBuiltFromANameIsInTheStringTable()
		{
			foreach (string name in Enum.GetNames(typeof(LicError)))
				if (name != "OK")
					Assert.False(string.IsNullOrEmpty(StringResourceManager.getString("Error.ActServer." + name)), name);
			foreach (string name in Enum.GetNames(typeof(LicenseLevel)))
				Assert.False(string.IsNullOrEmpty(StringResourceManager.getString("Info.Activate.LicenseLevel" + name)), name);
		}
	}
}

/*
 * Checks Profile and ProfileFileManager in the library: saving a user profile and loading it back
 * by name, the colour-mode rules applied on load, the read-only system profiles, the
 * attachment-folder checks made before a scan, and the values kept between runs. Tests that save
 * under a name build that name from a GUID and delete the profile in a finally block, so runs
 * neither collide nor leave files behind. ValidateForScan is driven through each folder case in
 * turn, and its exception messages are compared with one another.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Drarovio.ScanApp.Library;
using Drarovio.Shared.DataTypes;
using Kofax.Eclipse.Toolkit;
using Xunit;

namespace Tests.Library
{
	public class ProfileTests
	{
		// Save As writes the profile in the toolkit's text format; loading it by name gives back
		// every setting the scan dialog changes.
		[Fact]
		public void SavedProfileLoadsBackByName()
		{
			// The GUID suffix keeps the saved file from clashing with a profile left by an earlier
			// run.
			string name = "Test profile " + Guid.NewGuid().ToString("N");
			Profile profile = Profile.New(name);
			// These settings are written through the TKP_ names but checked below against
			// ColorMode.Grayscale and Feeder.Flatbed, so each pair of names must give equal
			// values.
			profile.ScannerSettings.OutputColorMode = ColorMode.TKP_COLORMODE_GRAYSCALE;
			profile.ScannerSettings.MasterImageColorMode = ColorMode.Grayscale;
			// NonColorDPI 300 is expected to come back as ScanDPI for this grayscale profile.
			profile.ScannerSettings.NonColorDPI = 300;
			profile.ScannerSettings.Sides = ScannerSetting.Sides.TKP_DUPLEX;
			profile.ScannerSettings.Feeder = ScannerSetting.Feeder.TKP_FLATBED;
			profile.DrarovioCmdSettings.BlnkPgDeletion = 0;
			profile.DrarovioCmdSettings.GrayContrast = 42;
			// The link folder is given with spaces on both sides, and the check below expects it
			// trimmed to /tmp/links.
			profile.AttachmentOptions = new AttachmentOptions(new DocumentOutputType(Document.OutputType.PDF), true, " /tmp/links ");
			try
			{
				profile.SaveAs(name, false);
				string text = File.ReadAllText(ProfileFileManager.MakeUserDefinedProfileFilePath(name));
				Assert.Contains("[DrarovioCmdSettings]", text);
				Assert.Contains("[ScannerSettings]", text);
				Assert.Contains("[AttachmentOptions]", text);

				// Loading by the upper-cased name still finds the profile and returns it under the
				// name as saved.
				Profile loaded = Profile.ExistingFromName(name.ToUpper());
				Assert.Equal(name, loaded.Name);
				Assert.Equal(ColorMode.Grayscale, loaded.ScannerSettings.OutputColorMode);
				Assert.Equal(300, loaded.ScannerSettings.ScanDPI);
				Assert.Equal(ScannerSetting.Sides.TKP_DUPLEX, loaded.ScannerSettings.Sides);
				Assert.Equal(ScannerSetting.Feeder.Flatbed, loaded.ScannerSettings.Feeder);
				Assert.Equal(0, loaded.DrarovioCmdSettings.BlnkPgDeletion);
				Assert.Equal(42, loaded.DrarovioCmdSettings.GrayContrast);
				Assert.Equal(Document.OutputType.PDF, loaded.AttachmentOptions.DocOutputType.OutputType);
				Assert.True(loaded.AttachmentOptions.InsertAsLink);
				Assert.Equal("/tmp/links", loaded.AttachmentOptions.SaveToBaseDirectoryURL);
				Assert.Contains(name, ProfileFileManager.UserDefinedProfileNames);
			}
			finally
			{
				ProfileFileManager.DeleteProfile(name);
			}
			// Once DeleteProfile has run, ProfileExists no longer finds the name.
			Assert.False(ProfileFileManager.ProfileExists(name));
		}

		[Fact]
		public void LoadingRaisesABitonalMasterToGrey()
		{
			// Serialize writes to the given file outside the profile folder, and ExistingFromFile
			// reads that file back.
			string file = Path.Combine(TestPages.NewFolder(), "bw.Profile");
			Profile profile = Profile.New("bw");
			profile.ScannerSettings.OutputColorMode = ColorMode.BiLevel;
			profile.ScannerSettings.MasterImageColorMode = ColorMode.ccmBlackWhite;
			profile.Serialize(file);

			Profile loaded = Profile.ExistingFromFile(file);
			// The BiLevel output comes back as Bitonal, while the ccmBlackWhite master is raised
			// to Grayscale.
			Assert.Equal(ColorMode.Bitonal, loaded.ScannerSettings.OutputColorMode);
			Assert.Equal(ColorMode.Grayscale, loaded.ScannerSettings.MasterImageColorMode);

			// A file with only a DrarovioCmdSettings section makes ExistingFromFile return null
			// rather than a partly filled profile.
			File.WriteAllText(file, "[DrarovioCmdSettings]\nClassVersion=1\n");
			Assert.Null(Profile.ExistingFromFile(file));
		}

		[Fact]
		public void SystemProfilesComeFirstAndCannotBeSaved()
		{
			Profile[] system = SystemProfileBuilder.SystemDefinedProfiles;
			// There are six system profiles in a fixed order, DraftBW first and HighColor last,
			// and the default is NormalColor.
			Assert.Equal(6, system.Length);
			Assert.Equal(SystemProfileBuilder.DraftBW.Name, system[0].Name);
			Assert.Equal(SystemProfileBuilder.HighColor.Name, system[5].Name);
			Assert.Equal(SystemProfileBuilder.NormalColor.Name, SystemProfileBuilder.DefaultProfile.Name);
			Assert.Equal(ColorMode.Grayscale, SystemProfileBuilder.NormalBW.ScannerSettings.MasterImageColorMode);
			Assert.Equal(300, SystemProfileBuilder.HighColor.ScannerSettings.ScanDPI);

			List<Profile> all = Profile.AllProfiles;
			// AllProfiles starts with the system profiles in the same order.
			for (int i = 0; i < system.Length; i++) Assert.Equal(system[i].Name, all[i].Name);

			// The name is padded with spaces and lower-cased, yet it still finds the system
			// profile, which comes back read-only.
			Profile draft = ProfileFileManager.GetProfile(" " + system[1].Name.ToLower() + " ");
			Assert.True(draft.IsReadOnly);
			Assert.True(SystemProfileBuilder.IsSystemProfileName(system[1].Name.ToUpper()));
			// Saving a read-only system profile throws a plain Exception whose message names the
			// profile.
			Exception refused = Assert.Throws<Exception>(() => draft.Save());
			Assert.Contains(system[1].Name, refused.Message);
			// A blank name gives null, unlike ExistingFromName, which falls back to another
			// profile.
			Assert.Null(ProfileFileManager.GetProfile("  "));
		}

		// Before a scan starts, the profile's attachment folder is checked.
		[Fact]
		public void ValidateForScanChecksTheLinkFolder()
		{
			Profile profile = Profile.New("links");
			profile.AttachmentOptions.SaveToBaseDirectoryURL = TestPages.NewFolder();
			// With an existing, writable folder, ValidateForScan passes whether or not
			// InsertAsLink is set.
			profile.ValidateForScan();
			profile.AttachmentOptions.InsertAsLink = true;
			profile.ValidateForScan();

			profile.AttachmentOptions.SaveToBaseDirectoryURL = string.Empty;
			// Each refusal is a plain Exception; the message for an empty folder has its {0}
			// placeholder filled in.
			Exception empty = Assert.Throws<Exception>(() => profile.ValidateForScan());

			profile.AttachmentOptions.SaveToBaseDirectoryURL = "/no/such/folder";
			Exception missing = Assert.Throws<Exception>(() => profile.ValidateForScan());
			Assert.Contains("/no/such/folder", missing.Message);

			// /proc exists but takes no new folder, even for root.
			profile.AttachmentOptions.SaveToBaseDirectoryURL = "/proc";
			Exception readOnly = Assert.Throws<Exception>(() => profile.ValidateForScan());
			Assert.Contains("/proc", readOnly.Message);
			// With linking on, a folder that cannot be written to gets a different message from a
			// folder that does not exist.
			Assert.NotEqual(missing.Message.Replace("/no/such/folder", "/proc"), readOnly.Message);
			Assert.DoesNotContain("{0}", empty.Message);

			// Without linking, a folder that cannot be written to counts as missing.
			profile.AttachmentOptions.InsertAsLink = false;
			Exception notLinked = Assert.Throws<Exception>(() => profile.ValidateForScan());
			Assert.Equal(missing.Message.Replace("/no/such/folder", "/proc"), notLinked.Message);
		}

		[Fact]
		public void RegistryKeepsTheLastProfileAndFileName()
		{
			ProfileFileManager.LastUsedProfileName = "Draft Color";
			Assert.Equal("Draft Color", ProfileFileManager.LastUsedProfileName);
			// The unknown name falls back to the last used profile, which was just set to Draft
			// Color.
			Assert.Equal("Draft Color", Profile.ExistingFromName("no such profile").Name);

			ProfileFileManager.LastAttachmentFilename = "Invoice";
			Assert.Equal("Invoice", ProfileFileManager.LastAttachmentFilename);
			ProfileFileManager.LastAttachmentFilename = string.Empty;
			// An empty attachment name is not stored: the getter returns some non-empty name other
			// than Invoice.
			Assert.False(string.IsNullOrEmpty(ProfileFileManager.LastAttachmentFilename));
			Assert.NotEqual("Invoice", ProfileFileManager.LastAttachmentFilename);

			ProfileFileManager.OverwriteProfile = false;
			Assert.False(ProfileFileManager.OverwriteProfile);
			ProfileFileManager.OverwriteProfile = true;
			Assert.True(ProfileFileManager.OverwriteProfile);
		}
	}
}

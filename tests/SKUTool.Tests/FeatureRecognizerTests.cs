/*
 * Checks how FeatureRecognizer_t turns a ceconfig.h into licensed features, a required license
 * tier and a written report. xUnit makes a new instance for each test, so the constructor gives
 * every test its own temp folder and Dispose deletes it. Config writes a ceconfig.h there with
 * each given name defined to 1, and Found runs a recognizer on a config that must succeed and
 * returns the feature names in list order. Some tests also put a ppp.map beside the config, and
 * the failing cases use Modal.CloseNext to close the message box the recognizer shows and read its
 * title.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace SKUTool.Tests
{
	public class FeatureRecognizerTests : IDisposable
	{
		/// <summary>
		/// The GUID in "N" form is 32 hex digits with no dashes, which keeps the folders of
		/// separate tests apart.
		/// </summary>
		readonly string m_Folder = Path.Combine(Path.GetTempPath(), "skutool-" + Guid.NewGuid().ToString("N"));

		public FeatureRecognizerTests()
		{
			Directory.CreateDirectory(m_Folder);
		}

		public void Dispose()
		{
			// The delete is recursive because tests leave ceconfig.h, ppp.map and
			// LicenseResult.txt inside.
			Directory.Delete(m_Folder, true);
		}

		/// <summary>
		/// The path is fixed, so a second call in one test overwrites the first file; with no names
		/// the file is empty.
		/// </summary>
		string Config(params string[] defines)
		{
			string path = Path.Combine(m_Folder, "ceconfig.h");
			File.WriteAllText(path, string.Concat(defines.Select(name => "#define " + name + " 1\n")));
			return path;
		}

		static string[] Found(string config)
		{
			FeatureRecognizer_t recognizer = new FeatureRecognizer_t();
			Assert.True(recognizer.FindFeatures(config, null));
			// The list is enumerated untyped, so Cast is needed to reach each Feature_t's String.
			return recognizer.FeatureList.Cast<Feature_t>().Select(feature => feature.String).ToArray();
		}

		[Fact]
		public void CommandLineReportNamesConfigTierAndEachFeature()
		{
			string config = Config("VIEWERS_MODULES_PDFVIEWER", "CE_MODULES_STANSDK");
			string result = Path.Combine(m_Folder, "LicenseResult.txt");
			FeatureRecognizer_t recognizer = new FeatureRecognizer_t();

			Assert.True(recognizer.FindFeatures(config, null));
			recognizer.WriteResults(result);

			// The config path is echoed exactly as given, and the blank lines are part of the
			// expected layout.
			Assert.Equal(new[] {
				"Platform License Assessment Report", "",
				"Platform configuration: " + config, "",
				"Required license: ProPlus license", "",
				"This platform uses features that the Core license does not cover.",
				"Each feature below is listed with the lowest license tier that includes it.", "",
				"ProPlus - Microsoft PDF Viewer",
				"Pro - Standard SDK for Windows CE" }, File.ReadAllLines(result));
		}

		[Fact]
		public void DefinesWithNoLicensedFeatureNeedCoreAndReportNoSummary()
		{
			FeatureRecognizer_t recognizer = new FeatureRecognizer_t();
			string result = Path.Combine(m_Folder, "LicenseResult.txt");

			Assert.True(recognizer.FindFeatures(Config("CE_MODULES_SHELL"), null));
			recognizer.WriteResults(result);

			Assert.Equal(Sku_t.Id_t.Core, recognizer.FeatureList.RequiredSku.Id);
			Assert.Equal(0, recognizer.FeatureList.Count);
			// Index 4 is the fifth line; every line after it must be empty, so no summary and no
			// feature lines follow.
			Assert.Equal("Required license: Core license", File.ReadAllLines(result)[4]);
			Assert.All(File.ReadAllLines(result).Skip(5), line => Assert.Equal("", line));
		}

		[Fact]
		public void ProPlusFeatureOutranksProFeatures()
		{
			FeatureRecognizer_t recognizer = new FeatureRecognizer_t();

			// The return value is not checked here; only the tier and the names are.
			recognizer.FindFeatures(Config("RDP_MODULES_CETSC", "VIEWERS_MODULES_XLS", "WCEAPPSFE_MODULES_PWORD"), null);

			Assert.Equal(Sku_t.Id_t.ProPlus, recognizer.FeatureList.RequiredSku.Id);
			Assert.Equal(new[] { "Microsoft Excel Viewer", "Remote Desktop Protocol", "WordPad" },
				recognizer.FeatureList.Cast<Feature_t>().Select(feature => feature.String));
		}

		[Fact]
		public void InboxSyncNeedsBothPegObjAndPimUtil()
		{
			// PIMUTIL alone may yield other features, so that case checks only that Inbox Sync is
			// absent rather than that the list is empty.
			Assert.Empty(Found(Config("DATASYNC_MODULES_PEGOBJ")));
			Assert.DoesNotContain("Inbox Sync", Found(Config("WCEAPPSFE_MODULES_PIMUTIL")));
			Assert.Contains("Inbox Sync", Found(Config("DATASYNC_MODULES_PEGOBJ", "WCEAPPSFE_MODULES_PIMUTIL")));
		}

		[Fact]
		public void EitherHelpDefineAddsHelp()
		{
			Assert.Equal(new[] { "Help" }, Found(Config("WCESHELLFE_MODULES_PEGHELP")));
			Assert.Equal(new[] { "Help" }, Found(Config("IE_MODULES_HTMLHELP")));
		}

		[Fact]
		public void PppMapWithoutServerStubAddsRasServer()
		{
			string config = Config("CE_MODULES_SHELL");
			string pppMap = Path.Combine(m_Folder, "ppp.map");

			// The same config gives a different result once ppp.map appears beside it, so the map
			// is read again on each FindFeatures.
			Assert.Empty(Found(config));
			File.WriteAllText(pppMap, "ppp2.lib\nppp2srv.lib\n");
			Assert.Equal(new[] { "RAS Server/PPTP Server" }, Found(config));
			// A line naming ppp2srvstub.lib takes the server back out even with other text before
			// it on the line.
			File.WriteAllText(pppMap, "ppp2.lib\n 0001:00 ppp2srvstub.lib\n");
			Assert.Empty(Found(config));
		}

		[Fact]
		public void MissingFileOrFolderIsReportedAndFails()
		{
			FeatureRecognizer_t recognizer = new FeatureRecognizer_t();
			// found starts true so the later assert proves that FindFeatures itself returned
			// false.
			bool found = true;

			Assert.Equal("File Not Found", Modal.CloseNext(() =>
				found = recognizer.FindFeatures(Path.Combine(m_Folder, "ceconfig.h"), null)).Text);
			Assert.False(found);
			Assert.Equal("Folder Not Found", Modal.CloseNext(() =>
				found = recognizer.FindFeatures(Path.Combine(m_Folder, "gone", "ceconfig.h"), null)).Text);
			Assert.False(found);
		}

		[Fact]
		public void FileWithNoEnabledDefineIsInvalid()
		{
			string config = Path.Combine(m_Folder, "ceconfig.h");
			// A define set to 0 and an #undef both leave the file with no enabled define.
			File.WriteAllText(config, "// generated\n#define CE_MODULES_SHELL 0\n#undef IE_MODULES_HTMLHELP\n");
			FeatureRecognizer_t recognizer = new FeatureRecognizer_t();
			bool found = true;

			Assert.Equal("Invalid Configuration", Modal.CloseNext(() => found = recognizer.FindFeatures(config, null)).Text);
			Assert.False(found);
			Assert.Equal(0, recognizer.FeatureList.Count);
		}
	}
}

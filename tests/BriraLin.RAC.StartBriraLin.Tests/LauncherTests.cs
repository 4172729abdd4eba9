/*
 * Tests the launcher against a machine laid out under the test output folder. TestMachine's static
 * constructor wipes and rebuilds that folder, creates an empty Revit.exe, and points the host
 * variable and XDG_CONFIG_HOME into it. The tests check the supported product list, the written
 * add-in manifest, the rewritten recent-file list, the model a .bimc argument maps to, the product
 * configs and the version check. The singleton and the files are shared, so the tests run one at a
 * time, and each creates the folders it needs itself.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using BriraLin.RAC.StartBriraLin;
using BriraLin.RAC.StartBriraLin.AddIns;
using BriraLin.RAC.StartBriraLin.Configs;
using BriraLin.RAC.StartBriraLin.Setting;
using BriraLin.RAC.StartBriraLin.Utils;
using Xunit;

// AddInService is one instance per process, built over the machine set up below.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BriraLin.RAC.StartBriraLin.Tests
{
    /// <summary>
    /// This machine as the launcher sees it: a Revit host stand-in (a file the setting names) and
    /// the user's application-data folder in a temp folder.
    /// </summary>
    static class TestMachine
    {
        public static readonly string Root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TestMachine");
        public static readonly string HostFolder = Path.Combine(Root, "RevitHost");
        public static readonly string AppData = Path.Combine(Root, "AppData");

        static TestMachine()
        {
            // Deleting the whole tree first means every run starts without any manifest or ini
            // file left by an earlier run.
            if (Directory.Exists(Root)) Directory.Delete(Root, true);
            Directory.CreateDirectory(HostFolder);
            Directory.CreateDirectory(AppData);
            File.WriteAllText(Path.Combine(HostFolder, "Revit.exe"), "");
            Environment.SetEnvironmentVariable(StartSetting.RevitHostVariable, Path.Combine(HostFolder, "Revit.exe"));
            // On Mono the per-user application-data folder follows XDG_CONFIG_HOME, so the add-in
            // folder lands under AppData, as the install test asserts.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", AppData);
        }

        /// <summary>
        /// Reaching the singleton through this property runs the static constructor first, so the
        /// machine is set up before AddInService.Instance is built.
        /// </summary>
        public static AddInService AddInService
        {
            get { return AddInService.Instance; }
        }
    }

    public class LauncherTests
    {
        [Fact]
        public void SupportedProductsAreFilteredAndNewestFirst()
        {
            // The expected array is in order, so newest-first sorting is checked as well as the
            // filtering.
            var versions = TestMachine.AddInService.RevitProducts.Select(p => p.Version).ToArray();

            // RevitSupportVersion.config lists 2013-2015 of the versions the host stands for.
            Assert.Equal(new[] { RevitVersion.Revit2015, RevitVersion.Revit2014, RevitVersion.Revit2013 }, versions);
        }

        [Fact]
        public void InstallWritesTheManifestWithTheResolvedAssembly()
        {
            var product = TestMachine.AddInService.RevitProducts.Single(p => p.Version == RevitVersion.Revit2014);
            // The assembly is created before Install, and the manifest is expected to name this
            // exact per-version path.
            var assembly = Path.Combine(StartSetting.ExeFolder, "Revit2014", "BriraLin.RAC.UserInterfaces.dll");
            Directory.CreateDirectory(Path.GetDirectoryName(assembly));
            File.WriteAllText(assembly, "");

            TestMachine.AddInService.Install(product);

            var manifest = new RevitAddInManifest();
            manifest.Load(Path.Combine(product.CurrentUserAddInFolder, "BriraLinRac.addin"));
            var application = Assert.Single(manifest.AddInApplications);
            Assert.Equal(assembly, application.Assembly);
            Assert.Equal("BriraLin.RAC.UserInterfaces.AddInStartup", application.FullClassName);
            Assert.StartsWith(TestMachine.AppData, product.CurrentUserAddInFolder);
        }

        [Fact]
        public void RecentFilesGetTheSamplesFirst()
        {
            var product = TestMachine.AddInService.RevitProducts.First();
            // Deleting the flag makes sure the flag read at the end was written by this call.
            File.Delete(StartSetting.BriraLinProductRunFlagPath);
            var sample = Path.Combine(StartSetting.BriraLinSamplesFolder, "BriraLinSample.rvt");
            Directory.CreateDirectory(StartSetting.BriraLinSamplesFolder);
            File.WriteAllText(sample, "");
            var revitIni = Path.Combine(TestMachine.AppData, "Autodesk", "Revit", "Autodesk RevitHost", "Journals", "Revit.ini");
            Directory.CreateDirectory(Path.GetDirectoryName(revitIni));
            // Written as UTF-16 (Encoding.Unicode) and read back the same way. The [Other] section
            // must come back unchanged.
            File.WriteAllText(revitIni, "[Other]\r\nX=1\r\n[Recent File List]\r\nMRUFile1=\"/models/a.rvt\"\r\n", Encoding.Unicode);

            BriraLinUtility.ModifiyRevitRecentFileList(product);

            var lines = File.ReadAllLines(revitIni, Encoding.Unicode);
            // The sample becomes MRUFile1 and is written without quotes. The old entry is
            // renumbered to MRUFile2 and keeps its quotes.
            Assert.Equal(new[] { "[Other]", "X=1", "[Recent File List]", "RecentlyUsedBriralinSamples",
                "MRUFile1=" + sample, "MRUFile2=\"/models/a.rvt\"" }, lines);
            Assert.Contains(product.Name, File.ReadAllText(StartSetting.BriraLinProductRunFlagPath));
        }

        [Fact]
        public void BimcArgumentOpensItsModel()
        {
            Directory.CreateDirectory(TestMachine.Root);
            var bimc = Path.Combine(TestMachine.Root, "Project.bimc");
            File.WriteAllText(bimc, "");
            var other = Path.Combine(TestMachine.Root, "Project.txt");
            File.WriteAllText(other, "");

            // A .bimc argument maps to the .rvt of the same name in the same folder, even though
            // no .rvt exists. Any other extension yields CommonDataManage.m_strNOEXT.
            Assert.Equal(Path.Combine(TestMachine.Root, "Project.rvt"), StartSetting.GetRevitFileName(bimc));
            Assert.Equal(CommonDataManage.m_strNOEXT, StartSetting.GetRevitFileName(other));
        }

        [Fact]
        public void SplashTitleAndVersionComeFromTheProductConfigs()
        {
            // Copyright.config.xml names the file that holds the copyright information.
            Assert.Equal("BriraLin RAC", ConfigManager.Instance.CopyrightInfo.SuiteName);
            Assert.Equal("1.0.0.0", ConfigManager.Instance.ProjectVersion.Version);
        }

        [Fact]
        public void VersionCheckPacksTheYearOrFails()
        {
            var verConfig = new CSwareVerconfig(false);

            // With -1, the result is expected to hold the year in the upper 16 bits ORed with 1:
            // (2015 << 16) | 1 = 132055041. Year 2014, or a config file that doesn't exist, gives
            // a negative value.
            Assert.Equal((2015 << 16) | 1, verConfig.IsVerInrange(-1, verConfig.GetLocPath()));
            Assert.True(verConfig.IsVerInrange(2014, verConfig.GetLocPath()) < 0);
            Assert.True(verConfig.IsVerInrange(-1, Path.Combine(TestMachine.Root, "missing.config")) < 0);
        }
    }
}

/*
 * Tests the licensing client and the add-in inventory, resolving IClientVerifyService from a fresh
 * MEF container over the implementation assembly. With no licence server reachable, account
 * lookup, activation, rule binding and the heartbeat are all expected to throw. The inventory test
 * fills a registry store and the shared data folder, reads AddInExtension.GetAddInInformation and
 * checks which entries the report keeps and which it leaves out.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using BriraLin.RAC.Core;
using BriraLin.RAC.ExtensionService.Core;
using BriraLin.RAC.ExtensionService.Core.Data;
using BriraLin.RAC.ExtensionService.Impl;
using BriraLin.RAC.ExtensionService.Impl.InstallInfo;
using Microsoft.Win32;
using Xunit;

namespace BriraLin.RAC.ExtensionService.Impl.Tests
{
    public class LicensingTests
    {
        // The services as the add-in gets them: the MEF exports of the assembly.
        private static T Exported<T>()
        {
            // Builds a new container on each call, so no composed state passes between tests.
            var container = new CompositionContainer(new AssemblyCatalog(typeof(ClientVerifyService).Assembly));
            return container.GetExportedValue<T>();
        }

        [Fact]
        public void WithNoReachableLicenceServerTheAccountLookupFailsSoNoLicenceComesBack()
        {
            var verify = Exported<IClientVerifyService>();

            // Assert.Throws demands exactly Exception, not a subclass, and the message must match
            // the fixed text.
            var error = Assert.Throws<Exception>(() => verify.GetAccountWithNet("ABCD-EFGH-JKLM"));
            Assert.Equal("连接服务器失败", error.Message);
            Assert.Throws<Exception>(() => verify.GetLimitResultBySerialNumber("ABCD-EFGH-JKLM", new ClientLocalVersion()));
        }

        [Fact]
        public void AnActivationRequestWithACodeTheServerCannotVerifyIsRefused()
        {
            var verify = Exported<IClientVerifyService>();
            var request = new ClientRequestInfo { Name = "user", VersionInfo = new ClientLocalVersion { ProductName = "RAC", Version = "1.0" } };

            Assert.Throws<Exception>(() => verify.Request(new ClientLoginInfo { UserId = "user", Password = "secret" }, request, "NOT-A-VALID-CODE"));
            Assert.Throws<Exception>(() => verify.BindingRules("NOT-A-VALID-CODE", "secret", null, null));
        }

        [Fact]
        public void TheHeartbeatFailsSoTheSessionCannotStayActivated()
        {
            var verify = Exported<IClientVerifyService>();

            Assert.Throws<Exception>(() => verify.StartHealth(new ClientHealthInfo { SerialNumber = "ABCD", Token = "t" }));
        }

        [Fact]
        public void TheAddInInventoryListsTheInstalledRevitAndTheApplicationsOfTheManifestsInTheDataFolder()
        {
            // Mono keeps HKLM in files; a fresh store holds one installed Revit and a language pack.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
            const string uninstall = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";
            // Uninstall entry with a DisplayName and a Language. The assertions expect its
            // Language value to be rendered as Chinese_Simplified in the report.
            using (var revit = Registry.LocalMachine.CreateSubKey(uninstall + "{7346B4A0-1500-0510-0000-705C0D862004}"))
            {
                revit.SetValue("DisplayName", "Autodesk Revit 2015");
                revit.SetValue("Language", 2052);
            }
            // A second entry whose DisplayName contains Language Pack and which has no Language.
            // It must be left out of the report.
            using (var pack = Registry.LocalMachine.CreateSubKey(uninstall + "{7346B4A0-1500-0510-0000-705C0D862005}"))
                pack.SetValue("DisplayName", "Autodesk Revit 2015 Language Pack");
            Directory.CreateDirectory(CoreSetting.DataFolder);
            string manifest = Path.Combine(CoreSetting.DataFolder, "Inventory.Test.addin");
            string broken = Path.Combine(CoreSetting.DataFolder, "Broken.Test.addin");
            // Holds one Application add-in with name, assembly, id and class, and one Command
            // add-in. Only the Application's class and id are expected in the report.
            File.WriteAllText(manifest,
                "<RevitAddIns><AddIn Type=\"Application\"><Name>Take-off</Name><Assembly>C:\\AddIn\\TakeOff.dll</Assembly>" +
                "<AddInId>1d2c0a6e-1111-4c4c-9a9a-123456789abc</AddInId><FullClassName>TakeOff.App</FullClassName>" +
                "<VendorId>TEST</VendorId></AddIn>" +
                "<AddIn Type=\"Command\"><Assembly>C:\\AddIn\\Cmd.dll</Assembly><FullClassName>TakeOff.Cmd</FullClassName></AddIn></RevitAddIns>");
            // An unparsable manifest placed alongside the valid one; it must not stop the report
            // from being built.
            File.WriteAllText(broken, "not xml");
            try
            {
                string report = AddInExtension.GetAddInInformation();

                Assert.Contains("Autodesk Revit 2015", report);
                Assert.Contains("Chinese_Simplified", report);
                Assert.DoesNotContain("Language Pack", report);
                Assert.Contains("TakeOff.App", report);
                Assert.Contains("1d2c0a6e-1111-4c4c-9a9a-123456789abc", report);
                Assert.DoesNotContain("TakeOff.Cmd", report);
            }
            finally
            {
                // Removes both manifests from the shared data folder even when an assertion fails.
                // The registry store lives under the temporary path set above.
                File.Delete(manifest);
                File.Delete(broken);
            }
        }
    }
}

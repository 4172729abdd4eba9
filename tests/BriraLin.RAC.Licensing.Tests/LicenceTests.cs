/*
 * Checks how the add-in's licensing behaves when no licence server answers: the state machine's
 * start with and without a USB key configuration, a command's availability, activation code entry,
 * the update check, the protected guard and a failing heartbeat. The tests share process-wide
 * static state (MefContainer.Container, UISetting.Activate, LicenseManagerState.State,
 * KeyCheck.last_err), so whatever one test leaves set is what the next one sees.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using ActivateClient;
using ActivateServices;
using BriraLin.EncryptionService;
using BriraLin.Framework;
using BriraLin.RAC.ExtensionService.Impl;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.Core;
using BriraLin.RAC.UserInterfaces.Services;
using BriraLin.RAC.UserInterfaces.UI.Activate.UsbPermission;
using BriraLin.RAC.UserInterfaces.UI.Activate.UsbPermission.Configs;
using Common.Business;
using BriraLin.RAC.UserInterfaces.UI.Activate.StateMachineImp;
using StateMachine;
using States;
using Xunit;
using KeyCheck = BriraLin.RAC.UserInterfaces.UI.Activate.Activate.Activate;

namespace BriraLin.RAC.Licensing.Tests
{
    /// <summary>
    /// No licence server is reachable here: 023's verify service fails every call.
    /// </summary>
    public class LicenceTests
    {
        public LicenceTests()
        {
            // xUnit makes a new instance for every test, so this recomposes the shared container
            // before each one, from the catalog of ClientVerifyService's assembly alone.
            MefContainer.Container = new CompositionContainer(new AssemblyCatalog(typeof(ClientVerifyService).Assembly));
        }

        [Fact]
        public void TheAddInStartsUnlicensedAndOffersActivationWhenTheServerCannotVerify()
        {
            // Set true first so that the asserts below show Start cleared it; if it were already
            // false they would prove nothing.
            UISetting.Activate = true;

            LicenseManagerState.State.Start();

            Assert.IsType<ReadyState>(LicenseManagerState.State.CurrentState);
            Assert.False(LicenseManagerState.State.IsActivated);
            Assert.False(UISetting.Activate);
            Assert.False(UISetting.IsTrailFree);
            // The activation service's message is compared exactly, so any change to its text
            // breaks this test.
            Assert.Equal("连接服务器失败", ActivateService.GetInstance().Message);
            Assert.Throws<UnauthorizedAccessException>(() => ServiceFactory.AuthorizationService.AssertInitial());
        }

        [Fact]
        public void TheProjectSettingsCommandIsUnavailableWhileTheLicenceServerGivesNoTime()
        {
            var availability = new BriraLin.RAC.UserInterfaces.Addins.CmdAvailability.ProjectSettingCmdAvailability();

            Assert.False(availability.IsCommandAvailable(new Autodesk.Revit.UI.UIApplication(new Autodesk.Revit.ApplicationServices.Application()), null));
        }

        [Fact]
        public void AnActivationCodeThatDoesNotVerifyIsRefused()
        {
            // A fresh folder under the temp path, unique by GUID, for Init to use; the finally
            // removes it and its contents even when an assert fails.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            try
            {
                Assert.True(ClientActivate.Init(Products.ArchitectureQuantities, ProductVersions.Ver2015, folder, Partner.BriraLin));

                // Init succeeds without a server; only DoActive is expected to fail, and with
                // LicenceRuntimeUnavailableException.
                Assert.Throws<LicenceRuntimeUnavailableException>(() => ClientActivate.DoActive("A7K2M-9QX4P-ZT3WL-8HN5D"));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void WithTheKeySettingsNamingAUsbKeyAndNoKeyPresentTheAddInStartsUnlicensedAndOffersTheKeyInvalidScreen()
        {
            // Recorded so that the cleanup deletes the user folder only when saving the config
            // below created it.
            bool hadUserFolder = Directory.Exists(CoreSetting.UserFolder);
            // ActivateMode.UsbLocal in the saved config sends Start down the USB key path.
            KeyCheck.Instance.ActivateService.SaveLicenseConfig(new UsbLicenseConfig(null, 0) { ActivateMode = ActivateMode.UsbLocal });
            try
            {
                UISetting.Activate = true;

                LicenseManagerState.State.Start();

                Assert.IsType<UsbKeyInvalidState>(LicenseManagerState.State.CurrentState);
                Assert.False(LicenseManagerState.State.IsActivated);
                Assert.False(UISetting.Activate);
                Assert.Equal(UsbKeyActivateService.NoKeyMessage, KeyCheck.last_err);
            }
            finally
            {
                // The config file has to be removed, or later Start calls in the same process
                // would take the USB key path too.
                File.Delete(Path.Combine(CoreSetting.UserFolder, "UsbLicenseConfig.xml"));
                if (!hadUserFolder)
                {
                    Directory.Delete(CoreSetting.UserFolder);
                }
            }
        }

        [Fact]
        public void WithoutAServerTheUpdateCheckSaysItCannotReachIt()
        {
            string message = null;
            var data = new ExternalCommandData(new UIApplication(new Application()));

            // The command is expected to return Succeeded even though the check fails; the failure
            // shows only in the dialog text recorded in UIHost.DialogsShown.
            Assert.Equal(Result.Succeeded, new CheckUpdateInfoCommand().Execute(data, ref message, null));

            Assert.Contains("检查更新: 检查更新失败：连接服务器失败", UIHost.DialogsShown);
        }

        [Fact]
        public void TheProtectedLicenceGuardRefusesWithoutTheProtectorsLicence()
        {
            Assert.False(LicenseGuarding.LicenseGuard.CheckLicense());
        }

        [Fact]
        public void ASessionWhoseHeartbeatFailsThreeTimesFallsBackToUnactivated()
        {
            // Entering ActivateOnHealthState with no server is expected to end, after the failing
            // heartbeats the test name counts, in ReadyState with UISetting.Activate off.
            LicenseManagerState.State.ChangeState(ActivateOnHealthState.Instance);

            Assert.IsType<ReadyState>(LicenseManagerState.State.CurrentState);
            Assert.False(UISetting.Activate);
        }
    }
}

using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ViewCommands;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.ComponentPanels;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Panes.Tests
{
    /// <summary>
    /// The ribbon's component pane command (构件显示): it shows the model pane only to a signed-in user; the sign-in
    /// is the collaboration client's session (its stand-in holds the local user's).
    /// </summary>
    public class ComponentShowPaneCommandTests : IDisposable
    {
        private readonly PaneModel model = new PaneModel();

        /// <summary>
        /// The command's body (BaseCommand.Execute, around it, names WPF's MessageBox, which doesn't load here).
        /// </summary>
        private class PaneCommand : ComponentShowPaneCommand
        {
            public Result Run(ExternalCommandData data)
            {
                string message = null;
                return ExecuteInternal(data, ref message, new ElementSet());
            }
        }

        /// <summary>
        /// Stands where the start registers the model pane (a WPF page, which doesn't load here).
        /// </summary>
        private class Pane : IDockablePaneProvider
        {
            public void SetupDockablePane(DockablePaneProviderData data)
            {
                data.VisibleByDefault = false;
            }
        }

        public ComponentShowPaneCommandTests()
        {
            UIHost.Reset();
            new UIControlledApplication(model.Application).RegisterDockablePane(new DockablePaneId(UISetting.ComponentShowPaneGuid), UISetting.ComponentShowPaneTitle, new Pane());
        }

        public void Dispose()
        {
            model.Dispose();
            UIHost.Reset();
        }

        [Fact]
        public void TheLocalUsersSessionSignsInAndThePaneIsShown()
        {
            var host = new UIApplication(model.Application);

            Assert.Equal(Result.Succeeded, new PaneCommand().Run(new ExternalCommandData(host)));

            Assert.True(host.GetDockablePane(new DockablePaneId(UISetting.ComponentShowPaneGuid)).IsShown());
            Assert.True(PanelStrip.Instance.DisplayMode);
        }
    }
}

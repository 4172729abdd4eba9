/*
 * Shows and hides the host's docked component pane, finding it each time on the application kept
 * in Toolbox by an id built from the pane's configured Guid.
 */
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.RevitSdkHelper;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.Models
{
    /// <summary>
    /// The model pane (构件显示) in the host.
    /// </summary>
    public class UiHelper
    {
        public DockablePaneId GetDockablePaneId()
        {
            return new DockablePaneId(UISetting.ComponentShowPaneGuid);
        }

        public void Show()
        {
            // Toolbox.UiControlledApp must be set before this call, and the pane must be
            // registered under this same id.
            Toolbox.UiControlledApp.GetDockablePane(GetDockablePaneId()).Show();
        }

        public void Hide()
        {
            Toolbox.UiControlledApp.GetDockablePane(GetDockablePaneId()).Hide();
        }
    }
}

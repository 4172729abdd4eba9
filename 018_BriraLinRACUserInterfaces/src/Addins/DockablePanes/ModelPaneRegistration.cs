using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList;

namespace BriraLin.RAC.UserInterfaces
{
    /// <summary>
    /// The start registers the ModelPane pane (it comes into the build with its pane).
    /// </summary>
    public partial class AddInStartup
    {
        partial void RegisterModelPane(UIControlledApplication application)
        {
            var pane = _container.GetExportedValue<ModelPane>();
            application.RegisterDockablePane(new DockablePaneId(UISetting.ComponentShowPaneGuid), UISetting.ComponentShowPaneTitle, pane);
            pane.ViewModel.Initialize(application);
        }
    }
}

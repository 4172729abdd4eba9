using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces
{
    /// <summary>
    /// The start registers the SelectComponentsPane pane (it comes into the build with its pane).
    /// </summary>
    public partial class AddInStartup
    {
        partial void RegisterSelectComponentsPane(UIControlledApplication application)
        {
            var pane = _container.GetExportedValue<UI.SelectComponentsPane.SelectComponentsPane>();
            application.RegisterDockablePane(new DockablePaneId(UISetting.TimeManagerSelectComponentsGuid), UISetting.TimeManagerSelectComponentsTitle, pane);
            pane.PickComponentsPaneViewModel.InitDatas(application);
        }
    }
}

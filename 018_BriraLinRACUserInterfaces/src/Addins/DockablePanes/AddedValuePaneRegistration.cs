using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.AddedValue;

namespace BriraLin.RAC.UserInterfaces
{
    /// <summary>
    /// The start registers the AddedValuePane pane (it comes into the build with its pane).
    /// </summary>
    public partial class AddInStartup
    {
        partial void RegisterAddedValuePane(UIControlledApplication application)
        {
            var pane = _container.GetExportedValue<AddedValuePane>();
            application.RegisterDockablePane(new DockablePaneId(UISetting.AddedValuePaneGuid), UISetting.AddedValuePaneTitle, pane);
            pane.ViewModel.InitDatas(application);
        }
    }
}

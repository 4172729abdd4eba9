using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.PropertyChecked;

namespace BriraLin.RAC.UserInterfaces
{
    /// <summary>
    /// The start registers the PropertyCheckedPane pane (it comes into the build with its pane).
    /// </summary>
    public partial class AddInStartup
    {
        partial void RegisterPropertyCheckedPane(UIControlledApplication application)
        {
            var pane = _container.GetExportedValue<PropertyCheckedPane>();
            application.RegisterDockablePane(new DockablePaneId(UISetting.ShuXingChaXunDockableWindowIdentityGuid), UISetting.ShuXingChaXunDockableWindowTitle, pane);
            pane.PropertyDockablePaneViewModel.Initialize(application);
        }
    }
}

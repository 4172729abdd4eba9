using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.ChoiceSet.Views;

namespace BriraLin.RAC.UserInterfaces
{
    /// <summary>
    /// The start registers the ChoiceSetPane pane (it comes into the build with its pane).
    /// </summary>
    public partial class AddInStartup
    {
        partial void RegisterChoiceSetPane(UIControlledApplication application)
        {
            var pane = _container.GetExportedValue<ChoiceSetPane>();
            application.RegisterDockablePane(new DockablePaneId(UISetting.ChoiceSetGuid), UISetting.ChoiceSetTitle, pane);
            pane.ChoiceSetPaneViewModel.InitDatas(application);
        }
    }
}

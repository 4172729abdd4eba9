using Autodesk.Revit.Attributes;  // Regeneration, Transaction
using Autodesk.Revit.DB;  // ElementSet
using Autodesk.Revit.UI;  // DockablePaneId
using BriraLin.RAC.UserInterfaces.Common;  // UISetting
using BriraLin.RAC.UserInterfaces.Services;  // ServiceFactory

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ViewCommands
{
    /// <summary>
    /// Shows the component display pane (构件显示), which the add-in's start registers; like the
    /// other licensed commands it runs only on an activated add-in.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ComponentShowPaneCommand : BaseCommand
    {
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            ServiceFactory.AuthorizationService.AssertInitial();
            DockablePane pane = commandData.Application.GetDockablePane(new DockablePaneId(UISetting.ComponentShowPaneGuid));
            pane.Show();
            return Result.Succeeded;
        }
    }
}

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.Common.RevitWraperCommon;
using BriraLin.RAC.Core.RvtElement.Wapper.DocumentWrapping;
using BriraLin.RAC.Core.RvtElement.Wapper.DocumentWrapping.OperationList;
using BriraLin.RAC.UserInterfaces.Addins.Commands;
using BriraLin.RAC.UserInterfaces.ModelingUI.PlanManagement;
using BriraLin.RAC.UserInterfaces.ModelingUI.PlanManagement.ViewModel;
using BriraLin.RAC.UserInterfaces.ModelingUI.PlanManagement.ViewModel.Command;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ModelCommands
{
    /// <summary>
    /// Stub that always returns Succeeded without touching the document.
    /// </summary>
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class PlanManagementCmd : BaseCommand
    {
        protected override Result ExecuteInternal(ExternalCommandData Commanddata, ref string message, ElementSet elementSet)
        {
            var ret = Result.Succeeded;
            return ret;
        }
    }
}

/*
 * Opens the mapping plan management window from the MEF container after its plan view model loads
 * its data.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.Views;
using BriraLin.RAC.UserInterfaces.Addins.Commands;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ModelCommands
{
    /// <summary>
    /// Opens the mapping plan management window over the plans kept with the document.
    /// </summary>
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class PlanManagementCmd : BaseCommand
    {
        protected override Result ExecuteInternal(ExternalCommandData Commanddata, ref string message, ElementSet elementSet)
        {
            var ret = Result.Succeeded;
            var planManagementView = MefContainer.Container.GetExportedValue<PlanManagementView>();
            // InitData runs before the modal ShowDialog, which blocks until the window closes;
            // there is no local catch, so an exception from either call leaves ExecuteInternal.
            planManagementView.MappingPlanViewModel.InitData(true);
            planManagementView.ShowDialog();
            return ret;
        }
    }
}

using System.Windows;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands
{
    /// <summary>
    /// Revit command that, after the user confirms, clears invalid generated pipe, duct and
    /// cable-tray components in that order.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ClearInvalidComponents : BaseCommand
    {
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message,
            ElementSet elements)
        {
            var dlg = new RemoveConfirmForm();

            // ShowDialog returns a nullable bool, so closing the dialog (null) is treated like
            // cancelling and nothing is removed.
            if (dlg.ShowDialog() == true)
            {
                var creator1 = new PipeComponentCreator();
                creator1.RemoveInvalidInstances();
                var creator2 = new DuctComponentCreator();
                creator2.RemoveInvalidInstances();
                var creator3 = new CableTrayComponentCreator();
                creator3.RemoveInvalidInstances();
            }
            // Succeeded is returned whether or not the user confirmed.
            return Result.Succeeded;
        }
    }
}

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
    /// Revit command that, after the user confirms, clears the invalid components the creators
    /// made: those whose element is no longer in the model.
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
                int removed = new InvalidComponentsCleaner().RemoveInvalidInstances(commandData.Application.ActiveUIDocument.Document);
                MessageBox.Show("已清除" + removed + "个无效构件", "清除无效构件");
            }
            // Succeeded is returned whether or not the user confirmed.
            return Result.Succeeded;
        }
    }
}

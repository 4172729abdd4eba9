/*
 * Shows the active model's storeys in a task dialog, one line per storey with its name, elevation
 * and height, sorted by elevation from the lowest up. The environment is checked first, and a
 * failed check ends the command with Cancelled before the model is read.
 */
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands
{
    /// <summary>
    /// Lists the project's storeys (its structure by level): name, elevation and height, from the
    /// lowest up.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ListStructureCommand : BaseCommand
    {
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (ValidateEnvironment(commandData.Application.ActiveUIDocument) == false)
                return Result.Cancelled;

            // The active model comes from the MEF container, and the storeys are the layers its
            // project layer manager holds.
            IRevitModel model = MefContainer.Container.GetExportedValue<IRevitModelManager>().ActiveRevitModel;
            // Fields are tab-separated; the 0.### format keeps up to three decimals and drops
            // trailing zeros, e.g. 3.14159 prints as 3.142 and 3.5 as 3.5.
            var lines = model.ProjLayerMgr.Layers.OrderBy(layer => layer.Level)
                .Select(layer => string.Format("{0}\t标高 {1:0.###}\t层高 {2:0.###}", layer.Name, layer.Level, layer.Height)).ToList();
            // A project with no storeys gets a fixed message rather than an empty dialog.
            TaskDialog.Show("工程结构", lines.Count == 0 ? "工程还没有楼层" : string.Join("\r\n", lines));
            return Result.Succeeded;
        }
    }
}

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.UserInterfaces.Addins.Data; 

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.CalculateCommands
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ClearResultCommand : BaseCommand
    {
        /// <summary>
        /// Unlike the other commands, this one publishes no waiting indicator, so it needs no
        /// Open/Close pairing.
        /// </summary>
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            Result result = Result.Cancelled;

            UIDocument currentUiDoc = commandData.Application.ActiveUIDocument;

            // On a failed environment check the command ends with Cancelled and nothing is cleared.
            if (ValidateEnvironment(currentUiDoc) == false)
                return result;

            var document = currentUiDoc.Document;
            ValidateDocument(document);

            // The results and solids of the last calculation, kept by the calculation engine.
            MefContainer.Container.GetExportedValue<ICalculationManager>().ClearAll();
            result = Result.Succeeded;

            return result;
        }
    }
}

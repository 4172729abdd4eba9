using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.BaseCommands
{
    /// <summary>
    /// Creates curve components (the division lines of wall faces, wainscots and other faces):
    /// the user picks the lines and each becomes a component of ComponentType, in one
    /// transaction named TransactionName.
    /// </summary>
    public abstract class CurveComponentCreationBaseCommand : BaseCommand
    {
        protected abstract ComponentType ComponentType { get; }

        protected abstract string TypeName { get; }

        protected abstract string TransactionName { get; }

        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIApplication uiApp = commandData.Application;
            if (ValidateEnvironment(uiApp.ActiveUIDocument) == false)
                return Result.Cancelled;
            Document document = uiApp.ActiveUIDocument.Document;
            ValidateDocument(document);

            System.Collections.Generic.IList<ElementId> curveIds;
            try
            {
                curveIds = uiApp.ActiveUIDocument.Selection.PickObjects(ObjectType.Element, "请选择" + TypeName + "的划分线")
                    .Select(reference => reference.ElementId)
                    .Where(id => document.GetElement(id) is CurveElement)
                    .ToList();
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return Result.Cancelled;
            }

            using (var transaction = new Transaction(document, TransactionName))
            {
                transaction.Start();
                ComponentMapping.MapElements(document, curveIds, ComponentType, TypeName);
                transaction.Commit();
            }
            return Result.Succeeded;
        }
    }
}

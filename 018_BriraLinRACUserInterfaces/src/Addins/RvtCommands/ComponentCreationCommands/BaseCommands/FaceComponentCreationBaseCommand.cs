using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.BaseCommands
{
    /// <summary>
    /// Creates face components (floor finishes, roofs, pits ...): the user picks the elements that
    /// carry them and each becomes a component of ComponentType, in one transaction named
    /// TransactionName.
    /// </summary>
    public abstract class FaceComponentCreationBaseCommand : BaseCommand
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

            IList<ElementId> elementIds;
            try
            {
                elementIds = uiApp.ActiveUIDocument.Selection.PickObjects(ObjectType.Element, "请选择要创建" + TypeName + "的图元")
                    .Select(reference => reference.ElementId).ToList();
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return Result.Cancelled;
            }

            using (var transaction = new Transaction(document, TransactionName))
            {
                transaction.Start();
                CreateFaceComponent(elementIds, uiApp);
                transaction.Commit();
            }
            return Result.Succeeded;
        }

        /// <summary>
        /// Makes each picked element a component of ComponentType named TypeName.
        /// </summary>
        protected virtual void CreateFaceComponent(IList<ElementId> elementIds, UIApplication uiApp)
        {
            var instances = ComponentMapping.MapElements(uiApp.ActiveUIDocument.Document, elementIds, ComponentType, TypeName);
            ModelInstance parent = GetParentInstance(uiApp);
            if (parent != null)
            {
                foreach (var instance in instances)
                {
                    instance.SetParent(parent);
                    parent.AddChild(instance);
                }
            }
        }

        /// <summary>
        /// The component the new ones belong to, if any (none by default).
        /// </summary>
        protected virtual ModelInstance GetParentInstance(UIApplication uiApp)
        {
            return null;
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ViewCommands
{
    /// <summary>
    /// 框选构件生成新的三维视图: the picked model elements are shown alone in a new custom 3D view
    /// (earlier custom views are replaced), its section box round them; the view becomes active.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class KuanXuanComponentTo3DViewCommand : BaseCommand
    {
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIDocument uiDocument = commandData.Application.ActiveUIDocument;
            if (ValidateEnvironment(uiDocument) == false)
                return Result.Cancelled;
            Document document = uiDocument.Document;
            IList<Element> picked;
            try
            {
                picked = uiDocument.Selection.PickObjects(Autodesk.Revit.UI.Selection.ObjectType.Element, "请选择一个或多个构件")
                    .Select(r => document.GetElement(r.ElementId))
                    .Where(e => e != null && e.Category != null && e.Category.CategoryType == CategoryType.Model).ToList();
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return Result.Cancelled;
            }
            if (picked.Count == 0)
            {
                throw new ExchangeAbortPromptException("没有选择模型构件");
            }
            View3D view;
            using (var transaction = new Transaction(document, "框选构件"))
            {
                transaction.Start();
                view = CustomView3D.Create(document, document.ActiveView);
                CustomView3D.Fit(view, picked);
                view.IsolateElementsTemporary(picked.Select(e => e.Id).ToList());
                transaction.Commit();
            }
            uiDocument.ActiveView = view;
            return Result.Succeeded;
        }
    }
}

/*
 * Shows a dialog with one line per selected element: its name and the UNIFORMAT_CODE of its type,
 * or 无 when the type or code is missing or empty. With nothing selected, the dialog asks for a
 * selection instead. Without an active document it cancels.
 */
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands
{
    /// <summary>
    /// The assembly codes (部件代码, the types' UNIFORMAT_CODE) of the selected elements.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class AssemblyCodeCommand : BaseCommand
    {
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIDocument uiDocument = commandData.Application.ActiveUIDocument;
            if (ValidateEnvironment(uiDocument) == false)
                return Result.Cancelled;

            Document document = uiDocument.Document;
            var lines = uiDocument.Selection.GetElementIds().Select(id => document.GetElement(id)).Select(element =>
            {
                // For an element without a type, GetElement returns null here, so the line shows 无
                // instead of failing.
                Element type = document.GetElement(element.GetTypeId());
                Parameter code = type == null ? null : type.get_Parameter(BuiltInParameter.UNIFORMAT_CODE);
                return element.Name + "：" + (code == null || string.IsNullOrEmpty(code.AsString()) ? "无" : code.AsString());
            }).ToList();
            TaskDialog.Show("部件代码", lines.Count == 0 ? "请先选择图元" : string.Join("\r\n", lines));
            return Result.Succeeded;
        }
    }
}

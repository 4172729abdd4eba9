/*
 * Calls the AutoModifyElements extension on DocumentService's current document and always reports
 * Succeeded.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RvtWrapper;
using BriraLin.RvtWrapper.DB;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.MethodCommands
{
    /// <summary>
    /// 清除状态
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class ClearMethodCommand : BaseCommand
    {
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            Autodesk.Revit.DB.Document doc = DocumentService.Instance.CurrentDocument;
            // The document comes from DocumentService rather than from commandData, so it must
            // already be set when the command runs.
            doc.AutoModifyElements();
            return Result.Succeeded;
        }
    }
}

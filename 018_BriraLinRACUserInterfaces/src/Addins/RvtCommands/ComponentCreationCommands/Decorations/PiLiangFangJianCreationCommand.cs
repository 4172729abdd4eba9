/*
 * Revit command that opens the batch room decoration dialog for the active document. It first lets
 * the base class check the environment and document, then rejects any active view whose type is
 * not in the supported list, and only then hands the document to the dialog's view model and shows
 * the dialog modally.
 */
using System.Collections.Generic;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuangShiCreators.Views;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.Decorations
{
    /// <summary>
    /// 批量创建房建构件
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class PiLiangFangJianCreationCommand : BaseCommand
    {
        /// <summary>
        /// View types in which the command may run; any other active view type stops the command
        /// with a prompt instead of opening the dialog.
        /// </summary>
        private readonly IList<ViewType> supportedViewTypes = new List<ViewType>
        {
            ViewType.AreaPlan,
            ViewType.Section,
            ViewType.Detail,
            ViewType.Elevation,
            ViewType.ThreeD,
            ViewType.Walkthrough,
            ViewType.FloorPlan,
            ViewType.CeilingPlan,
            ViewType.Rendering,
            ViewType.DraftingView,
            ViewType.GraphicalColumnSchedule,
            ViewType.PanelSchedule,
            ViewType.Schedule,
            ViewType.Legend
        };

        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message,
            ElementSet elements)
        {
            UIDocument uiDocument = commandData.Application.ActiveUIDocument;
            if (ValidateEnvironment(uiDocument) == false)
                return Result.Cancelled;
            ValidateDocument(uiDocument.Document);
            if (!supportedViewTypes.Contains(uiDocument.Document.ActiveView.ViewType))
            {
                throw new ExchangeAbortPromptException("当前视图不支持批量创建房间装饰");
            }

            // The rooms' decorations are created by the automatic room creation window, level by
            // level.
            var fangJianAutoCreationView = MefContainer.Container.GetExportedValue<FangJianAutoCreationView>();
            // Set before ShowDialog so the dialog works on the document the command was started
            // from.
            fangJianAutoCreationView.FangJianCreationViewModel.Doc = uiDocument.Document;
            // ShowDialog returns a nullable bool, so both false and null map to Cancelled.
            return fangJianAutoCreationView.ShowDialog() == true ? Result.Succeeded : Result.Cancelled;
        }
    }
}

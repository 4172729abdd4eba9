using System.Collections.Generic;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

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
        /// View types this command lists as supported, covering plans, sections, elevations, 3D,
        /// drafting views, schedules and legends.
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
            return default(Result);
        }
    }
}

using System;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands
{
    /// <summary>
    /// The statistics of the components of the 4D schedule's stages (进度管理) that a command counts,
    /// in the statistics window.
    /// </summary>
    public abstract class ScheduleQuantityCommand : BaseCommand
    {
        /// <summary>
        /// Whether the stage's components count, on the given day.
        /// </summary>
        protected abstract bool Counts(ComponentTime stage, DateTime today);

        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (ValidateEnvironment(commandData.Application.ActiveUIDocument) == false)
                return Result.Cancelled;

            IRevitModel model = MefContainer.Container.GetExportedValue<IRevitModelManager>().ActiveRevitModel;
            var instances = model.ComponentTimeManager.ComponentTimes.Where(stage => Counts(stage, DateTime.Today))
                .SelectMany(stage => stage.GetComponentInstances().OfType<ModelInstance>()).Distinct().ToList();
            if (instances.Count == 0)
            {
                TaskDialog.Show("进度工程量", "进度计划中没有这样的构件");
                return Result.Cancelled;
            }
            var statisticsWindow = MefContainer.Container.GetExportedValue<StatisticsMainWindow>();
            statisticsWindow.UiAppInitialize(commandData.Application);
            statisticsWindow.StatisticsPartsWithoutCalculation(true, instances, () => statisticsWindow.ShowDialog());
            return Result.Succeeded;
        }

        /// <summary>
        /// Whether a date of a stage is set and falls on or before the day (an unset date is
        /// DateTime.MinValue, or MaxValue once the stage is cleared).
        /// </summary>
        protected static bool IsBy(DateTime date, DateTime today)
        {
            return date != DateTime.MinValue && date.Date <= today;
        }
    }

    /// <summary>
    /// 总工程量: the components of every stage of the schedule.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class TotalQuantityCommand : ScheduleQuantityCommand
    {
        protected override bool Counts(ComponentTime stage, DateTime today)
        {
            return true;
        }
    }

    /// <summary>
    /// 计划工程量: the components of the stages planned to end by today.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class PlanningQuantityCommand : ScheduleQuantityCommand
    {
        protected override bool Counts(ComponentTime stage, DateTime today)
        {
            return IsBy(stage.ScheduleEnd, today);
        }
    }

    /// <summary>
    /// 完成工程量: the components of the stages that have really ended by today.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class CompleteQuantityCommand : ScheduleQuantityCommand
    {
        protected override bool Counts(ComponentTime stage, DateTime today)
        {
            return IsBy(stage.RealEnd, today);
        }
    }
}

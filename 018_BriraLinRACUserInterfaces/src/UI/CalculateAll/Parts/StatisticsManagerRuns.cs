using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Manager
{
    /// <summary>
    /// The statistics the calculate-all dialog runs before an export.
    /// </summary>
    public static class StatisticsManagerRuns
    {
        /// <summary>
        /// Calculates the quantities of the current project's components.
        /// </summary>
        public static void RunCalculate(this StatisticsManager manager)
        {
            var calculationManager = MefContainer.Container.GetExportedValue<ICalculationManager>();
            calculationManager.Calculate(CalculationManagerExtensions.ByType(CurrentModel.Instances));
        }

        /// <summary>
        /// Reads the project's component classes the statistics go by.
        /// </summary>
        public static void RunLevelStatistics(this StatisticsManager manager)
        {
            manager.UpdateData();
        }
    }
}

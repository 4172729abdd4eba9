using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.UserInterfaces.UI.CheckComponent.ViewModels
{
    /// <summary>
    /// The calculation of one output item of an instance: its calculation text (one line a step)
    /// and its value, from the instance's analysis result for the item.
    /// </summary>
    public class OperatorCalcuData
    {
        public OperatorCalcuData(string calculationResult, double calculateValue)
        {
            Solid = new CalculatedSolid { CalculationResult = calculationResult ?? string.Empty, CalculateValue = calculateValue };
        }

        public CalculatedSolid Solid { get; private set; }

        public class CalculatedSolid
        {
            public string CalculationResult { get; set; }

            public double CalculateValue { get; set; }
        }
    }

    /// <summary>
    /// Reads an output item's calculation off the instance's analysis results.
    /// </summary>
    public static class OperatorCalcuDataExtensions
    {
        /// <summary>The instance's result for the item (by code, else name), or null when none was calculated.</summary>
        public static OperatorCalcuData GetOperatorCalcuData(this ModelInstance instance, QuantitiesCombinationItem item)
        {
            if (instance == null || instance.AnalysisStatus == null || item == null)
                return null;
            var result = instance.AnalysisStatus.GetResult(item.Code) ?? instance.AnalysisStatus.GetResult(item.Name);
            return result == null ? null : new OperatorCalcuData(result.Text ?? result.Desc, result.Value);
        }
    }

    /// <summary>
    /// Rounding of the check window's values: to the given places, away from ±0.
    /// </summary>
    public static class RoundValue
    {
        public static double DoubleToZero(int digits, double value)
        {
            return System.Math.Round(value, digits, System.MidpointRounding.AwayFromZero);
        }

        /// <summary>Quantities are rounded in both modes (the window shows four places).</summary>
        public static bool NeedRoundRule(bool isQd)
        {
            return true;
        }
    }
}

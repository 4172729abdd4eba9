using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.RAC.InitializationCalculators
{
    /// <summary>
    /// Checks the calculators make on the component they are handed.
    /// </summary>
    public static class CalculatorUtil
    {
        /// <summary>
        /// Whether the component's family is of the latest version: one that reports its opening sizes as the
        /// component's values (its opening width SRW02), so that they are read (GetPropertyValue) rather than measured.
        /// </summary>
        public static bool IsLatestVersion(CalculatorOptions c)
        {
            var status = c == null || c.Component == null ? null : c.Component.AnalysisStatus;
            return status != null && status.GetResult("SRW02") != null;
        }
    }
}

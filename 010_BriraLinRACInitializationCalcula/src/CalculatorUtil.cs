using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.RAC.InitializationCalculators
{
    /// <summary>
    /// Checks the calculators make on the component they are handed.
    /// </summary>
    public static class CalculatorUtil
    {
        /// <summary>
        /// Whether the component's family is of the latest version: one that carries its opening sizes as parameters
        /// (its opening width SRW02), so that they are read rather than measured.
        /// </summary>
        public static bool IsLatestVersion(CalculatorOptions c)
        {
            return c != null && c.Component != null && c.Component.GetNamedValue("SRW02") != null;
        }
    }
}

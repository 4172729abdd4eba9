using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.TableCalculators
{
    /// <summary>
    /// The name the table calculators give the feet-to-millimetre conversion of IFeetUtils.
    /// </summary>
    internal static class FeetUtilsExtensions
    {
        public static double ConvertToMillimeters(this IFeetUtils feetUtils, double feet)
        {
            return feetUtils.ToMm(feet);
        }
    }
}

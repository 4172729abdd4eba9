using System;

namespace BriraLin.RAC.Core.Utilities
{
    /// <summary>
    /// How a property's stored number is read as a calculation value.
    /// </summary>
    public static class ValueTypeExtensions
    {
        /// <summary>
        /// The value to calculate with. With unsetAsZero, a value never calculated (double.MinValue,
        /// the mark the calculators set for it, or NaN) counts 0.
        /// </summary>
        public static double ConvertValueType(this double value, bool unsetAsZero = true)
        {
            if (unsetAsZero && (value == double.MinValue || double.IsNaN(value)))
            {
                return 0;
            }
            return value;
        }
    }
}

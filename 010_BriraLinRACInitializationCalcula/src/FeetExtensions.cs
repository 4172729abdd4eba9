using System;

namespace BriraLin.RAC.InitializationCalculators
{
    /// <summary>
    /// Revit's internal units (feet) to millimetres on a value, as IFeetUtils converts them.
    /// </summary>
    internal static class FeetExtensions
    {
        /// <summary>
        /// Cubic feet to cubic millimetres (1 ft³ = 304.8³ mm³), rounded to digits places.
        /// </summary>
        public static double ToMm3(this double cubicFeet, int digits = 8)
        {
            return Math.Round(cubicFeet * 304.8 * 304.8 * 304.8, digits, MidpointRounding.AwayFromZero);
        }
    }
}

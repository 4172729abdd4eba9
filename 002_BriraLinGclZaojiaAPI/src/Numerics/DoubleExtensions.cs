/*
 * Extension methods compare doubles against an absolute tolerance of 0.001 by default; two values
 * count as equal when their difference is strictly smaller than the tolerance.
 */
using System;
using Enum = BriraLin.GclZaojiaAPI.DB.Enum;

namespace Numerics
{
    internal static class DoubleExtensions
    {
        #region Fields

        private const double Epsilon = 0.001;

        #endregion

        #region Public Methods

        private static bool IsNearZero(this double value, double tolerance = 0.001)
        {
            return Math.Abs(value) < tolerance;
        }

        /// <summary>
        /// Compares against zero: 0.0005 passes, but 0.001 fails because the test is strict.
        /// </summary>
        public static bool IsApproximately(this double value, double tolerance = Epsilon)
        {
            return value.IsApproximatelyWithin(0, tolerance);
        }

        public static bool IsApproximatelyWithin(this double value, double other, double tolerance = Epsilon)
        {
            return Math.Abs(value - other) < tolerance;
        }

        #endregion
    }
}

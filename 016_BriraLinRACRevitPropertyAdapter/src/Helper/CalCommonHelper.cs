using System.Globalization;

namespace BriraLin.RAC.RevitPropertyAdapter.Helper
{
    /// <summary>
    /// Numbers as the exchange record writes them.
    /// </summary>
    public static class CalCommonHelper
    {
        /// <summary>
        /// The number without trailing zeros (240 gives "240", 0.25 gives "0.25").
        /// </summary>
        public static string GetValueString(double value)
        {
            return value.ToString("0.###", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The number in millimetres with its unit ("120mm").
        /// </summary>
        public static string GetValueStringWithUnit(double value)
        {
            return GetValueString(value) + "mm";
        }
    }
}

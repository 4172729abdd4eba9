using System;
using System.Globalization;
using BriraLin.RAC.UserInterfaces.Common.Converters;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentFilter.Models
{
    /// <summary>
    /// The value a range bound of the filter shows, back as the number a condition holds.
    /// </summary>
    public static class ComponentFilterUnitExtensions
    {
        /// <summary>
        /// The shown value as a number (an integer or a double property's value); a bound that is
        /// no number throws, as a wrong entry does.
        /// </summary>
        public static object ConvertBack(this UnitDisplayConverter converter, object value, InterfaceType type, bool inHost = false)
        {
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }
    }
}

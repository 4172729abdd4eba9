/*
 * Rounds a bound double to two decimals for display, e.g. 3.14159 becomes 3.14. ConvertBack
 * returns the value unchanged, and a null or non-double value throws on the unboxing cast.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.Common.Converters
{
    public class PriceValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double price = (double)value;

            return Math.Round(price, 2);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}

/*
 * Returns each WPF binding value unchanged in both directions, ignoring the target type, parameter
 * and culture.
 */
using System;
using System.Windows.Data;

namespace BriraLin.RAC.UserInterfaces.UI.AddedValue.Converters
{
    public class LevelToMarginConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The source value is returned as is, so the bound target must already accept its
            // type.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}

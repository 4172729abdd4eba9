/*
 * Turns a bound Color into a two-stop LinearGradientBrush for one-way WPF bindings.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.Converters
{
    class ColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value gives a null brush; otherwise the stops are Lighten(40) and Inverse()
            // of the colour, at 45 degrees.
            return value != null ? new LinearGradientBrush(((Color)value).Lighten(40), ((Color)value).Inverse(), 45) : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}

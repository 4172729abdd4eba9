/*
 * One-way WPF converter that turns a boolean flag into a new red brush when true and a black brush
 * when false.
 */
using System;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ValueConverters
{
    class HighlightBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The unboxing cast throws if the bound value is null or not a bool.
            bool needsHighlight = (bool)value;
            return new SolidColorBrush(needsHighlight ? Colors.Red : Colors.Black);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Converting back is refused, so bindings using this converter must be one-way.
            throw new NotSupportedException();
        }
    }
}

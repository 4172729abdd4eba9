/*
 * Binding converter from a bool to a Color: false gives RGB(204, 204, 154) and true gives white. A
 * null or non-bool value makes the cast throw, and ConvertBack is unsupported, so only one-way
 * bindings work.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Service
{
    public class WorkVaildConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if ((bool)value == false)
            {
                return Color.FromRgb(204, 204, 154);
            }
            else
            {
                return Color.FromRgb(255, 255, 255);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

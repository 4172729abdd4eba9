/*
 * Turns a bool flag into a Color: true gives Colors.Red and false gives Colors.Black. The result
 * is a Color, not a Brush, and ConvertBack throws NotSupportedException.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows.Media;

namespace BriraLin.RAC.UserInterfaces.Common.Converters
{
    public class TextBoxBorderConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-bool value throws on the cast.
            bool changed = (bool)value;

            if (changed)
            {
                return Colors.Red;
            }
            else
            {
                return Colors.Black;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

/*
 * Turns a bound value into a Visibility name, given as a string, by matching the value's text
 * against the converter parameter; it converts one way only.
 */
using System;
using System.Windows.Data;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.DianCengCreators.ViewModel
{
    public class LayoutConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Value and parameter must be non-null. For "True, False" the spaces are dropped, so
            // True gives Visible, False gives Hidden and anything else gives Collapsed. Without a
            // comma, the raw parameter text is matched.
            string paramWihtoutSpace = parameter.ToString().Replace(" ", "");
            if (paramWihtoutSpace.Contains(","))
            {
                if (value.ToString() == paramWihtoutSpace.Split(',')[0])
                    return "Visible";
                else if (value.ToString() == paramWihtoutSpace.Split(',')[1])
                    return "Hidden";
                else
                    return "Collapsed";
            }
            else if (value.ToString() == parameter.ToString())
                return "Visible";
            else
                return "Collapsed";
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Binding.DoNothing leaves the source value unchanged.
            return Binding.DoNothing;
        }
    }
}

/*
 * One-way WPF converter from bool to a VisibilityBoolConverter value: true gives Visible, false
 * gives Hidden, and ConvertBack throws NotSupportedException.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using BriraLin.RAC.Core.Core;
using BriraLin.RAC.UserInterfaces.ViewModels;

namespace BriraLin.RAC.UserInterfaces.Common.Converters
{
    public class ControlVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-bool value throws on the cast.
            return (bool)value ? VisibilityBoolConverter.Visible : VisibilityBoolConverter.Hidden;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

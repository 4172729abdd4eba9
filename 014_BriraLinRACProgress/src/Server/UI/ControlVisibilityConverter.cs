/*
 * WPF binding converter between bool and Visibility: true maps to Visible and false to Hidden, so
 * the element keeps its layout space when hidden.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace BriraLin.RAC.Progress.Server.UI
{
    public class ControlVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any non-bool input, including null, yields null rather than throwing.
            if (!(value is bool))
                return null;
            var visible = (bool)value;
            if (visible) return Visibility.Visible;
            return Visibility.Hidden;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is Visibility))
                return null;
            var visibility = (Visibility)value;
            // Both Collapsed and Hidden convert back to false.
            return visibility == Visibility.Visible ? true : false;
        }

        #endregion
    }
}

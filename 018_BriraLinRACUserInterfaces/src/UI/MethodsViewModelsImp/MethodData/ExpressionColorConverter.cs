/*
 * Turns a bool binding value into a brush color: true gives red and false gives black. Converting
 * back returns Binding.DoNothing, so the source value is never changed.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData
{
    class ExpressionColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed bool; a null or any other type makes this unboxing cast
            // throw.
            var isCheckedCodeChange = (bool) value;
            if (isCheckedCodeChange)
            {
                return Colors.Red;
            }
            return Colors.Black;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}

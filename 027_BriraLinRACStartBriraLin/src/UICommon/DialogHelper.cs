/*
 * Attached DialogResult property that lets XAML bindings set Window.DialogResult, which is not
 * itself a dependency property.
 */
using System.Windows;

namespace BriraLin.RAC.StartBriraLin.UICommon
{
    public static class DialogHelper
    {
        public static readonly DependencyProperty DialogResultProperty =
            DependencyProperty.RegisterAttached("DialogResult", typeof (bool?),
                typeof (DialogHelper), new PropertyMetadata(DialogResultChanged));

        /// <summary>
        /// The callback runs only when the value changes; on a target that is not a Window the
        /// value is stored but ignored.
        /// </summary>
        private static void DialogResultChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var window = d as Window;
            if (window != null)
                window.DialogResult = e.NewValue as bool?;
        }

        public static void SetDialogResult(Window target, bool? value)
        {
            target.SetValue(DialogResultProperty, value);
        }

        public static bool? GetDialogResult(Window target)
        {
            // Returns null when the property was never set.
            return target.GetValue(DialogResultProperty) as bool?;
        }
    }
}

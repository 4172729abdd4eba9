using System.Windows;

namespace BriraLin.RAC.UserInterfaces.Common
{
    /// <summary>
    /// Closes a dialog with the result its view model sets: bind DialogCloser.DialogResult on the
    /// window to the view model's DialogResult (the view models raise it when OK or Cancel runs).
    /// </summary>
    public static class DialogCloser
    {
        public static readonly DependencyProperty DialogResultProperty = DependencyProperty.RegisterAttached(
            "DialogResult", typeof(bool?), typeof(DialogCloser), new PropertyMetadata(null, OnDialogResultChanged));

        public static bool? GetDialogResult(Window window)
        {
            return (bool?)window.GetValue(DialogResultProperty);
        }

        public static void SetDialogResult(Window window, bool? value)
        {
            window.SetValue(DialogResultProperty, value);
        }

        private static void OnDialogResultChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var window = d as Window;
            if (window != null && e.NewValue != null)
            {
                window.DialogResult = (bool?)e.NewValue;
            }
        }
    }
}

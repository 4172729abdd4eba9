/*
 * Shows the user a message through the WPF message box and returns the button they chose.
 */
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.Helpers
{
    /// <summary>Messages to the user.</summary>
    public static class MessageBoxHelper
    {
        public static MessageBoxResult Show(string text, string caption, MessageBoxButton button, MessageBoxImage image)
        {
            // Modal: the call returns only once the user closes the box.
            return MessageBox.Show(text, caption, button, image);
        }
    }
}

using System.Windows;

namespace BriraLin.RAC.Core.Message
{
    /// <summary>
    /// A question with the given buttons, over the owner when there is one.
    /// </summary>
    public static class MessageBoxWindow
    {
        public static MessageBoxResult Show(Window owner, string message, string caption, MessageBoxButton button)
        {
            return owner == null ? MessageBox.Show(message, caption, button) : MessageBox.Show(owner, message, caption, button);
        }
    }
}

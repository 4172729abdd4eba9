/*
 * Maps the method commands' own button and icon choices onto the add-in's MessageWindow, always
 * with the caption "提示".
 */
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.Shell.Windows
{
    public enum MessageBoxButton
    {
        OK,
        OKCancel
    }

    public enum MessageBoxType
    {
        Ok,
        Warning
    }

    /// <summary>
    /// The add-in's message box (MessageWindow) as the method commands call it.
    /// </summary>
    public static class MessageBox
    {
        public static MessageWindowResult ShowBox(string message, MessageBoxButton button, MessageBoxType type)
        {
            // Anything but OKCancel shows a lone OK button, and anything but Warning shows the
            // information icon; the window's result is passed back unchanged.
            return MessageWindow.Show(message, "提示",
                button == MessageBoxButton.OKCancel ? MessageWindowButtonType.OKCancel : MessageWindowButtonType.OK,
                type == MessageBoxType.Warning ? MessageWindowIconType.Warning : MessageWindowIconType.Info);
        }
    }
}

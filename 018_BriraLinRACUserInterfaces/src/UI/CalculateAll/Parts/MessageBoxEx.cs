using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.Core.Message
{
    /// <summary>
    /// A plain message in the add-in's message window.
    /// </summary>
    public static class MessageBoxEx
    {
        public static void Show(string message)
        {
            MessageWindow.ShowMessage(message);
        }
    }
}

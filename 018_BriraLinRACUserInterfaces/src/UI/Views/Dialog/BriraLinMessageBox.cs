using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.Views.Dialog
{
    /// <summary>
    /// The add-in's message box (its MessageWindow).
    /// </summary>
    public static class BriraLinMessageBox
    {
        public static void ShowError(string message)
        {
            MessageWindow.Show(message, "错误", MessageWindowButtonType.OK, MessageWindowIconType.Warning);
        }
    }
}

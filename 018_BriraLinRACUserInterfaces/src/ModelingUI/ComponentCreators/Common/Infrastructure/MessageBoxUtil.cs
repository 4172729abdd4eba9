/*
 * Shows an error message in the shared message window, with an OK button, a warning icon and the
 * fixed caption 错误 ("error").
 */
namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Infrastructure
{
    /// <summary>
    /// Messages of the size screens.
    /// </summary>
    public static class MessageBoxUtil
    {
        public static void ShowError(string message)
        {
            BriraLin.RAC.UserInterfaces.Common.MessageWindow.Show(message, "错误", BriraLin.RAC.UserInterfaces.Common.MessageWindowButtonType.OK, BriraLin.RAC.UserInterfaces.Common.MessageWindowIconType.Warning);
        }
    }
}

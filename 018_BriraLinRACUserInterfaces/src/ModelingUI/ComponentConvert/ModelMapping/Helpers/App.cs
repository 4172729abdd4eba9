using BriraLin.Log;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping
{
    /// <summary>
    /// What the model mapping screens tell the user.
    /// </summary>
    public static class App
    {
        /// <summary>
        /// A notice to the user (shown, and logged).
        /// </summary>
        public static void UpdateInfo(string message)
        {
            LogUtil.Info(message);
            MessageService.Instance.ShowMessageBox(message);
        }
    }
}

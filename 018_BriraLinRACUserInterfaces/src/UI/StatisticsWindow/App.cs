using System.Windows;
using BriraLin.Log;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow
{
    /// <summary>
    /// Messages to the statistics platform, a separate program that shows the statistics and
    /// listens over WCF for the components checked in Revit. This add-in runs without that
    /// platform: no endpoint is there to take a message, so it is only logged.
    /// </summary>
    public static class App
    {
        public static void SendWcfMessage(object message, Window window)
        {
            LogUtil.Info("统计平台不可用，消息未发送: " + message);
        }
    }
}

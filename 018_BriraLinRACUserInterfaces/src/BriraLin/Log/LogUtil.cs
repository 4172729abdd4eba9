using BriraLin.Framework;

namespace BriraLin.Log
{
    /// <summary>
    /// Short log calls of the screens, written to the framework logger.
    /// </summary>
    public static class LogUtil
    {
        public static void Debug(string message)
        {
            FrameworkSetting.Logger.Debug(message);
        }

        public static void Info(string message)
        {
            FrameworkSetting.Logger.Info(message);
        }

        public static void LogInfo(string message)
        {
            FrameworkSetting.Logger.Info(message);
        }
    }
}

using BriraLin.Framework;

namespace BriraLin.RAC.UserInterfaces.Helpers
{
    /// <summary>
    /// Kind of a log entry written by the commands.
    /// </summary>
    public enum Category
    {
        Info,
        Exception,
        RaconPrompt
    }

    /// <summary>
    /// Writes the commands' log entries to the framework logger.
    /// </summary>
    public static class RaconLogHelper
    {
        public static void WriteLog(string message)
        {
            WriteLog(message, Category.Info);
        }

        /// <summary>
        /// Exceptions go to the error level; other entries to the info level, tagged with their
        /// category.
        /// </summary>
        public static void WriteLog(string message, Category category)
        {
            if (category == Category.Exception)
            {
                FrameworkSetting.Logger.Error(message);
            }
            else
            {
                FrameworkSetting.Logger.Info("[" + category + "] " + message);
            }
        }
    }
}

using BriraLin.Framework;

namespace BriraLin.Framework.Logging
{
    /// <summary>
    /// Static log calls of the screens (format and arguments), written to the framework logger.
    /// </summary>
    public static class Logger
    {
        public static void Info(string format, params object[] args)
        {
            FrameworkSetting.Logger.InfoFormat(format, args);
        }

        /// <summary>
        /// The framework logger itself.
        /// </summary>
        public static BriraLin.Framework.Logger.ILogger GetLog4Instance()
        {
            return FrameworkSetting.Logger;
        }
    }
}

using BriraLin.Framework.Logger;

namespace BriraLin.Framework.Logging
{
    /// <summary>
    /// The screens' warning call on the framework logger.
    /// </summary>
    public static class LoggerExtensions
    {
        public static void LogWarning(this ILogger logger, string message)
        {
            logger.Warn(message);
        }
    }
}

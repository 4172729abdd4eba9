using System;
using log4net;

namespace BriraLin.Framework.Logger
{
    /// <summary>
    /// The XxxFormat(Exception, format, args) overloads that Logger hands on: log4net's ILog has
    /// them without the exception, so the message is formatted here and logged with it.
    /// </summary>
    internal static class LogExtensions
    {
        public static void DebugFormat(this ILog log, Exception exception, string format, params object[] args)
        {
            if (log.IsDebugEnabled) log.Debug(string.Format(format, args), exception);
        }

        public static void InfoFormat(this ILog log, Exception exception, string format, params object[] args)
        {
            if (log.IsInfoEnabled) log.Info(string.Format(format, args), exception);
        }

        public static void WarnFormat(this ILog log, Exception exception, string format, params object[] args)
        {
            if (log.IsWarnEnabled) log.Warn(string.Format(format, args), exception);
        }

        public static void ErrorFormat(this ILog log, Exception exception, string format, params object[] args)
        {
            if (log.IsErrorEnabled) log.Error(string.Format(format, args), exception);
        }

        public static void FatalFormat(this ILog log, Exception exception, string format, params object[] args)
        {
            if (log.IsFatalEnabled) log.Fatal(string.Format(format, args), exception);
        }
    }
}

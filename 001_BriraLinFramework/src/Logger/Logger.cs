/*
 * Wraps a single log4net logger behind the ILogger interface, so callers depend on ILogger rather
 * than log4net directly. Each instance resolves its log4net logger once, by name or by type, and
 * every property and method forwards to it unchanged. The static constructor configures log4net
 * before any instance exists. The level checks, plain messages, messages with exceptions and
 * format overloads all repeat the same pattern for Debug, Error, Fatal, Info and Warn.
 */
using System;
using log4net;
using log4net.Config;

namespace BriraLin.Framework.Logger
{
    public class Logger : ILogger
    {
        /// <summary>
        /// The only state an instance holds. It is set once in a constructor, and every member
        /// below forwards to it.
        /// </summary>
        private readonly ILog log;

        /// <summary>
        /// log4net hands back the same logger for the same name, so two Logger instances built with
        /// equal names share levels and appenders. Dotted names such as "App.Data" inherit settings
        /// from "App".
        /// </summary>
        public Logger(string name)
        {
            log = LogManager.GetLogger(name);
        }

        /// <summary>
        /// The logger is named after the type, so its settings follow the type's namespace
        /// hierarchy in the log4net configuration.
        /// </summary>
        public Logger(Type type)
        {
            log = LogManager.GetLogger(type);
        }

        /// <summary>
        /// Each level property reads the wrapped logger's current setting on every call, so callers
        /// can skip building costly messages when that level is off.
        /// </summary>
        public bool IsDebugEnabled
        {
            get { return log.IsDebugEnabled; }
        }

        public bool IsErrorEnabled
        {
            get { return log.IsErrorEnabled; }
        }

        public bool IsFatalEnabled
        {
            get { return log.IsFatalEnabled; }
        }

        public bool IsInfoEnabled
        {
            get { return log.IsInfoEnabled; }
        }

        public bool IsWarnEnabled
        {
            get { return log.IsWarnEnabled; }
        }

        /// <summary>
        /// The message is an object, not a string; log4net renders it to text only if the Debug
        /// level is enabled.
        /// </summary>
        public void Debug(object message)
        {
            log.Debug(message);
        }

        /// <summary>
        /// The exception is passed alongside the message, so layouts can print its details and
        /// stack trace after the text.
        /// </summary>
        public void Debug(object message, Exception exception)
        {
            log.Debug(message, exception);
        }

        /// <summary>
        /// The Exception-first format overloads forward the exception, format and arguments in the
        /// same order to the wrapped logger.
        /// </summary>
        public void DebugFormat(Exception exception, string format, params object[] args)
        {
            log.DebugFormat(exception, format, args);
        }

        /// <summary>
        /// The fixed one-, two- and three-argument overloads hand the values straight through
        /// without packing them into an array at this layer.
        /// </summary>
        public void DebugFormat(Exception exception, string format, object arg0)
        {
            log.DebugFormat(exception, format, arg0);
        }

        public void DebugFormat(Exception exception, string format, object arg0, object arg1)
        {
            log.DebugFormat(exception, format, arg0, arg1);
        }

        public void DebugFormat(Exception exception, string format, object arg0, object arg1, object arg2)
        {
            log.DebugFormat(exception, format, arg0, arg1, arg2);
        }

        public void DebugFormat(string format, object arg0)
        {
            log.DebugFormat(format, arg0);
        }

        /// <summary>
        /// The params overload takes any number of arguments. For example, DebugFormat("{0} of
        /// {1}", 3, 10) produces "3 of 10" when Debug is enabled.
        /// </summary>
        public void DebugFormat(string format, params object[] args)
        {
            log.DebugFormat(format, args);
        }

        /// <summary>
        /// The provider controls culture-specific formatting of numbers and dates in the arguments,
        /// for example the decimal separator.
        /// </summary>
        public void DebugFormat(IFormatProvider provider, string format, params object[] args)
        {
            log.DebugFormat(provider, format, args);
        }

        public void DebugFormat(string format, object arg0, object arg1)
        {
            log.DebugFormat(format, arg0, arg1);
        }

        public void DebugFormat(string format, object arg0, object arg1, object arg2)
        {
            log.DebugFormat(format, arg0, arg1, arg2);
        }

        /// <summary>
        /// The Error members mirror the Debug ones above, one for one, at the Error level.
        /// </summary>
        public void Error(object message)
        {
            log.Error(message);
        }

        public void Error(object message, Exception exception)
        {
            log.Error(message, exception);
        }

        public void ErrorFormat(Exception exception, string format, params object[] args)
        {
            log.ErrorFormat(exception, format, args);
        }

        public void ErrorFormat(Exception exception, string format, object arg0)
        {
            log.ErrorFormat(exception, format, arg0);
        }

        public void ErrorFormat(Exception exception, string format, object arg0, object arg1)
        {
            log.ErrorFormat(exception, format, arg0, arg1);
        }

        public void ErrorFormat(Exception exception, string format, object arg0, object arg1, object arg2)
        {
            log.ErrorFormat(exception, format, arg0, arg1, arg2);
        }

        public void ErrorFormat(string format, object arg0)
        {
            log.ErrorFormat(format, arg0);
        }

        public void ErrorFormat(string format, params object[] args)
        {
            log.ErrorFormat(format, args);
        }

        public void ErrorFormat(IFormatProvider provider, string format, params object[] args)
        {
            log.ErrorFormat(provider, format, args);
        }

        public void ErrorFormat(string format, object arg0, object arg1)
        {
            log.ErrorFormat(format, arg0, arg1);
        }

        public void ErrorFormat(string format, object arg0, object arg1, object arg2)
        {
            log.ErrorFormat(format, arg0, arg1, arg2);
        }

        /// <summary>
        /// The Fatal members follow the same pattern at the Fatal level, apart from the two
        /// explicit implementations below.
        /// </summary>
        public void Fatal(object message)
        {
            log.Fatal(message);
        }

        public void Fatal(object message, Exception exception)
        {
            log.Fatal(message, exception);
        }

        public void FatalFormat(Exception exception, string format, params object[] args)
        {
            log.FatalFormat(exception, format, args);
        }

        public void FatalFormat(Exception exception, string format, object arg0)
        {
            log.FatalFormat(exception, format, arg0);
        }

        public void FatalFormat(Exception exception, string format, object arg0, object arg1)
        {
            log.FatalFormat(exception, format, arg0, arg1);
        }

        public void FatalFormat(Exception exception, string format, object arg0, object arg1, object arg2)
        {
            log.FatalFormat(exception, format, arg0, arg1, arg2);
        }

        public void FatalFormat(string format, object arg0)
        {
            log.FatalFormat(format, arg0);
        }

        /// <summary>
        /// This is an explicit interface implementation, so it can be called only through an
        /// ILogger reference. On a variable typed as Logger, a call with one to three arguments
        /// binds to the fixed-arity overloads instead.
        /// </summary>
        void ILogger.FatalFormat(string format, params object[] args)
        {
            log.FatalFormat(format, args);
        }

        /// <summary>
        /// This overload is also explicit, so a format provider can be supplied for Fatal messages
        /// only through an ILogger reference.
        /// </summary>
        void ILogger.FatalFormat(IFormatProvider provider, string format, params object[] args)
        {
            log.FatalFormat(provider, format, args);
        }

        /// <summary>
        /// The two- and three-argument Fatal overloads are public again and can be called through
        /// either type.
        /// </summary>
        public void FatalFormat(string format, object arg0, object arg1)
        {
            log.FatalFormat(format, arg0, arg1);
        }

        public void FatalFormat(string format, object arg0, object arg1, object arg2)
        {
            log.FatalFormat(format, arg0, arg1, arg2);
        }

        /// <summary>
        /// The Info members repeat the same forwarding pattern at the Info level.
        /// </summary>
        public void Info(object message)
        {
            log.Info(message);
        }

        public void Info(object message, Exception exception)
        {
            log.Info(message, exception);
        }

        public void InfoFormat(Exception exception, string format, params object[] args)
        {
            log.InfoFormat(exception, format, args);
        }

        public void InfoFormat(Exception exception, string format, object arg0)
        {
            log.InfoFormat(exception, format, arg0);
        }

        public void InfoFormat(Exception exception, string format, object arg0, object arg1)
        {
            log.InfoFormat(exception, format, arg0, arg1);
        }

        public void InfoFormat(Exception exception, string format, object arg0, object arg1, object arg2)
        {
            log.InfoFormat(exception, format, arg0, arg1, arg2);
        }

        public void InfoFormat(string format, object arg0)
        {
            log.InfoFormat(format, arg0);
        }

        public void InfoFormat(string format, params object[] args)
        {
            log.InfoFormat(format, args);
        }

        public void InfoFormat(IFormatProvider provider, string format, params object[] args)
        {
            log.InfoFormat(provider, format, args);
        }

        public void InfoFormat(string format, object arg0, object arg1)
        {
            log.InfoFormat(format, arg0, arg1);
        }

        public void InfoFormat(string format, object arg0, object arg1, object arg2)
        {
            log.InfoFormat(format, arg0, arg1, arg2);
        }

        /// <summary>
        /// The Warn members repeat the same forwarding pattern at the Warn level.
        /// </summary>
        public void Warn(object message)
        {
            log.Warn(message);
        }

        public void Warn(object message, Exception exception)
        {
            log.Warn(message, exception);
        }

        public void WarnFormat(Exception exception, string format, params object[] args)
        {
            log.WarnFormat(exception, format, args);
        }

        public void WarnFormat(Exception exception, string format, object arg0)
        {
            log.WarnFormat(exception, format, arg0);
        }

        public void WarnFormat(Exception exception, string format, object arg0, object arg1)
        {
            log.WarnFormat(exception, format, arg0, arg1);
        }

        public void WarnFormat(Exception exception, string format, object arg0, object arg1, object arg2)
        {
            log.WarnFormat(exception, format, arg0, arg1, arg2);
        }

        public void WarnFormat(string format, object arg0)
        {
            log.WarnFormat(format, arg0);
        }

        public void WarnFormat(string format, params object[] args)
        {
            log.WarnFormat(format, args);
        }

        public void WarnFormat(IFormatProvider provider, string format, params object[] args)
        {
            log.WarnFormat(provider, format, args);
        }

        public void WarnFormat(string format, object arg0, object arg1)
        {
            log.WarnFormat(format, arg0, arg1);
        }

        public void WarnFormat(string format, object arg0, object arg1, object arg2)
        {
            log.WarnFormat(format, arg0, arg1, arg2);
        }

        /// <summary>
        /// The runtime runs the static constructor once, before the first Logger is created. This
        /// means the LogManager.GetLogger calls in both constructors always see a configured
        /// log4net repository.
        /// </summary>
        static Logger()
        {
            // With no arguments, the configurator reads the log4net section of the application's
            // configuration file. If that section is absent, no appenders are set up and messages
            // are not written anywhere.
            XmlConfigurator.Configure();
        }
    }
}

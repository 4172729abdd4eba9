using System;
using log4net;
using log4net.Config;

namespace BriraLin.Framework.Logger
{
    /// <summary>
    /// Thin wrapper that hands every call straight to a log4net logger, so callers depend on
    /// ILogger rather than on log4net itself. Level checks, formatting and output all belong to the
    /// log4net configuration.
    /// </summary>
    public class Logger : ILogger
    {
        /// <summary>
        /// Set once in the constructor and never replaced, so every call on this instance goes to
        /// the same named log4net logger.
        /// </summary>
        private readonly ILog fw;

        /// <summary>
        /// The name picks the log4net logger, and with it the levels and appenders that apply to it
        /// in the configuration.
        /// </summary>
        public Logger(string n)
        {
            fw = LogManager.GetLogger(n);
        }

        /// <summary>
        /// Uses the type's full name as the logger name, the same logger the string constructor
        /// would return for that name.
        /// </summary>
        public Logger(Type n)
        {
            fw = LogManager.GetLogger(n);
        }

        /// <summary>
        /// Check this before building an expensive message, so the work is skipped when debug
        /// output is switched off.
        /// </summary>
        public bool IsDebugEnabled
        {
            get { return fw.IsDebugEnabled; }
        }

        public bool IsErrorEnabled
        {
            get { return fw.IsErrorEnabled; }
        }

        public bool IsFatalEnabled
        {
            get { return fw.IsFatalEnabled; }
        }

        public bool IsInfoEnabled
        {
            get { return fw.IsInfoEnabled; }
        }

        public bool IsWarnEnabled
        {
            get { return fw.IsWarnEnabled; }
        }

        public void Debug(object n)
        {
            fw.Debug(n);
        }

        public void Debug(object n, Exception o)
        {
            fw.Debug(n, o);
        }

        /// <summary>
        /// The overloads with a fixed number of arguments pass through to the matching log4net
        /// overloads, so no params array is allocated on those calls.
        /// </summary>
        public void DebugFormat(Exception n, string o, params object[] args)
        {
            fw.DebugFormat(n, o, args);
        }

        public void DebugFormat(Exception n, string o, object s)
        {
            fw.DebugFormat(n, o, s);
        }

        public void DebugFormat(Exception n, string o, object s, object @as)
        {
            fw.DebugFormat(n, o, s, @as);
        }

        public void DebugFormat(Exception n, string o, object s, object @as, object by)
        {
            fw.DebugFormat(n, o, s, @as, by);
        }

        public void DebugFormat(string n, object o)
        {
            fw.DebugFormat(n, o);
        }

        public void DebugFormat(string n, params object[] args)
        {
            fw.DebugFormat(n, args);
        }

        /// <summary>
        /// The format provider controls how numbers and dates in the arguments are written, for
        /// example the decimal separator.
        /// </summary>
        public void DebugFormat(IFormatProvider n, string o, params object[] args)
        {
            fw.DebugFormat(n, o, args);
        }

        public void DebugFormat(string n, object o, object s)
        {
            fw.DebugFormat(n, o, s);
        }

        public void DebugFormat(string n, object o, object s, object @as)
        {
            fw.DebugFormat(n, o, s, @as);
        }

        public void Error(object n)
        {
            fw.Error(n);
        }

        public void Error(object n, Exception o)
        {
            fw.Error(n, o);
        }

        public void ErrorFormat(Exception n, string o, params object[] args)
        {
            fw.ErrorFormat(n, o, args);
        }

        public void ErrorFormat(Exception n, string o, object s)
        {
            fw.ErrorFormat(n, o, s);
        }

        public void ErrorFormat(Exception n, string o, object s, object @as)
        {
            fw.ErrorFormat(n, o, s, @as);
        }

        public void ErrorFormat(Exception n, string o, object s, object @as, object by)
        {
            fw.ErrorFormat(n, o, s, @as, by);
        }

        public void ErrorFormat(string n, object o)
        {
            fw.ErrorFormat(n, o);
        }

        public void ErrorFormat(string n, params object[] args)
        {
            fw.ErrorFormat(n, args);
        }

        public void ErrorFormat(IFormatProvider n, string o, params object[] args)
        {
            fw.ErrorFormat(n, o, args);
        }

        public void ErrorFormat(string n, object o, object s)
        {
            fw.ErrorFormat(n, o, s);
        }

        public void ErrorFormat(string n, object o, object s, object @as)
        {
            fw.ErrorFormat(n, o, s, @as);
        }

        public void Fatal(object n)
        {
            fw.Fatal(n);
        }

        public void Fatal(object n, Exception o)
        {
            fw.Fatal(n, o);
        }

        public void FatalFormat(Exception n, string o, params object[] args)
        {
            fw.FatalFormat(n, o, args);
        }

        public void FatalFormat(Exception n, string o, object s)
        {
            fw.FatalFormat(n, o, s);
        }

        public void FatalFormat(Exception n, string o, object s, object @as)
        {
            fw.FatalFormat(n, o, s, @as);
        }

        public void FatalFormat(Exception n, string o, object s, object @as, object by)
        {
            fw.FatalFormat(n, o, s, @as, by);
        }

        public void FatalFormat(string n, object o)
        {
            fw.FatalFormat(n, o);
        }

        /// <summary>
        /// Implemented explicitly, so this overload can only be called through an ILogger reference
        /// and not on a variable typed as Logger.
        /// </summary>
        void ILogger.FatalFormat(string n, params object[] args)
        {
            fw.FatalFormat(n, args);
        }

        /// <summary>
        /// Also explicit, so the same rule applies: call it through ILogger.
        /// </summary>
        void ILogger.FatalFormat(IFormatProvider n, string o, params object[] args)
        {
            fw.FatalFormat(n, o, args);
        }

        public void FatalFormat(string n, object o, object s)
        {
            fw.FatalFormat(n, o, s);
        }

        public void FatalFormat(string n, object o, object s, object @as)
        {
            fw.FatalFormat(n, o, s, @as);
        }

        public void Info(object n)
        {
            fw.Info(n);
        }

        public void Info(object n, Exception o)
        {
            fw.Info(n, o);
        }

        public void InfoFormat(Exception n, string o, params object[] args)
        {
            fw.InfoFormat(n, o, args);
        }

        public void InfoFormat(Exception n, string o, object s)
        {
            fw.InfoFormat(n, o, s);
        }

        public void InfoFormat(Exception n, string o, object s, object @as)
        {
            fw.InfoFormat(n, o, s, @as);
        }

        public void InfoFormat(Exception n, string o, object s, object @as, object by)
        {
            fw.InfoFormat(n, o, s, @as, by);
        }

        public void InfoFormat(string n, object o)
        {
            fw.InfoFormat(n, o);
        }

        public void InfoFormat(string n, params object[] args)
        {
            fw.InfoFormat(n, args);
        }

        public void InfoFormat(IFormatProvider n, string o, params object[] args)
        {
            fw.InfoFormat(n, o, args);
        }

        public void InfoFormat(string n, object o, object s)
        {
            fw.InfoFormat(n, o, s);
        }

        public void InfoFormat(string n, object o, object s, object @as)
        {
            fw.InfoFormat(n, o, s, @as);
        }

        public void Warn(object n)
        {
            fw.Warn(n);
        }

        public void Warn(object n, Exception o)
        {
            fw.Warn(n, o);
        }

        public void WarnFormat(Exception n, string o, params object[] args)
        {
            fw.WarnFormat(n, o, args);
        }

        public void WarnFormat(Exception n, string o, object s)
        {
            fw.WarnFormat(n, o, s);
        }

        public void WarnFormat(Exception n, string o, object s, object @as)
        {
            fw.WarnFormat(n, o, s, @as);
        }

        public void WarnFormat(Exception n, string o, object s, object @as, object by)
        {
            fw.WarnFormat(n, o, s, @as, by);
        }

        public void WarnFormat(string n, object o)
        {
            fw.WarnFormat(n, o);
        }

        public void WarnFormat(string n, params object[] args)
        {
            fw.WarnFormat(n, args);
        }

        public void WarnFormat(IFormatProvider n, string o, params object[] args)
        {
            fw.WarnFormat(n, o, args);
        }

        public void WarnFormat(string n, object o, object s)
        {
            fw.WarnFormat(n, o, s);
        }

        public void WarnFormat(string n, object o, object s, object @as)
        {
            fw.WarnFormat(n, o, s, @as);
        }

        /// <summary>
        /// Runs once per application domain, before the first Logger is created or any static
        /// member is used, so log4net reads its XML settings before any logger is fetched. Without
        /// it, log4net would stay unconfigured and drop the output.
        /// </summary>
        static Logger()
        {
            // With no arguments this reads the log4net section of the application configuration
            // file.
            XmlConfigurator.Configure();
        }
    }
}

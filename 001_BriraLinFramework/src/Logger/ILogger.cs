using System;

namespace BriraLin.Framework.Logger
{
  /// <summary>
  /// 接口ILogger
  /// 记录日志
  /// </summary>
  public interface ILogger
  {
    #region 接口ILogger成员
    /// <summary>
    /// 属性IsDebugEnabled
    /// 是否允许输出Debug信息,bool类型
    /// </summary>
    bool IsDebugEnabled { get; }
    /// <summary>
    /// 属性IsErrorEnabled
    /// 是否允许输出Error信息,bool类型
    /// </summary>
    bool IsErrorEnabled { get; }
    /// <summary>
    /// 属性IsFatalEnabled
    /// 是否允许输出Fatal信息,bool类型
    /// </summary>
    bool IsFatalEnabled { get; }
    /// <summary>
    /// 属性IsInfoEnabled
    /// 是否允许输出Info信息,bool类型
    /// </summary>
    bool IsInfoEnabled { get; }
    /// <summary>
    /// 属性IsWarnEnabled
    /// 是否允许输出Warn信息,bool类型
    /// </summary>
    bool IsWarnEnabled { get; }
    /// <summary>
    /// 方法Debug
    /// </summary>
    /// <param name="message">调试信息</param>
    void Debug(object message);
    /// <summary>
    /// 方法Debug
    /// </summary>
    /// <param name="message">调试信息</param>
    /// <param name="exception">异常</param>
    void Debug(object message, Exception exception);
    /// <summary>
    /// 方法DebugFormat
    /// </summary>
    /// <param name="exception">异常</param>
    /// <param name="format">调试信息格式</param>
    /// <param name="args">参数</param>
    void DebugFormat(Exception exception, string format, params object[] args);
    /// <summary>
    /// 方法DebugFormat
    /// </summary>
    /// <param name="exception">异常</param>
    /// <param name="format">调试信息格式</param>
    /// <param name="arg0">参数</param>
    void DebugFormat(Exception exception, string format, object arg0);
    /// <summary>
    /// 方法DebugFormat
    /// </summary>
    /// <param name="exception">异常</param>
    /// <param name="format">调试信息格式</param>
    /// <param name="arg0">参数</param>
    /// <param name="arg1">参数</param>
    void DebugFormat(Exception exception, string format, object arg0, object arg1);
    /// <summary>
    /// 方法DebugFormat
    /// </summary>
    /// <param name="exception">异常</param>
    /// <param name="format">调试信息格式</param>
    /// <param name="arg0">参数</param>
    /// <param name="arg1">参数</param>
    /// <param name="arg2">参数</param>
    void DebugFormat(Exception exception, string format, object arg0, object arg1, object arg2);
    /// <summary>
    /// 方法DebugFormat
    /// </summary>
    /// <param name="format">调试信息格式</param>
    /// <param name="arg0">参数</param>
    void DebugFormat(string format, object arg0);
    /// <summary>
    /// 方法DebugFormat
    /// </summary>
    /// <param name="format">调试信息格式</param>
    /// <param name="args">参数</param>
    void DebugFormat(string format, params object[] args);
    /// <summary>
    /// 方法DebugFormat
    /// </summary>
    /// <param name="provider">格式提供器</param>
    /// <param name="format">调试信息格式</param>
    /// <param name="args">参数</param>
    void DebugFormat(IFormatProvider provider, string format, params object[] args);
    /// <summary>
    /// 方法DebugFormat
    /// </summary>
    /// <param name="format">调试信息格式</param>
    /// <param name="arg0">参数</param>
    /// <param name="arg1">参数</param>
    void DebugFormat(string format, object arg0, object arg1);
    /// <summary>
    /// 方法DebugFormat
    /// </summary>
    /// <param name="format">调试信息格式</param>
    /// <param name="arg0">参数</param>
    /// <param name="arg1">参数</param>
    /// <param name="arg2">参数</param>
    void DebugFormat(string format, object arg0, object arg1, object arg2);
    /// <summary>
    /// 方法Error
    /// </summary>
    /// <param name="message">错误信息</param>
    void Error(object message);
    /// <summary>
    /// 方法Error
    /// </summary>
    /// <param name="message">错误信息</param>
    /// <param name="exception">异常</param>
    void Error(object message, Exception exception);
    /// <summary>
    /// 方法ErrorFormat
    /// </summary>
    /// <param name="exception">异常</param>
    /// <param name="format">错误信息格式</param>
    /// <param name="args">参数</param>
    void ErrorFormat(Exception exception, string format, params object[] args);
    /// <summary>
    /// 方法ErrorFormat
    /// </summary>
    /// <param name="exception">异常</param>
    /// <param name="format">错误信息格式</param>
    /// <param name="arg0">参数</param>
    void ErrorFormat(Exception exception, string format, object arg0);
    /// <summary>
    /// 方法ErrorFormat
    /// </summary>
    /// <param name="exception">异常</param>
    /// <param name="format">错误信息格式</param>
    /// <param name="arg0">参数</param>
    /// <param name="arg1">参数</param>
    void ErrorFormat(Exception exception, string format, object arg0, object arg1);
    /// <summary>
    /// 方法ErrorFormat
    /// </summary>
    /// <param name="exception">异常</param>
    /// <param name="format">错误信息格式</param>
    /// <param name="arg0">参数</param>
    /// <param name="arg1">参数</param>
    /// <param name="arg2">参数</param>
    void ErrorFormat(Exception exception, string format, object arg0, object arg1, object arg2);
    /// <summary>
    /// 方法ErrorFormat
    /// </summary>
    /// <param name="format">错误信息格式</param>
    /// <param name="arg0">参数</param>
    void ErrorFormat(string format, object arg0);
    /// <summary>
    /// 方法ErrorFormat
    /// </summary>
    /// <param name="format">错误信息格式</param>
    /// <param name="args">参数</param>
    void ErrorFormat(string format, params object[] args);
    /// <summary>
    /// 方法ErrorFormat
    /// </summary>
    /// <param name="provider">格式提供器</param>
    /// <param name="format">错误信息格式</param>
    /// <param name="args">参数</param>
    void ErrorFormat(IFormatProvider provider, string format, params object[] args);
    /// <summary>
    /// 方法ErrorFormat
    /// </summary>
    /// <param name="format">错误信息格式</param>
    /// <param name="arg0">参数</param>
    /// <param name="arg1">参数</param>
    void ErrorFormat(string format, object arg0, object arg1);
    /// <summary>
    /// 方法ErrorFormat
    /// </summary>
    /// <param name="format">错误信息格式</param>
    /// <param name="arg0">参数</param>
    /// <param name="arg1">参数</param>
    /// <param name="arg2">参数</param>
    void ErrorFormat(string format, object arg0, object arg1, object arg2);
    /// <summary>
    /// 方法Fatal
    /// </summary>
    /// <param name="message">灾难性错误信息</param>
    void Fatal(object message);
    /// <summary>
    /// 方法Fatal
    /// </summary>
    /// <param name="message">灾难性错误信息</param>
    /// <param name="exception">异常</param>
    void Fatal(object message, Exception exception);
    /// <summary>
    /// 方法FatalFormat
    /// </summary>
    /// <param name="exception">异常</param>
    /// <param name="format">灾难性错误信息格式</param>
    /// <param name="args">参数</param>
    void FatalFormat(Exception exception, string format, params object[] args);
    /// <summary>
    /// 方法FatalFormat
    /// </summary>
    /// <param name="exception">异常</param>
    /// <param name="format">灾难性错误信息格式</param>
    /// <param name="arg0">参数</param>
    void FatalFormat(Exception exception, string format, object arg0);
    /// <summary>
    /// 方法FatalFormat
    /// </summary>
    /// <param name="exception">异常</param>
    /// <param name="format">灾难性错误信息格式</param>
    /// <param name="arg0">参数</param>
    /// <param name="arg1">参数</param>
    void FatalFormat(Exception exception, string format, object arg0, object arg1);
    /// <summary>
    /// 方法FatalFormat
    /// </summary>
    /// <param name="exception">异常</param>
    /// <param name="format">灾难性错误信息格式</param>
    /// <param name="arg0">参数</param>
    /// <param name="arg1">参数</param>
    /// <param name="arg2">参数</param>
    void FatalFormat(Exception exception, string format, object arg0, object arg1, object arg2);
    /// <summary>
    /// 方法FatalFormat
    /// </summary>
    /// <param name="format">灾难性错误信息格式</param>
    /// <param name="arg0">参数</param>
    void FatalFormat(string format, object arg0);
    /// <summary>
    /// 方法FatalFormat
    /// </summary>
    /// <param name="format">灾难性错误信息格式</param>
    /// <param name="args">参数</param>
    void FatalFormat(string format, params object[] args);
    /// <summary>
    /// 方法FatalFormat
    /// </summary>
    /// <param name="provider">格式提供器</param>
    /// <param name="format">灾难性错误信息格式</param>
    /// <param name="args">参数</param>
    void FatalFormat(IFormatProvider provider, string format, params object[] args);
    /// <summary>
    /// 方法FatalFormat
    /// </summary>
    /// <param name="format">灾难性错误信息格式</param>
    /// <param name="arg0">参数</param>
    /// <param name="arg1">参数</param>
    void FatalFormat(string format, object arg0, object arg1);
    /// <summary>
    /// 方法FatalFormat
    /// </summary>
    /// <param name="format">灾难性错误信息格式</param>
    /// <param name="arg0">参数</param>
    /// <param name="arg1">参数</param>
    /// <param name="arg2">参数</param>
    void FatalFormat(string format, object arg0, object arg1, object arg2);
    /// <summary>
    /// 方法Info
    /// </summary>
    /// <param name="message">提示信息</param>
    void Info(object message);
    /// <summary>
    /// 方法Info
    /// </summary>
    /// <param name="message">提示信息</param>
    /// <param name="exception">异常</param>
    void Info(object message, Exception exception);
    /// <summary>
    /// 方法InfoFormat
    /// </summary>
    /// <param name="exception">异常</param>
    /// <param name="format">提示信息格式</param>
    /// <param name="args">参数</param>
    void InfoFormat(Exception exception, string format, params object[] args);
    /// <summary>
    /// 方法InfoFormat
    /// </summary>
    /// <param name="exception">异常</param>
    /// <param name="format">提示信息格式</param>
    /// <param name="arg0">参数</param>
    void InfoFormat(Exception exception, string format, object arg0);
    /// <summary>
    /// 方法InfoFormat
    /// </summary>
    /// <param name="exception">异常</param>
    /// <param name="format">提示信息格式</param>
    /// <param name="arg0">参数</param>
    /// <param name="arg1">参数</param>
    void InfoFormat(Exception exception, string format, object arg0, object arg1);
    /// <summary>
    /// 方法InfoFormat
    /// </summary>
    /// <param name="exception">异常</param>
    /// <param name="format">提示信息格式</param>
    /// <param name="arg0">参数</param>
    /// <param name="arg1">参数</param>
    /// <param name="arg2">参数</param>
    void InfoFormat(Exception exception, string format, object arg0, object arg1, object arg2);
    /// <summary>
    /// 方法InfoFormat
    /// </summary>
    /// <param name="format">提示信息格式</param>
    /// <param name="arg0">参数</param>
    void InfoFormat(string format, object arg0);
    /// <summary>
    /// 方法InfoFormat
    /// </summary>
    /// <param name="format">提示信息格式</param>
    /// <param name="args">参数</param>
    void InfoFormat(string format, params object[] args);
    /// <summary>
    /// 方法InfoFormat
    /// </summary>
    /// <param name="provider">格式提供器</param>
    /// <param name="format">提示信息格式</param>
    /// <param name="args">参数</param>
    void InfoFormat(IFormatProvider provider, string format, params object[] args);
    /// <summary>
    /// 方法InfoFormat
    /// </summary>
    /// <param name="format">提示信息格式</param>
    /// <param name="arg0">参数</param>
    /// <param name="arg1">参数</param>
    void InfoFormat(string format, object arg0, object arg1);
    /// <summary>
    /// 方法InfoFormat
    /// </summary>
    /// <param name="format">提示信息格式</param>
    /// <param name="arg0">参数</param>
    /// <param name="arg1">参数</param>
    /// <param name="arg2">参数</param>
    void InfoFormat(string format, object arg0, object arg1, object arg2);
    /// <summary>
    /// 方法Warn
    /// </summary>
    /// <param name="message">警告信息</param>
    void Warn(object message);
    /// <summary>
    /// 方法Warn
    /// </summary>
    /// <param name="message">警告信息</param>
    /// <param name="exception">异常</param>
    void Warn(object message, Exception exception);
    /// <summary>
    /// 方法WarnFormat
    /// </summary>
    /// <param name="exception">异常</param>
    /// <param name="format">警告信息格式</param>
    /// <param name="args">参数</param>
    void WarnFormat(Exception exception, string format, params object[] args);
    /// <summary>
    /// 方法WarnFormat
    /// </summary>
    /// <param name="exception">异常</param>
    /// <param name="format">警告信息格式</param>
    /// <param name="arg0">参数</param>
    void WarnFormat(Exception exception, string format, object arg0);
    /// <summary>
    /// 方法WarnFormat
    /// </summary>
    /// <param name="exception">异常</param>
    /// <param name="format">警告信息格式</param>
    /// <param name="arg0">参数</param>
    /// <param name="arg1">参数</param>
    void WarnFormat(Exception exception, string format, object arg0, object arg1);
    /// <summary>
    /// 方法WarnFormat
    /// </summary>
    /// <param name="exception">异常</param>
    /// <param name="format">警告信息格式</param>
    /// <param name="arg0">参数</param>
    /// <param name="arg1">参数</param>
    /// <param name="arg2">参数</param>
    void WarnFormat(Exception exception, string format, object arg0, object arg1, object arg2);
    /// <summary>
    /// 方法WarnFormat
    /// </summary>
    /// <param name="format">警告信息格式</param>
    /// <param name="arg0">参数</param>
    void WarnFormat(string format, object arg0);
    /// <summary>
    /// 方法WarnFormat
    /// </summary>
    /// <param name="format">警告信息格式</param>
    /// <param name="args">参数</param>
    void WarnFormat(string format, params object[] args);
    /// <summary>
    /// 方法WarnFormat
    /// </summary>
    /// <param name="provider">格式提供器</param>
    /// <param name="format">警告信息格式</param>
    /// <param name="args">参数</param>
    void WarnFormat(IFormatProvider provider, string format, params object[] args);
    /// <summary>
    /// 方法WarnFormat
    /// </summary>
    /// <param name="format">警告信息格式</param>
    /// <param name="arg0">参数</param>
    /// <param name="arg1">参数</param>
    void WarnFormat(string format, object arg0, object arg1);
    /// <summary>
    /// 方法WarnFormat
    /// </summary>
    /// <param name="format">警告信息格式</param>
    /// <param name="arg0">参数</param>
    /// <param name="arg1">参数</param>
    /// <param name="arg2">参数</param>
    void WarnFormat(string format, object arg0, object arg1, object arg2);
    #endregion
  }
}

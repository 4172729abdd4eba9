using BriraLin.RAC.UserInterfaces.UI.Activate.Common.Constant;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.Install
{
  /// <summary>
  /// 服务器端异常
  /// </summary>
  internal enum ServerErrorType
  {
    /// <summary>
    /// 正常
    /// </summary>
    None,
  }
}

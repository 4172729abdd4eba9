/*
 * Activation error codes, with None as the sole member and the zero default.
 */
namespace BriraLin.RAC.UserInterfaces.UI.Activate.Common.Constant
{
  internal enum ErrorCode
  {
    None,
  }
}

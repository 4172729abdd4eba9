/*
 * States of a start-or-continue button, with Null as the zero default.
 */
namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.Datas
{
  public enum StartOrContinueButtonStatus
  {
    Null,
    Start,
    Continue,
  }
}

/*
 * Stages of a time animation, with Null as the zero default.
 */
namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.Datas
{
  public enum AnimationStageEnum
  {
    Null,
    Start,
    TimeOut,
    Continue,
    HalfWayStop,
    NextStage,
    LastStage,
    CustomShow,
  }
}

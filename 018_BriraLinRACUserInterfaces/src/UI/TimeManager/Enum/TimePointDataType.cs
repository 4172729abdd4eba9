namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.Enum
{
  public enum TimePointDataType
  {
    /// <summary>
    /// Both covers schedule and real time points together.
    /// </summary>
    Schedule,
    Real,
    Both,
  }
}

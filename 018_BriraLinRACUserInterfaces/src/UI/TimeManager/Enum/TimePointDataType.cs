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
    /// <summary>
    /// A point of the cost limit of the design (限额设计).
    /// </summary>
    限额设计,
  }
}

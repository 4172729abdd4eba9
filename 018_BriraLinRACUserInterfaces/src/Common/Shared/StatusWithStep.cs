namespace BriraLin.RAC.UserInterfaces.Common.ProgressBar
{
    /// <summary>
    /// The stage a long job reports with its step number: the start of each calculation stage.
    /// </summary>
    public enum StatusWithStep
    {
        BaseEnum,
        CalculateStart,
        MatchFuncitonStart,
        PropEditStart,
        UnitCaculateStart,
        ForceAccountCalculateStart
    }
}

namespace BriraLin.RAC.UserInterfaces.Common.Helpers
{
    /// <summary>How a command told in a RacResultWindow ended.</summary>
    public enum ResultWindowStatus
    {
        OK,
        Error
    }
}

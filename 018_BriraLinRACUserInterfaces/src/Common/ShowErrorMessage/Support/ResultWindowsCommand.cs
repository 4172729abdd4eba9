namespace BriraLin.RAC.UserInterfaces.Common.Helpers
{
    /// <summary>What the user chose in a RacResultWindow.</summary>
    public enum ResultWindowsCommand
    {
        None,
        Repeat
    }
}

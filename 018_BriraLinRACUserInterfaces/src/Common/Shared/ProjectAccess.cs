namespace BriraLin.RAC.UserInterfaces.Helpers
{
    /// <summary>
    /// How a command means to use the project of the active document.
    /// </summary>
    public enum ProjectAccess
    {
        Read,
        Write
    }
}

namespace BriraLin.RAC.UserInterfaces
{
    /// <summary>
    /// How a window's preparation went.
    /// </summary>
    public enum UITypeResult
    {
        Succeed,
        Fail
    }
}

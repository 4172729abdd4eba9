namespace BriraLin.RAC.UserInterfaces.Services
{
    /// <summary>
    /// The product's updates: what an update check found.
    /// </summary>
    public class CheckUpdateInfoList
    {
    }
}

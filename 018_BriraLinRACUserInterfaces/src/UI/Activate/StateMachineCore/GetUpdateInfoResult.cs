/*
 * Outcome of fetching update information: None by default, then fail or success.
 */
namespace BriraLin.RAC.UserInterfaces.UI.Activate.StateMachineCore
{
    public enum GetUpdateInfoResult
    {
        None,
        Fail,
        Success
    }
}

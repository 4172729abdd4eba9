/*
 * Network activation outcome, separating network, account and code failures from success.
 */
namespace BriraLin.RAC.UserInterfaces.UI.Activate.StateMachineCore
{
    public enum ActivateNetResult
    {
        None,
        NetFail,
        AccountFail,
        CodeFail,
        Success
    }
}

/*
 * Local activation outcome: None by default, then fail or success.
 */
namespace BriraLin.RAC.UserInterfaces.UI.Activate.StateMachineCore
{
    public enum ActivateLocalResult
    {
        None,
        Fail,
        Success
    }
}

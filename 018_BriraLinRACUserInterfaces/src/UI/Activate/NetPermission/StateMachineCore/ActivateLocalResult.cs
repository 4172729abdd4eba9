/*
 * None is 0, the default before a result is assigned.
 */
namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.StateMachineCore
{
    public enum ActivateLocalResult
    {
        None,
        //激活失败
        Fail,
        //激活成功
        Success
    }
}

/*
 * Outcome of a network activation: None is 0, then one value per failure cause, then Success at 4.
 */
namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.StateMachineCore
{
    public enum ActivateNetResult
    {
        None,
        //网络原因，激活失败
        NetFail,
        //账户不存在，激活失败
        AccountFail,
        //激活码不存正确或者已经到期，激活失败
        CodeFail,
        //激活成功
        Success
    }
}

/*
 * None is 0, the default; Fail is 1 and Success is 2.
 */
namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.StateMachineCore
{
    public enum GetUpdateInfoResult
    {
        None,
        //获取更新信息失败
        Fail,
        //获取更新信息成功
        Success
    }
}

using BriraLin.RAC.UserInterfaces.UI.MethodsManage.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.Interfaces
{
    /// <summary>
    /// The method manager an upholder belongs to: the quota manage view model its screens share.
    /// </summary>
    public interface IMethodManageParent
    {
        DeMethodManageViewModel NavigatorInstance { get; }
    }
}

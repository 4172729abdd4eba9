/*
 * Four preview stages; Relation, value 0, is the default and None is 3.
 */
namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp
{
    /// <summary>
    /// 预览窗口的枚举
    /// </summary>
    public enum MethodViewStage
    {
        Relation,
        SameType,
        All,
        None,
    }
}

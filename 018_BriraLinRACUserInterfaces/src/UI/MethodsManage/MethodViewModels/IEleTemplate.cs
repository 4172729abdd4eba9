namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels
{
    /// <summary>
    /// A template whose items are valued (the quota templates).
    /// </summary>
    public interface IEleTemplate
    {
    }
}

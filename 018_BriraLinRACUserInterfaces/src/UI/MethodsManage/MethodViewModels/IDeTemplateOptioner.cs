namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels
{
    /// <summary>
    /// Keeps a quota template's task items.
    /// </summary>
    public interface IDeTemplateOptioner
    {
        DeTaskItems DeTaskItems { get; }
    }
}

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels
{
    /// <summary>
    /// Values a template's items.
    /// </summary>
    public interface IEleTemplateOptioner
    {
        void DoValuation();
    }
}

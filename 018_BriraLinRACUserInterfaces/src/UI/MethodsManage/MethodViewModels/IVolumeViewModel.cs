namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels
{
    /// <summary>
    /// A template shown in the quota chapters' template list.
    /// </summary>
    public interface IVolumeViewModel
    {
        TemplateBase Model { get; }
    }
}

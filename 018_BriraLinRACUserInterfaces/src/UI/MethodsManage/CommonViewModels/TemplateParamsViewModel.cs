namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels
{
    /// <summary>
    /// The parameter templates listed for the component picked, kept in its method setting as its methods are.
    /// </summary>
    public class TemplateParamsViewModel : TemplateMethodsViewModel
    {
    }
}

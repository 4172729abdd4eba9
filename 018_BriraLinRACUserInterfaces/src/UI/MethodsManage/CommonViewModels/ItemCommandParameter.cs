using BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels
{
    /// <summary>
    /// The method template an item command acts on.
    /// </summary>
    public class ItemCommandParameter
    {
        public TemplateBase Item { get; set; }
    }
}

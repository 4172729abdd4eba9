using BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.ViewModels
{
    public abstract partial class MethodManageViewModelBase
    {
        /// <summary>
        /// The bill template node of the component picked: its reality code is the name of the bill database
        /// that upholds the component's templates.
        /// </summary>
        private readonly QdTemplate qd = new QdTemplate();

        /// <summary>
        /// Whether one component alone is managed.
        /// </summary>
        public bool ManageSingle
        {
            get { return ComponentNodes != null && ComponentNodes.Count == 1; }
        }

        private bool isWorking;

        /// <summary>
        /// Whether the screen is switching to another component.
        /// </summary>
        public bool IsWorking
        {
            get { return isWorking; }
            set
            {
                isWorking = value;
                RaisePropertyChanged(() => IsWorking);
            }
        }

        /// <summary>
        /// The method templates of the component picked.
        /// </summary>
        public TemplateMethodsViewModel TemplateMethodsViewModel { get; } = new TemplateMethodsViewModel();

        /// <summary>
        /// The parameter templates of the component picked.
        /// </summary>
        public TemplateParamsViewModel TemplateParamsViewModel { get; } = new TemplateParamsViewModel();

        /// <summary>
        /// Keeps the current component's method setting in its bill method templates.
        /// </summary>
        protected void SaveCurrent()
        {
            if (ComponentNode != null)
                CodeBasedEngineFacade.SaveMethodSetting(ComponentNode.Data);
        }

        private bool ImportCanExecute(ItemCommandParameter parameter)
        {
            return ComponentNode != null && parameter != null && parameter.Item != null;
        }

        /// <summary>
        /// Adds the template to the current component's methods (once).
        /// </summary>
        private void ImportCommandExecute(ItemCommandParameter parameter)
        {
            if (!ImportCanExecute(parameter) || TemplateMethodsViewModel.AllMethods.Contains(parameter.Item))
                return;
            TemplateMethodsViewModel.AllMethods.Add(parameter.Item);
        }

        /// <summary>
        /// Shows every method template of the current component enabled or not, as its setting holds it.
        /// </summary>
        protected void InitAttrViewConfigs()
        {
            if (ComponentNode != null)
                TemplateMethodsViewModel.Load(ComponentNode.Data.GetMethodSetting());
        }
    }
}

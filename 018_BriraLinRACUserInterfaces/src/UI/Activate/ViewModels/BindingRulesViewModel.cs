using System.Linq;
using System.Windows.Input;
using ActivateClients;
using BriraLin.RAC.ExtensionService.Core.Data;
using BriraLin.RAC.UserInterfaces.UI.Activate.Views;
using BriraLin.RAC.UserInterfaces.UI.Activate.WizardViewModels;
using Microsoft.Practices.Prism.Commands;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.ViewModels
{
    /// <summary>
    /// Binds the checked rule libraries to this machine's account on the licence server; the
    /// account's password confirms it.
    /// </summary>
    internal class BindingRulesViewModel : ActivateRulesViewModelBase
    {
        private BindingRulesWindow window;

        public BindingRulesViewModel()
        {
            IsNextable = true;
            RuleNodes.PropertyChangedInCollection += (isChecked, nodes) => IsNextable = RuleNodes.IsAllowNext;
            BindCommand = new DelegateCommand(OnBind);
        }

        public ICommand BindCommand { get; private set; }

        /// <summary>
        /// The window's rule tree shows the libraries; its password box holds the password.
        /// </summary>
        public void Init(BindingRulesWindow bindingRulesWindow)
        {
            window = bindingRulesWindow;
            window.treeView.ItemsSource = RuleNodes;
        }

        private void OnBind()
        {
            if (!EnableToNext())
            {
                return;
            }
            ClientRequestResult result = ActivateServiceClient.GetInstance().BindingRules(window.password.Password, GetQds(), GetDes());
            if (result.ResultType == ClientRequestResultType.Success)
            {
                window.Close();
            }
            else
            {
                ShowInfomation(result.ResultInfo);
            }
        }
    }
}

using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Windows;
using BriraLin.RAC.Core.AutoLayoutDatas;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Interfaces;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.QuanLiangCreators.ViewModels
{
    /// <summary>
    /// The manual ring-beam setting: which of the project's rules the walls picked by hand are laid
    /// out by.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QuanLiangManualSettingViewModel : NotificationObject
    {
        private QuanLiangRuleData selectedRule;

        [ImportingConstructor]
        public QuanLiangManualSettingViewModel(IBaseCommonProvider commonProvider)
        {
            Rules = commonProvider.QuanLiangRuleDatasProvider.GetSelectedLayerQuanLiangRuleDatas("All");
            ConfirmCommand = new DelegateCommand<Window>(window =>
            {
                window.DialogResult = SelectedRule != null;
            });
        }

        public ObservableCollection<QuanLiangRuleData> Rules { get; private set; }

        public QuanLiangRuleData SelectedRule
        {
            get { return selectedRule; }
            set
            {
                selectedRule = value;
                RaisePropertyChanged(() => SelectedRule);
            }
        }

        public DelegateCommand<Window> ConfirmCommand { get; private set; }
    }
}

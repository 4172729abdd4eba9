using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.Common;
using System.Windows;
using BriraLin.RAC.Common.Helper;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConversionRules.ViewModels;
using BriraLin.RAC.UserInterfaces.Common.Helpers;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.CommonControls.Check.Views;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConversionRules
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class MappingRuleWindow : BimWindowBase
    {
        [Import]
        public MappingRuleViewModel ViewModel
        {
            get { return this.DataContext as MappingRuleViewModel; }
            set { this.DataContext = value; }
        }

        public MappingRuleWindow()
        {
            InitializeComponent();
        }
        private void WindowLoaded(object sender, RoutedEventArgs e)
        {
            // Centering runs on Loaded, once the window has its size and owner.
            BimWindowHelper.SetBimWindowPositionCenterToOwner(this);
        }

        /// <summary>
        /// The view model arrives by MEF import after construction, so its component and plan are
        /// handed to the mapping view only when that view loads.
        /// </summary>
        private void componentMappingView_Loaded(object sender, RoutedEventArgs e)
        {
            componentMappingView.BuildingComponent = ViewModel.BuildingComponent;
            componentMappingView.MappingPlanInfo = ViewModel.MappingPlanInfo;
            componentMappingView.AllMappingSetClickCallBackAction = () =>
            {
                // Copies the dictionary item type into the rule view model only when both exist.
                // Otherwise the click leaves ItemType unchanged.
                if (componentMappingView.ComponentMappingViewModel.MappingSetRuleViewModel != null)
                {
                    if (componentMappingView.ComponentMappingViewModel.DictItem != null)
                    {
                        componentMappingView.ComponentMappingViewModel.MappingSetRuleViewModel.ItemType =
                            componentMappingView.ComponentMappingViewModel.DictItem.DictItemType;
                    }
                }
            };
        }

    }
}

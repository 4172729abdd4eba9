using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.Common;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConversionRules.ViewModels;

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
            // BimWindowBase centres the window on its owner once loaded; the view model's
            // DialogResult closes it, and new rows are shown.
            ViewModel.PropertyChanged += (s, args) =>
            {
                if (args.PropertyName == "DialogResult") DialogResult = ViewModel.DialogResult;
                if (args.PropertyName == "ComponentMappingViewModel") componentMappingView.DataContext = ViewModel.ComponentMappingViewModel;
            };
        }

        /// <summary>
        /// The view model arrives by MEF import after construction, so its rows are handed to the
        /// mapping view only when that view loads.
        /// </summary>
        private void componentMappingView_Loaded(object sender, RoutedEventArgs e)
        {
            componentMappingView.DataContext = ViewModel.ComponentMappingViewModel;
        }

    }
}

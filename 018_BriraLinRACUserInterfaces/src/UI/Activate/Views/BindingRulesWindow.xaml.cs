/*
 * Code-behind for the rule-binding window; it sets a new BindingRulesViewModel as its DataContext
 * and hands the window to the view model.
 */
using System.Windows;
using System.Windows.Controls;

using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.Activate.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.Views
{
    public partial class BindingRulesWindow : BimWindowBase
    {
        private BindingRulesViewModel _viewModel
        {
            get { return this.DataContext as BindingRulesViewModel; }
            set { this.DataContext = value; }
        }
        public BindingRulesWindow()
        {
            InitializeComponent();
            _viewModel = new BindingRulesViewModel();
            // Called after InitializeComponent, so the window's XAML elements exist when Init
            // receives it.
            _viewModel.Init(this);
        }
    }
}

using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.Core.Core;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.Models;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Rules;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Common;

namespace BriraLin.RAC.UserInterfaces.UI.CommonControl.Controls
{
    /// <summary>
    /// ExpressionControl.xaml 的交互逻辑
    /// </summary>
    public partial class ExpressionControl : UserControl
    {
        /// <summary>
        /// The property lists of an ExpressionViewModel (its data context): properties, property
        /// groups, project attributes and pile properties; a double-clicked one goes into the formula.
        /// </summary>
        public ExpressionControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The property group picked in the tree goes to the view model's tree command.
        /// </summary>
        private void MiddleTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var viewModel = DataContext as BriraLin.RAC.UserInterfaces.UI.CommonControl.ViewModels.ExpressionViewModel;
            if (viewModel != null && viewModel.TreeSelectionChangedCommand.CanExecute(null))
            {
                viewModel.TreeSelectionChangedCommand.Execute(null);
            }
        }
    }
}

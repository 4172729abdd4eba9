/*
 * Code-behind for a WPF tree-based picker that passes each change of tree selection to
 * DeBaseViewModel.SelectCommand, so the view model does all the loading.
 */
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls
{
    public partial class DeItems : UserControl
    {
        public DeItems()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The chapter picked in the tree goes to the view model's select command.
        /// </summary>
        private void ChapterTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Both casts use as, so a DataContext of another type, or a selected item that is not
            // a SelectableTreeNode, gives null and the selection is dropped without throwing.
            var viewModel = DataContext as DeBaseViewModel;
            var node = e.NewValue as BriraLin.RAC.UserInterfaces.Common.SelectableTreeNode;
            // CanExecute is checked first so that the command's own guard still applies when it is
            // called from code-behind.
            if (viewModel != null && node != null && viewModel.SelectCommand.CanExecute(node))
            {
                viewModel.SelectCommand.Execute(node);
            }
        }
    }
}

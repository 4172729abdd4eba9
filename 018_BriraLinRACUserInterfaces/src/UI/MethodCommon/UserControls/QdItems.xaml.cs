/*
 * Code-behind for a WPF tree-based picker that passes each change of tree selection to
 * QdBaseViewModel.SelectCommand, so the view model does all the loading.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels;
namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls
{
    public partial class QdItems : UserControl
    {
        public QdItems()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The chapter picked in the tree goes to the view model's select command.
        /// </summary>
        private void ChapterTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Both casts use as, so a DataContext of another view model type, or a new selection
            // that is not a SelectableTreeNode, gives null and is ignored rather than throwing.
            var viewModel = DataContext as QdBaseViewModel;
            var node = e.NewValue as BriraLin.RAC.UserInterfaces.Common.SelectableTreeNode;
            // CanExecute is checked before Execute, so the command's guard decides whether a node
            // can be acted on.
            if (viewModel != null && node != null && viewModel.SelectCommand.CanExecute(node))
            {
                viewModel.SelectCommand.Execute(node);
            }
        }
    }
}

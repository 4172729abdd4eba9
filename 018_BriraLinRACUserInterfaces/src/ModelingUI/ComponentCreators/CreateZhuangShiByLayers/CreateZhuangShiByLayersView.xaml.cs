/*
 * Code-behind for a MEF-exported window that creates a new instance per import. Its view model is
 * imported as a property and kept as DataContext, so bindings and ViewModel share one object. Tree
 * selection is passed on to the view model, the other handlers only adjust scrolling and event
 * routing, and OnOk ends the dialog.
 */
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.CreateZhuangShiByLayers.ViewModels;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.CreateZhuangShiByLayers
{
    /// <summary>
    /// CreateZhuangShiByLayersView.xaml 的交互逻辑
    /// </summary>
    [Export, PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class CreateZhuangShiByLayersView : BimWindowBase
    {
        [Import]
        public CreateZhuangShiByLayersViewModel ViewModel
        {
            get { return this.DataContext as CreateZhuangShiByLayersViewModel; }
            set { this.DataContext = value; }
        }

        public CreateZhuangShiByLayersView()
        {
            this.InitializeComponent();
        }
        
        private void TreeViewItem_RequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            // Marking the request handled stops the enclosing ScrollViewer from jumping to a tree
            // item when it is selected or focused.
            e.Handled = true;
        }

        private void TreeView_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            TreeView tv = sender as TreeView;
            if (tv != null && tv.SelectedItem != null)
            {
                // The right-click stops bubbling to parent handlers only while a node is selected.
                e.Handled = true;
            }
        }

        private void ScrollViewer_Loaded(object sender, RoutedEventArgs e)
        {
            ScrollViewer sv = sender as ScrollViewer;
            if (sv == null) return;
            // ScrollToVerticalOffset clamps to the scrollable extent, so adding 2000 reaches the
            // bottom whenever the content extends less than that below the current offset.
            sv.ScrollToVerticalOffset(sv.ContentVerticalOffset + 2000);
        }

        /// <summary>
        /// The node chosen in the tree is the view model's selected node.
        /// </summary>
        private void OnTreeSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (ViewModel == null) return;
            // A selection that is not a TreeNodeViewModel, or a null selection, sets SelectedNode
            // to null, and TreeSelectedChangedExecute still runs afterwards.
            ViewModel.SelectedNode = e.NewValue as BriraLin.RAC.UserInterfaces.UI.ListOfComponent.ViewModels.TreeNodeViewModel;
            ViewModel.TreeSelectedChangedExecute();
        }

        private void OnOk(object sender, RoutedEventArgs e)
        {
            // For a window opened with ShowDialog, this closes it and makes ShowDialog return
            // true.
            DialogResult = true;
        }
    }
}

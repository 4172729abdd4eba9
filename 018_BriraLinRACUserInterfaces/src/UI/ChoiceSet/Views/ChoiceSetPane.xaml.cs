/*
 * A WPF page, exported through MEF, that Revit hosts as a dockable pane showing a choice-set tree.
 * Its DataContext is the imported pane view model, and SetPaneEnable switches that view model's
 * IsOperationValid flag. The page starts out floating at a fixed rectangle. Two mouse handlers on
 * tree items walk the root container's "Right" item collection. On mouse down they place child
 * nodes near the pointer or the parent node, depending on a vertical band under the parent. On
 * mouse up they record, or swap, which node the parent holds.
 */
using System.Windows;
using System.Windows.Input;
using BriraLin.RAC.UserInterfaces.UI.ChoiceSet.ViewModelDatas;
using BriraLin.RAC.UserInterfaces.UI.ChoiceSet.ViewModels;
using Autodesk.Revit.UI;
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.Common.DockablePane;
using Microsoft.Practices.Prism.RevitExtensions;
using BriraLin.RAC.Core;
using BriraLin.RAC.UserInterfaces.Modeling.ViewModels;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.Common.Model;

namespace BriraLin.RAC.UserInterfaces.UI.ChoiceSet.Views
{
    /// <summary>
    /// ChoiceSetPane.xaml 的交互逻辑
    /// </summary>
    [Export]
    public partial class ChoiceSetPane : Page, IDockablePaneHelper, IDockablePaneProvider
    {
        /// <summary>
        /// MEF sets this property through the setter, which stores the view model as DataContext.
        /// The getter casts DataContext back with "as", so it returns null if DataContext holds
        /// anything else.
        /// </summary>
        [Import]
        public ChoiceSetPaneViewModel ChoiceSetPaneViewModel
        {
            get { return DataContext as ChoiceSetPaneViewModel; }
            set { DataContext = value; }
        }

        public ChoiceSetPane()
        {
            InitializeComponent();
            // Wires AutoBringIntoView to this page's RequestBringIntoView event for as long as the
            // page lives.
            RequestBringIntoView += AutoBringIntoView;
            
        }

        /// <summary>
        /// Interface IDockablePaneProvider implementation.
        /// </summary>
        /// <param name="data">Dockable panel data</param>
        public void SetupDockablePane(DockablePaneProviderData data)
        {
            data.FrameworkElement = this;
            data.InitialState.DockPosition = DockPosition.Floating;
            #region 设定窗体最初大小
            // Sets the pane's starting floating rectangle, used when Revit first floats the pane.
            data.InitialState.SetFloatingRectangle(new Autodesk.Revit.DB.Rectangle(500, 600, 300, 200));
            #endregion
        }

        public void SetPaneEnable(bool isEnabled)
        {
            // Guards the case where MEF hasn't yet imported the view model, so the pane has no
            // DataContext to update.
            if (ChoiceSetPaneViewModel != null)
            {
                ChoiceSetPaneViewModel.IsOperationValid = isEnabled;
            }
        }

        private void AutoBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            var SelectedItemChildren = ChoiceSetPaneViewModel.ChoiceSetTreeViewViewModel.SelectedItemChildren;
            SelectedItemChildren.CollectionChanged += (sebder, ex) =>
            {
                }; 
        }

        #region 自动滚动
        private void TreeViewItem_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Gets the generated TreeViewItem container for the root node. The collection that
            // ItemsSourceByString returns for the key "Right" is then walked as
            // ChoiceSetTreeViewModel items.
            TreeViewItem parent = (TreeViewItem)ChoiceSetTreeView.ItemContainerGenerator.ContainerFromItem(ChoiceSetPaneViewModel.ChoiceSetTreeViewViewModel.RootChoiceSetTreeNode);
            string right = "Right";
            var choiceSetTreeTmp = parent.ItemsSourceByString(right);
            if (choiceSetTreeTmp != null)
            {
                foreach (var item in choiceSetTreeTmp)
                {
                    // Band test. YMin = parentY − 2, and YMax = YMin + (YMin + childHeight) ×
                    // childHeight / 1500 + 3. For example, with parentY 100 and childHeight 30,
                    // YMin is 98 and YMax = 98 + 128 × 30 / 1500 + 3 = 103.56.
                    int TreeNear = 3;
                    int Distance = 2;
                    var viewModel = item as ChoiceSetTreeViewModel;
                    var ParentTreeViewYMin = viewModel.ChoiceSetTreeParent.ChoiceSetTreeNode.Y - Distance;
                    var ParentTreeViewYMax = ParentTreeViewYMin +
                                             (ParentTreeViewYMin + viewModel.ChoiceSetTreeNode.Height) *
                                             viewModel.ChoiceSetTreeNode.Height / 1500.0 + TreeNear;

                    // Aligns the child node to the parent's X and width first, so a node that no
                    // branch moves stays lined up with its parent.
                    viewModel.ChoiceSetTreeNode.X = viewModel.ChoiceSetTreeParent.ChoiceSetTreeNode.X;
                    viewModel.ChoiceSetTreeNode.Width = viewModel.ChoiceSetTreeParent.ChoiceSetTreeNode.Width;

                    // The pointer lies inside the band, and the child's assemble id differs from
                    // its parent's, so the child is centered on the pointer. The break stops the
                    // loop at the first such item.
                    if (ParentTreeViewYMin <= e.GetPosition(ChoiceSetTreeView).Y &&
                        e.GetPosition(ChoiceSetTreeView).Y <= ParentTreeViewYMax
                        && viewModel.ChoiceSetTreeNode.ChoiceSet_Assemble_Id !=
                        viewModel.ChoiceSetTreeParent.ChoiceSetTreeNode.ChoiceSet_Assemble_Id)
                    {
                        viewModel.ChoiceSetTreeNode.X = e.GetPosition(ChoiceSetTreeView).X -
                                                        viewModel.ChoiceSetTreeNode.Width/2;
                        // The Y position is the root container's offset from the main window, plus
                        // the pointer's Y in the tree, minus half the node height.
                        viewModel.ChoiceSetTreeNode.Y = parent.GetRelativePosition(System.Windows.Application.Current.MainWindow).Y +
                                                        e.GetPosition(ChoiceSetTreeView).Y - viewModel.ChoiceSetTreeNode.Height / 2;

                        break;
                    }
                    // The pointer is outside the band but the ids still differ, so the node is
                    // centered on the pointer anyway, and the loop goes on to the next item.
                    if (viewModel.ChoiceSetTreeNode.ChoiceSet_Assemble_Id !=
                        viewModel.ChoiceSetTreeParent.ChoiceSetTreeNode.ChoiceSet_Assemble_Id)
                    {
                        viewModel.ChoiceSetTreeNode.Y = parent.GetRelativePosition(System.Windows.Application.Current.MainWindow).Y +
                                                        e.GetPosition(ChoiceSetTreeView).Y - viewModel.ChoiceSetTreeNode.Height / 2;
                        viewModel.ChoiceSetTreeNode.X = e.GetPosition(ChoiceSetTreeView).X - viewModel.ChoiceSetTreeNode.Width / 2;
                        // The snap range runs from 1 (3 − 2) up to parentY − 2 − parentHeight ×
                        // childHeight / 1500. With parentY 100, parentHeight 40 and childHeight 30
                        // that is 97.2, so a node landing at Y 50 is moved to 103.
                        var TreeViewHeight = (double) TreeNear - Distance;
                        var ParentTreeViewHeight = viewModel.ChoiceSetTreeParent.ChoiceSetTreeNode.Y - Distance -
                                                   viewModel.ChoiceSetTreeParent.ChoiceSetTreeNode.Height *
                                                   (viewModel.ChoiceSetTreeNode.Height / 1500.0);
                        if (TreeViewHeight <= viewModel.ChoiceSetTreeNode.Y && viewModel.ChoiceSetTreeNode.Y <= ParentTreeViewHeight
                            )
                        {
                            viewModel.ChoiceSetTreeNode.Y = viewModel.ChoiceSetTreeParent.ChoiceSetTreeNode.Y + 3;
                        }
                        
                    }
                }
                // Marks the event handled only when the "Right" collection was found, so the press
                // doesn't reach further routed handlers.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Runs on mouse-up and reuses the same band test as mouse-down. Inside the band, the child
        /// becomes the parent's LastChoiceSetTreeNode. Outside it, when the ids differ, the
        /// parent's current node becomes LastChoiceSetTreeNode and the child takes its place.
        /// </summary>
        private void ListBoxItem_OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            TreeViewItem parent = (TreeViewItem)ChoiceSetTreeView.ItemContainerGenerator.ContainerFromItem(ChoiceSetPaneViewModel.ChoiceSetTreeViewViewModel.RootChoiceSetTreeNode);
            string right = "Right";
            var choiceSetTreeTmp = parent.ItemsSourceByString(right);
            if (choiceSetTreeTmp != null)
            {
                foreach (var item in choiceSetTreeTmp)
                {
                    // These constants must match TreeNear and Distance in the mouse-down handler,
                    // so that both handlers judge the same band.
                    const int nearDistance = 3;
                    const int distance = 2;
                    var viewModel = item as ChoiceSetTreeViewModel;
                    var parentTreeViewYMin = viewModel.ChoiceSetTreeParent.ChoiceSetTreeNode.Y - distance;
                    var parentTreeViewYMax = parentTreeViewYMin +
                                             (parentTreeViewYMin + viewModel.ChoiceSetTreeNode.Height) *
                                             viewModel.ChoiceSetTreeNode.Height / 1500.0 + nearDistance;

                    if (parentTreeViewYMin <= e.GetPosition(ChoiceSetTreeView).Y &&
                        e.GetPosition(ChoiceSetTreeView).Y <= parentTreeViewYMax
                        && viewModel.ChoiceSetTreeNode.ChoiceSet_Assemble_Id !=
                        viewModel.ChoiceSetTreeParent.ChoiceSetTreeNode.ChoiceSet_Assemble_Id)
                    {
                        viewModel.ChoiceSetTreeParent.LastChoiceSetTreeNode =
                            viewModel.ChoiceSetTreeNode;
                    }
                    else
                    {
                        #region 出取后父级选择构件
                        if (viewModel.ChoiceSetTreeNode.ChoiceSet_Assemble_Id !=
                            viewModel.ChoiceSetTreeParent.ChoiceSetTreeNode.ChoiceSet_Assemble_Id)
                        {
                            // The order matters here: the parent's current node is saved as
                            // LastChoiceSetTreeNode before it is overwritten with the child node.
                            viewModel.ChoiceSetTreeParent.LastChoiceSetTreeNode =
                                viewModel.ChoiceSetTreeParent.ChoiceSetTreeNode;
                            viewModel.ChoiceSetTreeParent.ChoiceSetTreeNode = viewModel.ChoiceSetTreeNode;
                        }
                        #endregion
                    }
                    // This break is unconditional, so only the first item in the collection is
                    // examined on each mouse-up.
                    break;
                }
                e.Handled = true;
            }
        }
        #endregion

    }
}

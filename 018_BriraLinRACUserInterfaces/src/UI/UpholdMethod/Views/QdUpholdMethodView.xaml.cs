/*
 * Code-behind for a shared, MEF-exported window whose view model is injected by import and kept as
 * its DataContext. Tree navigation and closing both depend on the template-name check: when it
 * fails, a tree selection change is undone after the next layout pass and the template grid goes
 * back into editing, and closing is refused. A close that passes only hides the window, then
 * closes related windows, saves to the database, and copies user data into the active model when
 * its method template manager differs.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.ViewModels;
using System.Windows.Threading;


namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.Views
{
    /// <summary>
    /// 做法维护视图类
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class QdUpholdMethodView : BimWindowBase
    {
        #region
        /// <summary>
        /// 视图模型
        /// </summary>
        [Import]
        public QdUpholdMethodViewModel QdUpholdMethodViewModel
        {
            get
            {
                // Returns null when the DataContext holds something other than this view model
                // type.
                return DataContext as QdUpholdMethodViewModel;
            }
            set
            {
                DataContext = value;
            }
        }
        #endregion


        #region 构造方法
        public QdUpholdMethodView()
        {
            InitializeComponent();
        }
        #endregion

        #region 事件处理
        /// <summary>
        /// 点击按钮，弹出菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            if (button != null)
            {
                // Anchoring the menu to the clicked button and placing it below makes it drop down
                // from that button; toggling IsOpen lets a second click close it.
                button.ContextMenu.PlacementTarget = button;
                button.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                button.ContextMenu.IsOpen = !button.ContextMenu.IsOpen;
            }
        }

        /// <summary>
        /// 目录树切换事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void componentTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // During an import or a radio-button change, the checks are skipped and the selection
            // goes straight to updating the current node.
            if (!QdUpholdMethodViewModel.IsImport && !QdUpholdMethodViewModel.IsRadioButtonChanged)
            {
                // Reselecting the node that is already current only refocuses the tree, with no
                // change raised.
                if (e.NewValue == (object)QdUpholdMethodViewModel.CurrentTreeNode)
                {
                    componentTree.Focus();
                    return;
                }
                // When the template-name check fails, the move is undone instead of being applied.
                if (!QdUpholdMethodViewModel.QdMethodControlViewModel.QdTemplateControlViewModel.CheckTemplateName())
                {
                    if (QdUpholdMethodViewModel.CurrentTreeNode != null)
                    {
                        // The variable is declared as null first so the lambda can refer to itself
                        // and unsubscribe after one run. Reselecting the old node on the next
                        // layout pass lets the tree finish its own selection change first.
                        EventHandler cancelSelectionHandler = null;
                        cancelSelectionHandler = (s, eventArg) =>
                                                     {
                                                         componentTree.LayoutUpdated -= cancelSelectionHandler;
                                                         QdUpholdMethodViewModel.CurrentTreeNode.IsSelected = true;
                                                     };

                        this.componentTree.LayoutUpdated += cancelSelectionHandler;
                    }
                    // Queued on the dispatcher so editing restarts after this event finishes, on
                    // the grid's selected row at column index 2.
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)(() =>
                    {
                        this.qdMethodControl.qdTemplateControl.templateFlexGrid.StartEditing(
                        false, this.qdMethodControl.qdTemplateControl.templateFlexGrid.SelectedIndex, 2);
                    }));
                    return;
                }
            }
            // The new current node comes from the view model's GetSelectedNode, and listeners are
            // notified only after it is stored.
            QdUpholdMethodViewModel.CurrentTreeNode = QdUpholdMethodViewModel.GetSelectedNode();
            QdUpholdMethodViewModel.RaiseTreeNodeChanged();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Closing is refused while the template-name check fails, so the window stays open for
            // correction.
            if (!QdUpholdMethodViewModel.QdMethodControlViewModel.QdTemplateControlViewModel.CheckTemplateName())
            {
                e.Cancel = true;
                return;
            }
            // Hiding and then cancelling keeps this shared window instance alive for reuse instead
            // of closing it.
            Hide();
            e.Cancel = true;
            QdUpholdMethodViewModel.QdMethodControlViewModel.QdMethodItemControlViewModel.CloseWindows();
            QdUpholdMethodViewModel.QdMethodDataService.SaveToDbData(true);
            var revitModelManager = MefContainer.Container.GetExportedValue<IRevitModelManager>();
            // User data is copied into the active model only when the data service's template
            // manager differs from the active model's.
            if (QdUpholdMethodViewModel.QdMethodDataService.CurrentMethodTemplateMgr != revitModelManager.ActiveRevitModel.MethodTemplateManager)
            {
                QdUpholdMethodViewModel.QdMethodDataService.CopyFromUserToRevitModel();
            }
        }

        #endregion
    }

}

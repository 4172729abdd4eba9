/*
 * Code-behind for a window whose DataContext is the imported DeUpholdMethodViewModel. It opens
 * drop-down menus, and it lets a tree selection change through only after the template names pass
 * validation. Closing is turned into hiding: the window saves the method data, and copies the user
 * templates into the active Revit model when the service holds a different template manager.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.ViewModels;
using System.ComponentModel;
using BriraLin.RAC.UserInterfaces.Common;
using System.Windows.Threading;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.Views
{
    /// <summary>
    /// DeUpholdMethodView.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class DeUpholdMethodView : BimWindowBase
    {
        #region 构造函数

        public DeUpholdMethodView()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// 维护方式逻辑处理引擎
        /// </summary>
        [Import]
        public DeUpholdMethodViewModel DeUpholdMethodViewModel
        {
            // The view model is kept only as the DataContext, so the getter returns null if the
            // DataContext holds anything else.
            get { return this.DataContext as DeUpholdMethodViewModel; }
            set { this.DataContext = value; }
        }
        #region UI事件
        /// <summary>
        /// 下拉按钮按下时显示下拉菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenMenu_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            if (button != null)
            {
                button.ContextMenu.PlacementTarget = button;
                button.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                // Clicking the same button again closes a menu that is already open.
                button.ContextMenu.IsOpen = !button.ContextMenu.IsOpen;
            }
        }

        /// <summary>
        /// 树选择项改变后的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTreeNodeChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // The name check is skipped during an import and while a mode switch is in
            // progress.
            if (!DeUpholdMethodViewModel.IsImport)
            {
                if(!DeUpholdMethodViewModel.IsRadioButtonChanged)
                {
                    // Reselecting the node that is already current only returns focus to the tree.
                    if (e.NewValue == DeUpholdMethodViewModel.CurrentTreeNode)
                    {
                        componentTree.Focus();
                        return;
                    }

                    // When validation fails, the tree still applies the new selection, so a
                    // one-shot LayoutUpdated handler removes itself and selects the previous node
                    // again after layout.
                    if (!DeUpholdMethodViewModel.DeMethodControlViewModel.DeTemplateControlViewModel.CheckTemplateName())
                    {
                        if (DeUpholdMethodViewModel.CurrentTreeNode != null)
                        {
                            EventHandler cancelSelectionHandler = null;
                            cancelSelectionHandler = ((EventHandler)((s, eventArg) =>
                            {
                                componentTree.LayoutUpdated -= cancelSelectionHandler;
                                DeUpholdMethodViewModel.CurrentTreeNode.IsSelected = true;
                            }));
                            componentTree.LayoutUpdated += cancelSelectionHandler;
                        }
                        // Editing is queued at Send priority on the selected row, at column index
                        // 1, so the user can correct the invalid template name.
                        Dispatcher.BeginInvoke(DispatcherPriority.Send, (Action)(() =>
                        {
                            this.deMethodControl.deTemplateControl.templateFlexGrid.StartEditing(false, this.deMethodControl.deTemplateControl.templateFlexGrid.SelectedIndex, 1);
                        }));
                       
                        return;
                    }
                   
                }
            }
            // This point is reached on valid selections and whenever an import or mode switch is
            // under way, and it syncs the view model to the tree.
            DeUpholdMethodViewModel.CurrentTreeNode = DeUpholdMethodViewModel.GetSelectedNode();
            DeUpholdMethodViewModel.RaiseTreeNodeChanged();
        }
        #endregion

        /// <summary>
        /// HID窗口的关闭事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // The window cannot close while a template name is invalid.
            if (!DeUpholdMethodViewModel.DeMethodControlViewModel.DeTemplateControlViewModel.CheckTemplateName())
            {
                e.Cancel = true;
                return;
            }
            this.Hide();
            // The close is cancelled after hiding, so the shared window instance stays usable,
            // since a closed WPF window cannot be shown again.
            e.Cancel = true;
            DeUpholdMethodViewModel.DeMethodControlViewModel.DeMethodItemControlViewModel.CloseWindows();//关闭可能打开了的窗口
            DeUpholdMethodViewModel.DeMethodDataService.SaveToDbData(false);

            IRevitModelManager revitModelManager = MefContainer.Container.GetExportedValue<IRevitModelManager>();
            // The managers are compared by reference; the copy runs only when the service is not
            // already using the active model's template manager.
            if (DeUpholdMethodViewModel.DeMethodDataService.CurrentMethodTemplateMgr != revitModelManager.ActiveRevitModel.MethodTemplateManager)
            {
                DeUpholdMethodViewModel.DeMethodDataService.CopyFromUserToRevitModel();
            }
        }
    }
}

/*
 * Code-behind for the panel that edits area boundaries, created per request by MEF. Its view model
 * is held as the DataContext, so the imported view model is also the binding context. Closing the
 * window passes the window to the view model's close command. The create button opens a context
 * menu anchored below it.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls.Primitives;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.JiaoShouJiaCreator.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.JiaoShouJiaCreator
{
    /// <summary>
    /// 修改区域边界的交互面板
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ModifyAreaBoundaryWindow : BimWindowBase
    {
        /// <summary>
        /// 交互面板的视图模型
        /// </summary>
        [Import]
        public ModifyAreaBoundaryWindowViewModel ViewModel
        {
            // Returns null when the DataContext holds any other type.
            get { return DataContext as ModifyAreaBoundaryWindowViewModel; }
            set { DataContext = value; }
        }

        public ModifyAreaBoundaryWindow()
        {
            InitializeComponent();
            // Closing the panel ends its session (its edits are rolled back).
            Closed += (s, e) =>
            {
                // Both checks guard against a view model that was never imported or has no close
                // command.
                if (ViewModel != null && ViewModel.CommandClosed != null) ViewModel.CommandClosed.Execute(this);
            };
        }

        /// <summary>
        /// 在按钮处弹出创建菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CreateButton_Click(object sender, RoutedEventArgs e)
        {
            // The menu is placed against the button that raised the click, so it opens directly
            // below it.
            createContextMenu.PlacementTarget = sender as UIElement;
            createContextMenu.Placement = PlacementMode.Bottom;
            createContextMenu.IsOpen = true;
        }
    }
}

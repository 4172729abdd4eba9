/*
 * Code-behind for a user control whose grid starts editing a cell as soon as the selection moves
 * to it while the grid has focus.
 */
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels;
using System.Windows.Interop;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.Controls;
using C1.WPF.FlexGrid;
namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.Controls
{
    /// <summary>
    /// MethodItemControl.xaml 的交互逻辑
    /// </summary>
    public partial class MethodItemControl : UserControl
    {
        public MethodItemControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 当flexgrid的单元格选择置改变方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FlexGrid_SelectionChanged(object sender, CellRangeEventArgs e)
        {
            var flexGrid = sender as C1.WPF.FlexGrid.C1FlexGrid;
            // Selection changed by code or binding while the grid lacks focus opens no editor.
            if (flexGrid != null && flexGrid.IsFocused)
            {
                flexGrid.StartEditing(false, e.Row, e.Column);
            }
        }
    }
}

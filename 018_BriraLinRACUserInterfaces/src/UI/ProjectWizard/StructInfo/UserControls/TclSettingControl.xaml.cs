/*
 * Code-behind for a user control whose FlexGrid carries editing down to the next row, in the same
 * column, after each cell edit. It also copies the grid's selected item into the SelectedTcl
 * property of the data context's view model.
 */
using System.Windows.Controls;
using C1.WPF.FlexGrid;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ControlViewModels;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.UserControls
{
    /// <summary>
    /// TclSettingControl.xaml 的交互逻辑
    /// </summary>
    public partial class TclSettingControl : UserControl
    {
        public TclSettingControl()
        {
            InitializeComponent();
        }

        private void EndEditingFlexGrid(object sender, CellRangeEventArgs e)
        {
            C1FlexGrid flexGrid = sender as C1FlexGrid;
            // The sender is used instead of a named grid. In a three-row grid, ending an edit on
            // row 1 starts row 2, but row 2 is the last row and starts nothing.
            if (flexGrid != null && e.CellRange.Row < flexGrid.Rows.Count - 1)
            {
                flexGrid.StartEditing(true, flexGrid.CurrentCell.Row + 1, flexGrid.CurrentCell.Column);
            }
        }

        /// <summary>
        /// The grid's selected row is the view model's selected row.
        /// </summary>
        private void TclGrid_SelectionChanged(object sender, CellRangeEventArgs e)
        {
            // Without a matching view model nothing happens. No selection, or an item that is not
            // a TongMaterialViewModel, sets SelectedTcl to null.
            var viewModel = this.DataContext as TclViewModel;
            if (viewModel != null)
                viewModel.SelectedTcl = this.TclGrid.SelectedItem as TongMaterialViewModel;
        }
    }
}

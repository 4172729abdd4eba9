/*
 * Code-behind for a user control with a FlexGrid that continues editing on the next row after a
 * cell edit ends. It also copies the grid's selected item into the SelectedQtcl property of the
 * data context's view model.
 */
using System.Windows.Controls;
using C1.WPF.FlexGrid;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ControlViewModels;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.UserControls
{
    /// <summary>
    /// QtclSettingControl.xaml 的交互逻辑
    /// </summary>
    public partial class QtclSettingControl : UserControl
    {
        public QtclSettingControl()
        {
            InitializeComponent();
        }

        private void EndEditingFlexGrid(object sender, CellRangeEventArgs e)

        {
            C1FlexGrid flexGrid = sender as C1FlexGrid;
            // Uses the grid that raised the event, so the handler works for any FlexGrid wired to
            // it. The last row ends the chain.
            if (flexGrid != null && e.CellRange.Row < flexGrid.Rows.Count - 1)
            {
                flexGrid.StartEditing(true, flexGrid.CurrentCell.Row + 1, flexGrid.CurrentCell.Column);
            }
        }

        /// <summary>
        /// The grid's selected row is the view model's selected row.
        /// </summary>
        private void QtclGrid_SelectionChanged(object sender, CellRangeEventArgs e)
        {
            // Does nothing without a matching view model. An empty selection, or an item of
            // another type, sets SelectedQtcl to null.
            var viewModel = this.DataContext as QtclViewModel;
            if (viewModel != null)
                viewModel.SelectedQtcl = this.QtclGrid.SelectedItem as QiTiMaterialViewModel;
        }
    }
}

using System.Windows.Controls;
using C1.WPF.FlexGrid;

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

        /// <summary>
        /// Moves editing to the same column of the next row when a cell edit ends. The last row is
        /// skipped because row + 1 would be out of range there.
        /// </summary>
        private void EndEditingFlexGrid(object sender, CellRangeEventArgs e)

        {
            C1FlexGrid flexGrid = sender as C1FlexGrid;
            if (flexGrid != null && e.CellRange.Row < flexGrid.Rows.Count - 1)
            {
                // Uses the current cell's row, not e.CellRange, so this assumes the current cell
                // is still the one just edited.
                flexGrid.StartEditing(true, flexGrid.CurrentCell.Row + 1, flexGrid.CurrentCell.Column);
            }
        }
    }
}

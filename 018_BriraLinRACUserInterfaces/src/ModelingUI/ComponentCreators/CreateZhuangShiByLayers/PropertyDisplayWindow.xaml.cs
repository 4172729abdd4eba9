/*
 * Code-behind for a FlexGrid property view that opens in-place cell editing on a double-click in
 * the ParamValue column, or on F2 at the current selection.
 */
namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.CreateZhuangShiByLayers
{
    using System.ComponentModel.Composition;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using BriraLin.RAC.UserInterfaces.Common;
    using C1.WPF.FlexGrid;
    using Microsoft.Practices.Prism.Regions;


    public partial class PropertyDisplayWindow : UserControl
    {
        /// <summary>
        /// While false, a double-click cannot edit the first three rows.
        /// </summary>
        private bool isEditTypeGrid;

        public PropertyDisplayWindow()
        {
            InitializeComponent();
        }

        private void FlexGrid_DoubleClick(object sender, CellRangeEventArgs e)
        {
            // A negative row or column index means the double-click did not land on a data cell,
            // so nothing is edited.
            if (e.Row < 0 || e.Column < 0)
            {
                return;
            }

            Column column = this.FlexGrid.Columns[e.Column];
            // Only cells bound to ParamValue open for editing, and rows 0 to 2 also need
            // isEditTypeGrid. For example, a double-click on row 2 does nothing while the flag is
            // false, but row 3 opens for editing.
            if (column.Binding == null || column.Binding.Path.Path != "ParamValue" || (e.Row < 3 && !this.isEditTypeGrid))
            {
                return;
            }
           
            this.FlexGrid.StartEditing(true, e.Row, e.Column);
        }

        private void FlexGrid_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F2)
            {
                // F2 edits the selected cell without the ParamValue or first-three-rows checks
                // that the double-click applies.
                this.FlexGrid.StartEditing(true, this.FlexGrid.Selection.Row, this.FlexGrid.Selection.Column);
            }
        }
    }
}

/*
 * Code-behind for a MEF-exported user control that makes its FlexGrid move editing down one row,
 * in the same column, after each cell edit ends.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels.MaterialMapping;
using C1.WPF.FlexGrid;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.UserControls.MaterialMapping
{
    /// <summary>
    /// 材料映射控件
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class MaterialMappingControl : UserControl
    {
        
        public MaterialMappingControl()
        {
            InitializeComponent();            
        }

        private void EndEditingFlexGrid(object sender, CellRangeEventArgs e)
        {
            // Skips the last row. In a five-row grid, ending an edit on row 3 starts editing row
            // 4, while ending on row 4 starts nothing.
            if (e.CellRange.Row < FlexGrid.Rows.Count - 1)
            {
                FlexGrid.StartEditing(true, FlexGrid.CurrentCell.Row + 1, FlexGrid.CurrentCell.Column);
            }
        }
    }
}

/*
 * Fills the non-group rows of a C1FlexGrid with CheckBoxCell panels. For each cell it reuses the
 * CheckBoxCell already in the grid, or makes one for the row. It then looks up a combine-component
 * view model by the name of the group read from column 1 of that row. If both a model and a
 * DataMapModel DataContext exist, it copies the model's main component type and name into that
 * DataMapModel. Last, it binds the TextBlock to the column's binding and puts the panel into the
 * border.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.Common;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.ViewModels;
using C1.WPF.FlexGrid;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.CellFactories
{
    /// <summary>
    /// 组合构件映射列表显示cell
    /// </summary>
    internal class CombineMappingCellFactory : CellFactory
    {
        /// <summary>
        /// This dictionary is searched by value, not by key, in GetCombineMainModelViewModel, and
        /// its keys are never read here.
        /// </summary>
        private readonly IDictionary<string,CombineMainModelViewModel> combineMapDic = new Dictionary<string, CombineMainModelViewModel>();

        public override void CreateCellContent(C1FlexGrid grid, System.Windows.Controls.Border cell, CellRange range)
        {
            //跳过分组抬头
            if (!(grid.Rows[range.Row] is GroupRow))
            {
                // Group header rows are skipped, so this factory puts no content into their
                // borders.
                CreateCheckBoxCell(grid, cell, range);
            }
        }
        private void CreateCheckBoxCell(C1FlexGrid grid, System.Windows.Controls.Border cell, CellRange range)
        {
            var combineMappingGridCell = grid[range.Row, range.Column] as CheckBoxCell;
            if (combineMappingGridCell == null)
            {
                combineMappingGridCell = new CheckBoxCell(grid.Rows[range.Row]);
            }

            // Column 1 of the same row is read as a GroupRow. If it is not one, or it has no
            // group, the lookup returns null and no model values are copied.
            var combineItem = GetCombineMainModelViewModel(grid.GetCellData(range.Row, 1) as GroupRow);

            var column = grid.Columns[range.Column];

            //设置单条cell的值
            var cellText = combineItem != null ? combineItem.MainConstructName : null;
            var dataMap = combineMappingGridCell.TextBlock.DataContext as DataMapModel;
            // Both are needed: without a DataContext there is nothing to fill, and without a
            // matched model the copied text would be null.
            if (dataMap != null && combineItem != null)
            {
                dataMap.ComponentId = combineItem.MainComponentType;
                dataMap.NewComponentId = combineItem.MainComponentType;
                dataMap.ComponentTypeName = cellText;
                dataMap.UnrecognizedConstructName = cellText;
            }
            combineMappingGridCell.TextBlock.SetBinding(System.Windows.Controls.TextBlock.TextProperty, column.Binding);
            cell.Child = combineMappingGridCell;
        }

        //获取分组所对应的组合构件
        private CombineMainModelViewModel GetCombineMainModelViewModel(GroupRow groupRow)
        {
            if (groupRow == null || groupRow.Group == null)
            {
                return null;
            }
            // The group name is cast to string, so a group name of another type throws
            // InvalidCastException. If several models share the name, the first one wins.
            string name = (string)groupRow.Group.Name;
            return combineMapDic.Values.FirstOrDefault(i => i.MappedElementName == name);
        }
    }
}

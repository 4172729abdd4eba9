/*
 * Builds the editor controls for each cell of the De method grid by column index, replacing the
 * content the base factory creates. Every column is handled only for rows above the last one, so
 * the final row keeps the base content. The editors bind by path alone, so they resolve against
 * the data context they inherit from the cell. Styled columns pass the row's MethodDataDePreview
 * to SetCellStyle together with the name of the grid's edit property.
 */
namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.CellFactorys
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using C1.WPF.FlexGrid;
    using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;

    public partial class DeMethodCellFactory : CellFactory
    {
        /// <summary>
        ///  实现CellFactory接口
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="cell"></param>
        /// <param name="range"></param>
        public override void CreateCellContent(C1FlexGrid grid, Border cell, CellRange range)
        {
            // The base content is built first, and the branches below then overwrite cell.Child
            // for the columns they handle.
            base.CreateCellContent(grid, cell, range);

            // Only the property's name is used, as the key passed to SetCellStyle.
            DependencyProperty prop = FlexGrid.EditPropertyProperty;
            // Rows.Count - 1 excludes the last row: with 5 rows, rows 0 to 3 get a combo box here
            // and row 4 keeps the base content. This column gets no SetCellStyle call.
            if (range.Column == 0 && range.Row < (grid.Rows.Count - 1))
            {
                ComboBox deComboBox = new ComboBox() { MinWidth = 160 };
                deComboBox.SetBinding(ComboBox.ItemsSourceProperty, new Binding("DeForInputMethodDatas"));
                // The selection is bound two-way, so picking an entry updates
                // SelectedDeForInputMethodDatas on the bound object.
                deComboBox.SetBinding(ComboBox.SelectedItemProperty, new Binding("SelectedDeForInputMethodDatas") { Mode = BindingMode.TwoWay });

                cell.Child = deComboBox;
            }


            if (range.Column == 1 && range.Row < (grid.Rows.Count - 1))
            {
                MethodDataDePreview item = grid.Rows[range.Row].DataItem as MethodDataDePreview;
                TextBox txt = new TextBox();
                // Edits flow two-way into the nested AttrValue, and a null object anywhere along
                // the DeTreeListDatas.CurrentValueDefine path leaves the box with no value.
                txt.SetBinding(TextBox.TextProperty, new Binding("DeTreeListDatas.CurrentValueDefine.AttrValue") { Mode = BindingMode.TwoWay });
                this.SetCellStyle(cell, item, prop.Name);
                cell.Child = txt;
            }
            if (range.Column == 2 && range.Row < (grid.Rows.Count - 1))
            {
                MethodDataDePreview item = grid.Rows[range.Row].DataItem as MethodDataDePreview;
                TextBox txt = new TextBox();
                // Shows the attribute name of the same current value definition whose value column
                // 1 edits.
                txt.SetBinding(TextBox.TextProperty, new Binding("DeTreeListDatas.CurrentValueDefine.ValueDefine.AttrName"));
                this.SetCellStyle(cell, item, prop.Name);
                cell.Child = txt;
            }
            if (range.Column == 3 && range.Row < (grid.Rows.Count - 1))
            {
                MethodDataDePreview item = grid.Rows[range.Row].DataItem as MethodDataDePreview;
                TextBox txt = new TextBox();
                txt.SetBinding(TextBox.TextProperty, new Binding("DeTreeListDatas.CurrentValueDefine.ValueDefine.AttrContent"));
                this.SetCellStyle(cell, item, prop.Name);
                cell.Child = txt;
            }
            // Column 4 only receives the style, and its content stays as the base factory built
            // it.
            if (range.Column == 4 && range.Row < (grid.Rows.Count - 1))
            {
                MethodDataDePreview item = grid.Rows[range.Row].DataItem as MethodDataDePreview;
                this.SetCellStyle(cell, item, prop.Name);
            }
            if (range.Column == 5 && range.Row < (grid.Rows.Count - 1))
            {
                MethodDataDePreview item = grid.Rows[range.Row].DataItem as MethodDataDePreview;
                // A null IsOutputQd starts the box unchecked, and the binding set next then takes
                // over IsChecked from this initial value.
                CheckBox check = new CheckBox { IsChecked = item.IsOutputQd == null ? false : (bool)item.IsOutputQd };
                check.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsOutputQd"));
                this.SetCellStyle(cell, item, prop.Name);
                cell.Child = check;
            }
            if (range.Column == 6 && range.Row < (grid.Rows.Count - 1))
            {
                MethodDataDePreview item = grid.Rows[range.Row].DataItem as MethodDataDePreview;
                TextBox txt = new TextBox();
                txt.SetBinding(TextBox.TextProperty, new Binding("QdCode"));
                this.SetCellStyle(cell, item, prop.Name);
                cell.Child = txt;
            }
            if (range.Column == 7 && range.Row < (grid.Rows.Count - 1))
            {
                MethodDataDePreview item = grid.Rows[range.Row].DataItem as MethodDataDePreview;
                TextBox txt = new TextBox();
                txt.SetBinding(TextBox.TextProperty, new Binding("QdName"));
                this.SetCellStyle(cell, item, prop.Name);
                cell.Child = txt;
            }
            if (range.Column == 8 && range.Row < (grid.Rows.Count - 1))
            {
                MethodDataDePreview item = grid.Rows[range.Row].DataItem as MethodDataDePreview;
                TextBox txt = new TextBox();
                txt.SetBinding(TextBox.TextProperty, new Binding("QdContent"));
                this.SetCellStyle(cell, item, prop.Name);
                cell.Child = txt;
            }
            if (range.Column == 9 && range.Row < (grid.Rows.Count - 1))
            {
                MethodDataDePreview item = grid.Rows[range.Row].DataItem as MethodDataDePreview;
                // Follows the same pattern as column 0 but over the Qd lists, with a wider box and
                // no SetCellStyle call.
                ComboBox qdComboBox = new ComboBox { MinWidth = 200 };
                qdComboBox.SetBinding(ComboBox.ItemsSourceProperty, new Binding("QdForInputMethodDatas") { Mode = BindingMode.TwoWay });

                qdComboBox.SetBinding(ComboBox.SelectedItemProperty, new Binding("SelectedQdForInputMethodDatas") { Mode = BindingMode.TwoWay });
                cell.Child = qdComboBox;
            }
            if (range.Column == 10 && range.Row < (grid.Rows.Count - 1))
            {
                MethodDataDePreview item = grid.Rows[range.Row].DataItem as MethodDataDePreview;
                // Mirrors column 5 for IsOutputDe: a null value starts unchecked before the
                // binding applies.
                CheckBox check = new CheckBox { IsChecked = item.IsOutputDe == null ? false : (bool)item.IsOutputDe };
                check.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsOutputDe"));
                this.SetCellStyle(cell, item, prop.Name);
                cell.Child = check;
            }

            if (range.Column == 11 && range.Row < (grid.Rows.Count - 1))
            {
                MethodDataDePreview item = grid.Rows[range.Row].DataItem as MethodDataDePreview;
                // Column 11 shows EnableImage, aligned left and centred vertically, and
                // CheckEnable is given the row's item. The early return skips the remaining
                // checks, none of which can match column 11.
                cell.HorizontalAlignment = HorizontalAlignment.Left;
                cell.Child = EnableImage;
                CheckEnable(item);
                cell.VerticalAlignment = VerticalAlignment.Center;
                return;
            }
            if (range.Column == 12 && range.Row < (grid.Rows.Count - 1))
            {
                MethodDataDePreview item = grid.Rows[range.Row].DataItem as MethodDataDePreview;
                TextBox txt = new TextBox();
                // The last handled column edits the row's ForeRemark text.
                txt.SetBinding(TextBox.TextProperty, new Binding("ForeRemark"));
                this.SetCellStyle(cell, item, prop.Name);
                cell.Child = txt;
            }

        }
    }
}

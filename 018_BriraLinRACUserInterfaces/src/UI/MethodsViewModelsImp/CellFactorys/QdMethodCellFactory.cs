/*
 * Builds the editor controls for the Qd method grid by column index, following the same layout
 * rules as the De factory but over four columns. Only rows above the last one are handled, so the
 * final row keeps the base content. Controls bind by path against the data context they inherit
 * from the cell.
 */
namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.CellFactorys
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using C1.WPF.FlexGrid;
    using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;

    public partial class QdMethodCellFactory : CellFactory
    {
        /// <summary>
        ///  实现CellFactory接口
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="cell"></param>
        /// <param name="range"></param>
        public override void CreateCellContent(C1FlexGrid grid, Border cell, CellRange range)
        {
            base.CreateCellContent(grid, cell, range);

            DependencyProperty prop = FlexGrid.EditPropertyProperty;
            // Column 0 offers the Qd input entries and, unlike the text columns, gets no
            // SetCellStyle call.
            if (range.Column == 0 && range.Row < (grid.Rows.Count - 1))
            {
                ComboBox qdComboBox = new ComboBox() { MinWidth = 160 };
                qdComboBox.SetBinding(ComboBox.ItemsSourceProperty, new Binding("QdForInputMethodDatas"));
                qdComboBox.SetBinding(ComboBox.SelectedItemProperty, new Binding("SelectedQdForInputMethodDatas"));

                cell.Child = qdComboBox;
            }

            if (range.Column == 1 && range.Row < (grid.Rows.Count - 1))
            {
                MethodDataQdPreview item = grid.Rows[range.Row].DataItem as MethodDataQdPreview;
                TextBox txt = new TextBox();
                // Edits flow two-way into the nested AttrValue of the row's current value
                // definition.
                txt.SetBinding(TextBox.TextProperty, new Binding("QdTreeListDatas.CurrentValueDefine.AttrValue") { Mode = BindingMode.TwoWay });
                this.SetCellStyle(cell, item, prop.Name);
                cell.Child = txt;
            }

            if (range.Column == 2 && range.Row < (grid.Rows.Count - 1))
            {
                MethodDataQdPreview item = grid.Rows[range.Row].DataItem as MethodDataQdPreview;
                // Column 2 shows EnableImage instead of a newly created control, with CheckEnable
                // given the row's item. It returns early without styling.
                cell.HorizontalAlignment = HorizontalAlignment.Left;
                cell.Child = EnableImage;
                CheckEnable(item);
                cell.VerticalAlignment = VerticalAlignment.Center;
                return;
            }
            if (range.Column == 3 && range.Row < (grid.Rows.Count - 1))
            {
                MethodDataQdPreview item = grid.Rows[range.Row].DataItem as MethodDataQdPreview;
                TextBox txt = new TextBox();
                // Column 3 edits the row's ForeRemark text.
                txt.SetBinding(TextBox.TextProperty, new Binding("ForeRemark"));
                this.SetCellStyle(cell, item, prop.Name);
                cell.Child = txt;
            }

        }
    }
}

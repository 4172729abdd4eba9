// Stand-in for ComponentOne's C1.WPF.FlexGrid.CellFactory (no vendor source recalled; written
// from the callers in the parts): the grid asks it for the content of every cell it shows.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace C1.WPF.FlexGrid
{
    public class CellFactory
    {
        /// <summary>
        /// Puts the cell's value into the border: a group row shows its group's name in its first
        /// column, a data row a text bound to the column's binding on the row's item.
        /// </summary>
        public virtual void CreateCellContent(C1FlexGrid grid, Border bdr, CellRange rng)
        {
            var row = grid.Rows[rng.Row];
            var column = grid.Columns[rng.Column];
            var text = new TextBlock { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(2, 0, 2, 0) };
            var groupRow = row as GroupRow;
            if (groupRow != null)
            {
                if (rng.Column == 0 && groupRow.Group != null)
                {
                    text.Text = grid.GroupHeaderConverter != null
                        ? System.Convert.ToString(grid.GroupHeaderConverter.Convert(groupRow.Group.Name, typeof(string), grid, System.Globalization.CultureInfo.CurrentCulture))
                        : string.Format("{0} ({1})", groupRow.Group.Name, groupRow.Group.ItemCount);
                }
            }
            else
            {
                text.HorizontalAlignment = column.HorizontalAlignment;
                var binding = grid.GetCellBinding(rng.Row, rng.Column);
                if (binding != null)
                {
                    binding.Mode = BindingMode.OneWay;
                    text.SetBinding(TextBlock.TextProperty, binding);
                }
            }
            bdr.Child = text;
        }

        /// <summary>
        /// Puts an editor into the border: the column's editing template on the row's item, else a
        /// text box bound both ways to the cell.
        /// </summary>
        public virtual void CreateCellContentEditor(C1FlexGrid grid, Border bdr, CellRange rng)
        {
            var row = grid.Rows[rng.Row];
            var column = grid.Columns[rng.Column];
            if (column.CellEditingTemplate != null)
            {
                bdr.Child = new ContentPresenter { Content = row.DataItem, ContentTemplate = column.CellEditingTemplate };
                return;
            }
            var box = new CellEditor { VerticalAlignment = VerticalAlignment.Center };
            var binding = grid.GetCellBinding(rng.Row, rng.Column);
            if (binding != null)
            {
                binding.Mode = BindingMode.TwoWay;
                box.SetBinding(TextBox.TextProperty, binding);
            }
            bdr.Child = box;
        }

        /// <summary>
        /// Puts the column's header into a header cell (the grid's header row).
        /// </summary>
        internal void CreateColumnHeaderContent(C1FlexGrid grid, Border bdr, CellRange rng)
        {
            var column = grid.Columns[rng.Column];
            bdr.Child = new TextBlock { Text = column.Header != null ? column.Header.ToString() : column.ColumnName, Margin = new Thickness(2, 0, 2, 0), FontWeight = FontWeights.Bold };
        }
    }
}

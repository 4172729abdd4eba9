/*
 * Builds the editor for FlexGrid cells. In a data row's PropertyValue column it puts a centred
 * TextBox into the cell's border, bound to the column's own path with explicit updates. Every
 * other cell gets the default editor.
 */
using C1.WPF.FlexGrid;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JiaoShouJiaCreators.UserControls.CellFactory
{
    public class TextCellFactory : C1.WPF.FlexGrid.CellFactory
    {
        public override void CreateCellContentEditor(C1FlexGrid grid, Border container, CellRange cellRange)
        {
            var row = grid.Rows[cellRange.Row];
            var column = grid.Columns[cellRange.Column];
            if (row.DataItem != null && column.Name == "PropertyValue")
            {

                var textBox = new TextBox();
                textBox.Tag = container;
                textBox.TextAlignment = System.Windows.TextAlignment.Center;
                textBox.Text = (grid[cellRange.Row, cellRange.Column] ?? "").ToString();
                // The negative margin stretches the box out over the cell's padding.
                textBox.Margin = new Thickness(-5);
                textBox.BorderThickness = new Thickness(1);
                var binding = new Binding();
                binding.Path = column.Binding.Path;
                // With an explicit trigger, typing does not write to the bound item until
                // UpdateSource is called on the binding.
                binding.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                textBox.SetBinding(TextBox.TextProperty, binding);
                container.Child = textBox;
            }
            else
            {
                base.CreateCellContentEditor(grid, container, cellRange);
            }
        }
    }
}

/*
 * A StackPanel that holds a single TextBlock and keeps the grid Row it was made for.
 * CombineMappingCellFactory binds the TextBlock's text and reads its DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.ViewModels;
using C1.WPF.FlexGrid;


namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.CellFactories
{
    /// <summary>
    /// 带checkbox的表cell
    /// </summary>
    public class CheckBoxCell : StackPanel
    {
        private readonly TextBlock textBlock;
        private Row row;

        public CheckBoxCell(Row row)
        {
            Row = row;
            textBlock = new TextBlock();
            // The TextBlock is the panel's only child, so whatever is bound to it is everything
            // the cell shows.
            Children.Add(TextBlock);
        }

        public TextBlock TextBlock
        {
            get { return textBlock; }
        }

        public Row Row
        {
            // The row can only be set from outside. Inside the class it is read only by UnCheck,
            // which clears IsChecked when the row's DataItem is a DataMapModel.
            set { row = value; }
        }

        private void UnCheck(object parameter)
        {
            var item = row.DataItem as DataMapModel;
            if (item != null)
            {
                item.IsChecked = false;
            }
        }
    }
}

/*
 * Builds C1FlexGrid cell content: a TextBox with red text on a transparent background while a cell
 * is edited, and a transparent TextBlock while it is displayed. Each control is bound to the
 * cell's data context itself, then placed in the cell presenter before the base factory method
 * runs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using C1.WPF.FlexGrid;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.CellFactorys
{
    public class SetFormatCellFactory : CellFactory
    {
        public override void CreateCellContentEditor(C1FlexGrid flexGrid, Border cellPresenter, CellRange cellRange)
        {
            TextBox textBox = new TextBox();
            textBox.Foreground = System.Windows.Media.Brushes.Red;
            textBox.Background = System.Windows.Media.Brushes.Transparent;
            // The binding has no Path, so it targets the TextBox's DataContext as a whole.
            // PropertyChanged pushes each keystroke instead of waiting for focus loss.
            Binding newCellContenteBinding = new Binding();
            newCellContenteBinding.Mode = BindingMode.TwoWay;
            newCellContenteBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            textBox.SetBinding(TextBox.TextProperty, newCellContenteBinding);

            cellPresenter.Child = textBox;
            base.CreateCellContentEditor(flexGrid, cellPresenter, cellRange);
        }

        public override void CreateCellContent(C1FlexGrid flexGrid, Border cellPresenter, CellRange cellRange)
        {
            TextBlock textBlock = new TextBlock();
            textBlock.Background = System.Windows.Media.Brushes.Transparent;
            Binding newCellContenteBinding = new Binding();
            // This one-way, path-less binding shows the TextBlock's DataContext as text.
            textBlock.SetBinding(TextBlock.TextProperty, newCellContenteBinding);

            cellPresenter.Child = textBlock;
            base.CreateCellContent(flexGrid, cellPresenter, cellRange);
        }
    }
}

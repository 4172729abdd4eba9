/*
 * FlexGrid cell factory that paints violet the cells of rows bound to a default template; rows
 * that are not default templates get no colour from it.
 */
using C1.WPF.FlexGrid;
using System.Windows.Controls;
using System.Windows.Media;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodTemplate;

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.CellFactories
{
    public class MethodTemplateFactory : CellFactory
    {
        public override void CreateCellContent(C1FlexGrid grid, Border bdr, CellRange range)
        {
            Row row = grid.Rows[range.Row];

            TemplateBaseViewModel item = row.DataItem as TemplateBaseViewModel;
            if (item != null)
            {
                // There is no else branch, so this factory sets no background for non-default
                // rows.
                if (item.IsDefault)
                {
                    bdr.Background = new SolidColorBrush(Colors.Violet);
                }           
            }
            // The base factory builds the content for every row, whatever its colour.
            base.CreateCellContent(grid, bdr, range);
        }
    }
}

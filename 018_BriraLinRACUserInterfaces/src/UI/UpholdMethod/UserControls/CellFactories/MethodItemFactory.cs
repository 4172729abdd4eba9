/*
 * FlexGrid cell factory that colours each cell by its row's method item: light sky blue when
 * ModeName matches the one literal name below, light yellow for any other name, and no change for
 * rows without such an item.
 */
using System;
using C1.WPF.FlexGrid;
using System.Windows.Controls;
using System.Windows.Media;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodItem;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodTemplate;

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.CellFactories
{
    public class MethodItemFactory : CellFactory
    {
        public override void CreateCellContent(C1FlexGrid grid, Border bdr, CellRange range)
        {
            Row row = grid.Rows[range.Row];
            MethodItemBaseViewModel item = row.DataItem as MethodItemBaseViewModel;
            if (item != null)
            {
                // Equals is an exact, case-sensitive comparison, and a null ModeName would throw
                // here.
                if (item.ModeName.Equals("代表组"))
                {
                    bdr.Background = new SolidColorBrush(Colors.LightSkyBlue);
                }
                else
                {
                    bdr.Background = new SolidColorBrush(Colors.LightYellow);
                }
               
            }
            // The base factory still builds the cell content after the background has been set.
            base.CreateCellContent(grid, bdr, range);
        }
    }
}

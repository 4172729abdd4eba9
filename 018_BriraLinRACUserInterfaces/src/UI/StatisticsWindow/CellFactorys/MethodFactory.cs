/*
 * A FlexGrid cell factory whose CreateCellContent override adds nothing and does not call the base
 * method, so cells rendered through it get no content from this class.
 */
using C1.WPF.FlexGrid;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Models;
using Omu.ValueInjecter;
using System.Windows;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Service;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;


namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.CellFactorys
{
    public class MethodFactory : CellFactory
    {
        public override void CreateCellContent(C1FlexGrid grid, Border bdr, CellRange rng)
        { }
    }
}

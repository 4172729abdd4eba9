using System.Windows.Controls.Primitives;
using System.Windows.Input;
using C1.WPF.FlexGrid;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow
{
    public partial class StatisticsMainWindow
    {
        /// <summary>
        /// A right click on a statistics grid opens the grid's context menu at the mouse (the
        /// component list's or the method list's, as the grid has one).
        /// </summary>
        public void CenterPopup(C1FlexGrid flexGrid, MouseButtonEventArgs args, bool isMethodGrid)
        {
            if (flexGrid == null || flexGrid.ContextMenu == null || args.ChangedButton != MouseButton.Right)
            {
                return;
            }
            flexGrid.ContextMenu.PlacementTarget = flexGrid;
            flexGrid.ContextMenu.Placement = PlacementMode.MousePoint;
            flexGrid.ContextMenu.IsOpen = true;
        }
    }
}

using C1.WPF.FlexGrid;

namespace BriraLin.RAC.UserInterfaces.Common.Utils
{
    /// <summary>
    /// What the statistics grids do on a double click.
    /// </summary>
    public static class FlexGridHelper
    {
        /// <summary>
        /// A double click on a group row opens or closes the group.
        /// </summary>
        public static void FgMouseDoubleClick(C1FlexGrid grid)
        {
            var groupRow = grid.SelectedRow as GroupRow;
            if (groupRow != null)
            {
                groupRow.IsCollapsed = !groupRow.IsCollapsed;
            }
        }
    }
}

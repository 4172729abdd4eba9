// Stand-in for ComponentOne's C1.WPF.FlexGrid row sort settings and a column's sort direction
// (no vendor source recalled; written from the callers in the parts).
namespace C1.WPF.FlexGrid
{
    public enum SortDirection { None, Ascending, Descending }

    /// <summary>
    /// How the grid sorts its rows: with IsInitialSortEnabled the rows are loaded in the order
    /// the columns' SortDirection gives.
    /// </summary>
    public class RowSort
    {
        readonly C1FlexGrid grid;
        bool isInitialSortEnabled;

        internal RowSort(C1FlexGrid grid)
        {
            this.grid = grid;
        }

        public bool IsInitialSortEnabled
        {
            get { return this.isInitialSortEnabled; }
            set { this.isInitialSortEnabled = value; this.grid.LoadRows(); }
        }
    }
}

// Stand-in for ComponentOne's C1.WPF.FlexGrid cell panel (no vendor source recalled; written from
// the callers in the parts): lays the grid's cells out on a WPF Grid, one border per cell.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace C1.WPF.FlexGrid
{
    /// <summary>
    /// One cell of the grid: the border the cell factory fills.
    /// </summary>
    public class CellPresenter : Border
    {
        internal CellPresenter(int row, int column)
        {
            this.Row = row;
            this.Column = column;
            this.BorderBrush = Brushes.LightGray;
            this.BorderThickness = new Thickness(0, 0, 1, 1);
        }

        internal int Row { get; private set; }
        internal int Column { get; private set; }

        /// <summary>The cell itself, as the holder of its content.</summary>
        public CellPresenter Presenter
        {
            get { return this; }
        }

        /// <summary>What the cell factory put into the cell.</summary>
        public object Content
        {
            get { return this.Child; }
            set { this.Child = value as UIElement; }
        }
    }

    public class GridPanel : Grid
    {
        readonly C1FlexGrid grid;
        readonly Dictionary<long, CellPresenter> cells = new Dictionary<long, CellPresenter>();

        internal GridPanel(C1FlexGrid grid)
        {
            this.grid = grid;
        }

        /// <summary>The rows of the grid the panel shows.</summary>
        public RowCollection Rows
        {
            get { return this.grid.Rows; }
        }

        /// <summary>The cell shown at this row and column; null when it is not shown.</summary>
        public CellPresenter this[int row, int column]
        {
            get
            {
                CellPresenter cell;
                return this.cells.TryGetValue(Key(row, column), out cell) ? cell : null;
            }
        }

        static long Key(int row, int column)
        {
            return ((long)row << 32) | (uint)column;
        }

        bool ShowsColumnHeaders
        {
            get { return this.grid.HeadersVisibility == HeadersVisibility.Column || this.grid.HeadersVisibility == HeadersVisibility.All; }
        }

        /// <summary>
        /// Lays out a header row (if shown) and every visible row's cells in the visible columns.
        /// </summary>
        internal void Build()
        {
            this.Children.Clear();
            this.RowDefinitions.Clear();
            this.ColumnDefinitions.Clear();
            this.cells.Clear();
            var columns = this.grid.Columns.Where(c => c.Visible).ToList();
            foreach (var column in columns) this.ColumnDefinitions.Add(new ColumnDefinition { Width = column.Width });
            int line = 0;
            if (this.ShowsColumnHeaders && columns.Count > 0)
            {
                this.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                for (int c = 0; c < columns.Count; c++)
                {
                    var header = new Border { Background = Brushes.WhiteSmoke, BorderBrush = Brushes.LightGray, BorderThickness = new Thickness(0, 0, 1, 1) };
                    this.grid.CellFactory.CreateColumnHeaderContent(this.grid, header, new CellRange(this.grid, -1, columns[c].Index, -1, columns[c].Index));
                    Grid.SetRow(header, line);
                    Grid.SetColumn(header, c);
                    this.Children.Add(header);
                }
                line++;
            }
            foreach (var row in this.grid.Rows.Where(r => r.IsVisible).ToList())
            {
                this.RowDefinitions.Add(new RowDefinition { Height = row.Height < 0 ? GridLength.Auto : new GridLength(row.Height) });
                for (int c = 0; c < columns.Count; c++)
                {
                    var cell = new CellPresenter(row.Index, columns[c].Index);
                    this.grid.CellFactory.CreateCellContent(this.grid, cell, new CellRange(this.grid, row.Index, columns[c].Index, row.Index, columns[c].Index));
                    Grid.SetRow(cell, line);
                    Grid.SetColumn(cell, c);
                    this.Children.Add(cell);
                    this.cells[Key(row.Index, columns[c].Index)] = cell;
                }
                line++;
            }
            this.MarkSelection();
        }

        /// <summary>
        /// Shades the selected cells (the whole row when the grid selects rows) and draws the
        /// rows' own border lines.
        /// </summary>
        internal void MarkSelection()
        {
            var selection = this.grid.Selection;
            bool byRow = this.grid.SelectionMode == SelectionMode.Row || this.grid.SelectionMode == SelectionMode.RowRange;
            foreach (var cell in this.cells.Values)
            {
                bool inRows = cell.Row >= selection.TopRow && cell.Row <= selection.BottomRow;
                bool selected = selection.Row >= 0 && inRows && (byRow || (cell.Column >= selection.LeftColumn && cell.Column <= selection.RightColumn));
                cell.Background = selected ? SystemColors.HighlightBrush : Brushes.Transparent;
                var row = this.grid.Rows[cell.Row];
                var line = new Thickness(0, row.TopBorderThickness.Top, 1, 1 + row.BottomBorderThickness.Bottom);
                cell.BorderThickness = line;
            }
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            var source = e.OriginalSource as DependencyObject;
            while (source != null && !(source is CellPresenter) && source != this)
                source = VisualTreeHelper.GetParent(source);
            var cell = source as CellPresenter;
            if (cell != null) this.grid.OnCellPressed(cell.Row, cell.Column);
            base.OnPreviewMouseLeftButtonDown(e);
        }
    }
}

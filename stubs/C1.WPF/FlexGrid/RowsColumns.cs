// Stand-in for ComponentOne's C1.WPF.FlexGrid rows and columns (no vendor source recalled;
// written from the callers in the parts).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace C1.WPF.FlexGrid
{
    /// <summary>
    /// A grid row: the data item it shows and how it is drawn.
    /// </summary>
    public class Row
    {
        double height = -1;
        int level = -1;
        bool visible = true;

        public Row()
        {
        }

        public Row(object dataItem)
        {
            this.DataItem = dataItem;
        }

        internal C1FlexGrid Grid { get; set; }

        public object DataItem { get; set; }

        /// <summary>The row's data item (the same as DataItem).</summary>
        public object Item
        {
            get { return this.DataItem; }
        }

        /// <summary>The level of a group row in the grouping; -1 for a data row.</summary>
        public int Level
        {
            get { return this.level; }
            internal set { this.level = value; }
        }

        /// <summary>Position in the grid's Rows; -1 while the row is in no grid.</summary>
        public int Index
        {
            get { return this.Grid == null ? -1 : this.Grid.Rows.IndexOf(this); }
        }

        /// <summary>Height in pixels; a negative value means the grid's default.</summary>
        public double Height
        {
            get { return this.height; }
            set { this.height = value; this.Invalidate(); }
        }


        public bool Visible
        {
            get { return this.visible; }
            set { this.visible = value; this.Invalidate(); }
        }

        public Visibility Visibility
        {
            get { return this.Visible ? Visibility.Visible : Visibility.Collapsed; }
            set { this.Visible = value == Visibility.Visible; }
        }

        /// <summary>False when the row is hidden or under a collapsed group.</summary>
        internal bool IsVisible
        {
            get
            {
                var parent = this.ParentGroup;
                return this.visible && (parent == null || (!parent.IsCollapsed && parent.IsVisible));
            }
        }

        internal GroupRow ParentGroup { get; set; }

        public Thickness TopBorderThickness { get; set; }

        public Thickness BottomBorderThickness { get; set; }

        protected void Invalidate()
        {
            if (this.Grid != null) this.Grid.Invalidate();
        }
    }

    /// <summary>
    /// The header row of a group of the items' collection view.
    /// </summary>
    public class GroupRow : Row
    {
        bool isCollapsed;

        public CollectionViewGroup Group { get; internal set; }

        public bool IsCollapsed
        {
            get { return this.isCollapsed; }
            set { this.isCollapsed = value; this.Invalidate(); }
        }

        public bool HasChildren
        {
            get { return this.GetSubRows().Count > 0; }
        }

        /// <summary>
        /// The rows directly under this group: its sub-groups' rows or its items' rows.
        /// </summary>
        public IList<Row> GetSubRows()
        {
            if (this.Grid == null) return new List<Row>();
            return this.Grid.Rows.Where(r => r.ParentGroup == this).ToList();
        }
    }

    public class RowCollection : ObservableCollection<Row>
    {
        readonly C1FlexGrid grid;

        internal RowCollection(C1FlexGrid grid)
        {
            this.grid = grid;
        }

        /// <summary>The height of a row that sets none (pixels).</summary>
        public double DefaultSize { get; set; }

        protected override void InsertItem(int index, Row item)
        {
            item.Grid = this.grid;
            base.InsertItem(index, item);
        }
    }

    /// <summary>
    /// A grid column: the binding that gives its cells' values, its header and layout.
    /// </summary>
    public class Column : DependencyObject
    {
        string columnName;
        bool visible = true;
        GridLength width = GridLength.Auto;
        SortDirection sortDirection;

        internal C1FlexGrid Grid { get; set; }

        public string Name { get; set; }

        /// <summary>The column's name; by default the path of its binding.</summary>
        public string ColumnName
        {
            get
            {
                if (this.columnName != null) return this.columnName;
                if (this.Binding != null && this.Binding.Path != null) return this.Binding.Path.Path;
                return this.Name;
            }
            set { this.columnName = value; }
        }

        public Binding Binding { get; set; }

        public object Header { get; set; }

        /// <summary>How the header's text is aligned.</summary>
        public TextAlignment HeaderTextAlignment { get; set; }

        public FrameworkElement HeaderPresenter { get; set; }


        public DataTemplate CellEditingTemplate { get; set; }

        /// <summary>The template a cell of the column shows its value in.</summary>
        public DataTemplate CellTemplate { get; set; }

        public Type DataType { get; set; }

        public bool IsReadOnly { get; set; }

        public HorizontalAlignment HorizontalAlignment { get; set; }

        /// <summary>Alignment of the cells' content (the same as HorizontalAlignment).</summary>
        public HorizontalAlignment Align
        {
            get { return this.HorizontalAlignment; }
            set { this.HorizontalAlignment = value; }
        }

        public GridLength Width
        {
            get { return this.width; }
            set { this.width = value; if (this.Grid != null) this.Grid.Invalidate(); }
        }

        public bool Visible
        {
            get { return this.visible; }
            set { this.visible = value; if (this.Grid != null) this.Grid.Invalidate(); }
        }

        public Visibility Visibility
        {
            get { return this.Visible ? Visibility.Visible : Visibility.Collapsed; }
            set { this.Visible = value == Visibility.Visible; }
        }

        /// <summary>The order the column sorts the rows in when the grid's RowSort sorts them.</summary>
        public SortDirection SortDirection
        {
            get { return this.sortDirection; }
            set { this.sortDirection = value; if (this.Grid != null) this.Grid.LoadRows(); }
        }

        /// <summary>Position in the grid's Columns; -1 while the column is in no grid.</summary>
        public int Index
        {
            get { return this.Grid == null ? -1 : this.Grid.Columns.IndexOf(this); }
        }
    }

    public class ColumnCollection : ObservableCollection<Column>
    {
        readonly C1FlexGrid grid;

        internal ColumnCollection(C1FlexGrid grid)
        {
            this.grid = grid;
        }

        /// <summary>The column with this Name or ColumnName; null if there is none.</summary>
        public Column this[string name]
        {
            get { return this.FirstOrDefault(c => c.Name == name) ?? this.FirstOrDefault(c => c.ColumnName == name); }
        }

        protected override void InsertItem(int index, Column item)
        {
            item.Grid = this.grid;
            base.InsertItem(index, item);
        }
    }
}

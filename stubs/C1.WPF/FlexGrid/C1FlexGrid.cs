// Stand-in for ComponentOne's C1.WPF.FlexGrid.C1FlexGrid (no vendor source recalled; written from
// the callers in the parts): a plain WPF grid that makes a row per item of its ItemsSource (group
// rows for the groups of its collection view), a column per property when it generates columns,
// and asks its CellFactory for every cell it shows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.componentone.com/winfx/2006/xaml", "C1.WPF.FlexGrid")]

namespace C1.WPF.FlexGrid
{
    public enum SelectionMode { None, Cell, CellRange, Row, RowRange }
    public enum HeadersVisibility { None, Column, Row, All }
    public enum AllowDragging { None, Columns, Rows, AllRows, Both }
    public enum AllowFreezing { None, Columns, Rows, Both }
    public enum SortingType { None, SingleColumn, MultiColumn }

    public class C1FlexGrid : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            "ItemsSource", typeof(IEnumerable), typeof(C1FlexGrid), new PropertyMetadata(null, (d, e) => ((C1FlexGrid)d).OnItemsSourceChanged((IEnumerable)e.OldValue, (IEnumerable)e.NewValue)));

        readonly ScrollViewer scroller;
        CellRange selection = new CellRange(-1, -1);
        CellRange editing = new CellRange(-1, -1);
        CellFactory cellFactory = new CellFactory();

        public C1FlexGrid()
        {
            this.Rows = new RowCollection(this);
            this.Columns = new ColumnCollection(this);
            this.RowSort = new RowSort(this);
            this.Columns.CollectionChanged += (s, e) => this.Invalidate();
            this.AutoGenerateColumns = true;
            this.SelectionMode = SelectionMode.Cell;
            this.HeadersVisibility = HeadersVisibility.All;
            this.Cells = new GridPanel(this);
            this.scroller = new ScrollViewer { Content = this.Cells, HorizontalScrollBarVisibility = ScrollBarVisibility.Auto, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
            this.AddVisualChild(this.scroller);
        }

        public event EventHandler<CellRangeEventArgs> SelectionChanged;
        public event EventHandler<CellRangeEventArgs> CurrentCellChanged;
        public event EventHandler<CellRangeEventArgs> CellEditEnded;
        public event EventHandler<CellRangeEventArgs> LoadedRow;
        public event EventHandler<RowEditEndingEventArgs> RowEditEnding;

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)this.GetValue(ItemsSourceProperty); }
            set { this.SetValue(ItemsSourceProperty, value); }
        }

        public RowCollection Rows { get; }

        public ColumnCollection Columns { get; }

        /// <summary>How the rows are sorted by the columns' SortDirection.</summary>
        public RowSort RowSort { get; }

        /// <summary>The panel of the cells the grid shows.</summary>
        public GridPanel Cells { get; }

        /// <summary>The panel of the row headers; its Rows are the grid's rows.</summary>
        public GridPanel RowHeaders
        {
            get { return this.rowHeaders ?? (this.rowHeaders = new GridPanel(this)); }
        }

        GridPanel rowHeaders;

        public CellFactory CellFactory
        {
            get { return this.cellFactory; }
            set { this.cellFactory = value ?? new CellFactory(); this.Invalidate(); }
        }

        public bool AutoGenerateColumns { get; set; }
        public bool IsReadOnly { get; set; }
        public SelectionMode SelectionMode { get; set; }
        public HeadersVisibility HeadersVisibility { get; set; }
        /// <summary>
        /// Nothing in this class reads these options, so they do not freeze columns, let the user
        /// drag rows or columns, show sort marks or add rows. In C1FlexGrid, FrozenColumns keeps
        /// that many leading columns from scrolling sideways, and AllowDragging lets the user
        /// reorder columns or rows with the mouse.
        /// </summary>
        public AllowDragging AllowDragging { get; set; }
        public AllowFreezing AllowFreezing { get; set; }
        public int FrozenColumns { get; set; }
        public bool ShowSort { get; set; }
        public bool ShowErrors { get; set; }
        public SortingType SortingType { get; set; }
        public bool CanUserAddRows { get; set; }

        public ScrollBarVisibility HorizontalScrollBarVisibility
        {
            get { return this.scroller.HorizontalScrollBarVisibility; }
            set { this.scroller.HorizontalScrollBarVisibility = value; }
        }

        /// <summary>Converts a group row's group into the text its header shows.</summary>
        public IValueConverter GroupHeaderConverter { get; set; }

        /// <summary>The selected cells; (-1, -1) when nothing is selected.</summary>
        public CellRange Selection
        {
            get { return new CellRange(this, this.selection.Row, this.selection.Column, this.selection.Row2, this.selection.Column2); }
            set { this.Select(value); }
        }

        /// <summary>The cell the selection started at.</summary>
        public CellRange CurrentCell
        {
            get { return new CellRange(this, this.selection.Row, this.selection.Column, this.selection.Row, this.selection.Column); }
        }

        public int SelectedIndex
        {
            get { return this.selection.Row; }
            set { this.Select(new CellRange(value, value < 0 ? -1 : Math.Max(0, this.selection.Column))); }
        }

        public Row SelectedRow
        {
            get { return this.SelectedIndex >= 0 && this.SelectedIndex < this.Rows.Count ? this.Rows[this.SelectedIndex] : null; }
        }

        /// <summary>The data items of the selected rows (group rows left out).</summary>
        public System.Collections.IList SelectedItems
        {
            get { return this.selection.TopRow < 0 ? new List<object>() : this.Rows.Where(r => r.Index >= this.selection.TopRow && r.Index <= this.selection.BottomRow && !(r is GroupRow) && r.DataItem != null).Select(r => r.DataItem).ToList(); }
        }

        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
            "SelectedItem", typeof(object), typeof(C1FlexGrid), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((C1FlexGrid)d).OnSelectedItemChanged(e.NewValue)));

        /// <summary>The data item of the selected row (bindable); setting it selects the item's row.</summary>
        public object SelectedItem
        {
            get { return this.GetValue(SelectedItemProperty); }
            set { this.SetValue(SelectedItemProperty, value); }
        }

        void OnSelectedItemChanged(object item)
        {
            var row = item == null ? null : this.Rows.FirstOrDefault(r => !(r is GroupRow) && Equals(r.DataItem, item));
            this.SelectedIndex = row == null ? -1 : row.Index;
        }

        /// <summary>The value of a cell, read through its column's binding.</summary>
        public object this[int row, int column]
        {
            get { return this.GetCellData(row, column); }
            set { this.SetCellData(row, column, value); }
        }

        /// <summary>
        /// The value of a cell: a group row gives itself; a data row the value its column's
        /// binding reads from the row's item (formatted: as the text the cell shows).
        /// </summary>
        public object GetCellData(int row, int column, bool formatted = false)
        {
            var r = this.Rows[row];
            if (r is GroupRow) return r;
            var c = this.Columns[column];
            var value = ReadPath(r.DataItem, PathOf(c));
            if (!formatted) return value;
            if (c.Binding != null && c.Binding.Converter != null)
                value = c.Binding.Converter.Convert(value, typeof(string), c.Binding.ConverterParameter, c.Binding.ConverterCulture ?? System.Globalization.CultureInfo.CurrentCulture);
            if (c.Binding != null && !string.IsNullOrEmpty(c.Binding.StringFormat))
                return string.Format(c.Binding.StringFormat.Contains("{") ? c.Binding.StringFormat : "{0:" + c.Binding.StringFormat + "}", value);
            return value == null ? string.Empty : value.ToString();
        }

        /// <summary>
        /// Writes a value to a data row's item through its column's binding path.
        /// </summary>
        void SetCellData(int row, int column, object value)
        {
            var r = this.Rows[row];
            var c = this.Columns[column];
            if (r is GroupRow || r.DataItem == null) return;
            var path = PathOf(c);
            if (string.IsNullOrEmpty(path)) return;
            var dot = path.LastIndexOf('.');
            var owner = dot < 0 ? r.DataItem : ReadPath(r.DataItem, path.Substring(0, dot));
            if (owner == null) return;
            var property = TypeDescriptor.GetProperties(owner)[path.Substring(dot + 1)];
            if (property == null || property.IsReadOnly) return;
            property.SetValue(owner, ConvertTo(value, property.PropertyType));
            this.Invalidate();
        }

        /// <summary>
        /// A new binding of the cell to its row's item, made after the column's binding.
        /// </summary>
        public Binding GetCellBinding(int row, int column)
        {
            var r = this.Rows[row];
            var c = this.Columns[column];
            if (c.Binding == null) return null;
            var source = c.Binding;
            return new Binding
            {
                Path = source.Path,
                Source = r.DataItem,
                Converter = source.Converter,
                ConverterParameter = source.ConverterParameter,
                ConverterCulture = source.ConverterCulture,
                StringFormat = source.StringFormat,
                Mode = source.Mode,
                UpdateSourceTrigger = source.UpdateSourceTrigger,
                ValidatesOnExceptions = source.ValidatesOnExceptions,
                ValidatesOnDataErrors = source.ValidatesOnDataErrors,
                NotifyOnValidationError = source.NotifyOnValidationError,
            };
        }

        /// <summary>
        /// Puts an editor into a cell (unless the grid, the column or the row's item cannot be
        /// edited); the editing of any other cell ends first.
        /// </summary>
        public bool StartEditing(bool fullEdit, int row, int column)
        {
            if (row < 0 || row >= this.Rows.Count || column < 0 || column >= this.Columns.Count) return false;
            if (this.IsReadOnly || this.Columns[column].IsReadOnly || this.Rows[row] is GroupRow) return false;
            this.FinishEditing();
            this.Select(new CellRange(row, column));
            this.editing = new CellRange(row, column);
            var cell = this.Cells[row, column];
            if (cell != null)
            {
                this.CellFactory.CreateCellContentEditor(this, cell, new CellRange(this, row, column, row, column));
                var editor = cell.Child as UIElement;
                if (editor != null && fullEdit) editor.Focus();
            }
            return true;
        }

        /// <summary>
        /// Ends the editing of the cell being edited: raises RowEditEnding and CellEditEnded and
        /// shows the cell's value again.
        /// </summary>
        internal bool FinishEditing(bool cancel = false)
        {
            if (this.editing.Row < 0) return false;
            var range = new CellRange(this, this.editing.Row, this.editing.Column, this.editing.Row, this.editing.Column);
            this.editing = new CellRange(-1, -1);
            var rowEditEnding = this.RowEditEnding;
            if (rowEditEnding != null && range.Row < this.Rows.Count)
                rowEditEnding(this, new RowEditEndingEventArgs(cancel ? RowEditAction.Cancel : RowEditAction.Commit));
            var cellEditEnded = this.CellEditEnded;
            if (cellEditEnded != null) cellEditEnded(this, new CellRangeEventArgs(range));
            this.Invalidate();
            return true;
        }

        /// <summary>
        /// Expands (or collapses) the group row at this index.
        /// </summary>
        public void ExpandGroupRow(int row, bool expand)
        {
            var groupRow = this.Rows[row] as GroupRow;
            if (groupRow != null) groupRow.IsCollapsed = !expand;
        }

        /// <summary>
        /// Selects the cell.
        /// </summary>
        public void Select(int row, int column)
        {
            this.Select(new CellRange(row, column));
        }

        /// <summary>
        /// Scrolls the cell's presenter into view.
        /// </summary>
        public void ScrollIntoView(int row, int column)
        {
            if (row < 0 || row >= this.Rows.Count || column < 0 || column >= this.Columns.Count) return;
            var presenter = this.Cells[row, column];
            if (presenter != null) presenter.BringIntoView();
        }

        /// <summary>
        /// Makes the cells again from the rows, columns and the cell factory.
        /// </summary>
        public void Invalidate(bool recreateCells = true)
        {
            this.Cells.Build();
        }

        public void Select(CellRange range)
        {
            if (range.Row >= this.Rows.Count) range = new CellRange(-1, -1);
            if (range.Row == this.selection.Row && range.Column == this.selection.Column && range.Row2 == this.selection.Row2 && range.Column2 == this.selection.Column2) return;
            if (this.editing.Row >= 0 && (this.editing.Row != range.Row || this.editing.Column != range.Column)) this.FinishEditing();
            this.selection = range;
            var selected = this.SelectedRow;
            this.SetCurrentValue(SelectedItemProperty, selected == null ? null : selected.DataItem);
            this.Cells.MarkSelection();
            var args = new CellRangeEventArgs(this.Selection);
            var handler = this.SelectionChanged;
            if (handler != null) handler(this, args);
            var current = this.CurrentCellChanged;
            if (current != null) current(this, args);
        }

        internal void OnCellPressed(int row, int column)
        {
            if (this.SelectionMode == SelectionMode.None) return;
            // Every mode other than None selects only the pressed cell here. In C1FlexGrid, the
            // Row and RowRange modes select whole rows.
            this.Select(new CellRange(row, column));
        }

        void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            var oldNotify = oldValue as INotifyCollectionChanged;
            if (oldNotify != null) oldNotify.CollectionChanged -= this.OnItemsChanged;
            var newNotify = newValue as INotifyCollectionChanged;
            if (newNotify != null) newNotify.CollectionChanged += this.OnItemsChanged;
            this.selection = new CellRange(-1, -1);
            this.editing = new CellRange(-1, -1);
            this.SetCurrentValue(SelectedItemProperty, null);
            this.LoadRows();
        }

        void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.LoadRows();
        }

        /// <summary>
        /// Sorts the items' view by the columns that have a SortDirection, first column first.
        /// </summary>
        void SortView(ICollectionView view)
        {
            view.SortDescriptions.Clear();
            foreach (var column in this.Columns.Where(c => c.SortDirection != SortDirection.None && c.ColumnName != null))
            {
                view.SortDescriptions.Add(new SortDescription(column.ColumnName, column.SortDirection == SortDirection.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending));
            }
        }

        /// <summary>
        /// One row per item; where the items' view is grouped, a group row before each group's
        /// rows. Generates the columns from the first item when asked to.
        /// </summary>
        internal void LoadRows()
        {
            this.Rows.Clear();
            var source = this.ItemsSource;
            if (source != null)
            {
                var view = source as ICollectionView ?? CollectionViewSource.GetDefaultView(source);
                if (view != null && view.CanSort && this.RowSort != null && this.RowSort.IsInitialSortEnabled) this.SortView(view);
                if (view != null && view.Groups != null && view.Groups.Count > 0)
                {
                    foreach (var group in view.Groups.OfType<CollectionViewGroup>()) this.AddGroup(group, 0, null);
                }
                else
                {
                    foreach (var item in (IEnumerable)view ?? source) this.Rows.Add(new Row(item));
                }
                if (this.AutoGenerateColumns && this.Columns.Count == 0) this.GenerateColumns(source);
            }
            var loaded = this.LoadedRow;
            if (loaded != null)
            {
                foreach (var row in this.Rows.ToList()) loaded(this, new CellRangeEventArgs(new CellRange(this, row.Index, 0, row.Index, Math.Max(0, this.Columns.Count - 1))));
            }
            this.Invalidate();
        }

        void AddGroup(CollectionViewGroup group, int level, GroupRow parent)
        {
            var groupRow = new GroupRow { Group = group, Level = level, DataItem = group, ParentGroup = parent };
            this.Rows.Add(groupRow);
            foreach (var item in group.Items)
            {
                var subGroup = item as CollectionViewGroup;
                if (subGroup != null) this.AddGroup(subGroup, level + 1, groupRow);
                else this.Rows.Add(new Row(item) { ParentGroup = groupRow });
            }
        }

        void GenerateColumns(IEnumerable source)
        {
            var first = source.Cast<object>().FirstOrDefault();
            if (first == null) return;
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(first))
            {
                if (!property.IsBrowsable) continue;
                this.Columns.Add(new Column
                {
                    Binding = new Binding(property.Name) { Mode = property.IsReadOnly ? BindingMode.OneWay : BindingMode.TwoWay },
                    Header = property.DisplayName,
                    DataType = property.PropertyType,
                    IsReadOnly = property.IsReadOnly,
                });
            }
        }

        static string PathOf(Column column)
        {
            return column.Binding != null && column.Binding.Path != null ? column.Binding.Path.Path : null;
        }

        static object ReadPath(object item, string path)
        {
            if (item == null || string.IsNullOrEmpty(path) || path == ".") return item;
            foreach (var part in path.Split('.'))
            {
                if (item == null) return null;
                var dictionary = item as IDictionary<string, object>;
                if (dictionary != null)
                {
                    object value;
                    item = dictionary.TryGetValue(part, out value) ? value : null;
                    continue;
                }
                var property = TypeDescriptor.GetProperties(item)[part];
                item = property == null ? null : property.GetValue(item);
            }
            return item;
        }

        static object ConvertTo(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            var target = Nullable.GetUnderlyingType(type) ?? type;
            var converter = TypeDescriptor.GetConverter(target);
            if (converter.CanConvertFrom(value.GetType())) return converter.ConvertFrom(null, System.Globalization.CultureInfo.CurrentCulture, value);
            return System.Convert.ChangeType(value, target, System.Globalization.CultureInfo.CurrentCulture);
        }

        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        protected override Visual GetVisualChild(int index)
        {
            if (index != 0) throw new ArgumentOutOfRangeException("index");
            return this.scroller;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            this.scroller.Measure(constraint);
            return this.scroller.DesiredSize;
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            this.scroller.Arrange(new Rect(arrangeBounds));
            return arrangeBounds;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (this.editing.Row >= 0 && (e.Key == Key.Enter || e.Key == Key.Escape))
            {
                this.FinishEditing(e.Key == Key.Escape);
                e.Handled = true;
            }
            base.OnPreviewKeyDown(e);
        }
    }
}

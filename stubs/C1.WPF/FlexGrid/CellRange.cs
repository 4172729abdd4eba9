// Stand-in for ComponentOne's C1.WPF.FlexGrid cell ranges and grid event arguments (no vendor
// source recalled; written from the callers in the parts).
using System;
using System.Collections.Generic;
using System.Windows.Data;

namespace C1.WPF.FlexGrid
{
    /// <summary>
    /// A block of cells from (Row, Column) to (Row2, Column2); a range the grid hands out also
    /// knows the grid, so it can read the data under it.
    /// </summary>
    public struct CellRange
    {
        readonly C1FlexGrid grid;

        public CellRange(int row, int column)
            : this(row, column, row, column)
        {
        }

        public CellRange(int row, int column, int row2, int column2)
            : this(null, row, column, row2, column2)
        {
        }

        internal CellRange(C1FlexGrid grid, int row, int column, int row2, int column2)
            : this()
        {
            this.grid = grid;
            this.Row = row;
            this.Column = column;
            this.Row2 = row2;
            this.Column2 = column2;
        }

        public int Row { get; private set; }
        public int Column { get; private set; }
        public int Row2 { get; private set; }
        public int Column2 { get; private set; }

        /// <summary>The first column (same as Column).</summary>
        public int Col { get { return this.Column; } }

        public int TopRow { get { return Math.Min(this.Row, this.Row2); } }
        public int BottomRow { get { return Math.Max(this.Row, this.Row2); } }
        public int LeftColumn { get { return Math.Min(this.Column, this.Column2); } }
        public int RightColumn { get { return Math.Max(this.Column, this.Column2); } }

        /// <summary>The left and right columns of the range.</summary>
        public int C1 { get { return this.LeftColumn; } }
        public int C2 { get { return this.RightColumn; } }

        /// <summary>Whether the range names a cell (row and column not negative).</summary>
        public bool IsValid { get { return this.Row >= 0 && this.Column >= 0; } }




        /// <summary>
        /// The data item of the range's top row; null when the range has no grid or the row no
        /// item.
        /// </summary>
        public object RangeItem
        {
            get
            {
                if (this.grid == null || this.TopRow < 0 || this.TopRow >= this.grid.Rows.Count) return null;
                return this.grid.Rows[this.TopRow].DataItem;
            }
        }

        /// <summary>
        /// The data items of the rows in the range, top to bottom (rows without an item are
        /// skipped).
        /// </summary>
        public IEnumerable<object> GetData()
        {
            if (this.grid == null) yield break;
            for (int r = Math.Max(0, this.TopRow); r <= this.BottomRow && r < this.grid.Rows.Count; r++)
            {
                var item = this.grid.Rows[r].DataItem;
                if (item != null) yield return item;
            }
        }

        public override string ToString()
        {
            return string.Format("({0},{1})-({2},{3})", this.Row, this.Column, this.Row2, this.Column2);
        }

        /// <summary>Two ranges are equal when they cover the same cells.</summary>
        public static bool operator ==(CellRange a, CellRange b)
        {
            return a.Row == b.Row && a.Column == b.Column && a.Row2 == b.Row2 && a.Column2 == b.Column2;
        }

        public static bool operator !=(CellRange a, CellRange b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is CellRange && this == (CellRange)obj;
        }

        public override int GetHashCode()
        {
            return ((this.Row * 397 ^ this.Column) * 397 ^ this.Row2) * 397 ^ this.Column2;
        }
    }

    public class CellRangeEventArgs : EventArgs
    {
        public CellRangeEventArgs(CellRange range)
        {
            this.Range = range;
        }

        public CellRange Range { get; private set; }

        /// <summary>The same range as Range.</summary>
        public CellRange CellRange { get { return this.Range; } }

        public int Row { get { return this.Range.Row; } }
        public int Column { get { return this.Range.Column; } }
    }

    public enum RowEditAction
    {
        Commit,
        Cancel
    }

    public class RowEditEndingEventArgs : EventArgs
    {
        public RowEditEndingEventArgs(RowEditAction editAction)
        {
            this.EditAction = editAction;
        }

        public RowEditAction EditAction { get; private set; }
    }
}

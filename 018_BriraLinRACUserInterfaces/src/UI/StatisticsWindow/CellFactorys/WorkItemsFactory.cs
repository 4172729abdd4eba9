/*
 * Fills each FlexGrid cell's Border from the row's WorkItemData, which is stored under "Detail" in
 * the GroupRow's dictionary. Each call clears the Border's earlier state first. For non-report
 * rows in columns that rigthComputColumn accepts, it shows the summed PlanNum of InEntity with
 * three status images. Zero totals are left transparent, and all remaining cells get WhiteSmoke.
 */
using System;
using System.Linq;
using C1.WPF.FlexGrid;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Models;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Service;

using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows;

using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.CellFactorys
{
    public partial class WorkItemsFactory : CellFactory
    {
        public override void CreateCellContent(C1FlexGrid grid, Border bdr, CellRange rng)
        { this.RenderWorkItems(grid, bdr, rng); }
        #region  三级工项
        private void RenderWorkItems(C1FlexGrid grid, Border bdr, CellRange rng)
        {
            int columnCount = grid.Columns.Count;
            int rowIndex = rng.Row;
            int colIndex = rng.Column;


            // The clearing comes before any new value is set, so that a reused Border keeps no
            // stale tooltip, tag, cursor, child or background.
            bdr.ClearValue(Border.BackgroundProperty);


            bdr.ClearValue(Border.TagProperty);
            bdr.ClearValue(Border.ToolTipProperty);
            bdr.ClearValue(Border.CursorProperty);

            bdr.ClearValue(Border.HorizontalAlignmentProperty);
            bdr.ClearValue(Border.VerticalAlignmentProperty);
            bdr.ClearValue(Border.FocusableProperty);


            bdr.Child = null;

            bdr.ClearValue(Border.ContextMenuProperty);
            bdr.ClearValue(Border.IsHitTestVisibleProperty);
            bdr.ClearValue(Border.NameProperty);

            bdr.ClearValue(Border.WidthProperty);
            bdr.ClearValue(Border.HeightProperty);

            // NaN sets automatic sizing instead of a fixed size.
            bdr.Width = double.NaN;
            bdr.Height = double.NaN;

            GroupRow dsRow = grid.Rows[rng.Row] as GroupRow;
            // rowData is null when the row is not a GroupRow, and such a row takes the plain
            // background below.
            WorkItemData rowData = GetRowDataWorkItem(dsRow);

            bool isComputCol = rigthComputColumn(rng.Column, rng);

            // Content is only built when all three tests pass. A non-group row reaches here with
            // null data and takes the else branch.
            if (rowData != null && rowData.ProjectType != ProjectType.ReportValue && isComputCol)
            {
                // PlanNum is not nullable, so an empty InEntity sums to 0 and is caught by the
                // zero check. A null InEntity makes Sum throw ArgumentNullException.
                decimal PlanNum = rowData.InEntity.Sum(data => data.PlanNum);

                // A zero total, e.g. entries of 2 and -2, gives a transparent cell with no tooltip
                // or content.
                if (PlanNum == 0)
                {
                    bdr.Background = new SolidColorBrush(Colors.Transparent);
                    return;
                }
                // The Tag is 0 here, while WorkInsFactory sets 2 for its cells.
                bdr.Tag = 0;

                bdr.ToolTip = System.Convert.ToString(PlanNum);
                bdr.Cursor = Cursors.Hand;

                bdr.HorizontalAlignment = HorizontalAlignment.Center;
                bdr.VerticalAlignment = VerticalAlignment.Center;

                bdr.Focusable = true;

                StackPanel stack = new StackPanel();
                stack.Orientation = Orientation.Horizontal;

                string name = ((decimal)PlanNum).RetentionTwoDecimalPlaces();

                TextBlock text1 = new TextBlock();
                text1.Text = name;
                text1.VerticalAlignment = VerticalAlignment.Center;

                Image Image1 = new Image();
                Image1.Source = bdr.GetCompareType(rowData.CreatedBy, "add");
                Image1.Height = 12;
                Image1.Width = 12;

                Image Image2 = new Image();
                Image2.Source = bdr.GetCompareType(rowData.ModifiedBy, "modified");
                Image2.Height = 12;
                Image2.Width = 12;

                Image Image3 = new Image();
                Image3.Source = bdr.GetCompareType(rowData.DeletedBy, "delete");
                Image3.Height = 12;
                Image3.Width = 12;
                // The images stack vertically in their own panel beside the text.
                StackPanel panel = new StackPanel();
                panel.Children.Add(Image1);
                panel.Children.Add(Image2);
                panel.Children.Add(Image3);
                stack.Children.Add(text1);

                // The images are skipped when the formatted text is exactly "0".
                if (text1.Text != "0")
                    stack.Children.Add(panel);

                bdr.Child = stack;
            }
            else
                bdr.Background = new SolidColorBrush(Colors.WhiteSmoke);

        }
        /// <summary>
        /// 取得行数据
        /// </summary>
        private WorkItemData GetRowDataWorkItem(GroupRow groupRow)
        {
            // A null row returns null, which sends the cell to the WhiteSmoke branch.
            if (groupRow == null)
                return null;

            // The cast throws when DataItem isn't a string-keyed dictionary, and the indexer
            // throws if "Detail" is missing. A non-WorkItemData value gives null.
            IDictionary<string, object> dataItem = (IDictionary<string, object>)groupRow.DataItem;

            return dataItem["Detail"] as WorkItemData;
        }
        #endregion
    }
}

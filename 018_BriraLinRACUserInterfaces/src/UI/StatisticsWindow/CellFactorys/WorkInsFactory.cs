/*
 * Fills each FlexGrid cell's Border. It first clears every Border property it might set, then
 * reads the row's RealWorkItemData from the GroupRow's dictionary under "RealDetail". For
 * non-report rows in columns that rigthComputColumn accepts, it sums ActualNum over InEntity. It
 * shows that total as text next to three 12-pixel images from GetCompareType. Every other cell
 * gets a plain WhiteSmoke background.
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
    public partial class WorkInsFactory : CellFactory
    {
        public override void CreateCellContent(C1FlexGrid grid, Border bdr, CellRange rng)
        { this.RenderWorkIns(grid, bdr, rng); }
        /// <summary>
        /// 取得行数据
        /// </summary>
        private RealWorkItemData GetRowDataRealWorkItem(GroupRow groupRow)
        {
            // A null row gives null before DataItem is touched.
            if (groupRow == null)
                return null;

            // The cast throws when DataItem isn't a string-keyed dictionary, and the indexer
            // throws on a missing "RealDetail" key. A value of another type gives null through as.
            IDictionary<string, object> dataItem = (IDictionary<string, object>)groupRow.DataItem;

            return dataItem["RealDetail"] as RealWorkItemData;
        }

        #region 四级工项
        private void RenderWorkIns(C1FlexGrid grid, Border bdr, CellRange rng)
        {
            int columnCount = grid.Columns.Count;
            int rowIndex = rng.Row;
            int colIndex = rng.Column;


            // The properties set below are cleared first. If the same Border is rendered again, a
            // tag, tooltip, cursor or background left from an earlier render does not carry over.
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

            // NaN is WPF's automatic size, so no fixed width or height stays on the Border.
            bdr.Width = double.NaN;
            bdr.Height = double.NaN;

            GroupRow dsRow = grid.Rows[rng.Row] as GroupRow;
            // rowData is null when the row is not a GroupRow, and such a row takes the plain
            // background below.
            RealWorkItemData rowData = GetRowDataRealWorkItem(dsRow);

            bool isComputCol = rigthComputColumn(rng.Column, rng);

            // Report-value rows, non-group rows and columns that aren't accepted all fall to the
            // WhiteSmoke branch.
            if (rowData != null && rowData.ProjectType != ProjectType.ReportValue && isComputCol)
            {
                // Sum over nullable decimals skips nulls and returns 0 for an empty or all-null
                // list. For example, 1.5, null and 2 give 3.5.
                decimal? ActualNum = rowData.InEntity.Sum(data => data.ActualNum);

                // A zero total returns with a transparent background and leaves Tag, tooltip,
                // cursor and child unset.
                if (ActualNum == null || ActualNum == 0)
                {
                    bdr.Background = new SolidColorBrush(Colors.Transparent);
                    return;
                }
                bdr.Tag = 2;

                bdr.ToolTip = System.Convert.ToString(ActualNum);
                bdr.Cursor = Cursors.Hand;

                bdr.HorizontalAlignment = HorizontalAlignment.Center;
                bdr.VerticalAlignment = VerticalAlignment.Center;

                bdr.Focusable = true;

                StackPanel stack = new StackPanel();
                stack.Orientation = Orientation.Horizontal;

                string name = ((decimal)ActualNum).RetentionTwoDecimalPlaces();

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
                // This panel stacks the three images vertically and sits to the right of the text.
                StackPanel panel = new StackPanel();
                panel.Children.Add(Image1);
                panel.Children.Add(Image2);
                panel.Children.Add(Image3);
                stack.Children.Add(text1);

                // The images appear only when the formatted total isn't exactly the string "0".
                if (text1.Text != "0")
                    stack.Children.Add(panel);

                bdr.Child = stack;
            }
            else
                bdr.Background = new SolidColorBrush(Colors.WhiteSmoke);

        }
        #endregion
    }
}

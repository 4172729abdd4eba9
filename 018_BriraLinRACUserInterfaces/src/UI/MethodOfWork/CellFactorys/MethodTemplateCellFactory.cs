/*
 * Builds cells for the method-of-work grids. One factory's override adds nothing. The Qd factory
 * puts a clickable, rotated icon in the AddUpChar column. For level-3 rows only, it puts a shaded
 * DataGridCell bound to the column's own binding path. Click, size and layout events go to
 * handlers in the same partial class, and every other cell gets no child.
 */
using System;
using BriraLin.RAC.UserInterfaces.UI.MethodOfWork.Models;
using C1.WPF.FlexGrid;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using System.Windows.Data;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.CellFactorys
{
    /// <summary>
    /// 工作内容面板 单元格工厂
    /// </summary>
    public class MethodCellFactory : CellFactory
    {
        public override void CreateCellContent(C1FlexGrid flex, Border cell, CellRange range)
        {

        }
    }

    /// <summary>
    /// 清单定额工作内容面板 单元格工厂
    /// </summary>
    public partial class QdMethodCellFactory : CellFactory
    {
        public override void CreateCellContent(C1FlexGrid flex, Border cell, CellRange range)
        {
           
            if ((flex.Columns[range.Col]).Name == "AddUpChar")
            {
                // The icon comes from iconCache at a fixed 18 by 18 size, with a hand cursor.
                cell.Child = new System.Windows.Controls.Image()
                {
                    Source = iconCache.GetImage("Prototype.Resources.Images.up.png"),
                    VerticalAlignment = VerticalAlignment.Center,
                    Height = 18,
                    Width = 18,
                    Cursor = Cursors.Hand
                };

                cell.Child.MouseUp += (s, e) =>
                {
                    UpImg_MouseUp(s, e);
                };
                // The origin (0.5, 0.5) is relative to the element's size, so the 90-degree
                // clockwise turn happens in place rather than around the top-left corner.
                cell.Child.RenderTransformOrigin = new Point(0.5, 0.5);
                cell.Child.RenderTransform = new RotateTransform(90);

            }
            else
            {
                if ((flex.Rows[range.Row]) is Row && ((flex.Rows[range.Row]) as Row).Level == 3)
                {
                    BriraLin.GUI.Widgets.DataGridCell dataGridCell = new BriraLin.GUI.Widgets.DataGridCell()
                    {
                        Background = new SolidColorBrush(Color.FromRgb(221, 232, 247))
                    };
                    dataGridCell.SizeChanged += (s, e) => this.OnSizeChanged(s, e);
                    dataGridCell.LayoutUpdated += (s, e) => this.OnLayoutUpdated(s, e);
                  
                    cell.Child = dataGridCell;
                    Binding binding = new Binding();
                    binding.Mode = BindingMode.OneWay;
                    // Only the path string is copied and no Source is set, so the value resolves
                    // against the cell's inherited DataContext. A column without a Binding throws
                    // here.
                    binding.Path = new PropertyPath(flex.Columns[range.Col].Binding.Path.Path);
                    dataGridCell.SetBinding(BriraLin.GUI.Widgets.DataGridCell.ValueProperty, binding);
                    dataGridCell.IsReadOnly = true;
                    // Every level-3 cell is read-only except the one in the AddtlContentsTD
                    // column.
                    if ((flex.Columns[range.Col] as C1.WPF.FlexGrid.Column).Name.Equals("AddtlContentsTD"))
                        dataGridCell.IsReadOnly = false;
                }
            }
        }
    }
}

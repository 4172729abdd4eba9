/*
 * Code-behind for a shared, container-exported window whose DataContext is the imported view
 * model. A button shows or hides a chart panel in an extra grid column, and Ctrl plus the mouse
 * wheel zooms that chart. Time-grid selection is pushed into the view model, and a mouse-up starts
 * cell editing. Closing is cancelled and the window is only hidden, so the one shared instance
 * stays alive.
 */
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.WindowViewModel;
using C1.WPF.FlexGrid;
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using C1.WPF.C1Chart;
using BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.DateViewModel;
using BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.DateViewModel.Converters;
using Enums = BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.DateViewModel.Enums;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow
{
    /// <summary>
    /// <see cref="TimeManagerWindow"/>.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class TimeManagerWindow : BimWindowBase
    {
        /// <summary>
        /// The container sets this after construction; it is stored as DataContext so XAML bindings
        /// reach it, and the getter yields null if DataContext holds another type.
        /// </summary>
        [Import]
        public TimeManagerWindowViewModel ViewModel
        {
            get { return DataContext as TimeManagerWindowViewModel; }
            set { DataContext = value; }
        }

        public TimeManagerWindow()
        {
            InitializeComponent();
            Init();

            Chart.View.AxisX.AnnoFormat = "yyyy/MM/dd  hh:mm:ss";
        }

        private void Init()
        {
            InstanceFlexGrid.GroupHeaderConverter = new GroupHeaderConverter();
            // -1 leaves the grid with no row selected when the window opens.
            InstanceFlexGrid.SelectedIndex = -1;
        }

        /// <summary>
        /// Toggles the chart panel; showing adds a column and widens the window, and hiding
        /// reverses both using the panel's rendered width.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (GanttGrid.Visibility.Equals(Visibility.Collapsed))
            {
                GanttSplitter.Visibility = Visibility.Visible;
                //添加一个列到最右边
                ColumnDefinition d = new ColumnDefinition { Width = new GridLength(GanttGrid.Width) };
                // The panel's stored Width sizes the new column, so a reopened panel gets the
                // width it had when last hidden.
                MainGrid.ColumnDefinitions.Add(d);
                //显示图表
                GanttGrid.Visibility = Visibility.Visible;
                // Count - 1 is the column just added; for example, with two existing columns the
                // panel goes into column 2.
                GanttGrid.SetValue(Grid.ColumnProperty, MainGrid.ColumnDefinitions.Count - 1);
                this.Width = this.Width + GanttGrid.Width;
                // NaN means automatic width, so the panel follows its column when the splitter
                // moves instead of keeping a fixed size.
                GanttGrid.Width = double.NaN;
            }
            else
            {
                GanttSplitter.Visibility = Visibility.Collapsed;
                // Saves the current rendered width before removal, so the window shrinks by
                // exactly that amount and a later show restores it.
                GanttGrid.Width = GanttGrid.ActualWidth;
                // Removes the last column, which relies on the chart column still being the last
                // one.
                MainGrid.ColumnDefinitions.RemoveAt(MainGrid.ColumnDefinitions.Count - 1);
                this.Width -= GanttGrid.ActualWidth;
                GanttGrid.Visibility = Visibility.Collapsed;
            }
        }

        private void GanttGrid_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            ModifierKeys tempKeys = Keyboard.Modifiers;
            // Only wheel turns made while Control is held zoom; others are ignored here.
            if ((tempKeys & ModifierKeys.Control) != 0)
            {
                // Wheel up zooms in: each notch cuts the X scale by 0.05 and the Y scale by 0.02,
                // e.g. X goes from 1 to 0.95, but never below 0.05 and 0.02.
                if (e.Delta>0)
                {
                    Chart.BeginUpdate();
                    //横坐标
                    Chart.View.AxisX.Scale = Math.Max(Chart.View.AxisX.Scale - 0.05, 0.05);
                    //纵坐标
                    Chart.View.AxisY.Scale = Math.Max(Chart.View.AxisY.Scale - 0.02, 0.02);
                    ScrollBarVisibility();
                    Chart.EndUpdate();
                }
                else
                {
                    Chart.BeginUpdate();
                    // Zooming out adds the same steps with no upper limit in this method.
                    Chart.View.AxisX.Scale = Chart.View.AxisX.Scale + 0.05;
                    Chart.View.AxisY.Scale = Chart.View.AxisY.Scale + 0.02;
                    ScrollBarVisibility();
                    Chart.EndUpdate();
                }
            }
        }

        /// <summary>
        /// A scrollbar is shown only while its axis scale is below 1, for example visible at 0.95
        /// and hidden at 1.
        /// </summary>
        private void ScrollBarVisibility()
        {
            //横坐标
            double XScale = Chart.View.AxisX.Scale;
            // The 'as' cast gives null if the axis holds another scrollbar type.
            var scrollBarX = Chart.View.AxisX.ScrollBar as AxisScrollBar;
            if (XScale >= 1)
            {
                scrollBarX.Visibility = Visibility.Collapsed;
            }
            else
            {
                scrollBarX.Visibility = Visibility.Visible;
            }
            //纵坐标
            double YScale = Chart.View.AxisY.Scale;
            var scrollBarY = Chart.View.AxisY.ScrollBar as AxisScrollBar;
            if (YScale >= 1)
            {
                scrollBarY.Visibility = Visibility.Collapsed;
            }
            else
            {
                scrollBarY.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// The stage picked in the time grid is the view model's selected stage.
        /// </summary>
        private void TimeFlexGrid_SelectionChanged(object sender, CellRangeEventArgs e)
        {
            // The index is set before the item, so both describe the same row once this handler
            // returns.
            ViewModel.TimeManagerSelectedIndex = TimeFlexGrid.SelectedIndex;
            ViewModel.TimeManagerSelectItem = TimeFlexGrid.SelectedItem as TimeManagerDataViewModel;
        }

        private void MouseUp(object sender, MouseButtonEventArgs e)
        {
            CellRange range = TimeFlexGrid.Selection;
            // A click in column 0 opens no editor; any other column starts editing at the current
            // selection.
            if (range.Column==0)
            {
                return;
            }
            TimeFlexGrid.StartEditing(true, TimeFlexGrid.Selection.Row, TimeFlexGrid.Selection.Column);
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            //改变标识符
            ViewModel.IdingEventEnum = Enums.IdingEventEnum.RemoveIdingEvent;
            //隐藏当前窗体
            this.Visibility = Visibility.Collapsed;
            // Cancelling keeps the shared instance from being destroyed, so it can be shown again.
            e.Cancel = true;
            base.OnClosing(e);
        }
    }
}

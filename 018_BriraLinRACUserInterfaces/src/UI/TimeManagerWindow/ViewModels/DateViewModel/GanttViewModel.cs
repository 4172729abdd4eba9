/*
 * Builds chart data for a Gantt display from time-manager rows. Each row becomes one high-low
 * series whose low and high values are its scheduled start and end dates. Rows are placed on the x
 * axis in reverse order, and the item names are reversed to match.
 */
using C1.WPF.C1Chart;
using System;
using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.ViewModel;
using System.ComponentModel.Composition;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.DateViewModel
{
    /// <summary>
    /// 甘特图视图模型
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class GanttViewModel : NotificationObject
    {
        private ChartData ganttData;

        public ChartData GanttData
        {
            get { return ganttData; }
            set { ganttData = value; }
        }

        /// <summary>
        /// 初始化甘特图显示数据  Initializer
        /// </summary>
        /// <param name="timeManagerData">单元时间数据</param>
        public void InitGanttData(ObservableCollection<TimeManagerDataViewModel> timeManagerData)
        {
            // This is replaced on every call, so earlier series are discarded; an empty collection
            // leaves an empty chart.
            GanttData = new ChartData();
            if (timeManagerData.Count != 0)
            {
                string[] label = new string[timeManagerData.Count];
                for (int i = 0; i < timeManagerData.Count; i++)
                {
                    // The names are reversed so that label k matches the series placed at x = k.
                    // With three rows, label 0 is the last row's name.
                    label[i] = timeManagerData[(timeManagerData.Count - 1) - i].Name;
                }

                GanttData.ItemNames = label;
                for (int i = 0; i < timeManagerData.Count; i++)
                {
                    HighLowSeries series = new HighLowSeries { Label = timeManagerData[i].Name };
                    // With three rows, row 0 goes to x = 2 and row 2 goes to x = 0.
                    series.XValuesSource = new double[] {timeManagerData.Count - 1 - i };
                    // The time of day is dropped, and each date is passed to the chart as a
                    // yyyy-MM-dd string.
                    DateTime startTime = new DateTime(timeManagerData[i].ScheduleStart.Year, timeManagerData[i].ScheduleStart.Month, timeManagerData[i].ScheduleStart.Day);
                    series.LowValuesSource = new[] { startTime.ToString("yyyy-MM-dd") };
                    DateTime endTime = new DateTime(timeManagerData[i].ScheduleEnd.Year, timeManagerData[i].ScheduleEnd.Month, timeManagerData[i].ScheduleEnd.Day);
                    series.HighValuesSource = new[] { endTime.ToString("yyyy-MM-dd") };
                    GanttData.Children.Add(series);
                }

                foreach (DataSeries series in GanttData.Children)
                {
                    series.SymbolSize = new Size(25, 25);
                }
            }
        }

    }
}

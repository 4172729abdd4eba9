/*
 * Builds chart data for a Gantt view once, in the constructor. BuildData goes on only when some
 * plan has attached components, then turns each plan with a real start into a row of planned and
 * real dates, cost, a running number and a progress label. Two high-low series, planned and real,
 * read those rows by property name. With no qualifying plan, GanttData stays null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.ViewModel;
using C1.WPF.C1Chart;
using BriraLin.RAC.UserInterfaces.Constants;
using BriraLin.RAC.UserInterfaces.UI.TimeManager.Enum;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModelDatas
{
    /// <remarks>甘特图viewmodel</remarks>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class GanttViewModel : NotificationObject
    {
        #region 字段
        private C1.WPF.C1Chart.ChartData ganttData;

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public GanttViewModel(IList<UserPlanViewModelData> plans)
        {
            #region 初始化
            BuildData(plans);
            #endregion
        }


        #region 属性

        public C1.WPF.C1Chart.ChartData GanttData
        {
            get { return this.ganttData; }
            set
            {
                this.ganttData = value;
                RaisePropertyChanged("GanttData");
            }
        }


        #endregion

        #region 方法
        /// <summary>
        /// 组合数据源
        /// </summary>
        private void BuildData(IList<UserPlanViewModelData> plans)
        {
            var allPlanInstances = plans != null ? plans.Where(a => a.IsImported == true) : null;
            if (allPlanInstances != null && allPlanInstances.Count() > 0)
            {
                if (plans != null)
                {


                    // num is captured by the query and counts rows as they are produced, starting
                    // from 0.
                    int num = 0;

                    // Plans whose real start still equals the 9999-12-12 23:59:59 default get no
                    // row. The label compares real end and today by month index (year*12+month): a
                    // later month gives 未开始, an earlier one 已完成. In the same month, days since
                    // planned start are set against a third of planned length: a 30-day plan begun
                    // 12 days ago gives 12-10=2, so 滞后, and one begun 5 days ago gives -5, so 进行中.
                    // The query is deferred, so DateTime.Now is read when the chart enumerates it.
                    var datas = plans.Where(a => a.RealStartTime != new DateTime(9999, 12, 12, 23, 59, 59)).Select(a => new
                    {
                        teaskname = a.PlanName,
                        start = a.PlanStartTime,
                        complete = a.PlanEndTime,
                        Actualstart = a.RealStartTime,
                        Actualcomplete = a.RealEndTime,
                        RealCost = a.TotalCost,
                        Num = num++,
                        State = (a.RealEndTime.Year * 12 + a.RealEndTime.Month) - (DateTime.Now.Year * 12 + DateTime.Now.Month) > 0 ?
                       "未开始" : (a.RealEndTime.Year * 12 + a.RealEndTime.Month) - (DateTime.Now.Year * 12 + DateTime.Now.Month) < 0 ?
                       "已完成" : ((DateTime.Now - a.PlanStartTime).TotalDays - (a.PlanEndTime - a.PlanStartTime).TotalDays / 3) >= 0 ?
                       "滞后" : ((DateTime.Now - a.PlanStartTime).TotalDays - (a.PlanEndTime - a.PlanStartTime).TotalDays / 3) < 0 ?
                       "进行中" : "未知"
                    });


                    C1.WPF.C1Chart.ChartData data = new C1.WPF.C1Chart.ChartData();

                    data.ItemsSource = datas;

                    // The binding paths must match the row property names above; renaming either
                    // side leaves the series unbound without an exception.
                    data.Children.Add(new HighLowSeries()
                    {
                        Label = "计划",
                        LowValueBinding = new System.Windows.Data.Binding("start"),
                        HighValueBinding = new System.Windows.Data.Binding("complete")
                    });

                    data.Children.Add(new HighLowSeries()
                    {
                        Label = "实际",
                        LowValueBinding = new System.Windows.Data.Binding("Actualstart"),
                        HighValueBinding = new System.Windows.Data.Binding("Actualcomplete")
                    });

                    GanttData = data;
                }
            }
        }
        #endregion
    }



}

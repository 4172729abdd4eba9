/*
 * Builds sorted time axes for a cost trend chart from two task lists, plan and report, and holds
 * the chart data for a cost trend view. InitCostTrendData must run first: it fills both axes and
 * replaces the chart data. After that, GetTimePoints returns one axis, chosen by a flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.UI.TimeManager.Views;
using C1.WPF.C1Chart;
using BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModelDatas;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModels
{
    /// <summary>
    /// MEF creates a new instance for each import because of NonShared, so each import gets its own
    /// time axes.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CostTrendViewModel : Microsoft.Practices.Prism.ViewModel.NotificationObject
    {
        private IList<TimePoint> _timePointPlanCost = null;
        private IList<TimePoint> _timePointReportCost = null;
        private ChartData _costTrendData = null;

        public ChartData CostTrendData
        {
            get { return _costTrendData; }
            set
            {
                _costTrendData = value;
                RaisePropertyChanged(() => this.CostTrendData);
            }
        }


        private CostTrendControl _ownerView = null;

        public CostTrendControl OwnerView
        {
            get { return _ownerView; }
            set { _ownerView = value; RaisePropertyChanged(() => this.OwnerView); }
        }


        /// <summary>
        /// Gathers every start time and every end time of the chosen kind, then sorts them; Union
        /// already drops repeats, so Distinct leaves the sorted list as it is. For example, starts
        /// T3, T1 and ends T5, T3 give the points T1, T3, T5.
        /// </summary>
        private IList<TimePoint> InitDataSourceTimePoints(IList<AnimationFlexGridData> dataSource, bool isSchedule)
        {
            var times = dataSource.Select(data => isSchedule ? data.PlanStartDateTime : data.ReportStartDateTime).Union(dataSource.Select(data => isSchedule ? data.PlanEndDateTime : data.ReportEndDateTime)).OrderBy(data => data).Distinct().ToList();
            return times.Select(time => new TimePoint { Time = time }).ToList();
        }

        public void InitCostTrendData(IList<AnimationFlexGridData> PlanDataSource, IList<AnimationFlexGridData> ReportDataSource, DateTime planStartDate, DateTime planEndDate)
        {
            // Both axes are rebuilt on each call, so a second call discards the points from the
            // first.
            _timePointPlanCost = InitDataSourceTimePoints(PlanDataSource, true);
            _timePointReportCost = InitDataSourceTimePoints(ReportDataSource, false);

            CostTrendData = new ChartData();
        }

        /// <summary>
        /// Returns null for either flag until InitCostTrendData has run.
        /// </summary>
        public IList<TimePoint> GetTimePoints(bool isSchedule)
        {
            return isSchedule ? _timePointPlanCost : _timePointReportCost;
        }
    }
}

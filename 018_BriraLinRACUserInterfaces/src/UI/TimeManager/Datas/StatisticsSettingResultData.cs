/*
 * Holds a planned start and end for statistics; both default to the current clock, and nothing
 * checks their order.
 */
using System;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.Datas
{
    public class StatisticsSettingResultData
    {
        public StatisticsSettingResultData()
        {
            PlanStartTime = DateTime.Now;
            PlanEndTime = DateTime.Now;
        }
        public DateTime PlanStartTime { get; set; }
        public DateTime PlanEndTime { get; set; }
    }
}

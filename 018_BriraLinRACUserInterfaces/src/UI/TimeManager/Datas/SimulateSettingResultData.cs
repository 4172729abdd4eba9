/*
 * Holds the simulation settings, with defaults filled in by the constructor.
 */
using System;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.Datas
{
    public class SimulateSettingResultData
    {
        public SimulateSettingResultData()
        {
            // Defaults are four animation frames, plan time on, and both times read from the
            // current clock; UnitTimeType stays null and TimeSpan zero until set.
            AnimationFrame = 4;
            StartTime = DateTime.Now;
            EndTime = DateTime.Now;
            IsPlanTime = true;
        }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public string UnitTimeType { get; set; }
        public double TimeSpan { get; set; }
        public double AnimationFrame { get; set; }
        public bool IsPlanTime { get; set; }
        public bool IsUserSaved { get; set; }
    }
}

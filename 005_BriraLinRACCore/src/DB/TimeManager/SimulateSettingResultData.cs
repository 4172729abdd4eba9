/*
 * Holds setting values with no logic: a start and end DateTime, a unit time type string, two
 * doubles and two flags.
 */
using System;

namespace BriraLin.RAC.Core.DB.TimeManager
{
    public class SimulateSettingResultData
    {
        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        public string UnitTimeType { get; set; }

        public double TimeSpan { get; set; }

        public double AnimationFrame { get; set; }

        public bool IsPlanTime { get; set; }

        public bool IsUserSaved { get; set; }
    }
}

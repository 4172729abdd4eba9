using System;
using BriraLin.RAC.Core.DB.Work;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    /// <summary>
    /// What the calculation filters read of an instance.
    /// </summary>
    public partial class ModelInstance
    {
        /// <summary>
        /// The height (mm) of the level the instance stands on.
        /// </summary>
        public double prj_level_position_z
        {
            get { return Level == null ? 0 : Level.Elevation * MmPerFoot; }
        }

        /// <summary>
        /// Whether the instance passes into the calculation: its element is there.
        /// </summary>
        public bool passStatu
        {
            get { return IsActived; }
        }

        /// <summary>
        /// The id of the floor or wall layer the instance is on (-1: it is a component of its own).
        /// </summary>
        public int igidL
        {
            get { return -1; }
        }

        /// <summary>
        /// The time of this kind in the instance's schedule (the earliest time when it has none).
        /// </summary>
        public DateTime GetTime(TimeType type)
        {
            if (ComponentTime == null)
            {
                return DateTime.MinValue;
            }
            return type == TimeType.Show ? ComponentTime.ScheduleStart : ComponentTime.ScheduleEnd;
        }
    }
}

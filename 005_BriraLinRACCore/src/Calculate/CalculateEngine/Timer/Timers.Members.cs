using System;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.Calculate.CalculateEngine.Timer
{
    /// <summary>
    /// The figures of one timed run that ToString reports: when it ran, how long it took and how
    /// the time split between filling, the base step, the calculation, the intersection and the
    /// filtering (the shares are fractions of one).
    /// </summary>
    public partial class Timers
    {
        public DateTime OperateTime { get; set; }

        public TimeSpan UseTime { get; set; }

        public double Fill { get; set; }

        public string BaseName { get; set; }

        public TimeSpan BaseTime { get; set; }

        public string CalculateName { get; set; }

        public double CalculateValue { get; set; }

        public TimeSpan CalculateTime { get; set; }

        public double Intersection { get; set; }

        public double Filter { get; set; }

        public TimeSpan FilterTime { get; set; }

        /// <summary>
        /// The timers of the calculation step.
        /// </summary>
        public Timers CalculationTimers { get; set; }

        /// <summary>
        /// The times taken per instance property.
        /// </summary>
        public IList<PropertyTimer> PropertyTimers
        {
            get { return _propertyTimers ?? (_propertyTimers = new List<PropertyTimer>()); }
        }

        private IList<PropertyTimer> _propertyTimers;
    }
}

using System;
using System.Diagnostics;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// What the parameter calculators read from the options: the model instance's solid volume and
    /// height, its id, and where a calculator reports a failure.
    /// </summary>
    public partial class CalculatorOptions
    {
        private Action<object, string> _logger;

        /// <summary>
        /// Reports a calculator's failure (the calculator, the message); by default to the trace.
        /// </summary>
        public Action<object, string> Logger
        {
            get { return _logger ?? TraceLogger; }
            set { _logger = value; }
        }

        /// <summary>
        /// The volume of the model instance's solid (0 without one).
        /// </summary>
        public double ModelVolume
        {
            get
            {
                var solid = CurrentInstance == null ? null : CurrentInstance.Solid;
                return solid == null ? 0.0 : solid.Volume;
            }
        }

        /// <summary>
        /// The height of the model instance's solid: its bounding box's extent in Z (0 without one).
        /// </summary>
        public double ModelSolidH
        {
            get
            {
                var solid = CurrentInstance == null ? null : CurrentInstance.Solid;
                var box = solid == null ? null : solid.GetBoundingBox();
                return box == null || box.Min == null || box.Max == null ? 0.0 : box.Max.Z - box.Min.Z;
            }
        }

        /// <summary>
        /// The id of the model instance (Guid.Empty without one).
        /// </summary>
        public Guid ModelID
        {
            get { return CurrentInstance == null ? Guid.Empty : CurrentInstance.Id; }
        }

        private static void TraceLogger(object calculator, string message)
        {
            Trace.TraceWarning("{0}: {1}", calculator == null ? "" : calculator.GetType().Name, message);
        }
    }
}

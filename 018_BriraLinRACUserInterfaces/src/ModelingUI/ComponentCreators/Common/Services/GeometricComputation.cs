using System;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Services
{
    /// <summary>
    /// The plan geometry the size screens compute with (model units).
    /// </summary>
    public class GeometricComputation
    {
        /// <summary>
        /// The plan distance of two points.
        /// </summary>
        public double PlanDistance(XYZ a, XYZ b)
        {
            return Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
        }

        /// <summary>
        /// The plan angle of the direction from the x axis (radians).
        /// </summary>
        public double PlanAngle(XYZ direction)
        {
            return Math.Atan2(direction.Y, direction.X);
        }
    }
}

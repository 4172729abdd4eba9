using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Create
{
    /// <summary>The angle an arc-shaped component spans.</summary>
    public static class CaculateArcLength
    {
        /// <summary>The angle (degrees) of the component's location arc; 0 when it is no arc.</summary>
        public static double JisuanDu(ModelInstance component)
        {
            var arc = component == null ? null : component.LocationCurve as IArc;
            if (arc == null || arc.Radius <= 0) return 0;
            return arc.Length / arc.Radius * 180.0 / System.Math.PI;
        }
    }
}

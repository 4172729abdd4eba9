using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.ParameterCalculators
{
    /// <summary>
    /// A geometry's box as its original solid gives it.
    /// </summary>
    public static class GeometryBox
    {
        /// <summary>
        /// True without a solid, without a box or with a box of no extent.
        /// </summary>
        public static bool BBIsNullOrEmpty(this IBaseGeometry geometry)
        {
            var delta = BBVectorDelta(geometry);
            return delta == null || (delta.X <= 0 && delta.Y <= 0 && delta.Z <= 0);
        }

        /// <summary>
        /// The box's extent along X, Y and Z (null without a solid or a box).
        /// </summary>
        public static XYZ BBVectorDelta(this IBaseGeometry geometry)
        {
            var solid = geometry == null ? null : geometry.GetOriginalSolid();
            var box = solid == null ? null : solid.GetBoundingBox();
            return box == null || box.Min == null || box.Max == null ? null : box.Max - box.Min;
        }
    }
}

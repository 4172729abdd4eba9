using System;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// Measures of the units, solids and faces the wall-face calculation takes (internal units).
    /// </summary>
    public static class QiangMianExtensions
    {
        public static GeometryResult Geometry(this CalUnit unit, SolidOption option)
        {
            return unit.Element == null ? new GeometryResult(new ISolid[0]) : unit.Element.Geometry(option);
        }

        public static T ToOfType<T>(this IGeometryObject geometry) where T : class
        {
            return geometry as T;
        }

        /// <summary>
        /// The normal at the face's first corner in its parameters.
        /// </summary>
        public static XYZ ComputeNormal(this IFace face)
        {
            return face.ComputeNormal(face.GetBoundingBox().Min);
        }

        /// <summary>
        /// The area the solid covers in plan: its largest face facing down.
        /// </summary>
        public static double CalXyUseArea(this ISolid solid)
        {
            return solid.GetMaxXyFace().CalFaceArea();
        }

        /// <summary>
        /// The area of the solid's largest upright face (the face of a wall that is finished).
        /// </summary>
        public static double CalXyUseArea2(this ISolid solid)
        {
            return solid.Faces.Cast<IFace>().Where(f => Math.Abs(f.ComputeNormal().Z) < 1e-6)
                .Select(f => f.Area).DefaultIfEmpty(0.0).Max();
        }
    }
}

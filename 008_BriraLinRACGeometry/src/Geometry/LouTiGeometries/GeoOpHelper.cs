using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.LouTiGeometries
{
    /// <summary>
    /// Solids built from a stair run's faces.
    /// </summary>
    internal static class GeoOpHelper
    {
        /// <summary>
        /// The plan projection of the faces: their outer loops dropped to the lowest of their points and
        /// extruded up 1 mm, joined; null when no face gives a loop.
        /// </summary>
        internal static ISolid CreateTehaniSolid(IList<IFace> faces)
        {
            var loops = faces.Select(f => f.GetEdgesAsCurveLoops()[0].Select(c => c.GetEndPoint(0)).ToList()).Where(l => l.Count > 2).ToList();
            if (loops.Count == 0)
            {
                return null;
            }
            var z = loops.SelectMany(l => l).Min(p => p.Z);
            return loops.Select(l => SolidOperationUtils.CreatePrism(new List<IList<XYZ>> { l.Select(p => new XYZ(p.X, p.Y, z)).ToList() }, XYZ.BasisZ, GeometryUtils.MilliMeter2Feet))
                .UnionSolids();
        }
    }
}

/*
 * Extends a solid up to planar faces by projecting the solid onto each face's plane and extruding
 * that projection back across the gap, and optionally on through the plane. All pieces are then
 * unioned with the solid. Also tests whether two curves' projections onto a plane are parallel.
 * Projection and union come from SolidOperationUtils, and tolerances from GeometryUtils.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.RevitUtilities
{
    /// <summary>
    /// 实体延伸到面、曲线在平面上是否平行（初始化计算器用）。
    /// </summary>
    public static class SolidExtendUtils
    {
        /// <summary>
        /// 实体延伸到各面：实体沿面法线在面所在平面上的投影，从平面拉伸回实体（补上实体与面之间的空隙），
        /// throughFaces 为真时再越过平面 thickness；与实体的副本取并集，原实体不变。
        /// </summary>
        public static ISolid ExtendSolidByFacesToNewSolid(this ISolid solid, IList<IFace> faces, bool throughFaces, double thickness)
        {
            if (solid == null)
            {
                return null;
            }
            // The solid is the first part, and UnionSolids clones its first item, so the solid
            // passed in is not the object returned.
            var parts = new List<ISolid> { solid };
            // These are the tessellated edge points of every face, used to measure how far each
            // plane lies in front of the solid.
            var points = solid.Faces.Cast<IFace>()
                .SelectMany(f => f.GetEdgesAsCurveLoops()).SelectMany(loop => loop).SelectMany(c => c.Tessellate()).ToList();
            // A null list and non-planar faces are skipped. With nothing left, the result is just
            // a copy of the solid.
            foreach (var face in (faces ?? new List<IFace>()).OfType<IPlanarFace>())
            {
                var normal = face.Normal.Normalize();
                var plane = GeometryServices.CreationApplication.NewPlane(normal, face.Origin);
                var shadow = SolidOperationUtils.SolidProjectToFace(solid, plane, normal);
                if (shadow == null || points.Count == 0)
                {
                    continue;
                }
                var loops = shadow.GetEdgesAsCurveLoops();
                // The gap runs from the plane back to the nearest point of the solid behind it.
                var gap = points.Min(p => (face.Origin - p).DotProduct(normal));
                if (gap > GeometryUtils.LengthTolerance)
                {
                    parts.Add(GeometryServices.GeometryCreationUtilities.CreateExtrusionGeometry(loops, normal.Negate(), gap));
                }
                if (throughFaces && thickness > 0.0)
                {
                    // The extra slab starts at the plane and runs thickness along the normal, away
                    // from the solid.
                    parts.Add(GeometryServices.GeometryCreationUtilities.CreateExtrusionGeometry(loops, normal, thickness));
                }
            }
            return parts.UnionSolids();
        }

        /// <summary>
        /// 两条曲线在平面上的投影是否平行（方向取两端点连线）；投影退化为点时不平行。
        /// </summary>
        public static bool IsCurveParallelOnPlane(this ICurve curve, ICurve other, IPlane plane)
        {
            var first = CurveUtils.ProjectToPlane(curve, plane);
            var second = CurveUtils.ProjectToPlane(other, plane);
            // A projection that comes back null counts as not parallel.
            if (first == null || second == null)
            {
                return false;
            }
            // A zero cross product also covers opposite directions, so antiparallel projections
            // count as parallel.
            return CurveUtils.GetDirection(first).CrossProduct(CurveUtils.GetDirection(second)).GetLength() < GeometryUtils.AngleTolerance;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework.Utils;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Architecture;

namespace BriraLin.RAC.Geometry.Geometry.LouTiGeometries
{
    /// <summary>
    /// The face, run and landing readings the stair run geometry takes (lengths in feet).
    /// </summary>
    internal static class StairsGeometryExtensions
    {
        /// <summary>
        /// The solid's faces of the kind: Top faces up, Bottom faces down, Cut stands upright; empty for no solid.
        /// </summary>
        internal static List<IFace> GetFaceByType(this IGeometryObject geometry, EPlanReferenceType type)
        {
            var solid = geometry as ISolid;
            if (solid == null)
            {
                return new List<IFace>();
            }
            return solid.Faces.Cast<IFace>().Where(f =>
            {
                var z = f.FaceNormal().Z;
                return type == EPlanReferenceType.Top ? z.IsEqual(1.0, GeometryUtils.AngleTolerance)
                    : type == EPlanReferenceType.Bottom ? z.IsEqual(-1.0, GeometryUtils.AngleTolerance)
                    : Math.Abs(z) < GeometryUtils.AngleTolerance;
            }).ToList();
        }

        /// <summary>
        /// The index-th vertex of the face's outer loop.
        /// </summary>
        internal static XYZ GetVertexAtPoint(this IFace face, int index)
        {
            return face.GetEdgesAsCurveLoops()[0].ElementAt(index).GetEndPoint(0);
        }

        /// <summary>
        /// The narrower of the face's two extents in its parameter box (a planar face's parameters are lengths).
        /// </summary>
        internal static double GetFaceMinWidth(this IFace face)
        {
            var box = face.GetBoundingBox();
            return Math.Min(box.Max.U - box.Min.U, box.Max.V - box.Min.V);
        }

        /// <summary>
        /// The stair's first run; null when it has none.
        /// </summary>
        internal static IStairsRun FirstRun(this IStairs stairs)
        {
            var runId = stairs.GetStairsRuns().FirstOrDefault();
            return runId == null ? null : stairs.Document.GetElement(runId) as IStairsRun;
        }

        /// <summary>
        /// The (integer) ids of the stair's landings and of its runs.
        /// </summary>
        internal static IList<int> GetLandingIds(this IStairs stairs)
        {
            return stairs.GetStairsLandings().Select(id => id.IntegerValue).ToList();
        }

        internal static IList<int> GetRunIds(this IStairs stairs)
        {
            return stairs.GetStairsRuns().Select(id => id.IntegerValue).ToList();
        }

        /// <summary>
        /// The numbers of the stair's treads (1 to its tread count; a tread is no element of its own).
        /// </summary>
        internal static IList<int> GetTreadIds(this IStairs stairs)
        {
            return Enumerable.Range(1, stairs.ActualTreadsNumber).ToList();
        }

        internal static StairsRunStyle GetStairsRuntType(this IStairsRun run)
        {
            return run.StairsRunStyle;
        }

        /// <summary>
        /// The depth of the run's treads (its stair's).
        /// </summary>
        internal static double GetTreadDepth(this IStairsRun run)
        {
            return run.GetStairs().ActualTreadDepth;
        }

        /// <summary>
        /// A copy of the solid moved by the transform.
        /// </summary>
        internal static ISolid TransformTo(this ISolid solid, Transform transform)
        {
            return GeometryServices.SolidUtils.CreateTransformed(solid, transform.Value);
        }

        /// <summary>
        /// A landing's length across the stair: the longer side of its footprint's plan box.
        /// </summary>
        internal static double CrossLength(this IStairsLanding landing)
        {
            var points = landing.GetFootprintBoundary().Select(c => c.GetEndPoint(0)).ToList();
            if (points.Count == 0)
            {
                return 0.0;
            }
            return Math.Max(points.Max(p => p.X) - points.Min(p => p.X), points.Max(p => p.Y) - points.Min(p => p.Y));
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.QiTaCalculators
{
    /// <summary>
    /// A solid of a formwork layout (none where the layout gives none).
    /// </summary>
    public class Solid
    {
        public Solid(ISolid solid)
        {
            Value = solid;
        }

        public ISolid Value { get; private set; }
    }

    /// <summary>
    /// The plan box of an edge loop (mm): its corners' extremes and its origin (top left at the bottom).
    /// </summary>
    public class XYPlanar
    {
        public double Xmin { get; set; }
        public double Xmax { get; set; }
        public double Ymin { get; set; }
        public double Ymax { get; set; }
        public double Zmin { get; set; }

        public Vector3 Orign
        {
            get { return new Vector3(Xmin, Ymax, Zmin); }
        }
    }

    /// <summary>
    /// Measures of faces and edge loops as the formwork layouts take them (mm).
    /// </summary>
    public static class LanBanGeometryExtensions
    {
        public static IList<IFace> GetFaceByFaceDirection(this ISolid solid, FaceDirection direction)
        {
            return solid == null ? new List<IFace>() : solid.Faces.Cast<IFace>().Where(f => FaceUtils.GetFaceDirection(f) == direction).ToList();
        }

        /// <summary>
        /// The shorter side of the face's box in plan (its width), mm.
        /// </summary>
        public static double SquareBy(this IFace face)
        {
            var points = Points(face);
            var x = points.Max(p => p.X) - points.Min(p => p.X);
            var y = points.Max(p => p.Y) - points.Min(p => p.Y);
            return Math.Min(x, y) * 304.8;
        }

        public static XYZ Centroid(this IFace face)
        {
            return FaceUtils.GetFaceCenter(face);
        }

        public static Vector3 ToContainer3d(this XYZ point)
        {
            return Vector3.FromFeet(point);
        }

        public static Vector3 PointOnFace(this IFace face)
        {
            return Vector3.FromFeet(FaceUtils.GetFaceCenter(face));
        }

        public static XYPlanar GetXYPlanar(this IEdgeArray loop)
        {
            var points = loop.Cast<IEdge>().SelectMany(e => e.Tessellate()).ToList();
            return new XYPlanar
            {
                Xmin = points.Min(p => p.X) * 304.8,
                Xmax = points.Max(p => p.X) * 304.8,
                Ymin = points.Min(p => p.Y) * 304.8,
                Ymax = points.Max(p => p.Y) * 304.8,
                Zmin = points.Min(p => p.Z) * 304.8,
            };
        }

        /// <summary>
        /// The start of the loop's shortest edge; none for an empty loop.
        /// </summary>
        public static Vector3? GetShortVertex(this IEdgeArray loop)
        {
            var edge = loop.Cast<IEdge>().OrderBy(e => e.ApproximateLength).FirstOrDefault();
            return edge == null ? (Vector3?)null : Vector3.FromFeet(edge.Evaluate(0.0));
        }

        /// <summary>
        /// The first contour extruded along a direction by a height (mm).
        /// </summary>
        public static Solid ContourExtrusion(this ICollection<ICollection<Vector3>> contours, Vector3 direction, double height, double offset)
        {
            var contour = contours.FirstOrDefault();
            return contour == null ? new Solid(null) : LanBanSolids.Extrude(contour.ToList(), direction, height);
        }

        private static IList<XYZ> Points(IFace face)
        {
            return face.GetEdgesAsCurveLoops().SelectMany(l => l).SelectMany(c => c.Tessellate()).ToList();
        }
    }

    /// <summary>
    /// Solids of the formwork layouts (mm in, the model's units out).
    /// </summary>
    public static class LanBanSolids
    {
        /// <summary>
        /// A plan polygon extruded along a direction by a height; none for fewer than three points or
        /// no height.
        /// </summary>
        public static Solid Extrude(IList<Vector3> polygon, Vector3 direction, double height)
        {
            var points = polygon.Select(p => p.ToFeet()).ToList();
            if (points.Count < 3 || Math.Abs(height) < 1e-9)
            {
                return new Solid(null);
            }
            var container = BriraLin.Framework.MefContainer.Container;
            var creation = container.GetExportedValue<BriraLin.RvtWrapper.Core.Creation.ICreationApplication>();
            var curves = new List<ICurve>();
            for (var i = 0; i < points.Count; i++)
            {
                var start = points[i];
                var end = points[(i + 1) % points.Count];
                if (!start.IsAlmostEqualTo(end))
                {
                    curves.Add(creation.NewLineBound(start, end));
                }
            }
            var loop = creation.NewCurveLoop(curves);
            var vector = new XYZ(direction.X, direction.Y, direction.Z).Normalize();
            if (height < 0)
            {
                vector = vector.Negate();
            }
            var utilities = container.GetExportedValue<BriraLin.RvtWrapper.Core.Utilities.IGeometryCreationUtilities>();
            return new Solid(utilities.CreateExtrusionGeometry(new List<ICurveLoop> { loop }, vector, Math.Abs(height) / 304.8));
        }

        /// <summary>
        /// The box spanned by points; none where it is flat.
        /// </summary>
        public static Solid Box(IEnumerable<Vector3> points)
        {
            var list = points.ToList();
            var min = new XYZ(list.Min(p => p.X), list.Min(p => p.Y), list.Min(p => p.Z)) / 304.8;
            var max = new XYZ(list.Max(p => p.X), list.Max(p => p.Y), list.Max(p => p.Z)) / 304.8;
            if (max.X - min.X < 1e-9 || max.Y - min.Y < 1e-9 || max.Z - min.Z < 1e-9)
            {
                return new Solid(null);
            }
            return new Solid(SolidOperationUtils.CreateBox(min, max));
        }
    }

    /// <summary>
    /// The bricks of a formwork layout: an outline raised by a height.
    /// </summary>
    public class BrickBuilder
    {
        public Solid CreateGroupBrick(IList<Vector3> outline)
        {
            return CreateGroupBrick(outline, 50, 50);
        }

        public Solid CreateGroupBrick(IList<Vector3> outline, double height, double width)
        {
            return LanBanSolids.Extrude(outline, new Vector3(0, 0, 1), height);
        }
    }

    /// <summary>
    /// The faces of a component looked up by their direction.
    /// </summary>
    public static class JiSuanFaceEx
    {
        public static IList<IFace> GetFaceByFaceDirection(IAdaptable component, FaceDirection direction)
        {
            return component.CreateSolid().GetFaceByFaceDirection(direction);
        }
    }
}

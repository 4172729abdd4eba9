using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.LouTiGeometries
{
    /// <summary>
    /// What the stair analysis reads of faces and does with solids (lengths in feet).
    /// </summary>
    internal static class StairsSolidExtensions
    {
        #region 面

        /// <summary>
        /// Whether the two faces coincide: the same area and centre, on parallel planes (either side out),
        /// as the faces of two touching parts do.
        /// </summary>
        internal static bool IsAtTheSamePlaceFace(this IFace face, IFace other)
        {
            var normal = face.FaceNormal();
            var otherNormal = other.FaceNormal();
            return normal != null && otherNormal != null
                && Math.Abs(Math.Abs(normal.DotProduct(otherNormal)) - 1.0) <= Tolerance.Angle
                && Math.Abs(face.Area - other.Area) <= Tolerance.Vertex
                && face.GetCentre().IsAlmostEqualTo(other.GetCentre(), Tolerance.Vertex);
        }

        /// <summary>
        /// Whether the two faces are one face: the same normal, area and centre within the deviation.
        /// </summary>
        internal static bool IsSameFace(this IFace face, IFace other, double deviation)
        {
            var normal = face.FaceNormal();
            var otherNormal = other.FaceNormal();
            return normal != null && otherNormal != null && normal.IsAlmostEqualTo(otherNormal, Tolerance.Angle)
                && Math.Abs(face.Area - other.Area) <= deviation
                && face.GetCentre().DistanceTo(other.GetCentre()) <= deviation;
        }

        /// <summary>
        /// Whether the two faces look the same way in one plane (within the deviation); found is then this face.
        /// </summary>
        internal static bool IsSameNormal(this IFace face, IFace other, ref IFace found, double deviation)
        {
            var normal = face.FaceNormal();
            var otherNormal = other.FaceNormal();
            if (normal == null || otherNormal == null || !normal.IsAlmostEqualTo(otherNormal, Tolerance.Angle)
                || Math.Abs((other.GetCentre() - face.GetCentre()).DotProduct(normal)) > deviation)
            {
                return false;
            }
            found = face;
            return true;
        }

        /// <summary>
        /// Upright faces (their normal level).
        /// </summary>
        internal static bool IsSideFace(this IFace face)
        {
            return face.FaceDirectionType == FaceDirectionType.ElevationDirection;
        }

        /// <summary>
        /// Whether the two faces have the same corners (in any order).
        /// </summary>
        internal static bool VerticesEqual(this IFace face, IFace other)
        {
            var corners = face.PointList;
            var otherCorners = other.PointList;
            return corners.Count == otherCorners.Count && corners.All(c => otherCorners.Any(o => o.IsAlmostEqualTo(c, Tolerance.Vertex)));
        }

        /// <summary>
        /// The place of the loop of the face at the index when the loops are taken longest first (the outer
        /// loop first).
        /// </summary>
        internal static int get_EdgeLoopIndex(this IFace face, int index)
        {
            var loops = face.EdgeLoops;
            return Enumerable.Range(0, loops.Size).OrderByDescending(i => loops.GetItem(i).Cast<IEdge>().Sum(e => e.ApproximateLength)).ElementAt(index);
        }

        /// <summary>
        /// The loop of the face at the place, as its edges.
        /// </summary>
        internal static IList<IList<LoopEdge>> get_EdgeLoops(this IFace face, int index)
        {
            return new List<IList<LoopEdge>> { face.EdgeLoops.GetItem(index).Select(e => new LoopEdge(e)).ToList() };
        }

        /// <summary>
        /// The face made a thin solid (1 mm outward).
        /// </summary>
        internal static ISolid ConvertToSolid(this IFace face)
        {
            return FaceUtils.FaceToSolid(new List<IFace> { face });
        }

        /// <summary>
        /// The face's box in the model (its corners').
        /// </summary>
        internal static IBoundingBoxXYZ GetModelBoundingBox(this IFace face)
        {
            var corners = face.PointList;
            var box = GeometryServices.CreationApplication.NewBoundingBoxXYZ();
            box.Min = new XYZ(corners.Min(p => p.X), corners.Min(p => p.Y), corners.Min(p => p.Z));
            box.Max = new XYZ(corners.Max(p => p.X), corners.Max(p => p.Y), corners.Max(p => p.Z));
            return box;
        }

        /// <summary>
        /// The face with its outline moved out by the distance in its plane (in when negative); none when
        /// its outer loop is not a polygon of lines.
        /// </summary>
        internal static IList<IFace> GetExtendedFaceByDivision(this IFace face, double distance)
        {
            var normal = face.FaceNormal();
            var loop = face.GetEdgesAsCurveLoops().FirstOrDefault();
            if (normal == null || loop == null || loop.Any(c => !(c is ILine)))
            {
                return new List<IFace>();
            }
            var points = loop.Select(c => c.GetEndPoint(0)).ToList();
            var outward = CurveUtils.SignedPolygonArea(points, normal) > 0.0 ? 1.0 : -1.0;
            var moved = new List<XYZ>();
            for (var i = 0; i < points.Count; i++)
            {
                // The corner moved where the two edges meeting there, each moved out by the distance, cross.
                var previous = points[(i + points.Count - 1) % points.Count];
                var next = points[(i + 1) % points.Count];
                var inEdge = (points[i] - previous).Normalize();
                var outEdge = (next - points[i]).Normalize();
                var inOut = inEdge.CrossProduct(normal).Normalize() * (outward * distance);
                var outOut = outEdge.CrossProduct(normal).Normalize() * (outward * distance);
                var a = points[i] + inOut;
                var b = points[i] + outOut;
                var cross = inEdge.CrossProduct(outEdge);
                var t = cross.GetLength() < Tolerance.Angle ? 0.0 : (b - a).CrossProduct(outEdge).DotProduct(cross) / cross.DotProduct(cross);
                moved.Add(a + inEdge * t);
            }
            // A thin prism behind the face: its face in the face's plane looks the face's way.
            var solid = SolidOperationUtils.CreatePrism(new List<IList<XYZ>> { moved }, normal.Negate(), FaceUtils.DefaultFaceSolidThickness);
            return solid.Faces.Cast<IFace>().Where(f => ExtrusionAnalyzerServices.Looks(f, normal, Tolerance.Angle)).ToList();
        }

        /// <summary>
        /// The solid grown out to the face: its shadow on the face's plane extruded back to it, and the
        /// length beyond.
        /// </summary>
        internal static ISolid ModifyByFace(this IFace face, ISolid solid, double length)
        {
            return solid.ExtendSolidByFacesToNewSolid(new List<IFace> { face }, true, length);
        }

        #endregion

        #region 实体

        internal static ISolid Copy(this ISolid solid)
        {
            return solid == null ? null : solid.Clone();
        }

        internal static double ComputeVolume(this InstanceSolid solid)
        {
            return solid == null || solid.Solid == null ? 0.0 : solid.Solid.Volume;
        }

        /// <summary>
        /// The length of the diagonal of the solid's box.
        /// </summary>
        internal static double BodySize(this ISolid solid)
        {
            var extents = solid.GetExtents();
            return extents.GetLength();
        }

        /// <summary>
        /// The lowest face turned down whose edges are all lines; null when there is none.
        /// </summary>
        internal static IFace GetBottomFaceByLineEdge(this ISolid solid)
        {
            return solid.Faces.Cast<IFace>()
                .Where(f => f.FaceNormal() != null && f.FaceNormal().Z < -Tolerance.Angle)
                .Where(f => f.GetEdgesAsCurveLoops().SelectMany(l => l).All(c => c is ILine))
                .OrderBy(f => f.GetCentre().Z).FirstOrDefault();
        }

        /// <summary>
        /// The part of the solid behind the face's plane (against its normal).
        /// </summary>
        internal static ISolid ModifyByTopFace(this ISolid solid, IFace face)
        {
            return solid.GetModifiedSolidByFace(face);
        }

        /// <summary>
        /// The part of the solid behind the face's plane (against its normal); the solid itself when no face
        /// is given.
        /// </summary>
        internal static ISolid GetModifiedSolidByFace(this ISolid solid, IFace face)
        {
            if (face == null)
            {
                return solid;
            }
            var plane = GeometryServices.CreationApplication.NewPlane(face.FaceNormal().Negate(), face.GetCentre());
            return SolidOperationUtils.CutByPlane(solid, plane);
        }

        /// <summary>
        /// The solid less the other; the solid itself when there is nothing to take away.
        /// </summary>
        internal static ISolid DifferenceCorrectly(this ISolid solid, ISolid other)
        {
            return other == null ? solid : GeometryServices.BooleanOperationsUtils.ExecuteBooleanOperation(solid, other, BooleanOperationsType.Difference);
        }

        /// <summary>
        /// Makes the solid the other: emptied, then joined with it (the host changes it in place).
        /// </summary>
        internal static void UpdateSolidByAnotherSolid(this ISolid solid, ISolid other)
        {
            var booleans = GeometryServices.BooleanOperationsUtils;
            booleans.ExecuteBooleanOperationModifyingOriginalSolid(solid, solid.Clone(), BooleanOperationsType.Difference);
            booleans.ExecuteBooleanOperationModifyingOriginalSolid(solid, other, BooleanOperationsType.Union);
        }

        internal static ISolid UnionSolid(this ISolid solid, ISolid other)
        {
            return GeometryServices.BooleanOperationsUtils.ExecuteBooleanOperation(solid, other, BooleanOperationsType.Union);
        }

        /// <summary>
        /// The union of the solids; null for none.
        /// </summary>
        internal static ISolid UinonSolid(this IList<ISolid> solids)
        {
            return solids == null || solids.Count == 0 ? null : solids.UnionSolids();
        }

        /// <summary>
        /// The union of the thin solids of the faces of the solid turned down.
        /// </summary>
        internal static ISolid CreateSoildByUnionSolid(this ISolid solid)
        {
            return FaceUtils.FaceToSolid(solid.Faces.Cast<IFace>().Where(f => f.FaceRole < 0).ToList());
        }

        /// <summary>
        /// The solid scaled about the point (its centroid when none is given) along X, Y and Z.
        /// </summary>
        internal static ISolid NewScaledSolid(this ICreationApplication application, ISolid solid, XYZ origin, double x, double y, double z)
        {
            var centre = origin ?? solid.ComputeCentroid();
            var transform = application.NewTransformTranslation(centre - new XYZ(centre.X * x, centre.Y * y, centre.Z * z));
            transform.BasisX = XYZ.BasisX * x;
            transform.BasisY = XYZ.BasisY * y;
            transform.BasisZ = XYZ.BasisZ * z;
            return GeometryServices.SolidUtils.CreateTransformed(solid, transform);
        }

        /// <summary>
        /// The faces of the solid that hold an edge of the array.
        /// </summary>
        internal static IList<IFace> IntersectEdgeArray(this ISolid solid, IEdgeArray edges)
        {
            var curves = edges == null ? new List<ICurve>() : edges.Select(e => e.AsCurve()).ToList();
            return solid.Faces.Cast<IFace>().Where(f => curves.Any(c => FaceUtils.IsOnFace(f, c.GetEndPoint(0)) && FaceUtils.IsOnFace(f, c.GetEndPoint(1)))).ToList();
        }

        #endregion

        /// <summary>
        /// The list, changed by the action first when the condition holds.
        /// </summary>
        internal static List<T> OpenWhen<T>(this List<T> list, bool condition, Action<List<T>> action)
        {
            if (condition)
            {
                action(list);
            }
            return list;
        }
    }

    /// <summary>
    /// An edge of a face's loop: its length and the faces on its other side.
    /// </summary>
    internal class LoopEdge
    {
        private readonly IEdge _edge;

        internal LoopEdge(IEdge edge)
        {
            _edge = edge;
        }

        internal double Length
        {
            get { return _edge.ApproximateLength; }
        }

        /// <summary>
        /// The faces meeting at the edge but the given one.
        /// </summary>
        internal IList<IFace> GetCurveLoops(IFace face)
        {
            return new[] { _edge.GetFace(0), _edge.GetFace(1) }.Where(f => f != null && !f.IsAtTheSamePlaceFace(face)).ToList();
        }
    }
}

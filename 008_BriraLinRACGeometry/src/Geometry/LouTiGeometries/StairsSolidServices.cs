using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.LouTiGeometries
{
    /// <summary>
    /// The tolerances of the stair analysis (lengths in feet, angles as unit-vector deviations).
    /// </summary>
    internal static class Tolerance
    {
        /// <summary>
        /// Two points closer than this are one vertex (about 0.15 mm).
        /// </summary>
        internal const double Vertex = 0.0005;

        /// <summary>
        /// Two unit vectors whose components differ by less than this point the same way.
        /// </summary>
        internal const double Angle = GeometryUtils.AngleTolerance;

        internal static bool IsSameValue(double first, double second, double tolerance)
        {
            return Math.Abs(first - second) <= tolerance;
        }
    }

    /// <summary>
    /// How two faces stand to each other seen along a direction.
    /// </summary>
    [Flags]
    internal enum ExtrusionFaceRelation
    {
        None = 0,
        FaceSame = 1,
        FaceOverlap = 2
    }

    /// <summary>
    /// Solids of a stair part: copies, moves, footprints and the part's own frame.
    /// </summary>
    internal static class SolidtUtils
    {
        internal static ISolid Copy(ISolid solid)
        {
            return solid == null ? null : solid.Clone();
        }

        /// <summary>
        /// Moves the solid by the distance along the direction (a moved copy takes its place).
        /// </summary>
        internal static void Translate(ref ISolid solid, XYZ direction, double distance)
        {
            solid = TransformSolid(solid, GeometryServices.CreationApplication.NewTransformTranslation(direction.Normalize() * distance));
        }

        internal static ISolid TransformSolid(ISolid solid, ITransform transform)
        {
            return solid == null ? null : GeometryServices.SolidUtils.CreateTransformed(solid, transform);
        }

        /// <summary>
        /// Whether the two solids make one body: their union is one connected part.
        /// </summary>
        internal static bool IsConnectedSolid(ISolid first, ISolid second)
        {
            var union = GeometryServices.BooleanOperationsUtils.ExecuteBooleanOperation(first, second, BooleanOperationsType.Union);
            return union != null && SplitVolumes(union).Count == 1;
        }

        internal static IList<ISolid> SplitVolumes(ISolid solid)
        {
            return GeometryServices.SolidUtils.SplitVolumes(solid);
        }

        /// <summary>
        /// The solid's footprint: its shadow along the top direction on the plane through its lowest point,
        /// made a thin solid; with isValid the shadow of a solid of no volume is none.
        /// </summary>
        internal static ISolid GetSolidFootprint2(ISolid solid, double vertexTolerance, double angleTolerance, XYZ topDirection, bool isValid)
        {
            if (solid == null || (isValid && solid.Volume <= vertexTolerance * vertexTolerance * vertexTolerance))
            {
                return null;
            }
            return GetSolidFootprintWithValid(solid, vertexTolerance, angleTolerance, topDirection);
        }

        internal static ISolid GetSolidFootprintWithValid(ISolid solid, double vertexTolerance, double angleTolerance, XYZ topDirection)
        {
            var up = topDirection.Normalize();
            var lowest = solid.Faces.Cast<IFace>().SelectMany(f => f.PointList).OrderBy(p => p.DotProduct(up)).FirstOrDefault();
            if (lowest == null)
            {
                return null;
            }
            var shadow = SolidOperationUtils.SolidProjectToFace(solid, GeometryServices.CreationApplication.NewPlane(up, lowest), up);
            return shadow == null ? null : FaceUtils.FaceToSolid(new List<IFace> { shadow });
        }

        /// <summary>
        /// available: the solid is there and has volume; valid: it also has faces.
        /// </summary>
        internal static void IsAvailableSolid(ISolid solid, out bool available, out bool valid)
        {
            available = solid != null && solid.Volume > 0.0;
            valid = available && solid.Faces.Size > 0;
        }

        /// <summary>
        /// The frame of a stair part: its origin at the lowest corner of the footprint, Z along the top
        /// direction and X along the footprint's longest edge.
        /// </summary>
        internal static ITransform GetCoordinateStairs(ISolid footprint, XYZ topDirection)
        {
            var z = topDirection.Normalize();
            var curves = footprint.Faces.Cast<IFace>().SelectMany(f => f.GetEdgesAsCurveLoops()).SelectMany(l => l).ToList();
            var longest = curves.OrderByDescending(c => c.Length).First();
            var x = longest.GetEndPoint(1) - longest.GetEndPoint(0);
            x = (x - z * x.DotProduct(z)).Normalize();
            var origin = curves.Select(c => c.GetEndPoint(0)).OrderBy(p => p.DotProduct(z)).ThenBy(p => p.DotProduct(x)).First();
            var transform = GeometryServices.CreationApplication.NewTransformTranslation(origin);
            transform.BasisX = x;
            transform.BasisY = z.CrossProduct(x).Normalize();
            transform.BasisZ = z;
            return transform;
        }

        /// <summary>
        /// The faces made a solid (each thickened 1 mm outward).
        /// </summary>
        internal static ISolid CreateSolid(IList<IFace> faces)
        {
            return FaceUtils.FaceToSolid(faces);
        }

        /// <summary>
        /// The two lowest edges of the solid seen along the direction (its bottom edge and the one next
        /// above it); false when the solid has fewer than two edges.
        /// </summary>
        internal static bool MoveBottomUntilFaceEdge(ISolid solid, XYZ direction, double tolerance, out ICurve first, out ICurve second)
        {
            var up = direction.Normalize();
            var curves = solid.Edges.Cast<IEdge>().Select(e => e.AsCurve())
                .OrderBy(c => Math.Min(c.GetEndPoint(0).DotProduct(up), c.GetEndPoint(1).DotProduct(up))).ToList();
            first = curves.FirstOrDefault();
            second = curves.Skip(1).FirstOrDefault();
            return second != null;
        }
    }

    /// <summary>
    /// The faces of a stair part read along its top direction: which face looks which way, which faces
    /// lie over which, and the parts of the part.
    /// </summary>
    internal static class ExtrusionAnalyzerServices
    {
        /// <summary>
        /// The connected parts of the solids, the largest first.
        /// </summary>
        internal static void GetMonolithicSolids(IEnumerable<ISolid> solids, double vertexTolerance, double angleTolerance, out IList<ISolid> parts)
        {
            parts = solids.Where(s => s != null).SelectMany(SolidtUtils.SplitVolumes)
                .Where(s => s.Volume > vertexTolerance * vertexTolerance * vertexTolerance).OrderByDescending(s => s.Volume).ToList();
        }

        /// <summary>
        /// The faces looking along the direction, then those looking against it.
        /// </summary>
        internal static void FaceClassification(ISolid solid, XYZ direction, double angleTolerance, out IList<IFace> faces)
        {
            IList<IFace> along, against;
            FindFace(solid, direction, angleTolerance, out along);
            FindFace(solid, direction.Negate(), angleTolerance, out against);
            faces = along.Concat(against).ToList();
        }

        /// <summary>
        /// The faces of the solid looking along the direction.
        /// </summary>
        internal static void FindFace(ISolid solid, XYZ direction, double angleTolerance, out IList<IFace> faces)
        {
            var d = direction.Normalize();
            faces = solid == null ? new List<IFace>() : solid.Faces.Cast<IFace>().Where(f => Looks(f, d, angleTolerance)).ToList();
        }

        /// <summary>
        /// All faces of the solid, its upright faces and those turned down.
        /// </summary>
        internal static void FindFacesFromDir(ISolid solid, out IList<IFace> faces, out IList<IFace> sides, out IList<IFace> bottoms)
        {
            faces = solid.Faces.Cast<IFace>().ToList();
            sides = faces.Where(f => f.FaceDirectionType == FaceDirectionType.ElevationDirection).ToList();
            bottoms = faces.Where(f => f.FaceDirectionType == FaceDirectionType.Down).ToList();
        }

        /// <summary>
        /// The faces of the solid looking along the direction that lie over the given face seen along it
        /// (all of them without one).
        /// </summary>
        internal static IList<IFace> IsPointedFace(ISolid solid, XYZ direction, IFace face)
        {
            IList<IFace> faces;
            FindFace(solid, direction, Tolerance.Angle, out faces);
            return face == null ? faces : faces.Where(f => Overlap(f, face, direction, Tolerance.Vertex)).ToList();
        }

        internal static IList<IFace> IsPointedFace(ISolid solid, XYZ direction, IFace face, out List<IFace> faces)
        {
            faces = IsPointedFace(solid, direction, face).ToList();
            return faces;
        }

        internal static IList<IFace> IsPointedFace(ISolid solid, XYZ direction, IFace face, out IList<IFace> faces)
        {
            faces = IsPointedFace(solid, direction, face);
            return faces;
        }

        internal static IList<IFace> IsPointedFace(ISolid solid, XYZ direction, IFace face, double tolerance, out IList<IFace> faces)
        {
            IList<IFace> looking;
            FindFace(solid, direction, Tolerance.Angle, out looking);
            faces = face == null ? looking : looking.Where(f => Overlap(f, face, direction, tolerance)).ToList();
            return faces;
        }

        /// <summary>
        /// The part of the solid beyond the plane of the face along the direction (the whole solid when the
        /// plane does not cut it).
        /// </summary>
        internal static void IsPointedAllFace(ISolid solid, XYZ direction, IFace face, out ISolid beyond)
        {
            var d = direction.Normalize();
            var plane = GeometryServices.CreationApplication.NewPlane(d, face.GetCentre());
            beyond = SolidOperationUtils.CutByPlane(solid, plane) ?? solid;
        }

        /// <summary>
        /// Moves the solid along the direction until its first face looking that way lies over the given
        /// face (by the gap between them); that face of the moved solid, or null when none lies over it.
        /// </summary>
        internal static IFace IsPointedMoveFace(ISolid solid, XYZ direction, IFace face, double xyTolerance, double zTolerance, out ISolid moved)
        {
            var d = direction.Normalize();
            var over = IsPointedFace(solid, d, face);
            moved = solid;
            if (over.Count == 0)
            {
                return null;
            }
            var nearest = over.OrderBy(f => (f.GetCentre() - face.GetCentre()).DotProduct(d)).First();
            var gap = (face.GetCentre() - nearest.GetCentre()).DotProduct(d);
            SolidtUtils.Translate(ref moved, d, gap);
            return IsPointedFace(moved, d, face).OrderBy(f => Math.Abs((f.GetCentre() - face.GetCentre()).DotProduct(d))).FirstOrDefault();
        }

        /// <summary>
        /// Whether the two faces are the same face (at the same place) or overlap seen along the direction;
        /// false for faces that do neither.
        /// </summary>
        internal static bool CheckFaceRelation(IFace first, IFace second, XYZ direction, double xyTolerance, double zTolerance, out ExtrusionFaceRelation relation)
        {
            relation = ExtrusionFaceRelation.None;
            if (first.IsAtTheSamePlaceFace(second))
            {
                relation |= ExtrusionFaceRelation.FaceSame;
            }
            if (Overlap(first, second, direction, xyTolerance))
            {
                relation |= ExtrusionFaceRelation.FaceOverlap;
            }
            return relation != ExtrusionFaceRelation.None;
        }

        /// <summary>
        /// The faces of the list that share an edge with the face.
        /// </summary>
        internal static bool FaceNextFaces(ISolid solid, IFace face, IList<IFace> faces, out List<IFace> next)
        {
            var corners = face.PointList;
            next = faces.Where(f => !ReferenceEquals(f, face) && !f.IsAtTheSamePlaceFace(face)
                && f.PointList.Count(p => corners.Any(c => c.IsAlmostEqualTo(p))) >= 2).ToList();
            return next.Count > 0;
        }

        internal static bool FaceNextFaces(ISolid solid, IFace face, IList<IFace> faces, out IList<IFace> next)
        {
            List<IFace> found;
            var result = FaceNextFaces(solid, face, faces, out found);
            next = found;
            return result;
        }

        /// <summary>
        /// Whether the two faces are parallel; when they are, both are put in the list (once).
        /// </summary>
        internal static bool IsParallel(IFace face, ISolid solid, IFace other, ref List<IFace> faces, double xyTolerance, double zTolerance)
        {
            var normal = face.FaceNormal();
            var otherNormal = other.FaceNormal();
            if (normal == null || otherNormal == null || Math.Abs(Math.Abs(normal.DotProduct(otherNormal)) - 1.0) > Tolerance.Angle)
            {
                return false;
            }
            foreach (var f in new[] { face, other })
            {
                if (!faces.Contains(f))
                {
                    faces.Add(f);
                }
            }
            return true;
        }

        internal static bool Looks(IFace face, XYZ direction, double angleTolerance)
        {
            var normal = face.FaceNormal();
            return normal != null && normal.DotProduct(direction) > 1.0 - angleTolerance;
        }

        /// <summary>
        /// Whether the faces' outlines, seen along the direction, overlap by more than the tolerance.
        /// </summary>
        private static bool Overlap(IFace first, IFace second, XYZ direction, double tolerance)
        {
            var d = direction.Normalize();
            var u = CurveUtils.GetPerpendicular(d);
            var v = d.CrossProduct(u).Normalize();
            Func<IFace, double[]> box = f =>
            {
                var points = f.PointList;
                return new[] { points.Min(p => p.DotProduct(u)), points.Max(p => p.DotProduct(u)), points.Min(p => p.DotProduct(v)), points.Max(p => p.DotProduct(v)) };
            };
            var a = box(first);
            var b = box(second);
            return Math.Min(a[1], b[1]) - Math.Max(a[0], b[0]) > tolerance && Math.Min(a[3], b[3]) - Math.Max(a[2], b[2]) > tolerance;
        }
    }

    /// <summary>
    /// Faces of an extrusion.
    /// </summary>
    internal static class ExtrusionUtils
    {
        /// <summary>
        /// Whether the face is planar and looks along the direction.
        /// </summary>
        internal static bool IsValidFace(IFace face, XYZ direction, double xyTolerance, double zTolerance)
        {
            return face is IPlanarFace && ExtrusionAnalyzerServices.Looks(face, direction.Normalize(), Tolerance.Angle);
        }
    }

    /// <summary>
    /// The exceptions the stair analysis throws.
    /// </summary>
    internal static class Exceptions
    {
        /// <summary>
        /// The analysis was called without what it analyses.
        /// </summary>
        internal static Exception ApiUsage
        {
            get { return new ArgumentException("The stair analysis needs the solids of the part it analyses."); }
        }
    }
}

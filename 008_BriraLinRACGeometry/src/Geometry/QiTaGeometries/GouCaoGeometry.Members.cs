using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry.Core.QiTaGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.QiTaGeometries
{
    /// <summary>The groove as its analysis reads it: the furniture it is cut from, its document, crops of its faces.</summary>
    public partial class GouCaoGeometry
    {
        /// <summary>The element the groove is cut from (the groove's own: a furniture family instance).</summary>
        protected IElement HostElement
        {
            get { return Instance; }
        }

        protected IDocument CurrentDocument
        {
            get { return Document; }
        }

        /// <summary>
        /// The bottom face cropped by the level plane square to it through the line: its part on the line's left
        /// (clockwise: its right); positive: the part the other way. Null when nothing is left.
        /// </summary>
        private IFace SolidCrop(IFace bottomFace, ICurve line, bool isClockWise, bool isPositive)
        {
            var cut = SolidOperationUtils.CutByPlane(FaceUtils.FaceToSolid(new List<IFace> { bottomFace }), SidePlane(line, isClockWise != isPositive));
            return cut == null ? null : cut.Faces.Cast<IFace>().OrderByDescending(f => f.Area).FirstOrDefault();
        }

        /// <summary>The faces of the part of the bottom face between the two lines (the planes square to it through them), up to the top level.</summary>
        private List<IFace> SolidCrop(IFace bottomFace, ICurve first, ICurve second, bool isClockWise, double topLevel)
        {
            var slab = FaceUtils.FaceToSolid(new List<IFace> { bottomFace });
            var between = SolidOperationUtils.CutByPlane(SolidOperationUtils.CutByPlane(slab, SidePlane(first, isClockWise)), SidePlane(second, !isClockWise));
            if (between == null)
            {
                return new List<IFace>();
            }
            var top = GeometryServices.CreationApplication.NewPlane(XYZ.BasisZ.Negate(), new XYZ(0, 0, topLevel));
            var below = SolidOperationUtils.CutByPlane(between, top);
            return below == null ? new List<IFace>() : below.Faces.Cast<IFace>().ToList();
        }

        /// <summary>The part's faces below its top level, kept as the cut that levels it.</summary>
        private void CuttingStructure(AnalysisGouCaoSolidResult c)
        {
            var top = GeometryServices.CreationApplication.NewPlane(XYZ.BasisZ.Negate(), new XYZ(0, 0, c.TopLevel));
            var below = SolidOperationUtils.CutByPlane(c.PartSolid, top);
            if (below != null)
            {
                c.ClipingFaceList.Add(Tuple.Create("Cutting", below.Faces.Cast<IFace>().ToList()));
            }
        }

        /// <summary>The vertical plane through the line, facing its left (or its right).</summary>
        private static IPlane SidePlane(ICurve line, bool right)
        {
            var direction = CurveUtils.GetDirection(line);
            var left = new XYZ(-direction.Y, direction.X, 0.0).Normalize();
            return GeometryServices.CreationApplication.NewPlane(right ? left.Negate() : left, line.GetEndPoint(0));
        }
    }

    /// <summary>The furniture a groove is cut from, its parts and their levels.</summary>
    public static class GouCaoSolidUtility
    {
        /// <summary>The document of the groove being analysed.</summary>
        public static IDocument CurrentDocument { get; set; }

        /// <summary>The furniture's parts: one result for each of its solids.</summary>
        public static IList<AnalysisGouCaoSolidResult> GetFurnitureSolid(IFamilyInstance furniture)
        {
            return GeometryUtils.GetSolids(furniture).Select(s => new AnalysisGouCaoSolidResult(s)).ToList();
        }

        /// <summary>The level of a face: its lowest point's (feet; 0 without a face).</summary>
        public static double GetBottomLevelByBottomFace(IFace face)
        {
            var points = face == null ? new List<XYZ>() : FaceUtils.FaceToCurveLoopList(face).SelectMany(l => l.Cast<ICurve>()).Select(c => c.GetEndPoint(0)).ToList();
            return points.Count == 0 ? 0.0 : points.Min(p => p.Z);
        }

        public static double GetBottomLevelByTopFace(IFace face)
        {
            return GetBottomLevelByBottomFace(face);
        }

        /// <summary>1 when the point is within the solid's box, -1 when it is outside.</summary>
        public static int VerifyDirection(XYZ point, ISolid solid)
        {
            var box = solid == null ? null : solid.GetBoundingBox();
            return box != null && point.X >= box.Min.X && point.X <= box.Max.X && point.Y >= box.Min.Y && point.Y <= box.Max.Y
                   && point.Z >= box.Min.Z && point.Z <= box.Max.Z ? 1 : -1;
        }
    }

    /// <summary>Slices of a groove's part across its length.</summary>
    public static class GouCaoSliceUtility
    {
        /// <summary>The slice's section: a square of the face thickness at the point, square to the direction.</summary>
        public static ICurveLoop GetTransformedProfilCurve(XYZ point, XYZ direction)
        {
            var thickness = FaceUtils.DefaultFaceSolidThickness;
            var across = CurveUtils.GetPerpendicular(direction).Multiply(thickness);
            var up = direction.CrossProduct(across).Normalize().Multiply(thickness);
            return CurveUtils.CreatePolygonLoop(new List<XYZ> { point, point + across, point + across + up, point + up });
        }

        /// <summary>The faces of the part the section swept along the path cuts out, as one slice (none when it misses the part).</summary>
        public static IList<Tuple<string, List<IFace>>> CutFaceBySection(ICurveLoop section, ICurve path, ISolid part)
        {
            var slices = new List<Tuple<string, List<IFace>>>();
            var sweep = GeometryServices.GeometryCreationUtilities.CreateExtrusionGeometry(new List<ICurveLoop> { section }, CurveUtils.GetDirection(path), path.Length);
            ISolid cut;
            try
            {
                cut = GeometryServices.BooleanOperationsUtils.ExecuteBooleanOperation(part, sweep, BooleanOperationsType.Intersect);
            }
            catch (InvalidOperationException)
            {
                return slices;
            }
            if (cut != null && cut.Volume > 0.0)
            {
                slices.Add(Tuple.Create("Section", cut.Faces.Cast<IFace>().ToList()));
            }
            return slices;
        }
    }

    /// <summary>The categories a groove's furniture is told by (their ids, as their ids' text reads).</summary>
    public static class RevitCategory
    {
        public static readonly int Furniture = (int)BuiltInCategory.OST_Furniture;
    }

    /// <summary>Bounded lines.</summary>
    public static class Line
    {
        public static ICurve CreateBound(XYZ start, XYZ end)
        {
            return GeometryServices.CreationApplication.NewLineBound(start, end);
        }
    }

    /// <summary>A point compared by its height, then by Y, then by X (the middle of a curve or a face).</summary>
    public class Madpoint : XYZ, IComparable<Madpoint>, IComparable
    {
        public Madpoint(XYZ point)
            : base(point.X, point.Y, point.Z)
        {
        }

        public int CompareTo(Madpoint other)
        {
            var z = Z.CompareTo(other.Z);
            var y = Y.CompareTo(other.Y);
            return z != 0 ? z : y != 0 ? y : X.CompareTo(other.X);
        }

        public int CompareTo(object other)
        {
            return CompareTo((Madpoint)other);
        }

        public static bool operator <(Madpoint left, Madpoint right)
        {
            return left.CompareTo(right) < 0;
        }

        public static bool operator >(Madpoint left, Madpoint right)
        {
            return left.CompareTo(right) > 0;
        }
    }

    /// <summary>The measures of curves, faces and edges a groove's analysis takes.</summary>
    public static class GouCaoExtensions
    {
        /// <summary>The middle of the curve.</summary>
        public static Madpoint Madp(this ICurve curve)
        {
            return new Madpoint((curve.GetEndPoint(0) + curve.GetEndPoint(1)).Multiply(0.5));
        }

        /// <summary>The centre of the face.</summary>
        public static Madpoint Madp(this IFace face)
        {
            return new Madpoint(FaceUtils.GetFaceCenter(face));
        }

        public static Madpoint Madp(this IEdge edge)
        {
            return edge.AsCurve().Madp();
        }

        /// <summary>The curve run the other way.</summary>
        public static List<ICurve> GetReverse(this ICurve curve)
        {
            return new List<ICurve> { curve.CreateReversed() };
        }

        /// <summary>The point with its coordinates rounded to the base precision.</summary>
        public static XYZ Truning(this XYZ point)
        {
            return new XYZ(Round(point.X), Round(point.Y), Round(point.Z));
        }

        /// <summary>The face's outline followed from the curve: its outer loop's curves, starting at the one nearest the curve.</summary>
        public static IList<ICurve> AsCurveFollowingFace(this ICurve curve, IFace face)
        {
            var loop = face == null ? new List<ICurve>() : FaceUtils.FaceToCurveLoopList(face).OrderByDescending(l => l.GetExactLength()).Select(l => l.Cast<ICurve>().ToList()).FirstOrDefault() ?? new List<ICurve>();
            if (loop.Count == 0)
            {
                return loop;
            }
            var middle = curve.Madp();
            var first = loop.IndexOf(loop.OrderBy(c => Math.Min(c.GetEndPoint(0).DistanceTo(middle), c.GetEndPoint(1).DistanceTo(middle))).First());
            return loop.Skip(first).Concat(loop.Take(first)).ToList();
        }

        /// <summary>The solid's face its edges are followed on: its largest.</summary>
        public static IFace GetSameStatusFace(this ISolid solid)
        {
            return solid.Faces.Cast<IFace>().OrderByDescending(f => f.Area).FirstOrDefault();
        }

        /// <summary>Runs the action on the curves in turn until it answers false.</summary>
        public static void ForEach(this IEnumerable<ICurve> curves, Func<ICurve, bool> action)
        {
            foreach (var curve in curves)
            {
                if (!action(curve))
                {
                    return;
                }
            }
        }

        /// <summary>Runs the action on the curve (one piece).</summary>
        public static void ForEach(this ICurve curve, Func<ICurve, bool> action)
        {
            action(curve);
        }

        /// <summary>The face's loops of edges.</summary>
        public static IEnumerable<IEnumerable<IEdge>> GetPrimitiveEdgeLoops(this IFace face)
        {
            return face.EdgeLoops.Cast<IEdgeArray>().Select(loop => loop.Cast<IEdge>()).ToList();
        }

        /// <summary>Runs the action on the edges the filter takes, in turn, until it answers false.</summary>
        public static void Op_ForEachIf(this IEdgeArray edges, Func<IEdge, bool> action, Func<IEdge, bool> filter)
        {
            foreach (var edge in edges.Cast<IEdge>().Where(filter))
            {
                if (!action(edge))
                {
                    return;
                }
            }
        }

        /// <summary>How far apart the two values are.</summary>
        public static double Op_SubExtension(this double value, double other)
        {
            return Math.Abs(value - other);
        }

        /// <summary>The element's category.</summary>
        public static ICategory GetCategory(this IFamilyInstance instance)
        {
            return instance.Category;
        }

        private static double Round(double value)
        {
            return Math.Round(value / VertifyExtension.BaseLimitValueMinPrecision) * VertifyExtension.BaseLimitValueMinPrecision;
        }
    }

    public static class VertifyExtension
    {
        /// <summary>The least difference told apart.</summary>
        public const double BaseLimitValueMinPrecision = 1e-6;
    }

    public static class XYZExtension
    {
        public static XYZ XAxis()
        {
            return XYZ.BasisX;
        }

        public static XYZ ZAxis()
        {
            return XYZ.BasisZ;
        }
    }

    public static class TransformExtension
    {
        public static ITransform CreateTranslation(XYZ translation)
        {
            return GeometryServices.CreationApplication.NewTransformTranslation(translation);
        }
    }
}

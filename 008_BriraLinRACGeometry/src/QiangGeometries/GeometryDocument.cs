using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry.QiangGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.DB
{
    /// <summary>
    /// The geometry of the model's elements as the analyses read it (feet): outlines and faces of solids, the
    /// side curves nearest an element or a point, distances and directions of curves, side sketches and their
    /// solids, Boolean operations.
    /// </summary>
    public class Document
    {
        /// <summary>The solid of the instance's element (its solids joined; null without one).</summary>
        public ISolid get_Solid(ModelInstance instance)
        {
            var solids = instance == null ? new List<ISolid>() : GeometryUtils.GetSolids(instance.Instance);
            return solids.Count == 0 ? null : solids.UnionSolids();
        }

        public ISolid get_Solid(ISolid solid)
        {
            return solid;
        }

        /// <summary>The solid's top face (its highest level face).</summary>
        public IFace get_Face(ISolid solid)
        {
            return get_MaxZFace(solid);
        }

        /// <summary>The solid's outline in plan: the curves of its lowest face's outer loop.</summary>
        public IList<ICurve> get_SideCurves(ISolid solid)
        {
            var bottom = get_MinZFace(solid);
            var loops = bottom == null ? new List<ICurveLoop>() : FaceUtils.FaceToCurveLoopList(bottom);
            return loops.Count == 0 ? new List<ICurve>() : loops.OrderByDescending(l => l.GetExactLength()).First().Cast<ICurve>().ToList();
        }

        public int get_NumberOfSideCurves(ISolid solid)
        {
            return get_SideCurves(solid).Count;
        }

        /// <summary>The solid's lowest level face (null without one).</summary>
        public IFace get_MinZFace(ISolid solid)
        {
            return LevelFaces(solid).OrderBy(f => FaceUtils.GetFaceCenter(f).Z).FirstOrDefault();
        }

        /// <summary>The solid's highest level face (null without one).</summary>
        public IFace get_MaxZFace(ISolid solid)
        {
            return LevelFaces(solid).OrderByDescending(f => FaceUtils.GetFaceCenter(f).Z).FirstOrDefault();
        }

        /// <summary>The side curve nearest the element (its box's centre).</summary>
        public ICurve get_SideCurveMostCloseToCurve(IList<ICurve> curves, IElement element)
        {
            var box = element == null ? null : element.get_BoundingBox(null);
            return box == null ? curves.FirstOrDefault() : get_SideCurveMostCloseToPoint(curves, (box.Min + box.Max).Multiply(0.5));
        }

        public ICurve get_SideCurveMostCloseToCurve(IList<ICurve> curves, ModelInstance instance)
        {
            return get_SideCurveMostCloseToCurve(curves, instance == null ? null : instance.Instance);
        }

        public ICurve get_SideCurveMostCloseToCurve(IList<ICurve> curves, ISolid solid)
        {
            return solid == null ? curves.FirstOrDefault() : get_SideCurveMostCloseToPoint(curves, solid.ComputeCentroid());
        }

        /// <summary>The edge of the face nearest the element.</summary>
        public ICurve get_SideCurveMostCloseToCurve(IFace face, ModelInstance instance)
        {
            return get_SideCurveMostCloseToCurve(FaceCurves(face), instance);
        }

        public ICurve get_SideCurveMostCloseToCurve(IFace face, ISolid solid)
        {
            return get_SideCurveMostCloseToCurve(FaceCurves(face), solid);
        }

        /// <summary>The side curve whose middle is nearest the point (in plan).</summary>
        public ICurve get_SideCurveMostCloseToPoint(IList<ICurve> curves, XYZ point)
        {
            return point == null ? curves.FirstOrDefault() : curves.OrderBy(c => Flat(get_MidPoint(c)).DistanceTo(Flat(point))).FirstOrDefault();
        }

        /// <summary>The side curve across from the curve: parallel to it, on its other side (the nearest such; null when none).</summary>
        public ICurve get_RelatedSideCurve(IList<ICurve> curves, ICurve curve)
        {
            if (curve == null)
            {
                return null;
            }
            var direction = get_直线方向(curve);
            return curves.Where(c => !ReferenceEquals(c, curve) && Math.Abs(Math.Abs(get_直线方向(c).DotProduct(direction)) - 1.0) < 1e-9 && get_Distance(c, curve) > GeometryUtils.LengthTolerance)
                .OrderBy(c => get_Distance(c, curve)).FirstOrDefault();
        }

        /// <summary>Where the two faces come nearest: the middle of the first face's edge nearest the second's centre.</summary>
        public XYZ get_Intersection(IFace first, IFace second)
        {
            var edge = first == null || second == null ? null : get_SideCurveMostCloseToPoint(FaceCurves(first), FaceUtils.GetFaceCenter(second));
            return edge == null ? null : get_MidPoint(edge);
        }

        public ITransform get_Transform(XYZ translation)
        {
            return GeometryServices.CreationApplication.NewTransformTranslation(translation);
        }

        public ICurve CreateTransformed(ICurve curve, ITransform transform)
        {
            return curve.CreateTransformed(transform);
        }

        /// <summary>The distance in plan from the middle of the first curve to the line of the second.</summary>
        public double get_Distance(ICurve first, ICurve second)
        {
            var start = Flat(second.GetEndPoint(0));
            var along = get_直线方向(second);
            var offset = Flat(get_MidPoint(first)) - start;
            return (offset - along.Multiply(offset.DotProduct(along))).GetLength();
        }

        /// <summary>The curve's direction in plan (start to end, unit).</summary>
        public XYZ get_直线方向(ICurve curve)
        {
            return Flat(curve.GetEndPoint(1) - curve.GetEndPoint(0)).Normalize();
        }

        /// <summary>The level direction square to the curve (its direction turned a quarter to the left).</summary>
        public XYZ get_垂线方向(ICurve curve)
        {
            return XYZ.BasisZ.CrossProduct(get_直线方向(curve)).Normalize();
        }

        public XYZ get_MidPoint(ICurve curve)
        {
            return (curve.GetEndPoint(0) + curve.GetEndPoint(1)).Multiply(0.5);
        }

        /// <summary>The start of the wall's top side line farthest from its location line.</summary>
        public XYZ get_StartPointOfSideLineWithMaxDistance(ModelInstance wall)
        {
            var solid = get_Solid(wall);
            var location = wall == null || wall.Instance == null ? null : wall.Instance.Location as ILocationCurve;
            var sides = get_SideCurves(solid);
            if (location == null || sides.Count == 0)
            {
                return sides.Select(c => c.GetEndPoint(0)).FirstOrDefault();
            }
            var direction = get_直线方向(location.Curve);
            var top = get_MaxZFace(solid);
            var z = top == null ? 0.0 : FaceUtils.GetFaceCenter(top).Z;
            var side = sides.Where(c => Math.Abs(Math.Abs(get_直线方向(c).DotProduct(direction)) - 1.0) < 1e-9)
                .OrderByDescending(c => get_Distance(c, location.Curve)).First();
            var start = side.GetEndPoint(0);
            return new XYZ(start.X, start.Y, z);
        }

        /// <summary>A sketch beside the curve (inside: to its left).</summary>
        public SideSketch CreateSideSketch(ICurve curve, bool inside)
        {
            return new SideSketch(curve, inside);
        }

        /// <summary>The solid the sketch makes: its square section (of the default face thickness) swept along its curve.</summary>
        public Solid CreateSketchBasedFamilySolid(SideSketch sketch)
        {
            var thickness = FaceUtils.DefaultFaceSolidThickness;
            var start = sketch.Curve.GetEndPoint(0);
            var across = get_垂线方向(sketch.Curve).Multiply(sketch.Inside ? thickness : -thickness);
            var up = XYZ.BasisZ.Multiply(thickness);
            var section = CurveUtils.CreatePolygonLoop(new List<XYZ> { start, start + across, start + across + up, start + up });
            var direction = (sketch.Curve.GetEndPoint(1) - start);
            return new Solid(GeometryServices.GeometryCreationUtilities.CreateExtrusionGeometry(new List<ICurveLoop> { section }, direction.Normalize(), direction.GetLength()));
        }

        /// <summary>The Boolean operation of the two solids (an empty one stands for nothing).</summary>
        public Solid BooleanOperation(Solid first, Solid second, BooleanOperationsType operation)
        {
            if (second.IsEmpty)
            {
                return operation == BooleanOperationsType.Intersect ? second : first;
            }
            if (first.IsEmpty)
            {
                return operation == BooleanOperationsType.Union ? second : first;
            }
            return new Solid(GeometryServices.BooleanOperationsUtils.ExecuteBooleanOperation(first.Body, second.Body, operation));
        }

        /// <summary>The solid of nothing, the start of a union.</summary>
        public Solid CreateUnitySolid()
        {
            return new Solid(null);
        }

        private static IEnumerable<IFace> LevelFaces(ISolid solid)
        {
            return solid == null || solid.Faces == null ? Enumerable.Empty<IFace>() : solid.Faces.Cast<IFace>().Where(f =>
            {
                var normal = FaceUtils.GetFaceCenterPointNormal(f);
                return normal != null && Math.Abs(Math.Abs(normal.Z) - 1.0) < GeometryUtils.AngleTolerance;
            });
        }

        private static IList<ICurve> FaceCurves(IFace face)
        {
            return face == null ? new List<ICurve>() : FaceUtils.FaceToCurveLoopList(face).SelectMany(l => l.Cast<ICurve>()).ToList();
        }

        private static XYZ Flat(XYZ point)
        {
            return new XYZ(point.X, point.Y, 0);
        }
    }
}

namespace BriraLin.RAC.Geometry.QiangGeometries
{
    /// <summary>A sketch beside a curve: the curve and its side (inside: to its left).</summary>
    public class SideSketch
    {
        public SideSketch(ICurve curve, bool inside)
        {
            Curve = curve;
            Inside = inside;
        }

        public ICurve Curve { get; private set; }

        public bool Inside { get; private set; }
    }

    /// <summary>A solid of the analyses: a body, or nothing (the start of a union).</summary>
    public class Solid : ISolid
    {
        public Solid(ISolid body)
        {
            Body = body;
        }

        public ISolid Body { get; private set; }

        public bool IsEmpty
        {
            get { return Body == null || Body.Volume <= 0.0; }
        }

        public IEdgeArray Edges { get { return Body == null ? null : Body.Edges; } }
        public IFaceArray Faces { get { return Body == null ? null : Body.Faces; } }
        public double SurfaceArea { get { return Body == null ? 0.0 : Body.SurfaceArea; } }
        public double Volume { get { return Body == null ? 0.0 : Body.Volume; } }
        public IElementId GraphicsStyleId { get { return Body == null ? null : Body.GraphicsStyleId; } }
        public bool IsElementGeometry { get { return Body != null && Body.IsElementGeometry; } }
        public Visibility Visibility { get { return Body == null ? default(Visibility) : Body.Visibility; } }
        public bool IsReadOnly { get { return Body == null || Body.IsReadOnly; } }

        public XYZ ComputeCentroid()
        {
            return Body == null ? null : Body.ComputeCentroid();
        }

        public IBoundingBoxXYZ GetBoundingBox()
        {
            return Body == null ? null : Body.GetBoundingBox();
        }

        public ISolidCurveIntersection IntersectWithCurve(ICurve curve, ISolidCurveIntersectionOptions options)
        {
            return Body == null ? null : Body.IntersectWithCurve(curve, options);
        }

        public ISolid Clone()
        {
            return new Solid(Body == null ? null : Body.Clone());
        }

        public bool IsEquals(IGeometryObject other)
        {
            var solid = other as Solid;
            return Body != null && Body.IsEquals(solid == null ? other : solid.Body);
        }

        public void Dispose()
        {
            if (Body != null)
            {
                Body.Dispose();
            }
        }
    }

    /// <summary>The wall's main solids for the finishes on it.</summary>
    public static class QiangMainGeometry
    {
        /// <summary>The floor finish's solid: its element's solids joined.</summary>
        public static ISolid GetDiMianSolid(IElement form, DB.Document document)
        {
            var solids = GeometryUtils.GetSolids(form);
            return solids.Count == 0 ? null : solids.UnionSolids();
        }
    }

    public static class GeometryUtil
    {
        /// <summary>What the point's reach along the direction lacks of a whole foot.</summary>
        public static double GetZhengFromPoint(XYZ point, XYZ direction)
        {
            var reach = point.DotProduct(direction.Normalize());
            return Math.Ceiling(reach) - reach;
        }

        /// <summary>
        /// The part of the entity between the planes square to the direction at the distances from and to past the
        /// start point (nothing when none is there).
        /// </summary>
        public static Solid CreatePlaneToEntityUnionSolid(DB.Document document, ISolid entity, XYZ start, XYZ direction, double from, double to, bool extend)
        {
            var unit = direction.Normalize();
            var creation = GeometryServices.CreationApplication;
            var near = creation.NewPlane(unit, start + unit.Multiply(from));
            var far = creation.NewPlane(unit.Negate(), start + unit.Multiply(to));
            return new Solid(SolidOperationUtils.GetSolidBetweenPlane(entity, near, far));
        }
    }

    /// <summary>A point of the analyses (feet).</summary>
    public class CW3DPoint
    {
        public CW3DPoint(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }

        public double SquaredDistance(CW3DPoint other)
        {
            return (X - other.X) * (X - other.X) + (Y - other.Y) * (Y - other.Y) + (Z - other.Z) * (Z - other.Z);
        }
    }

    public static class ModelInstanceFactory
    {
        /// <summary>The distance under which two points are one (feet).</summary>
        public const double DIST_TOLERANCE = GeometryUtils.LengthTolerance;
    }
}

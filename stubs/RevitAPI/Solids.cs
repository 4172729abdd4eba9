// A stand-in for the Revit API: solids, faces, edges, geometry elements and the solid utilities.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum Visibility { Visible = 0, Highlight = 1, Contextual = 2, Invisible = 3 }

    public enum FaceIntersectionFaceResult { NonIntersecting = 0, Intersecting = 1, Failure = 2 }

    public class GeometryObject : APIObject
    {
        internal GeometryObject() { }
        public ElementId GraphicsStyleId { get; internal set; } = ElementId.InvalidElementId;
        public bool IsElementGeometry => true;
            public Visibility Visibility { get; internal set; } = Visibility.Visible;
    }

    public class Edge : GeometryObject
    {
        internal readonly Curve curve;
        internal readonly List<Face> faces = new List<Face>();
        internal Edge(Curve c) { curve = c; }
        public Curve AsCurve() => curve.Clone();
        /// <summary>
        /// The face argument is ignored in this stub, so this returns the same copy as AsCurve. In
        /// Revit, the curve is oriented the way the edge runs in that face's loop.
        /// </summary>
        public Curve AsCurveFollowingFace(Face faceForDir) => curve.Clone();
        public double ApproximateLength => curve.Length;
        public XYZ Evaluate(double param) => curve.Evaluate(param, true);
        public IList<XYZ> Tessellate() => curve.Tessellate();
        public Face GetFace(int index) => index < faces.Count ? faces[index] : null;
        public Reference Reference { get; internal set; }
            public Transform ComputeDerivatives(double param) => curve.ComputeDerivatives(param, true);
        public UV EvaluateOnFace(double param, Face face) => face.ToUV(Evaluate(param));
        public IList<UV> TessellateOnFace(Face face) => Tessellate().Select(face.ToUV).ToList();
        public Reference GetEndPointReference(int index) => curve.GetEndPointReference(index);
    }

    public class EdgeArray : ApiArray<Edge> { }
    public class EdgeArrayArray : ApiArray<EdgeArray> { }
    public class FaceArray : ApiArray<Face> { }

    /// <summary>A bounded face: its loops of edges and its area.</summary>
    public abstract class Face : GeometryObject
    {
        internal readonly List<List<Edge>> loops = new List<List<Edge>>();
        public abstract double Area { get; }
        public abstract XYZ Evaluate(UV params1);
        public abstract BoundingBoxUV GetBoundingBox();
        internal abstract UV ToUV(XYZ p);
        internal abstract bool InsideUV(UV uv);
        internal abstract Face Map(Transform t);
        /// <summary>
        /// In this stub, only PlanarFace and RuledFace (and through it CylindricalFace) override
        /// this, so a RevolvedFace or HermiteFace gives null. In Revit, every face gives its normal
        /// at the point.
        /// </summary>
        public virtual XYZ ComputeNormal(UV point) => null;
        public EdgeArrayArray EdgeLoops
        {
            get { var a = new EdgeArrayArray(); foreach (var l in loops) { var e = new EdgeArray(); l.ForEach(e.Append); a.Append(e); } return a; }
        }
        public IList<CurveLoop> GetEdgesAsCurveLoops() => loops.Select(l => CurveLoop.Create(l.Select(e => e.AsCurve()).ToList())).ToList();
        public bool IsInside(UV point) => InsideUV(point);
        public bool IsInside(UV point, out IntersectionResult result)
        {
            result = InsideUV(point) ? new IntersectionResult { UVPoint = point, XYZPoint = Evaluate(point) } : null;
            return result != null;
        }
        /// <summary>The nearest point of the face's surface to <paramref name="point"/>, or null where it falls outside the face.</summary>
        public IntersectionResult Project(XYZ point)
        {
            var uv = ToUV(point);
            if (!InsideUV(uv)) return null;
            var q = Evaluate(uv);
            return new IntersectionResult { UVPoint = uv, XYZPoint = q, Distance = q.DistanceTo(point) };
        }
        public SetComparisonResult Intersect(Curve curve) => Intersect(curve, out _);
        /// <summary>Where the curve passes through the face (the curve tessellated, each piece tested).</summary>
        public SetComparisonResult Intersect(Curve curve, out IntersectionResultArray results)
        {
            results = new IntersectionResultArray();
            var pts = curve.Tess(curve.IsCurved ? 128 : 1);
            for (int i = 0; i + 1 < pts.Count; i++)
            {
                var p = Cross(pts[i], pts[i + 1]);
                if (p != null && !results.Items.Any(r => r.XYZPoint.IsAlmostEqualTo(p)))
                    results.Append(new IntersectionResult { XYZPoint = p, UVPoint = ToUV(p), Parameter = curve.Project(p).Parameter });
            }
            return results.Size > 0 ? SetComparisonResult.Overlap : SetComparisonResult.Disjoint;
        }
        internal virtual XYZ Cross(XYZ a, XYZ b)
        {
            for (int k = 0; k <= 64; k++)
            {
                var p = a.Add(b.Subtract(a).Multiply(k / 64.0));
                var uv = ToUV(p);
                if (InsideUV(uv) && Evaluate(uv).DistanceTo(p) < 1e-6) return p;
            }
            return null;
        }
        public Reference Reference { get; internal set; }
        public ElementId MaterialElementId { get; internal set; } = ElementId.InvalidElementId;
        public bool IsTwoSided => false;
        internal IEnumerable<XYZ> Vertices() => loops.SelectMany(l => l.SelectMany(e => e.curve.Tess(e.curve.IsCurved ? 16 : 1)));
            /// <summary>Faces here are not split into regions.</summary>
        public bool HasRegions => false;
        public IList<Face> GetRegions() => new List<Face>();
        /// <summary>The point (origin), the derivatives along u and v (by central differences) and the normal at <paramref name="point"/>.</summary>
        public Transform ComputeDerivatives(UV point)
        {
            const double h = 1e-6;
            var du = Evaluate(new UV(point.U + h, point.V)).Subtract(Evaluate(new UV(point.U - h, point.V))).Divide(2 * h);
            var dv = Evaluate(new UV(point.U, point.V + h)).Subtract(Evaluate(new UV(point.U, point.V - h))).Divide(2 * h);
            return new Transform(Evaluate(point), du, dv, ComputeNormal(point) ?? du.CrossProduct(dv).Normalize());
        }
        /// <summary>The faces here are bounded pieces of planes and ruled surfaces: periodic in neither direction.</summary>
        public bool get_IsCyclic(int direction) => false;
        public double get_Period(int direction) => 0;
        public Mesh Triangulate() => Triangulate(0.5);
        /// <summary>Triangles over the face's UV box (finer for a higher level of detail, 0 to 1) whose centres fall on the face.</summary>
        public Mesh Triangulate(double levelOfDetail)
        {
            var box = GetBoundingBox();
            var n = Math.Max(1, (int)Math.Round(4 + 28 * Math.Max(0, Math.Min(1, levelOfDetail))));
            var mesh = new Mesh();
            Func<int, int, UV> at = (i, j) => new UV(box.Min.U + (box.Max.U - box.Min.U) * i / n, box.Min.V + (box.Max.V - box.Min.V) * j / n);
            for (int i = 0; i < n; i++)
                for (int j = 0; j < n; j++)
                {
                    var a = at(i, j); var b = at(i + 1, j); var c = at(i + 1, j + 1); var d = at(i, j + 1);
                    foreach (var t in new[] { new[] { a, b, c }, new[] { a, c, d } })
                        if (InsideUV(new UV((t[0].U + t[1].U + t[2].U) / 3, (t[0].V + t[1].V + t[2].V) / 3)))
                            mesh.Add(Evaluate(t[0]), Evaluate(t[1]), Evaluate(t[2]));
                }
            return mesh;
        }
        /// <summary>Where two faces cross: the segment between the outermost points where an edge of one passes through the other.</summary>
        public FaceIntersectionFaceResult Intersect(Face face, out Curve result)
        {
            result = null;
            var pts = new List<XYZ>();
            foreach (var pair in new[] { Tuple.Create(this, face), Tuple.Create(face, this) })
                foreach (var loop in pair.Item1.loops)
                    foreach (var e in loop)
                    {
                        var tess = e.curve.Tessellate();
                        for (int i = 0; i + 1 < tess.Count; i++)
                        {
                            var p = pair.Item2.Cross(tess[i], tess[i + 1]);
                            if (p != null && !pts.Any(q => q.IsAlmostEqualTo(p))) pts.Add(p);
                        }
                    }
            if (pts.Count < 2) return FaceIntersectionFaceResult.NonIntersecting;
            var best = Tuple.Create(pts[0], pts[1]);
            foreach (var p in pts) foreach (var q in pts) if (p.DistanceTo(q) > best.Item1.DistanceTo(best.Item2)) best = Tuple.Create(p, q);
            result = Line.CreateBound(best.Item1, best.Item2);
            return FaceIntersectionFaceResult.Intersecting;
        }
    }

    public class PlanarFace : Face
    {
        private readonly Plane plane;
        private readonly List<List<UV>> uvLoops;
        /// <summary>A planar face from its loops of edge curves (the outer one and its holes) and its outward normal.</summary>
        internal PlanarFace(IList<IList<Curve>> curveLoops, XYZ normal)
        {
            plane = new Plane(normal, curveLoops[0][0].GetEndPoint(0));
            uvLoops = curveLoops.Select(l => l.SelectMany(c => c.Tess(c.IsCurved ? 32 : 1).Take(c.IsCurved ? 32 : 1)).Select(plane.ToUV).ToList()).ToList();
            foreach (var l in curveLoops) { var es = l.Select(c => new Edge(c)).ToList(); es.ForEach(e => e.faces.Add(this)); loops.Add(es); }
        }
        internal PlanarFace(IList<XYZ> polygon, XYZ normal) : this(new List<IList<Curve>> { Poly(polygon) }, normal) { }
        private static IList<Curve> Poly(IList<XYZ> p) => Enumerable.Range(0, p.Count).Select(i => (Curve)Line.CreateBound(p[i], p[(i + 1) % p.Count])).ToList();
        public XYZ FaceNormal => plane.Normal;
        public XYZ Normal => plane.Normal;
        public XYZ Origin => plane.Origin;
        /// <summary>The outer loop's area less its holes' (arcs exact).</summary>
        public override double Area
        {
            get
            {
                var areas = loops.Select(l => Math.Abs(Geo.LoopArea(l.Select(e => e.curve).ToList(), plane.Normal))).ToList();
                return areas.Count == 0 ? 0 : 2 * areas.Max() - areas.Sum();
            }
        }
        private static double Area2(List<UV> l) { double a = 0; for (int i = 0; i < l.Count; i++) a += l[i].CrossProduct(l[(i + 1) % l.Count]); return a / 2; }
        public override XYZ Evaluate(UV p) => plane.FromUV(p.U, p.V);
        public override XYZ ComputeNormal(UV point) => plane.Normal;
        internal override UV ToUV(XYZ p) => plane.ToUV(p);
        internal override bool InsideUV(UV uv)
        {
            var outer = uvLoops.OrderByDescending(l => Math.Abs(Area2(l))).First();
            return Geo.InPolygon(outer, uv) && !uvLoops.Where(l => l != outer).Any(h => Geo.InPolygon(h, uv));
        }
        internal override XYZ Cross(XYZ a, XYZ b)
        {
            double da = a.Subtract(plane.Origin).DotProduct(plane.Normal), db = b.Subtract(plane.Origin).DotProduct(plane.Normal);
            if (da * db > 0 || Math.Abs(da - db) < 1e-12) return null;
            var p = a.Add(b.Subtract(a).Multiply(da / (da - db)));
            return InsideUV(ToUV(p)) ? p : null;
        }
        public override BoundingBoxUV GetBoundingBox()
        {
            var all = uvLoops.SelectMany(l => l).ToList();
            return new BoundingBoxUV(all.Min(p => p.U), all.Min(p => p.V), all.Max(p => p.U), all.Max(p => p.V));
        }
        internal override Face Map(Transform t) =>
            new PlanarFace(loops.Select(l => (IList<Curve>)l.Select(e => e.curve.CreateTransformed(t)).ToList()).ToList(), t.OfVector(plane.Normal).Normalize());
    }

    /// <summary>The face swept by a curve moved along a straight vector (the side of an extrusion).</summary>
    public class RuledFace : Face
    {
        private readonly Curve path;
        private readonly XYZ sweep;
        internal RuledFace(Curve c, XYZ d)
        {
            path = c; sweep = d;
            var a = c; var b = c.CreateTransformed(Transform.CreateTranslation(d));
            var l0 = Line.CreateBound(c.GetEndPoint(1), b.GetEndPoint(1)); var l1 = Line.CreateBound(b.GetEndPoint(0), c.GetEndPoint(0));
            var es = new List<Edge> { new Edge(a), new Edge(l0), new Edge(b.CreateReversed()), new Edge(l1) };
            es.ForEach(e => e.faces.Add(this));
            loops.Add(es);
        }
        /// <summary>The integral of |c'(t) × d| over the curve (Simpson's rule).</summary>
        public override double Area
        {
            get
            {
                const int n = 64;
                double t0 = path.GetEndParameter(0), t1 = path.GetEndParameter(1), h = (t1 - t0) / n, s = 0;
                for (int i = 0; i <= n; i++)
                    s += (i == 0 || i == n ? 1 : i % 2 == 1 ? 4 : 2) * path.DerivAt(t0 + i * h).CrossProduct(sweep).GetLength();
                return Math.Abs(s * h / 3);
            }
        }
        public override XYZ Evaluate(UV p) => path.Evaluate(p.U, true).Add(sweep.Multiply(p.V));
        public override XYZ ComputeNormal(UV p) => path.ComputeDerivatives(p.U, true).BasisX.CrossProduct(sweep).Normalize();
        internal override UV ToUV(XYZ p)
        {
            var along = sweep.Normalize();
            var v = p.Subtract(path.GetEndPoint(0)).DotProduct(along) / sweep.GetLength();
            var r = path.Project(p.Subtract(sweep.Multiply(v)));
            return new UV(path.ComputeNormalizedParameter(r.Parameter), v);
        }
        internal override bool InsideUV(UV uv) => uv.U >= -1e-9 && uv.U <= 1 + 1e-9 && uv.V >= -1e-9 && uv.V <= 1 + 1e-9;
        public override BoundingBoxUV GetBoundingBox() => new BoundingBoxUV(0, 0, 1, 1);
        internal override Face Map(Transform t) => new RuledFace(path.CreateTransformed(t), t.OfVector(sweep));
            /// <summary>The two rulings' curves: 0 the path, 1 the path moved along the sweep.</summary>
        public Curve get_Curve(int index) => index == 0 ? path.Clone() : path.CreateTransformed(Transform.CreateTranslation(sweep));
        /// <summary>A ruled face here always runs between two curves, never to a point.</summary>
        public XYZ get_Point(int index) => null;
    }

    /// <summary>
    /// In this stub, CylindricalFace derives from RuledFace, so a cylindrical face passes an "is
    /// RuledFace" test and has RuledFace's members. In Revit, CylindricalFace derives directly from
    /// Face.
    /// </summary>
    public class CylindricalFace : RuledFace
    {
        private readonly Arc arc; private readonly XYZ axis;
        internal CylindricalFace(Arc a, XYZ d) : base(a, d) { arc = a; axis = d; }
        public XYZ Axis => axis.Normalize();
        public XYZ Origin => arc.Center;
        /// <summary>The radius vectors: index 0 along the arc's X direction, 1 along its Y direction.</summary>
        public XYZ get_Radius(int index) => (index == 0 ? arc.XDirection : arc.YDirection).Multiply(arc.Radius);
    }
    /// <summary>
    /// In this stub, every member is a fixed empty value: the area is 0, every UV evaluates to the
    /// origin, no UV point is inside, and a transform maps the face to itself unchanged. In Revit,
    /// a revolved face carries its real surface.
    /// </summary>
    public class RevolvedFace : Face
    {
        internal RevolvedFace() { }
        public override double Area => 0;
        public override XYZ Evaluate(UV p) => XYZ.Zero;
        public override BoundingBoxUV GetBoundingBox() => new BoundingBoxUV(0, 0, 0, 0);
        internal override UV ToUV(XYZ p) => UV.Zero;
        internal override bool InsideUV(UV uv) => false;
        internal override Face Map(Transform t) => this;
    }
    /// <summary>
    /// In this stub, HermiteFace derives from RevolvedFace and so takes on its empty members. In
    /// Revit, HermiteFace is a Face of its own with real geometry.
    /// </summary>
    public class HermiteFace : RevolvedFace { internal HermiteFace() { } }

    /// <summary>
    /// A solid: its faces, volume and centroid, and a test of whether a point lies inside it.
    /// Box-shaped solids (unions of axis-aligned boxes) also keep their boxes, on which the Boolean operations are exact.
    /// </summary>
    public class Solid : GeometryObject
    {
        internal List<Face> faces;
        internal double volume;
        internal XYZ centroid;
        internal List<Box> boxes;
        internal Func<XYZ, bool> contains;
        /// <summary>The loops and the sweep an extrusion was made of (null for other solids): what a model file keeps of a direct shape.</summary>
        internal List<CurveLoop> profile; internal XYZ sweep;
        internal Solid(List<Face> f, double v, XYZ c, List<Box> b, Func<XYZ, bool> inside) { faces = f; volume = v; centroid = c; boxes = b; contains = inside; }
        /// <summary>Becomes the other solid (an operation that modifies the original solid).</summary>
        internal void Become(Solid other) { faces = other.faces; volume = other.volume; centroid = other.centroid; boxes = other.boxes; contains = other.contains; }
        public double Volume => volume;
        public double SurfaceArea => faces.Sum(f => f.Area);
        public FaceArray Faces { get { var a = new FaceArray(); faces.ForEach(a.Append); return a; } }
        public EdgeArray Edges
        {
            get
            {
                var a = new EdgeArray();
                foreach (var e in faces.SelectMany(f => f.loops.SelectMany(l => l)))
                    if (!a.Items.Any(x => Same(x, e))) a.Append(e);
                return a;
            }
        }
        private static bool Same(Edge a, Edge b)
        {
            XYZ a0 = a.curve.GetEndPoint(0), a1 = a.curve.GetEndPoint(1), b0 = b.curve.GetEndPoint(0), b1 = b.curve.GetEndPoint(1);
            return (a0.IsAlmostEqualTo(b0) && a1.IsAlmostEqualTo(b1)) || (a0.IsAlmostEqualTo(b1) && a1.IsAlmostEqualTo(b0));
        }
        public BoundingBoxXYZ GetBoundingBox() => BoundingBoxXYZ.Of(faces.SelectMany(f => f.Vertices())) ?? new BoundingBoxXYZ { Min = XYZ.Zero, Max = XYZ.Zero };
        public XYZ ComputeCentroid() => centroid;
        /// <summary>The pieces of the curve inside the solid (the curve sampled, the ends of each piece refined by bisection).</summary>
        public SolidCurveIntersection IntersectWithCurve(Curve curve, SolidCurveIntersectionOptions options)
        {
            var res = new SolidCurveIntersection { ResultType = options?.ResultType ?? SolidCurveIntersectionMode.CurveSegmentsInside };
            double t0 = curve.GetEndParameter(0), t1 = curve.GetEndParameter(1);
            const int n = 400;
            Func<double, bool> inside = t => contains(curve.Evaluate(t, false));
            Func<double, double, double> edge = (a, b) =>
            {
                bool ia = inside(a);
                for (int k = 0; k < 50; k++) { var m = (a + b) / 2; if (inside(m) == ia) a = m; else b = m; }
                return (a + b) / 2;
            };
            bool wantInside = res.ResultType == SolidCurveIntersectionMode.CurveSegmentsInside;
            double? start = null; double prev = t0;
            for (int i = 0; i <= n; i++)
            {
                var t = t0 + (t1 - t0) * i / n;
                bool keep = inside(t) == wantInside;
                if (keep && start == null) start = i == 0 ? t : edge(prev, t);
                if ((!keep || i == n) && start != null)
                {
                    var end = keep ? t : edge(prev, t);
                    if (Math.Abs(end - start.Value) > 1e-9) { var c = curve.Clone(); c.MakeBound(start.Value, end); res.segments.Add(c); }
                    start = null;
                }
                prev = t;
            }
            return res;
        }
        internal bool IsBoxShaped => boxes != null;
    }

    public enum SolidCurveIntersectionMode { CurveSegmentsInside = 0, CurveSegmentsOutside = 1 }

    public class SolidCurveIntersectionOptions : APIObject
    {
        public SolidCurveIntersectionMode ResultType { get; set; }
    }

    public class SolidCurveIntersection : APIObject, IEnumerable<Curve>
    {
        internal readonly List<Curve> segments = new List<Curve>();
        public SolidCurveIntersectionMode ResultType { get; internal set; }
        public int SegmentCount => segments.Count;
        public Curve GetCurveSegment(int index) => segments[index];
        public IEnumerator<Curve> GetEnumerator() => segments.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class GeometryElement : GeometryObject, IEnumerable<GeometryObject>
    {
        internal readonly List<GeometryObject> objects = new List<GeometryObject>();
        internal GeometryElement(IEnumerable<GeometryObject> items) { objects.AddRange(items); }
        public IEnumerator<GeometryObject> GetEnumerator() => objects.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public GeometryElement GetTransformed(Transform transform) => new GeometryElement(objects.Select(o => SolidUtils.Map(o, transform)));
        /// <summary>
        /// In this stub, only the face vertices of solids count, and curves, meshes and instances
        /// in the element add nothing. In Revit, the box covers all of the element's geometry.
        /// </summary>
        public BoundingBoxXYZ GetBoundingBox() => BoundingBoxXYZ.Of(objects.OfType<Solid>().SelectMany(s => s.faces.SelectMany(f => f.Vertices())));
    }

    /// <summary>Triangles with their vertices (a face's <see cref="Face.Triangulate()"/>).</summary>
    public class Mesh : GeometryObject
    {
        private readonly List<XYZ> vertices = new List<XYZ>();
        private readonly List<int[]> triangles = new List<int[]>();
        internal void Add(XYZ a, XYZ b, XYZ c) => triangles.Add(new[] { a, b, c }.Select(Index).ToArray());
        private int Index(XYZ p)
        {
            var i = vertices.FindIndex(v => v.IsAlmostEqualTo(p));
            if (i < 0) { vertices.Add(p); i = vertices.Count - 1; }
            return i;
        }
        public IList<XYZ> Vertices => vertices.ToList();
        public int NumTriangles => triangles.Count;
        public MeshTriangle get_Triangle(int index) => new MeshTriangle(this, triangles[index]);
        public Mesh get_Transformed(Transform transform)
        {
            var m = new Mesh();
            foreach (var t in triangles) m.Add(transform.OfPoint(vertices[t[0]]), transform.OfPoint(vertices[t[1]]), transform.OfPoint(vertices[t[2]]));
            return m;
        }
        internal XYZ Vertex(int i) => vertices[i];
    }

    public class MeshTriangle : APIObject
    {
        private readonly Mesh mesh; private readonly int[] indices;
        internal MeshTriangle(Mesh m, int[] i) { mesh = m; indices = i; }
        public uint get_Index(int idx) => (uint)indices[idx];
        public XYZ get_Vertex(int idx) => mesh.Vertex(indices[idx]);
    }

    public class GeometryInstance : GeometryObject
    {
        internal GeometryInstance(GeometryElement symbolGeometry, Transform t) { symbol = symbolGeometry; Transform = t; }
        private readonly GeometryElement symbol;
        public Transform Transform { get; }
        public GeometryElement GetSymbolGeometry() => symbol;
        public GeometryElement GetInstanceGeometry() => symbol.GetTransformed(Transform);
            public Element Symbol { get; internal set; }
        public GeometryElement GetSymbolGeometry(Transform transform) => symbol.GetTransformed(transform);
        public GeometryElement GetInstanceGeometry(Transform transform) => symbol.GetTransformed(transform.Multiply(Transform));
    }

    public class Options : APIObject
    {
        public bool ComputeReferences { get; set; }
        public ViewDetailLevel DetailLevel { get; set; } = ViewDetailLevel.Medium;
        public View View { get; set; }
    }

    public class SolidOptions : APIObject
    {
        public SolidOptions(ElementId materialId, ElementId graphicsStyleId) { MaterialId = materialId; GraphicsStyleId = graphicsStyleId; }
        public ElementId MaterialId { get; set; }
        public ElementId GraphicsStyleId { get; set; }
    }

    public enum BooleanOperationsType { Union = 0, Difference = 1, Intersect = 2 }

    /// <summary>An axis-aligned box.</summary>
    internal struct Box
    {
        public double X0, Y0, Z0, X1, Y1, Z1;
        public Box(double x0, double y0, double z0, double x1, double y1, double z1) { X0 = x0; Y0 = y0; Z0 = z0; X1 = x1; Y1 = y1; Z1 = z1; }
        public bool Has(XYZ p) => p.X >= X0 - 1e-9 && p.X <= X1 + 1e-9 && p.Y >= Y0 - 1e-9 && p.Y <= Y1 + 1e-9 && p.Z >= Z0 - 1e-9 && p.Z <= Z1 + 1e-9;
        public double Lo(int a) => a == 0 ? X0 : a == 1 ? Y0 : Z0;
        public double Hi(int a) => a == 0 ? X1 : a == 1 ? Y1 : Z1;
    }

    public static class GeometryCreationUtilities
    {
        public static Solid CreateExtrusionGeometry(IList<CurveLoop> profileLoops, XYZ extrusionDir, double extrusionDist) =>
            CreateExtrusionGeometry(profileLoops, extrusionDir, extrusionDist, null);
        /// <summary>The solid swept by planar loops along a direction (loops inside another loop are holes).</summary>
        public static Solid CreateExtrusionGeometry(IList<CurveLoop> profileLoops, XYZ extrusionDir, double extrusionDist, SolidOptions options)
        {
            if (profileLoops == null || profileLoops.Count == 0 || profileLoops.Any(l => l.IsOpen()))
                throw new Exceptions.ArgumentException("The profile loops must be closed.");
            if (extrusionDist <= 0) throw new Exceptions.ArgumentOutOfRangeException("extrusionDist", "The distance must be positive.");
            var d = extrusionDir.Normalize().Multiply(extrusionDist);
            var plane = profileLoops[0].GetPlane();
            if (Math.Abs(d.DotProduct(plane.Normal)) < 1e-9) throw new Exceptions.ArgumentException("The direction lies in the profile's plane.");
            var up = d.DotProduct(plane.Normal) > 0 ? plane.Normal : plane.Normal.Negate();
            var polys = profileLoops.Select(l => l.Points()).ToList();
            // nesting depth decides outer loops (even) and holes (odd); outer loops run counterclockwise about the extrusion
            var depth = polys.Select(p => polys.Count(q => q != p && Geo.InPolygon(q.Select(plane.ToUV).ToList(), plane.ToUV(p[0])))).ToList();
            var loops = new List<CurveLoop>();
            for (int i = 0; i < profileLoops.Count; i++)
            {
                var l = CurveLoop.CreateViaCopy(profileLoops[i]);
                if (l.IsCounterclockwise(up) != (depth[i] % 2 == 0)) l.Flip();
                loops.Add(l);
            }
            var pts = loops.Select(l => l.Points()).ToList();
            double area = loops.Sum(l => Geo.LoopArea(l.curves, up));
            var faces = new List<Face>();
            // In this stub, only the options' material is used. Their GraphicsStyleId is ignored,
            // and the solid keeps its default invalid id, whereas Revit gives the created solid
            // that graphics style.
            var mat = options?.MaterialId ?? ElementId.InvalidElementId;
            var shift = Transform.CreateTranslation(d);
            faces.Add(new PlanarFace(loops.Select(l => (IList<Curve>)Enumerable.Reverse(l.curves).Select(c => c.CreateReversed()).ToList()).ToList(), up.Negate()));
            faces.Add(new PlanarFace(loops.Select(l => (IList<Curve>)l.curves.Select(c => c.CreateTransformed(shift)).ToList()).ToList(), up));
            foreach (var c in loops.SelectMany(l => l.curves))
            {
                if (c is Line) { var a = c.GetEndPoint(0); var b = c.GetEndPoint(1); faces.Add(new PlanarFace(new List<XYZ> { a, b, b.Add(d), a.Add(d) }, b.Subtract(a).CrossProduct(d).Normalize())); }
                else if (c is Arc arc) faces.Add(new CylindricalFace(arc, d));
                else faces.Add(new RuledFace(c, d));
            }
            faces.ForEach(f => f.MaterialElementId = mat);
            var moment = pts.Aggregate(XYZ.Zero, (s, p) => s.Add(Geo.Centroid(p, up).Multiply(Geo.SignedArea(p, up))));
            var centroid = (Math.Abs(area) < 1e-15 ? pts[0][0] : moment.Divide(area)).Add(d.Divide(2));
            var basePlane = new Plane(up, pts[0][0]);
            var uvs = pts.Select(p => p.Select(basePlane.ToUV).ToList()).ToList();
            double h = d.DotProduct(up);
            Func<XYZ, bool> inside = p =>
            {
                var z = p.Subtract(basePlane.Origin).DotProduct(up);
                if (z < -1e-9 || z > h + 1e-9) return false;
                var q = basePlane.ToUV(p.Subtract(d.Multiply(z / h)));
                return uvs.Count(u => Geo.InPolygon(u, q)) % 2 == 1;
            };
            var box = AsBox(loops, d);
            return new Solid(faces, Math.Abs(area) * h, centroid, box == null ? null : new List<Box> { box.Value }, inside) { profile = loops, sweep = d };
        }
        /// <summary>The box of an axis-aligned rectangle extruded along an axis, or null.</summary>
        private static Box? AsBox(List<CurveLoop> loops, XYZ d)
        {
            if (loops.Count != 1 || loops[0].curves.Count != 4 || !loops[0].curves.All(c => c is Line)) return null;
            bool axis(XYZ v) { var n = v.Normalize(); return new[] { n.X, n.Y, n.Z }.Count(x => Math.Abs(Math.Abs(x) - 1) < 1e-9) == 1; }
            if (!axis(d) || !loops[0].curves.All(c => axis(((Line)c).Direction))) return null;
            var pts = loops[0].Points().SelectMany(p => new[] { p, p.Add(d) }).ToList();
            return new Box(pts.Min(p => p.X), pts.Min(p => p.Y), pts.Min(p => p.Z), pts.Max(p => p.X), pts.Max(p => p.Y), pts.Max(p => p.Z));
        }
            /// <summary>The translation that carries every point of <paramref name="from"/> onto <paramref name="to"/> (same curves in the same order), or null.</summary>
        private static XYZ Shift(CurveLoop from, CurveLoop to)
        {
            if (from.curves.Count != to.curves.Count || from.curves.Count == 0) return null;
            var d = to.curves[0].GetEndPoint(0).Subtract(from.curves[0].GetEndPoint(0));
            for (int i = 0; i < from.curves.Count; i++)
                foreach (var t in new[] { 0.0, 0.5, 1.0 })
                    if (!from.curves[i].Evaluate(t, true).Add(d).IsAlmostEqualTo(to.curves[i].Evaluate(t, true))) return null;
            return d;
        }
        /// <summary>A blend of a loop into a moved copy of itself: the extrusion between the two (other blends are the host's).</summary>
        public static Solid CreateBlendGeometry(CurveLoop profileLoop0, CurveLoop profileLoop1, ICollection<VertexPair> vertexPairs)
        {
            // In this stub, vertexPairs is ignored, and two loops that are not translated copies
            // of each other throw. Revit blends between differing loops and uses the pairs to
            // match their vertices.
            var d = Shift(profileLoop0, profileLoop1) ?? throw new Exceptions.InvalidOperationException("Only a loop and a moved copy of it can be blended here.");
            return CreateExtrusionGeometry(new List<CurveLoop> { profileLoop0 }, d, d.GetLength());
        }
        /// <summary>Revolving needs the host's geometry kernel.</summary>
        public static Solid CreateRevolvedGeometry(Frame coordinateFrame, IList<CurveLoop> profileLoops, double startAngle, double endAngle) =>
            throw new Exceptions.InvalidOperationException("Revolved solids are not computed here.");
        /// <summary>A sweep along a straight path: the extrusion of the profile along it (curved paths are the host's).</summary>
        public static Solid CreateSweptGeometry(CurveLoop sweepPath, int pathAttachmentCrvIdx, double pathAttachmentParam, IList<CurveLoop> profileLoops)
        {
            var lines = sweepPath.curves.OfType<Line>().ToList();
            if (lines.Count != sweepPath.curves.Count || lines.Any(l => !l.Direction.IsAlmostEqualTo(lines[0].Direction)))
                throw new Exceptions.InvalidOperationException("Only straight sweep paths are swept here.");
            // In this stub, pathAttachmentCrvIdx and pathAttachmentParam are ignored. The profile
            // is extruded from where it lies, along the first line's direction, for the summed
            // length of the path. Revit uses these arguments to fix where the profile meets the
            // path.
            return CreateExtrusionGeometry(profileLoops, lines[0].Direction, lines.Sum(l => l.Length));
        }
        /// <summary>A swept blend along a line between a profile and moved copies of it: the extrusion along the line.</summary>
        public static Solid CreateSweptBlendGeometry(Curve pathCurve, IList<double> pathParameters, IList<CurveLoop> profileLoops, ICollection<ICollection<VertexPair>> vertexPairs)
        {
            if (!(pathCurve is Line line) || profileLoops.Count == 0 || profileLoops.Any(l => Shift(profileLoops[0], l) == null))
                throw new Exceptions.InvalidOperationException("Only straight swept blends of one profile are computed here.");
            // In this stub, only the first profile is extruded, and pathParameters and vertexPairs
            // are ignored. The other profiles are only checked to be moved copies of it, by any
            // move. Revit places each profile at its path parameter and blends between them.
            return CreateExtrusionGeometry(new List<CurveLoop> { profileLoops[0] }, line.Direction, line.Length);
        }
    }

    public static class BooleanOperationsUtils
    {
        /// <summary>Union, difference or intersection of two solids: exact for box-shaped solids; other solids are refused.</summary>
        public static Solid ExecuteBooleanOperation(Solid solid0, Solid solid1, BooleanOperationsType booleanType)
        {
            if (solid0 == null || solid1 == null) throw new Exceptions.ArgumentNullException(solid0 == null ? "solid0" : "solid1");
            if (!solid0.IsBoxShaped || !solid1.IsBoxShaped)
                throw new Exceptions.InvalidOperationException("Failed to perform the Boolean operation for the two solids.");
            Func<bool, bool, bool> op = booleanType == BooleanOperationsType.Union ? (a, b) => a || b
                : booleanType == BooleanOperationsType.Difference ? (Func<bool, bool, bool>)((a, b) => a && !b) : (a, b) => a && b;
            return BoxSolids.Make(BoxSolids.Combine(solid0.boxes, solid1.boxes, op));
        }
        /// <summary>The same operation, its result put in place of the first solid.</summary>
        public static void ExecuteBooleanOperationModifyingOriginalSolid(Solid solid0, Solid solid1, BooleanOperationsType booleanType)
        {
            solid0.Become(ExecuteBooleanOperation(solid0, solid1, booleanType));
        }
    }

    public static class SolidUtils
    {
        public static Solid Clone(Solid solid) => CreateTransformed(solid, Transform.Identity);
        public static Solid CreateTransformed(Solid solid, Transform transform)
        {
            var inv = transform.Inverse;
            List<Box> boxes = null;
            // In this stub, the box list survives only a pure translation. After a rotation or
            // scale the result is no longer box-shaped, so the Boolean operations here refuse it;
            // Revit has no such limit.
            if (solid.boxes != null && transform.IsTranslation)
            {
                var o = transform.Origin;
                boxes = solid.boxes.Select(b => new Box(b.X0 + o.X, b.Y0 + o.Y, b.Z0 + o.Z, b.X1 + o.X, b.Y1 + o.Y, b.Z1 + o.Z)).ToList();
            }
            var det = Math.Abs(transform.Determinant);
            var inside = solid.contains;
            return new Solid(solid.faces.Select(f => f.Map(transform)).ToList(), solid.volume * det, transform.OfPoint(solid.centroid), boxes, p => inside(inv.OfPoint(p)));
        }
        internal static GeometryObject Map(GeometryObject o, Transform t) =>
            o is Solid s ? CreateTransformed(s, t) : o is Curve c ? c.CreateTransformed(t) : o is GeometryInstance gi ? new GeometryInstance(gi.GetSymbolGeometry(), t.Multiply(gi.Transform)) : o;
        /// <summary>The connected parts of a box-shaped solid; any other solid is one part.</summary>
        public static IList<Solid> SplitVolumes(Solid solid)
        {
            if (!solid.IsBoxShaped) return new List<Solid> { solid };
            var rest = solid.boxes.ToList(); var parts = new List<Solid>();
            while (rest.Count > 0)
            {
                var part = new List<Box> { rest[0] }; rest.RemoveAt(0);
                for (bool grew = true; grew;)
                {
                    grew = false;
                    foreach (var b in rest.ToList())
                        if (part.Any(p => Touch(p, b))) { part.Add(b); rest.Remove(b); grew = true; }
                }
                parts.Add(BoxSolids.Make(part));
            }
            return parts;
        }
        private static bool Touch(Box a, Box b)
        {
            int shared = 0;
            for (int k = 0; k < 3; k++)
            {
                double lo = Math.Max(a.Lo(k), b.Lo(k)), hi = Math.Min(a.Hi(k), b.Hi(k));
                if (hi < lo - 1e-9) return false;
                if (hi > lo + 1e-9) shared++;
            }
            return shared >= 2;
        }
    }

    /// <summary>Box-shaped solids on the grid of their box coordinates.</summary>
    internal static class BoxSolids
    {
        private static double[] Grid(IEnumerable<Box> boxes, int axis) =>
            boxes.SelectMany(b => new[] { b.Lo(axis), b.Hi(axis) }).OrderBy(x => x).Aggregate(new List<double>(), (l, x) => { if (l.Count == 0 || x - l[l.Count - 1] > 1e-9) l.Add(x); return l; }).ToArray();

        /// <summary>The cells of the common grid kept by <paramref name="op"/>, merged along x into boxes.</summary>
        internal static List<Box> Combine(List<Box> a, List<Box> b, Func<bool, bool, bool> op)
        {
            var all = a.Concat(b).ToList();
            var gx = Grid(all, 0); var gy = Grid(all, 1); var gz = Grid(all, 2);
            var res = new List<Box>();
            for (int k = 0; k + 1 < gz.Length; k++)
                for (int j = 0; j + 1 < gy.Length; j++)
                {
                    int run = -1;
                    for (int i = 0; i + 1 <= gx.Length; i++)
                    {
                        bool keep = false;
                        if (i + 1 < gx.Length)
                        {
                            var c = new XYZ((gx[i] + gx[i + 1]) / 2, (gy[j] + gy[j + 1]) / 2, (gz[k] + gz[k + 1]) / 2);
                            keep = op(a.Any(x => x.Has(c)), b.Any(x => x.Has(c)));
                        }
                        if (keep && run < 0) run = i;
                        if (!keep && run >= 0) { res.Add(new Box(gx[run], gy[j], gz[k], gx[i], gy[j + 1], gz[k + 1])); run = -1; }
                    }
                }
            return res;
        }

        /// <summary>The solid of disjoint boxes: its volume, centroid and outer faces (exposed cell sides, merged in rows).</summary>
        internal static Solid Make(List<Box> boxes)
        {
            var faces = new List<Face>();
            double vol = boxes.Sum(b => (b.X1 - b.X0) * (b.Y1 - b.Y0) * (b.Z1 - b.Z0));
            var cen = vol <= 0 ? XYZ.Zero : boxes.Aggregate(XYZ.Zero, (s, b) => s.Add(new XYZ(b.X0 + b.X1, b.Y0 + b.Y1, b.Z0 + b.Z1).Multiply((b.X1 - b.X0) * (b.Y1 - b.Y0) * (b.Z1 - b.Z0) / 2))).Divide(vol);
            if (boxes.Count > 0)
            {
                var g = new[] { Grid(boxes, 0), Grid(boxes, 1), Grid(boxes, 2) };
                Func<int, int, int, bool> filled = (i, j, k) =>
                    i >= 0 && j >= 0 && k >= 0 && i + 1 < g[0].Length && j + 1 < g[1].Length && k + 1 < g[2].Length &&
                    boxes.Any(b => b.Has(new XYZ((g[0][i] + g[0][i + 1]) / 2, (g[1][j] + g[1][j + 1]) / 2, (g[2][k] + g[2][k + 1]) / 2)));
                for (int ax = 0; ax < 3; ax++)
                {
                    int u = (ax + 1) % 3, v = (ax + 2) % 3;
                    // from the highest plane down: a top face comes before a bottom one, as in an extrusion drawn downward
                    for (int w = g[ax].Length - 1; w >= 0; w--)
                        foreach (var sign in new[] { 1, -1 })
                        {
                            // sides at grid plane w whose filled cell lies on the -sign side and empty cell on the +sign side
                            for (int jv = 0; jv + 1 < g[v].Length; jv++)
                            {
                                int run = -1;
                                for (int ju = 0; ju + 1 <= g[u].Length; ju++)
                                {
                                    bool side = false;
                                    if (ju + 1 < g[u].Length)
                                    {
                                        var idx = new int[3]; idx[u] = ju; idx[v] = jv;
                                        idx[ax] = sign > 0 ? w - 1 : w; bool inner = filled(idx[0], idx[1], idx[2]);
                                        idx[ax] = sign > 0 ? w : w - 1; bool outer = filled(idx[0], idx[1], idx[2]);
                                        side = inner && !outer;
                                    }
                                    if (side && run < 0) run = ju;
                                    if (!side && run >= 0) { faces.Add(Rect(ax, g[ax][w], sign, g[u][run], g[u][ju], g[v][jv], g[v][jv + 1])); run = -1; }
                                }
                            }
                        }
                }
            }
            var copy = boxes.ToList();
            return new Solid(faces, vol, cen, copy, p => copy.Any(b => b.Has(p)));
        }

        private static Face Rect(int ax, double at, int sign, double u0, double u1, double v0, double v1)
        {
            int u = (ax + 1) % 3, v = (ax + 2) % 3;
            Func<double, double, XYZ> P = (a, b) => { var c = new double[3]; c[ax] = at; c[u] = a; c[v] = b; return new XYZ(c[0], c[1], c[2]); };
            var n = new double[3]; n[ax] = sign;
            var pts = new List<XYZ> { P(u0, v0), P(u1, v0), P(u1, v1), P(u0, v1) };
            if (sign < 0) pts.Reverse();
            return new PlanarFace(pts, new XYZ(n[0], n[1], n[2]));
        }
    }
}

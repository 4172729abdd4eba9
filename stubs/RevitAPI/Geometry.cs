// A stand-in for the Revit API: points, vectors, transforms, planes, curves, curve loops and boxes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class XYZ
    {
        internal const double Tol = 1e-9;
        public XYZ() { }
        public XYZ(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public double this[int i] => i == 0 ? X : i == 1 ? Y : Z;
        public static XYZ Zero => new XYZ(0, 0, 0);
        public static XYZ BasisX => new XYZ(1, 0, 0);
        public static XYZ BasisY => new XYZ(0, 1, 0);
        public static XYZ BasisZ => new XYZ(0, 0, 1);
        public XYZ Add(XYZ o) => new XYZ(X + o.X, Y + o.Y, Z + o.Z);
        public XYZ Subtract(XYZ o) => new XYZ(X - o.X, Y - o.Y, Z - o.Z);
        public XYZ Multiply(double f) => new XYZ(X * f, Y * f, Z * f);
        public XYZ Divide(double f) => new XYZ(X / f, Y / f, Z / f);
        public XYZ Negate() => new XYZ(-X, -Y, -Z);
        public double DotProduct(XYZ o) => X * o.X + Y * o.Y + Z * o.Z;
        public XYZ CrossProduct(XYZ o) => new XYZ(Y * o.Z - Z * o.Y, Z * o.X - X * o.Z, X * o.Y - Y * o.X);
        public double TripleProduct(XYZ b, XYZ c) => DotProduct(b.CrossProduct(c));
        public double GetLength() => Math.Sqrt(X * X + Y * Y + Z * Z);
        public XYZ Normalize() { var l = GetLength(); return l < Tol ? Zero : Divide(l); }
        public double DistanceTo(XYZ o) => Subtract(o).GetLength();
        public bool IsZeroLength() => GetLength() < Tol;
        public bool IsUnitLength() => Math.Abs(GetLength() - 1) < 1e-6;
        public bool IsAlmostEqualTo(XYZ o) => IsAlmostEqualTo(o, 1e-6);
        public bool IsAlmostEqualTo(XYZ o, double tolerance) => o != null && DistanceTo(o) <= tolerance;
        public double AngleTo(XYZ o)
        {
            var c = DotProduct(o) / (GetLength() * o.GetLength());
            return Math.Acos(Math.Max(-1, Math.Min(1, c)));
        }
        /// <summary>The angle from this vector to <paramref name="right"/> on the plane of <paramref name="normal"/>, 0 to 2π counterclockwise.</summary>
        public double AngleOnPlaneTo(XYZ right, XYZ normal)
        {
            var n = normal.Normalize();
            var a = Subtract(n.Multiply(DotProduct(n)));
            var b = right.Subtract(n.Multiply(right.DotProduct(n)));
            var ang = Math.Atan2(n.DotProduct(a.CrossProduct(b)), a.DotProduct(b));
            return ang < 0 ? ang + 2 * Math.PI : ang;
        }
        public static XYZ operator +(XYZ a, XYZ b) => a.Add(b);
        public static XYZ operator -(XYZ a, XYZ b) => a.Subtract(b);
        public static XYZ operator -(XYZ a) => a.Negate();
        public static XYZ operator *(XYZ a, double f) => a.Multiply(f);
        public static XYZ operator *(double f, XYZ a) => a.Multiply(f);
        public static XYZ operator /(XYZ a, double f) => a.Divide(f);
        public override string ToString() => string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.000000000}, {1:0.000000000}, {2:0.000000000})", X, Y, Z);
    }

    public class UV
    {
        public UV() { }
        public UV(double u, double v) { U = u; V = v; }
        public double U { get; }
        public double V { get; }
        public double this[int i] => i == 0 ? U : V;
        public static UV Zero => new UV(0, 0);
        public UV Add(UV o) => new UV(U + o.U, V + o.V);
        public UV Subtract(UV o) => new UV(U - o.U, V - o.V);
        public UV Multiply(double f) => new UV(U * f, V * f);
        public UV Divide(double f) => new UV(U / f, V / f);
        public UV Negate() => new UV(-U, -V);
        public double DotProduct(UV o) => U * o.U + V * o.V;
        public double CrossProduct(UV o) => U * o.V - V * o.U;
        public double GetLength() => Math.Sqrt(U * U + V * V);
        public UV Normalize() { var l = GetLength(); return l < XYZ.Tol ? Zero : Divide(l); }
        public double DistanceTo(UV o) => Subtract(o).GetLength();
        public bool IsAlmostEqualTo(UV o) => IsAlmostEqualTo(o, 1e-6);
        public bool IsAlmostEqualTo(UV o, double tolerance) => o != null && DistanceTo(o) <= tolerance;
        public static UV operator +(UV a, UV b) => a.Add(b);
        public static UV operator -(UV a, UV b) => a.Subtract(b);
        public static UV operator -(UV a) => a.Negate();
        public static UV operator *(UV a, double f) => a.Multiply(f);
        public static UV operator *(double f, UV a) => a.Multiply(f);
        public static UV operator /(UV a, double f) => a.Divide(f);
        public override string ToString() => string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.000000000}, {1:0.000000000})", U, V);
            /// <summary>The angle from this vector to <paramref name="source"/>, counterclockwise, from 0 to 2π.</summary>
        public double AngleTo(UV source)
        {
            var a = Math.Atan2(CrossProduct(source), DotProduct(source));
            return a < 0 ? a + 2 * Math.PI : a;
        }
        public bool IsUnitLength() => Math.Abs(GetLength() - 1) < XYZ.Tol;
        public bool IsZeroLength() => GetLength() < XYZ.Tol;
    }

    public class Transform : APIObject
    {
        public Transform(Transform source)
        {
            Origin = source.Origin; BasisX = source.BasisX; BasisY = source.BasisY; BasisZ = source.BasisZ;
        }
        internal Transform(XYZ o, XYZ x, XYZ y, XYZ z) { Origin = o; BasisX = x; BasisY = y; BasisZ = z; }
        public XYZ Origin { get; set; }
        public XYZ BasisX { get; set; }
        public XYZ BasisY { get; set; }
        public XYZ BasisZ { get; set; }
        public XYZ get_Basis(int i) => i == 0 ? BasisX : i == 1 ? BasisY : BasisZ;
        public static Transform Identity => new Transform(XYZ.Zero, XYZ.BasisX, XYZ.BasisY, XYZ.BasisZ);
        public bool IsIdentity => IsTranslation && Origin.IsZeroLength();
        public bool IsTranslation => BasisX.IsAlmostEqualTo(XYZ.BasisX) && BasisY.IsAlmostEqualTo(XYZ.BasisY) && BasisZ.IsAlmostEqualTo(XYZ.BasisZ);
        public double Scale => BasisX.GetLength();
        public bool HasReflection => BasisX.TripleProduct(BasisY, BasisZ) < 0;
        public double Determinant => BasisX.TripleProduct(BasisY, BasisZ);
        public static Transform CreateTranslation(XYZ v) => new Transform(v, XYZ.BasisX, XYZ.BasisY, XYZ.BasisZ);
        public static Transform CreateRotation(XYZ axis, double angle) => CreateRotationAtPoint(axis, angle, XYZ.Zero);
        public static Transform CreateRotationAtPoint(XYZ axis, double angle, XYZ point)
        {
            var k = axis.Normalize();
            Func<XYZ, XYZ> rot = v => v.Multiply(Math.Cos(angle)).Add(k.CrossProduct(v).Multiply(Math.Sin(angle))).Add(k.Multiply(k.DotProduct(v) * (1 - Math.Cos(angle))));
            var t = new Transform(XYZ.Zero, rot(XYZ.BasisX), rot(XYZ.BasisY), rot(XYZ.BasisZ));
            t.Origin = point.Subtract(t.OfVector(point));
            return t;
        }
        public static Transform CreateReflection(Plane plane)
        {
            var n = plane.Normal.Normalize();
            Func<XYZ, XYZ> refl = v => v.Subtract(n.Multiply(2 * n.DotProduct(v)));
            var t = new Transform(XYZ.Zero, refl(XYZ.BasisX), refl(XYZ.BasisY), refl(XYZ.BasisZ));
            t.Origin = plane.Origin.Subtract(t.OfVector(plane.Origin));
            return t;
        }
        public XYZ OfPoint(XYZ p) => Origin.Add(OfVector(p));
        public XYZ OfVector(XYZ v) => BasisX.Multiply(v.X).Add(BasisY.Multiply(v.Y)).Add(BasisZ.Multiply(v.Z));
        public Transform Multiply(Transform right) =>
            new Transform(OfPoint(right.Origin), OfVector(right.BasisX), OfVector(right.BasisY), OfVector(right.BasisZ));
        public static Transform operator *(Transform left, Transform right) => left.Multiply(right);
        public Transform Inverse
        {
            get
            {
                // Rows of the inverse of the 3x3 basis matrix are the cross products over the determinant.
                var d = Determinant;
                var r0 = BasisY.CrossProduct(BasisZ).Divide(d);
                var r1 = BasisZ.CrossProduct(BasisX).Divide(d);
                var r2 = BasisX.CrossProduct(BasisY).Divide(d);
                var bx = new XYZ(r0.X, r1.X, r2.X);
                var by = new XYZ(r0.Y, r1.Y, r2.Y);
                var bz = new XYZ(r0.Z, r1.Z, r2.Z);
                var inv = new Transform(XYZ.Zero, bx, by, bz);
                inv.Origin = inv.OfVector(Origin).Negate();
                return inv;
            }
        }
        public bool AlmostEqual(Transform o) => Origin.IsAlmostEqualTo(o.Origin) && BasisX.IsAlmostEqualTo(o.BasisX) && BasisY.IsAlmostEqualTo(o.BasisY) && BasisZ.IsAlmostEqualTo(o.BasisZ);
            /// <summary>Bases of equal length, at right angles to each other.</summary>
        public bool IsConformal
        {
            get
            {
                double l = BasisX.GetLength();
                return Math.Abs(BasisY.GetLength() - l) < 1e-9 && Math.Abs(BasisZ.GetLength() - l) < 1e-9
                    && Math.Abs(BasisX.DotProduct(BasisY)) < 1e-9 && Math.Abs(BasisY.DotProduct(BasisZ)) < 1e-9 && Math.Abs(BasisZ.DotProduct(BasisX)) < 1e-9;
            }
        }
        public Transform ScaleBasis(double scale) => new Transform(Origin, BasisX.Multiply(scale), BasisY.Multiply(scale), BasisZ.Multiply(scale));
        public Transform ScaleBasisAndOrigin(double scale) => new Transform(Origin.Multiply(scale), BasisX.Multiply(scale), BasisY.Multiply(scale), BasisZ.Multiply(scale));
        public void set_Basis(int i, XYZ basis) { if (i == 0) BasisX = basis; else if (i == 1) BasisY = basis; else BasisZ = basis; }
    }

    public class Plane : APIObject
    {
        public Plane(XYZ normal, XYZ origin)
        {
            Normal = normal.Normalize(); Origin = origin;
            var helper = Math.Abs(Normal.Z) < 0.9 ? XYZ.BasisZ : XYZ.BasisX;
            XVec = helper.CrossProduct(Normal).Normalize();
            if (Normal.IsAlmostEqualTo(XYZ.BasisZ)) XVec = XYZ.BasisX;
            YVec = Normal.CrossProduct(XVec).Normalize();
        }
        public Plane(XYZ xVec, XYZ yVec, XYZ origin)
        {
            XVec = xVec.Normalize(); YVec = yVec.Normalize(); Origin = origin; Normal = XVec.CrossProduct(YVec).Normalize();
        }
        public static Plane CreateByNormalAndOrigin(XYZ normal, XYZ origin) => new Plane(normal, origin);
        public static Plane CreateByOriginAndBasis(XYZ origin, XYZ basisX, XYZ basisY) => new Plane(basisX, basisY, origin);
        public XYZ Normal { get; }
        public XYZ Origin { get; }
        public XYZ XVec { get; }
        public XYZ YVec { get; }
        public void Project(XYZ point, out UV uv, out double distance)
        {
            var d = point.Subtract(Origin);
            uv = new UV(d.DotProduct(XVec), d.DotProduct(YVec));
            distance = Math.Abs(d.DotProduct(Normal));
        }
        internal UV ToUV(XYZ p) { var d = p.Subtract(Origin); return new UV(d.DotProduct(XVec), d.DotProduct(YVec)); }
        internal XYZ FromUV(double u, double v) => Origin.Add(XVec.Multiply(u)).Add(YVec.Multiply(v));
    }

    public class BoundingBoxXYZ : APIObject
    {
        public BoundingBoxXYZ() { Transform = Transform.Identity; }
        public XYZ Min { get; set; }
        public XYZ Max { get; set; }
        public Transform Transform { get; set; }
        public bool Enabled { get; set; } = true;
        internal static BoundingBoxXYZ Of(IEnumerable<XYZ> pts)
        {
            var l = pts.ToList();
            if (l.Count == 0) return null;
            return new BoundingBoxXYZ
            {
                Min = new XYZ(l.Min(p => p.X), l.Min(p => p.Y), l.Min(p => p.Z)),
                Max = new XYZ(l.Max(p => p.X), l.Max(p => p.Y), l.Max(p => p.Z))
            };
        }
    }

    public class BoundingBoxUV : APIObject
    {
        public BoundingBoxUV() { }
        public BoundingBoxUV(double minU, double minV, double maxU, double maxV) { Min = new UV(minU, minV); Max = new UV(maxU, maxV); }
        public UV Min { get; set; }
        public UV Max { get; set; }
    }

    /// <summary>An origin and three basis vectors (a coordinate frame).</summary>
    public class Frame : APIObject
    {
        public Frame() : this(XYZ.Zero, XYZ.BasisX, XYZ.BasisY, XYZ.BasisZ) { }
        public Frame(XYZ origin, XYZ basisX, XYZ basisY, XYZ basisZ) { Origin = origin; BasisX = basisX; BasisY = basisY; BasisZ = basisZ; }
        public XYZ Origin { get; set; }
        public XYZ BasisX { get; set; }
        public XYZ BasisY { get; set; }
        public XYZ BasisZ { get; set; }
    }

    /// <summary>Two vertex indices (of a slab shape or a mesh).</summary>
    public class VertexPair : APIObject
    {
        public VertexPair(int first, int second) { First = first; Second = second; }
        public int First { get; set; }
        public int Second { get; set; }
    }

    public class Outline : APIObject
    {
        public Outline(XYZ minimumPoint, XYZ maximumPoint) { MinimumPoint = minimumPoint; MaximumPoint = maximumPoint; }
        public XYZ MinimumPoint { get; set; }
        public XYZ MaximumPoint { get; set; }
        public bool IsEmpty => MinimumPoint.X > MaximumPoint.X || MinimumPoint.Y > MaximumPoint.Y || MinimumPoint.Z > MaximumPoint.Z;
        public bool Contains(XYZ p, double tolerance) =>
            p.X >= MinimumPoint.X - tolerance && p.Y >= MinimumPoint.Y - tolerance && p.Z >= MinimumPoint.Z - tolerance &&
            p.X <= MaximumPoint.X + tolerance && p.Y <= MaximumPoint.Y + tolerance && p.Z <= MaximumPoint.Z + tolerance;
        public bool Intersects(Outline o, double tolerance) =>
            MinimumPoint.X <= o.MaximumPoint.X + tolerance && o.MinimumPoint.X <= MaximumPoint.X + tolerance &&
            MinimumPoint.Y <= o.MaximumPoint.Y + tolerance && o.MinimumPoint.Y <= MaximumPoint.Y + tolerance &&
            MinimumPoint.Z <= o.MaximumPoint.Z + tolerance && o.MinimumPoint.Z <= MaximumPoint.Z + tolerance;
            public bool ContainsOtherOutline(Outline other, double tolerance) => Contains(other.MinimumPoint, tolerance) && Contains(other.MaximumPoint, tolerance);
    }

    public class IntersectionResult : APIObject
    {
        public XYZ XYZPoint { get; internal set; }
        public UV UVPoint { get; internal set; }
        public double Parameter { get; internal set; }
        public double Distance { get; internal set; }
        public Edge EdgeObject { get; internal set; }
        public double EdgeParameter { get; internal set; }
    }

    public class IntersectionResultArray : ApiArray<IntersectionResult> { }

    public enum SetComparisonResult { LeftEmpty = 2, RightEmpty = 4, BothEmpty = 6, Disjoint = 32, Overlap = 64, Subset = 8, Superset = 16, Equal = 24 }

    /// <summary>A curve: bound between two raw parameters, or unbound.</summary>
    public abstract class Curve : GeometryObject
    {
        internal double t0, t1;
        public bool IsBound { get; internal set; } = true;
        /// <summary>The element the curve was taken from (a line's sketch plane or view); invalid for a curve of no element.</summary>
        public ElementId OwnerId { get; internal set; } = ElementId.InvalidElementId;
        public virtual bool IsCyclic => false;
        public virtual double Period => 0;
        /// <summary>The point at a raw parameter of the curve's own parametrization.</summary>
        internal abstract XYZ At(double t);
        internal abstract XYZ DerivAt(double t);
        internal abstract Curve Copy();
        internal abstract Curve Map(Transform t);
        public XYZ GetEndPoint(int index) => At(index == 0 ? t0 : t1);
        public double GetEndParameter(int index) => index == 0 ? t0 : t1;
        /// <summary>
        /// For ellipses and splines this stub sums 256 chords, so their Length falls slightly short
        /// of the exact length Revit gives. ApproximateLength returns this same value rather than a
        /// faster estimate.
        /// </summary>
        public virtual double Length => IsBound ? Tess(256).Zip(Tess(256).Skip(1), (a, b) => a.DistanceTo(b)).Sum() : double.PositiveInfinity;
        public double ApproximateLength => Length;
        public XYZ Evaluate(double parameter, bool normalized) => At(normalized ? t0 + parameter * (t1 - t0) : parameter);
        public double ComputeNormalizedParameter(double raw) => (raw - t0) / (t1 - t0);
        public double ComputeRawParameter(double normalized) => t0 + normalized * (t1 - t0);
        /// <summary>Whether the raw parameter lies on the bound curve; <paramref name="end"/> is the end it falls on (0 or 1), else -1.</summary>
        public bool IsInside(double parameter, out int end)
        {
            end = Math.Abs(parameter - t0) < 1e-9 ? 0 : Math.Abs(parameter - t1) < 1e-9 ? 1 : -1;
            return IsInside(parameter);
        }
        public bool IsInside(double parameter) => !IsBound || (parameter >= Math.Min(t0, t1) - 1e-9 && parameter <= Math.Max(t0, t1) + 1e-9);
        public Transform ComputeDerivatives(double parameter, bool normalized)
        {
            var t = normalized ? ComputeRawParameter(parameter) : parameter;
            var d1 = DerivAt(t);
            const double h = 1e-5;
            var d2 = DerivAt(t + h).Subtract(DerivAt(t - h)).Divide(2 * h);
            return new Transform(At(t), d1, d2, d1.CrossProduct(d2));
        }
        public Curve Clone() => Copy();
        public Curve CreateTransformed(Transform transform) => Map(transform);
        public virtual Curve CreateReversed() { var c = Copy(); c.Reverse(); return c; }
        /// <summary>
        /// Only Line and Arc override Reverse, so CreateReversed and CurveLoop.Flip throw here for
        /// ellipses, NURBS splines and Hermite splines, whereas Revit reverses any bound curve.
        /// </summary>
        internal virtual void Reverse() { throw new Exceptions.InvalidOperationException("This curve cannot be reversed."); }
        public void MakeBound(double startParameter, double endParameter) { t0 = startParameter; t1 = endParameter; IsBound = true; }
        public virtual void MakeUnbound() { IsBound = false; }
        /// <summary>
        /// This stub uses a fixed point count: one segment for a line and 32 for every curved type.
        /// Revit instead chooses the number of points from the curvature and its display tolerance.
        /// </summary>
        public IList<XYZ> Tessellate() => Tess(IsCurved ? 32 : 1);
        internal virtual bool IsCurved => true;
        internal List<XYZ> Tess(int n) => Enumerable.Range(0, n + 1).Select(i => At(t0 + (t1 - t0) * i / n)).ToList();
        /// <summary>The closest point of the curve to <paramref name="point"/>.</summary>
        public virtual IntersectionResult Project(XYZ point)
        {
            var pts = Tess(512);
            int best = 0;
            for (int i = 1; i < pts.Count; i++) if (pts[i].DistanceTo(point) < pts[best].DistanceTo(point)) best = i;
            double lo = t0 + (t1 - t0) * Math.Max(0, best - 1) / 512, hi = t0 + (t1 - t0) * Math.Min(512, best + 1) / 512;
            for (int k = 0; k < 60; k++)
            {
                double a = lo + (hi - lo) / 3, b = hi - (hi - lo) / 3;
                if (At(a).DistanceTo(point) < At(b).DistanceTo(point)) hi = b; else lo = a;
            }
            var t = (lo + hi) / 2;
            return new IntersectionResult { XYZPoint = At(t), Parameter = t, Distance = At(t).DistanceTo(point) };
        }
        public double Distance(XYZ point) => Project(point).Distance;
        public SetComparisonResult Intersect(Curve curve) => Intersect(curve, out _);
        /// <summary>Intersects two curves: lines exactly, other curves through their tessellation.</summary>
        public SetComparisonResult Intersect(Curve curve, out IntersectionResultArray resultArray)
        {
            resultArray = new IntersectionResultArray();
            var a = Tess(IsCurved ? 128 : 1); var b = curve.Tess(curve.IsCurved ? 128 : 1);
            for (int i = 0; i + 1 < a.Count; i++)
                for (int j = 0; j + 1 < b.Count; j++)
                {
                    var r = Geo.SegSeg(a[i], a[i + 1], b[j], b[j + 1], out var p, out bool overlap);
                    if (overlap) return SetComparisonResult.Equal;
                    if (r && !resultArray.Items.Any(x => x.XYZPoint.IsAlmostEqualTo(p)))
                        resultArray.Append(new IntersectionResult { XYZPoint = p, Parameter = Project(p).Parameter });
                }
            return resultArray.Size > 0 ? SetComparisonResult.Overlap : SetComparisonResult.Disjoint;
        }
        public Reference Reference { get; internal set; }
        /// <summary>The reference of an end of a curve of an element's geometry: its element's, at the end point.</summary>
        public Reference GetEndPointReference(int index) => Reference == null ? null : new Reference(Reference) { GlobalPoint = GetEndPoint(index) };
            /// <summary>A copy moved <paramref name="offsetDist"/> sideways, towards the tangent × <paramref name="referenceVector"/>:
        /// a line moved parallel, an arc about the same centre with the radius changed.</summary>
        public Curve CreateOffset(double offsetDist, XYZ referenceVector)
        {
            // Here only lines and arcs can be offset, and any other curve throws, whereas Revit's
            // CreateOffset also accepts other curve types such as ellipses and splines.
            if (this is Line line)
                return CreateTransformed(Transform.CreateTranslation(line.Direction.CrossProduct(referenceVector).Normalize().Multiply(offsetDist)));
            if (this is Arc arc)
            {
                var r = arc.Radius + (arc.Normal.DotProduct(referenceVector) >= 0 ? offsetDist : -offsetDist);
                if (r <= 0) throw new Exceptions.InvalidOperationException("The offset arc would have no radius.");
                return new Arc(arc.Center, r, arc.XDirection, arc.YDirection, t0, t1) { IsBound = IsBound };
            }
            throw new Exceptions.InvalidOperationException("Only lines and arcs can be offset here.");
        }
    }

    public class Line : Curve
    {
        internal Line(XYZ origin, XYZ dir) { Origin = origin; Direction = dir; }
        public XYZ Origin { get; private set; }
        /// <summary>The unit direction of the line.</summary>
        public XYZ Direction { get; private set; }
        public static Line CreateBound(XYZ endpoint1, XYZ endpoint2)
        {
            var d = endpoint2.Subtract(endpoint1);
            // The cutoff here is 1e-6 feet, far below Revit's short-curve tolerance of about 1/32
            // inch, so lines that Revit would reject are accepted here.
            if (d.GetLength() < 1e-6) throw new Exceptions.ArgumentsInconsistentException("Curve length is too small for Revit's tolerance.");
            return new Line(endpoint1, d.Normalize()) { t0 = 0, t1 = d.GetLength() };
        }
        public static Line CreateUnbound(XYZ origin, XYZ direction) => new Line(origin, direction.Normalize()) { IsBound = false, t0 = 0, t1 = 1 };
        internal override XYZ At(double t) => Origin.Add(Direction.Multiply(t));
        internal override XYZ DerivAt(double t) => Direction;
        internal override bool IsCurved => false;
        public override double Length => IsBound ? Math.Abs(t1 - t0) : double.PositiveInfinity;
        internal override Curve Copy() => new Line(Origin, Direction) { t0 = t0, t1 = t1, IsBound = IsBound };
        /// <summary>
        /// The parameters t0 and t1 are kept while the direction is renormalized, so under a
        /// scaling transform a bound line keeps its old length here. In Revit, the transformed
        /// line's length scales with the transform.
        /// </summary>
        internal override Curve Map(Transform t) => new Line(t.OfPoint(Origin), t.OfVector(Direction).Normalize()) { t0 = t0, t1 = t1, IsBound = IsBound };
        internal override void Reverse() { var e = At(t1); Origin = e; Direction = Direction.Negate(); var len = t1 - t0; t0 = 0; t1 = len; }
        public override IntersectionResult Project(XYZ point)
        {
            var t = point.Subtract(Origin).DotProduct(Direction);
            if (IsBound) t = Math.Max(t0, Math.Min(t1, t));
            return new IntersectionResult { XYZPoint = At(t), Parameter = t, Distance = At(t).DistanceTo(point) };
        }
    }

    public class Arc : Curve
    {
        internal Arc(XYZ center, double radius, XYZ xAxis, XYZ yAxis, double start, double end)
        {
            Center = center; Radius = radius; XDirection = xAxis.Normalize(); YDirection = yAxis.Normalize(); t0 = start; t1 = end;
        }
        public XYZ Center { get; private set; }
        public double Radius { get; }
        public XYZ XDirection { get; private set; }
        public XYZ YDirection { get; private set; }
        public XYZ Normal => XDirection.CrossProduct(YDirection);
        public override bool IsCyclic => true;
        public override double Period => 2 * Math.PI;
        public static Arc Create(XYZ center, double radius, double startAngle, double endAngle, XYZ xAxis, XYZ yAxis) =>
            new Arc(center, radius, xAxis, yAxis, startAngle, endAngle);
        public static Arc Create(Plane plane, double radius, double startAngle, double endAngle) =>
            new Arc(plane.Origin, radius, plane.XVec, plane.YVec, startAngle, endAngle);
        /// <summary>The arc from <paramref name="end0"/> to <paramref name="end1"/> through <paramref name="pointOnArc"/>.</summary>
        public static Arc Create(XYZ end0, XYZ end1, XYZ pointOnArc)
        {
            var a = end0; var b = pointOnArc; var c = end1;
            var ab = b.Subtract(a); var ac = c.Subtract(a);
            var n = ab.CrossProduct(ac);
            if (n.GetLength() < 1e-9) throw new Exceptions.ArgumentException("The points are collinear.");
            var center = a.Add(n.CrossProduct(ab).Multiply(ac.DotProduct(ac)).Add(ac.CrossProduct(n).Multiply(ab.DotProduct(ab))).Divide(2 * n.DotProduct(n)));
            var r = center.DistanceTo(a);
            var x = a.Subtract(center).Normalize();
            var nn = n.Normalize();
            var y = nn.CrossProduct(x);
            var end = x.AngleOnPlaneTo(c.Subtract(center), nn);
            return new Arc(center, r, x, y, 0, end);
        }
        internal override XYZ At(double t) => Center.Add(XDirection.Multiply(Radius * Math.Cos(t))).Add(YDirection.Multiply(Radius * Math.Sin(t)));
        internal override XYZ DerivAt(double t) => XDirection.Multiply(-Radius * Math.Sin(t)).Add(YDirection.Multiply(Radius * Math.Cos(t)));
        public override double Length => IsBound ? Radius * Math.Abs(t1 - t0) : 2 * Math.PI * Radius;
        public override void MakeUnbound() { IsBound = false; t0 = 0; t1 = 2 * Math.PI; }
        internal override Curve Copy() => new Arc(Center, Radius, XDirection, YDirection, t0, t1) { IsBound = IsBound };
        internal override Curve Map(Transform t) => new Arc(t.OfPoint(Center), Radius * t.Scale, t.OfVector(XDirection), t.OfVector(YDirection), t0, t1) { IsBound = IsBound };
        internal override void Reverse() { YDirection = YDirection.Negate(); var a0 = t0; t0 = -t1; t1 = -a0; }
    }

    public class Ellipse : Curve
    {
        internal Ellipse() { }
        public XYZ Center { get; private set; }
        public double RadiusX { get; private set; }
        public double RadiusY { get; private set; }
        public XYZ XDirection { get; private set; }
        public XYZ YDirection { get; private set; }
        public XYZ Normal => XDirection.CrossProduct(YDirection);
        public override bool IsCyclic => true;
        public override double Period => 2 * Math.PI;
        public static Ellipse Create(XYZ center, double xRadius, double yRadius, XYZ xAxis, XYZ yAxis, double startParameter, double endParameter) =>
            new Ellipse { Center = center, RadiusX = xRadius, RadiusY = yRadius, XDirection = xAxis.Normalize(), YDirection = yAxis.Normalize(), t0 = startParameter, t1 = endParameter };
        internal override XYZ At(double t) => Center.Add(XDirection.Multiply(RadiusX * Math.Cos(t))).Add(YDirection.Multiply(RadiusY * Math.Sin(t)));
        internal override XYZ DerivAt(double t) => XDirection.Multiply(-RadiusX * Math.Sin(t)).Add(YDirection.Multiply(RadiusY * Math.Cos(t)));
        internal override Curve Copy() => Create(Center, RadiusX, RadiusY, XDirection, YDirection, t0, t1);
        internal override Curve Map(Transform t) => Create(t.OfPoint(Center), RadiusX * t.Scale, RadiusY * t.Scale, t.OfVector(XDirection), t.OfVector(YDirection), t0, t1);
    }

    /// <summary>A (rational) B-spline, evaluated by de Boor's algorithm.</summary>
    public class NurbSpline : Curve
    {
        internal NurbSpline() { }
        public IList<XYZ> CtrlPoints { get; internal set; }
        public IList<double> Weights { get; internal set; }
        public IList<double> Knots { get; set; }
        public int Degree { get; internal set; }
        public bool IsRational { get; internal set; }
        public bool IsClosed { get; set; }
        public static NurbSpline Create(IList<XYZ> controlPoints, IList<double> weights, IList<double> knots, int degree, bool closed, bool rational)
        {
            var s = new NurbSpline { CtrlPoints = controlPoints.ToList(), Weights = weights.ToList(), Knots = knots.ToList(), Degree = degree, IsClosed = closed, IsRational = rational };
            s.t0 = s.Knots[degree]; s.t1 = s.Knots[s.Knots.Count - degree - 1];
            return s;
        }
        /// <summary>A clamped spline of degree 3 (or less for few points) with uniform inner knots.</summary>
        public static NurbSpline Create(IList<XYZ> controlPoints, IList<double> weights)
        {
            int n = controlPoints.Count, p = Math.Min(3, n - 1);
            var knots = new List<double>();
            for (int i = 0; i <= p; i++) knots.Add(0);
            for (int i = 1; i < n - p; i++) knots.Add((double)i / (n - p));
            for (int i = 0; i <= p; i++) knots.Add(1);
            return Create(controlPoints, weights, knots, p, false, weights.Distinct().Count() > 1);
        }
        public void SetControlPointsAndWeights(IList<XYZ> controlPoints, IList<double> weights) { CtrlPoints = controlPoints.ToList(); Weights = weights.ToList(); }
        internal override XYZ At(double t)
        {
            int p = Degree, k = p;
            while (k < Knots.Count - p - 2 && t >= Knots[k + 1]) k++;
            var d = new XYZ[p + 1]; var w = new double[p + 1];
            for (int j = 0; j <= p; j++) { w[j] = Weights.Count > j + k - p ? Weights[j + k - p] : 1; d[j] = CtrlPoints[j + k - p].Multiply(w[j]); }
            for (int r = 1; r <= p; r++)
                for (int j = p; j >= r; j--)
                {
                    var den = Knots[j + 1 + k - r] - Knots[j + k - p];
                    var a = den == 0 ? 0 : (t - Knots[j + k - p]) / den;
                    d[j] = d[j - 1].Multiply(1 - a).Add(d[j].Multiply(a));
                    w[j] = w[j - 1] * (1 - a) + w[j] * a;
                }
            return d[p].Divide(w[p]);
        }
        internal override XYZ DerivAt(double t) { const double h = 1e-6; return At(Math.Min(t1, t + h)).Subtract(At(Math.Max(t0, t - h))).Divide(Math.Min(t1, t + h) - Math.Max(t0, t - h)); }
        internal override Curve Copy() => new NurbSpline { CtrlPoints = CtrlPoints.ToList(), Weights = Weights.ToList(), Knots = Knots.ToList(), Degree = Degree, IsClosed = IsClosed, IsRational = IsRational, t0 = t0, t1 = t1 };
        internal override Curve Map(Transform tr) { var c = (NurbSpline)Copy(); c.CtrlPoints = CtrlPoints.Select(tr.OfPoint).ToList(); return c; }
    }

    /// <summary>A cubic Hermite spline through its points, tangents by finite differences.</summary>
    public class HermiteSpline : Curve
    {
        internal HermiteSpline() { }
        public IList<XYZ> ControlPoints { get; private set; }
        public IList<XYZ> Tangents { get; private set; }
        public bool IsPeriodic { get; private set; }
        public static HermiteSpline Create(IList<XYZ> controlPoints, bool periodic)
        {
            var pts = controlPoints.ToList(); int n = pts.Count;
            var tan = Enumerable.Range(0, n).Select(i =>
                (i == 0 ? pts[1].Subtract(pts[0]) : i == n - 1 ? pts[n - 1].Subtract(pts[n - 2]) : pts[i + 1].Subtract(pts[i - 1]).Divide(2))).ToList();
            // The periodic flag is only stored: the end tangents and At treat every spline as
            // open, so a periodic spline does not close back to its first point as it would in
            // Revit.
            return new HermiteSpline { ControlPoints = pts, Tangents = tan, IsPeriodic = periodic, t0 = 0, t1 = n - 1 };
        }
        internal override XYZ At(double t)
        {
            int i = Math.Max(0, Math.Min(ControlPoints.Count - 2, (int)Math.Floor(t))); double s = t - i;
            double h00 = 2 * s * s * s - 3 * s * s + 1, h10 = s * s * s - 2 * s * s + s, h01 = -2 * s * s * s + 3 * s * s, h11 = s * s * s - s * s;
            return ControlPoints[i].Multiply(h00).Add(Tangents[i].Multiply(h10)).Add(ControlPoints[i + 1].Multiply(h01)).Add(Tangents[i + 1].Multiply(h11));
        }
        internal override XYZ DerivAt(double t) { const double h = 1e-6; return At(t + h).Subtract(At(t - h)).Divide(2 * h); }
        internal override Curve Copy() => new HermiteSpline { ControlPoints = ControlPoints.ToList(), Tangents = Tangents.ToList(), IsPeriodic = IsPeriodic, t0 = t0, t1 = t1 };
        internal override Curve Map(Transform tr) => new HermiteSpline { ControlPoints = ControlPoints.Select(tr.OfPoint).ToList(), Tangents = Tangents.Select(tr.OfVector).ToList(), IsPeriodic = IsPeriodic, t0 = t0, t1 = t1 };
    }

    public class PolyLine : GeometryObject
    {
        internal PolyLine(IList<XYZ> pts) { coordinates = pts.ToList(); }
        private readonly List<XYZ> coordinates;
        public static PolyLine Create(IList<XYZ> coordinates) => new PolyLine(coordinates);
        public IList<XYZ> GetCoordinates() => coordinates.ToList();
        public Outline GetOutline() { var b = BoundingBoxXYZ.Of(coordinates); return new Outline(b.Min, b.Max); }
    }

    /// <summary>A chain of curves, each starting where the one before ends.</summary>
    public class CurveLoop : IEnumerable<Curve>, IDisposable
    {
        internal readonly List<Curve> curves = new List<Curve>();
        public CurveLoop() { }
        public static CurveLoop Create(IList<Curve> curves)
        {
            var l = new CurveLoop();
            foreach (var c in curves) l.Append(c);
            return l;
        }
        public static CurveLoop CreateViaCopy(CurveLoop original) => Create(original.curves.Select(c => c.Clone()).ToList());
        public static CurveLoop CreateViaTransform(CurveLoop loop, Transform transform) => Create(loop.curves.Select(c => c.CreateTransformed(transform)).ToList());
        /// <summary>The closed loop around a line thickened by <paramref name="thickness"/> in the plane of <paramref name="normal"/>.</summary>
        public static CurveLoop CreateViaThicken(Curve pathCurve, double thickness, XYZ normal)
        {
            // Only the two end points are used, so an arc or spline path gives a rectangle across
            // its chord here, whereas Revit thickens along the curve itself.
            var a = pathCurve.GetEndPoint(0); var b = pathCurve.GetEndPoint(1);
            var side = normal.CrossProduct(b.Subtract(a)).Normalize().Multiply(thickness / 2);
            var p = new[] { a.Subtract(side), b.Subtract(side), b.Add(side), a.Add(side) };
            return Create(Enumerable.Range(0, 4).Select(i => (Curve)Line.CreateBound(p[i], p[(i + 1) % 4])).ToList());
        }
        public void Append(Curve curve)
        {
            if (curves.Count > 0 && !curves[curves.Count - 1].GetEndPoint(1).IsAlmostEqualTo(curve.GetEndPoint(0), 1e-4))
                throw new Exceptions.ArgumentException("The curve is not contiguous with the loop.");
            curves.Add(curve);
        }
        public int NumberOfCurves() => curves.Count;
        public double GetExactLength() => curves.Sum(c => c.Length);
        public bool IsOpen() => curves.Count == 0 || !curves[0].GetEndPoint(0).IsAlmostEqualTo(curves[curves.Count - 1].GetEndPoint(1), 1e-4);
        public void Flip()
        {
            var r = curves.Select(c => c.CreateReversed()).Reverse().ToList();
            curves.Clear(); curves.AddRange(r);
        }
        public void Transform(Transform transform)
        {
            var r = curves.Select(c => c.CreateTransformed(transform)).ToList();
            curves.Clear(); curves.AddRange(r);
        }
        internal List<XYZ> Points() => curves.SelectMany(c => c.Tess(c.IsCurved ? 32 : 1).Take(c.IsCurved ? 32 : 1)).ToList();
        public bool HasPlane() => Geo.PlaneOf(Points()) != null;
        public Plane GetPlane() => Geo.PlaneOf(Points()) ?? throw new Exceptions.InvalidOperationException("The curve loop is not planar.");
        public bool IsCounterclockwise(XYZ normal) => Geo.LoopArea(curves, normal) > 0;
        /// <summary>
        /// The plane argument is ignored here, and the test only checks that each line is
        /// perpendicular to the next, whereas Revit checks for a rectangle lying in the given
        /// plane.
        /// </summary>
        public bool IsRectangular(Plane plane) =>
            curves.Count == 4 && curves.All(c => c is Line) &&
            Enumerable.Range(0, 4).All(i => Math.Abs(((Line)curves[i]).Direction.DotProduct(((Line)curves[(i + 1) % 4]).Direction)) < 1e-6);
        public double GetRectangularWidth(Plane plane) => RectSide(plane.XVec);
        public double GetRectangularHeight(Plane plane) => RectSide(plane.YVec);
        private double RectSide(XYZ axis)
        {
            if (!IsRectangular(null)) throw new Exceptions.InvalidOperationException("The curve loop is not rectangular.");
            var p = Points().Select(x => x.DotProduct(axis)).ToList();
            return p.Max() - p.Min();
        }
        public IEnumerator<Curve> GetEnumerator() => curves.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        /// <summary>
        /// IsValidObject is fixed at true and Dispose does nothing in this stub, so a loop stays
        /// valid after disposal, unlike Revit, where a disposed object reports false.
        /// </summary>
        public bool IsValidObject => true;
        public void Dispose() { }
    }

    /// <summary>The shared base of the plain arrays (CurveArray, EdgeArray ...): a list with Size, Append and an indexer.</summary>
    public class ApiArray<T> : APIObject, IEnumerable<T>
    {
        internal readonly List<T> Items = new List<T>();
        public int Size => Items.Count;
        public bool IsEmpty => Items.Count == 0;
        [System.Runtime.CompilerServices.IndexerName("ItemAt")]
        public T this[int index] { get => Items[index]; set => Items[index] = value; }
        public T get_Item(int index) => Items[index];
        public void set_Item(int index, T item) => Items[index] = item;
        public void Append(T item) => Items.Add(item);
        public void Insert(T item, int index) => Items.Insert(index, item);
        public void Clear() => Items.Clear();
        public IEnumerator<T> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public IEnumerator<T> ForwardIterator() => Items.GetEnumerator();
        public IEnumerator<T> ReverseIterator() => Enumerable.Reverse(Items).GetEnumerator();
    }

    public class CurveArray : ApiArray<Curve> { }

    /// <summary>Plane geometry helpers of the stand-in.</summary>
    internal static class Geo
    {
        internal static Plane PlaneOf(IList<XYZ> pts)
        {
            if (pts.Count < 3) return null;
            // Newell's normal of the polygon
            var n = XYZ.Zero;
            for (int i = 0; i < pts.Count; i++)
            {
                var a = pts[i]; var b = pts[(i + 1) % pts.Count];
                n = n.Add(new XYZ((a.Y - b.Y) * (a.Z + b.Z), (a.Z - b.Z) * (a.X + b.X), (a.X - b.X) * (a.Y + b.Y)));
            }
            if (n.GetLength() < 1e-12) return null;
            var pl = new Plane(n.Normalize(), pts[0]);
            return pts.All(p => Math.Abs(p.Subtract(pl.Origin).DotProduct(pl.Normal)) < 1e-6) ? pl : null;
        }
        /// <summary>The polygon's area seen along <paramref name="normal"/>, positive when counterclockwise.</summary>
        internal static double SignedArea(IList<XYZ> pts, XYZ normal)
        {
            var s = XYZ.Zero;
            for (int i = 0; i < pts.Count; i++) s = s.Add(pts[i].CrossProduct(pts[(i + 1) % pts.Count]));
            return s.DotProduct(normal.Normalize()) / 2;
        }
        /// <summary>
        /// The area a closed chain of curves encloses seen along <paramref name="normal"/>, positive when counterclockwise:
        /// the polygon through the curves' points plus, for each arc, its circular segment (exact for lines and arcs).
        /// </summary>
        internal static double LoopArea(IList<Curve> curves, XYZ normal)
        {
            var pts = new List<XYZ>(); double seg = 0;
            foreach (var c in curves)
            {
                if (c is Arc a)
                {
                    pts.Add(c.GetEndPoint(0));
                    var th = Math.Abs(a.GetEndParameter(1) - a.GetEndParameter(0));
                    seg += Math.Sign(a.Normal.DotProduct(normal)) * a.Radius * a.Radius / 2 * (th - Math.Sin(th));
                }
                else pts.AddRange(c.Tess(c.IsCurved ? 64 : 1).Take(c.IsCurved ? 64 : 1));
            }
            return SignedArea(pts, normal) + seg;
        }
        /// <summary>The area of loops of one plane, the largest the outer one and the others its holes.</summary>
        internal static double NetArea(IList<CurveLoop> loops)
        {
            if (loops.Count == 0) return 0;
            var pl = PlaneOf(loops[0].Points());
            if (pl == null) return 0;
            var a = loops.Select(l => Math.Abs(LoopArea(l.curves, pl.Normal))).ToList();
            return 2 * a.Max() - a.Sum();
        }
        internal static XYZ Centroid(IList<XYZ> pts, XYZ normal)
        {
            var pl = new Plane(normal, pts[0]);
            double a = 0, cx = 0, cy = 0;
            var uv = pts.Select(pl.ToUV).ToList();
            for (int i = 0; i < uv.Count; i++)
            {
                var p = uv[i]; var q = uv[(i + 1) % uv.Count];
                var c = p.U * q.V - q.U * p.V;
                a += c; cx += (p.U + q.U) * c; cy += (p.V + q.V) * c;
            }
            return Math.Abs(a) < 1e-15 ? pts[0] : pl.FromUV(cx / (3 * a), cy / (3 * a));
        }
        internal static bool InPolygon(IList<UV> poly, UV p)
        {
            bool inside = false;
            for (int i = 0, j = poly.Count - 1; i < poly.Count; j = i++)
                if ((poly[i].V > p.V) != (poly[j].V > p.V) &&
                    p.U < (poly[j].U - poly[i].U) * (p.V - poly[i].V) / (poly[j].V - poly[i].V) + poly[i].U) inside = !inside;
            return inside;
        }
        /// <summary>Intersection of two segments in 3D (closest approach within tolerance).</summary>
        internal static bool SegSeg(XYZ p1, XYZ p2, XYZ q1, XYZ q2, out XYZ point, out bool overlap)
        {
            point = null; overlap = false;
            var d1 = p2.Subtract(p1); var d2 = q2.Subtract(q1); var r = p1.Subtract(q1);
            double a = d1.DotProduct(d1), e = d2.DotProduct(d2), f = d2.DotProduct(r), c = d1.DotProduct(r), b = d1.DotProduct(d2);
            double den = a * e - b * b;
            if (Math.Abs(den) < 1e-12 * a * e)
            {
                // parallel: overlapping when collinear and sharing more than a point
                if (r.CrossProduct(d1).GetLength() / Math.Sqrt(a) > 1e-6) return false;
                double s0 = -c / a, s1 = (q2.Subtract(p1)).DotProduct(d1) / a;
                double lo = Math.Max(0, Math.Min(s0, s1)), hi = Math.Min(1, Math.Max(s0, s1));
                if (hi - lo > 1e-9) { overlap = true; return false; }
                if (Math.Abs(hi - lo) <= 1e-9) { point = p1.Add(d1.Multiply(lo)); return true; }
                return false;
            }
            double s = (b * f - c * e) / den, t = (a * f - b * c) / den;
            if (s < -1e-9 || s > 1 + 1e-9 || t < -1e-9 || t > 1 + 1e-9) return false;
            var pa = p1.Add(d1.Multiply(s)); var pb = q1.Add(d2.Multiply(t));
            if (pa.DistanceTo(pb) > 1e-6) return false;
            point = pa;
            return true;
        }
    }
}

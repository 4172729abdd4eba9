/*
 * Builds the prism that a family instance or an opening element cuts through its host, and sorts
 * the host's faces into the hole's side walls and the faces it opens in. GetFrame builds one
 * HoleFrame per object and caches it. The outline comes either from the opening's boundary or from
 * the rectangle around the instance's tessellated edges. The depth is the host's span along the
 * outline's normal. Both the prism and the face sorting read that cached frame, so no host solids,
 * no outline or a flat host give no solid and no faces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Geometry.Core.MenChuangGeometries;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.MenChuangGeometries
{
    /// <summary>
    /// 洞口几何：构件在其主体（墙、板）上开的洞。洞实体是洞口轮廓沿主体的厚度方向穿过主体的棱柱：
    /// 开洞图元（IOpening）的轮廓为其边界；门窗族实例的轮廓为其几何在实例平面（朝向之外的两向）上的外包矩形。
    /// 洞边面是主体实体中垂直于厚度方向、落在洞口范围内的面（洞的侧壁）；洞面是主体中法线沿厚度方向、
    /// 位于洞实体两端且有边落在洞口轮廓上的面（洞开在其上的墙面、板面）。没有主体或轮廓时洞实体与各面都为空。
    /// </summary>
    public class HoleGeometry : HoleBaseGeometry
    {
        /// <summary>
        /// A dot product below this counts as perpendicular, one within it of 1 counts as parallel,
        /// and a shorter vector counts as having no direction.
        /// </summary>
        private const double DirectionTolerance = 1.0e-6;

        /// <summary>
        /// m_frameAnalysed is kept apart from m_frame so that a null frame is cached too and
        /// AnalysisFrame runs at most once.
        /// </summary>
        private HoleFrame m_frame;
        private bool m_frameAnalysed;



        /// <summary>
        /// 洞所在的主体图元（门窗的宿主、开洞的主体）；没有时为null。
        /// </summary>
        protected IElement HostElement
        {
            get
            {
                // A family instance is tested first; an element that is neither a family instance
                // nor an opening has no host.
                var familyInstance = Instance as IFamilyInstance;
                if (familyInstance != null)
                {
                    return familyInstance.Host;
                }
                var opening = Instance as IOpening;
                return opening == null ? null : opening.Host;
            }
        }

        protected override IList<ISolid> AnalysisHoleSolids()
        {
            // The list holds at most one prism; it is empty without a frame or when the prism
            // can't be made.
            var frame = GetFrame();
            var solid = frame == null ? null : frame.CreateSolid();
            return solid == null ? new List<ISolid>() : new List<ISolid> { solid };
        }

        protected override HoleSolidFaces AnalysisHoleSolidFaces()
        {
            var faces = new HoleSolidFaces();
            var frame = GetFrame();
            if (frame == null)
            {
                return faces;
            }
            foreach (var hostSolid in GeometryUtils.GetSolids(HostElement))
            {
                foreach (var face in hostSolid.Faces.Cast<IFace>())
                {
                    // Faces with no normal at their centre are skipped, and the centre is fetched
                    // only when a normal exists.
                    var normal = FaceUtils.GetFaceCenterPointNormal(face);
                    var center = normal == null ? null : FaceUtils.GetFaceCenter(face);
                    if (center == null)
                    {
                        continue;
                    }
                    // along is the absolute cosine between face normal and hole direction: near 0
                    // for a face running through the thickness, near 1 for a face across it.
                    var along = Math.Abs(normal.DotProduct(frame.Normal));
                    // A side wall must also have its centre inside the projected outline and
                    // within the depth, which leaves out the host's outer faces away from the
                    // hole.
                    if (along < DirectionTolerance && frame.ContainsInPlan(center))
                    {
                        faces.SideFaces.Add(face);
                    }
                    else if (Math.Abs(along - 1.0) < DirectionTolerance && frame.IsAtEnd(center) && frame.FaceTouchesHole(face))
                    {
                        // A hole face lies on an end plane of the prism and owns an edge lying
                        // wholly on the outline.
                        faces.HoleFaces.Add(face);
                    }
                }
            }
            return faces;
        }

        /// <summary>
        /// 洞口轮廓所在的平面与主体厚度方向上的范围；没有主体或轮廓时为null。
        /// </summary>
        protected HoleFrame GetFrame()
        {
            if (!m_frameAnalysed)
            {
                m_frame = AnalysisFrame();
                m_frameAnalysed = true;
            }
            return m_frame;
        }

        private HoleFrame AnalysisFrame()
        {
            var host = HostElement;
            // Host points are the tessellated edge points of all host solids; without them no
            // thickness can be measured.
            var hostPoints = GeometryUtils.GetSolids(host).SelectMany(SolidPoints).ToList();
            if (hostPoints.Count == 0)
            {
                return null;
            }
            // Opening elements take the boundary path; family instances take the
            // bounding-rectangle path.
            var opening = Instance as IOpening;
            if (opening != null)
            {
                return FrameOfOpening(opening, hostPoints);
            }
            var familyInstance = Instance as IFamilyInstance;
            return familyInstance == null ? null : FrameOfFamilyInstance(familyInstance, hostPoints);
        }

        /// <summary>
        /// 开洞图元：其边界（矩形边界为两个对角点）所在平面的法线为厚度方向（边界在水平面上时为竖直方向）。
        /// </summary>
        private static HoleFrame FrameOfOpening(IOpening opening, IList<XYZ> hostPoints)
        {
            IList<XYZ> boundary;
            // With a rectangle boundary, its first two points are read as diagonal corners.
            if (opening.IsRectBoundary && opening.BoundaryRect != null && opening.BoundaryRect.Count >= 2)
            {
                var a = opening.BoundaryRect[0];
                var b = opening.BoundaryRect[1];
                // Corners at equal height mean a horizontal rectangle. For example, a=(0,0,5) and
                // b=(4,2,5) give the corners (0,0,5), (4,0,5), (4,2,5) and (0,2,5).
                if (Math.Abs(a.Z - b.Z) < AccuracyConstant.DIMENSION_TOLERANCE)
                {
                    boundary = new List<XYZ> { a, new XYZ(b.X, a.Y, a.Z), b, new XYZ(a.X, b.Y, a.Z) };
                }
                else
                {
                    // A vertical rectangle (in a wall): its corners share the line from a to b in plan.
                    boundary = new List<XYZ> { a, new XYZ(b.X, b.Y, a.Z), b, new XYZ(a.X, a.Y, b.Z) };
                }
            }
            else
            {
                // Each curve adds its start point, so each corner of the closed loop is taken once
                // after duplicates are removed.
                boundary = opening.BoundaryCurves == null
                    ? new List<XYZ>()
                    : CurveUtils.RemoveDuplicatePoints(opening.BoundaryCurves.Cast<ICurve>().Select(c => c.GetEndPoint(0)).ToList());
            }
            // Fewer than three distinct points enclose no area.
            if (boundary.Count < 3)
            {
                return null;
            }
            var normal = PolygonNormal(boundary);
            return normal == null ? null : HoleFrame.Create(boundary, normal, hostPoints);
        }

        /// <summary>
        /// 门窗族实例：厚度方向为其朝向（水平），轮廓为其几何各点在朝向之外两向（水平宽度、竖直高度）上的外包矩形。
        /// </summary>
        private HoleFrame FrameOfFamilyInstance(IFamilyInstance familyInstance, IList<XYZ> hostPoints)
        {
            var facing = familyInstance.FacingOrientation;
            if (facing == null)
            {
                return null;
            }
            // The facing is flattened onto the horizontal; a facing that points straight up or
            // down leaves almost no length and gives no frame.
            var normal = new XYZ(facing.X, facing.Y, 0.0);
            if (normal.GetLength() < DirectionTolerance)
            {
                return null;
            }
            normal = normal.Normalize();
            // width is the horizontal axis square to the facing; a normal of (0,1,0) gives
            // (-1,0,0).
            var width = XYZ.BasisZ.CrossProduct(normal).Normalize();
            var points = GeometryUtils.GetSolids(familyInstance).SelectMany(SolidPoints).ToList();
            if (points.Count == 0)
            {
                return null;
            }
            // Offsets are measured from the first point, so the outline lies in the vertical plane
            // through it; HoleFrame.Create later moves it onto the host's min end.
            var origin = points[0];
            var minW = points.Min(p => (p - origin).DotProduct(width));
            var maxW = points.Max(p => (p - origin).DotProduct(width));
            var minZ = points.Min(p => p.Z);
            var maxZ = points.Max(p => p.Z);
            // A zero width or height would give a degenerate rectangle.
            if (maxW - minW < AccuracyConstant.DIMENSION_TOLERANCE || maxZ - minZ < AccuracyConstant.DIMENSION_TOLERANCE)
            {
                return null;
            }
            Func<double, double, XYZ> at = (w, z) => new XYZ(origin.X + width.X * w, origin.Y + width.Y * w, z);
            var boundary = new List<XYZ> { at(minW, minZ), at(maxW, minZ), at(maxW, maxZ), at(minW, maxZ) };
            return HoleFrame.Create(boundary, normal, hostPoints);
        }

        private static IEnumerable<XYZ> SolidPoints(ISolid solid)
        {
            // Edges whose tessellation is null add no points.
            return solid.Edges.Cast<IEdge>().SelectMany(e => e.Tessellate() ?? new List<XYZ>());
        }

        private static XYZ PolygonNormal(IList<XYZ> points)
        {
            var normal = XYZ.Zero;
            for (var i = 0; i < points.Count; i++)
            {
                var a = points[i];
                var b = points[(i + 1) % points.Count];
                // This is Newell's sum over each edge, with the last point wrapping to the first.
                // For example, (0,0,0), (1,0,0), (1,1,0), (0,1,0) sums to (0,0,2), which
                // normalizes to (0,0,1).
                normal = normal + new XYZ((a.Y - b.Y) * (a.Z + b.Z), (a.Z - b.Z) * (a.X + b.X), (a.X - b.X) * (a.Y + b.Y));
            }
            // A near-zero sum, as from collinear points, gives null.
            return normal.GetLength() < DirectionTolerance ? null : normal.Normalize();
        }

        /// <summary>
        /// 洞口：轮廓（在过主体最小端的平面上）、厚度方向与主体在该方向上的厚度。
        /// </summary>
        protected class HoleFrame
        {
            /// <summary>
            /// In the shown code only Create calls this, so Boundary sits on the host's min end and
            /// Depth is at least the tolerance.
            /// </summary>
            private HoleFrame(IList<XYZ> boundary, XYZ normal, double depth)
            {
                Boundary = boundary;
                Normal = normal;
                Depth = depth;
            }

            internal IList<XYZ> Boundary { get; private set; }

            internal XYZ Normal { get; private set; }

            internal double Depth { get; private set; }

            /// <summary>
            /// 轮廓移到主体在厚度方向上的最小端，厚度取主体各点在该方向上的跨度。
            /// </summary>
            internal static HoleFrame Create(IList<XYZ> boundary, XYZ normal, IList<XYZ> hostPoints)
            {
                // Host points are projected onto the normal relative to the outline's first point.
                // For example, with normal (0,1,0), an outline at y=2.1 and a host from y=2.0 to
                // 2.2, min is -0.1 and max is 0.1, so the depth is 0.2 and the outline moves to
                // y=2.0.
                var origin = boundary[0];
                var min = hostPoints.Min(p => (p - origin).DotProduct(normal));
                var max = hostPoints.Max(p => (p - origin).DotProduct(normal));
                if (max - min < AccuracyConstant.DIMENSION_TOLERANCE)
                {
                    return null;
                }
                // Each point moves by its own shortfall to min, so a tilted outline is also
                // flattened onto the end plane.
                var onMin = boundary.Select(p => p + normal * (min - (p - origin).DotProduct(normal))).ToList();
                return new HoleFrame(onMin, normal, max - min);
            }

            internal ISolid CreateSolid()
            {
                return SolidOperationUtils.CreatePrism(new List<IList<XYZ>> { Boundary }, Normal, Depth);
            }

            /// <summary>
            /// 点沿厚度方向投影到轮廓平面上后落在轮廓内（含边界，带容差），且在厚度范围内。
            /// </summary>
            internal bool ContainsInPlan(XYZ point)
            {
                // Offsets from 0 to Depth, with tolerance, are within the thickness; the point is
                // then dropped onto the outline's plane for the 2D test.
                var offset = (point - Boundary[0]).DotProduct(Normal);
                if (offset < -AccuracyConstant.DIMENSION_TOLERANCE || offset > Depth + AccuracyConstant.DIMENSION_TOLERANCE)
                {
                    return false;
                }
                return IsInsideBoundary(point - Normal * offset);
            }

            /// <summary>
            /// 点在洞实体的两个端面之一上。
            /// </summary>
            internal bool IsAtEnd(XYZ point)
            {
                var offset = (point - Boundary[0]).DotProduct(Normal);
                // Offset 0 is the plane the outline lies on, and Depth is the far end.
                return Math.Abs(offset) < AccuracyConstant.DIMENSION_TOLERANCE
                    || Math.Abs(offset - Depth) < AccuracyConstant.DIMENSION_TOLERANCE;
            }

            /// <summary>
            /// 面有边落在洞口轮廓上（沿厚度方向投影）：洞开在这个面上（面的内环或与洞相邻的一块）。
            /// </summary>
            internal bool FaceTouchesHole(IFace face)
            {
                // Edges with fewer than two points are skipped. The midpoints of neighbouring
                // points are tested too, so a straight edge whose two ends touch the outline but
                // which crosses its interior is rejected.
                return face.EdgeLoops.Cast<IEdgeArray>().SelectMany(l => l.Cast<IEdge>())
                    .Any(e => (e.Tessellate() ?? new List<XYZ>()).Count >= 2
                        && e.Tessellate().Zip(e.Tessellate().Skip(1), (a, b) => (a + b) / 2).Concat(e.Tessellate())
                            .All(p => IsOnBoundary(p - Normal * (p - Boundary[0]).DotProduct(Normal))));
            }

            private void PlanAxes(out XYZ u, out XYZ v)
            {
                // u is X when the normal is mostly vertical, otherwise the horizontal direction
                // square to the normal.
                u = Math.Abs(Normal.Z) > 0.5 ? XYZ.BasisX : XYZ.BasisZ.CrossProduct(Normal).Normalize();
                v = Normal.CrossProduct(u);
            }

            /// <summary>
            /// 点（在轮廓平面上）落在轮廓的某条边上（带容差）。
            /// </summary>
            private bool IsOnBoundary(XYZ point)
            {
                XYZ u, v;
                PlanAxes(out u, out v);
                var pu = (point - Boundary[0]).DotProduct(u);
                var pv = (point - Boundary[0]).DotProduct(v);
                var tolerance = AccuracyConstant.DIMENSION_TOLERANCE;
                for (var i = 0; i < Boundary.Count; i++)
                {
                    var a = Boundary[i] - Boundary[0];
                    var b = Boundary[(i + 1) % Boundary.Count] - Boundary[0];
                    double au = a.DotProduct(u), av = a.DotProduct(v), bu = b.DotProduct(u), bv = b.DotProduct(v);
                    // Zero-length edges from repeated points are skipped.
                    var length = Math.Sqrt((bu - au) * (bu - au) + (bv - av) * (bv - av));
                    if (length > 0)
                    {
                        // cross is the distance from the edge's line and dot is the position along
                        // the edge. For edge (0,0)-(2,0), the point (1,0) is on the edge, while
                        // (3,0) fails because dot 3 exceeds 2.
                        var cross = Math.Abs((bu - au) * (pv - av) - (bv - av) * (pu - au)) / length;
                        var dot = ((pu - au) * (bu - au) + (pv - av) * (bv - av)) / length;
                        if (cross < tolerance && dot > -tolerance && dot < length + tolerance)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }

            /// <summary>
            /// 点（在轮廓平面上）在轮廓内或其边上。
            /// </summary>
            private bool IsInsideBoundary(XYZ point)
            {
                // The even-odd test is unreliable on edges themselves, so edge points are accepted
                // first.
                if (IsOnBoundary(point))
                {
                    return true;
                }
                XYZ u, v;
                PlanAxes(out u, out v);
                var polygon = Boundary.Select(p => new { U = (p - Boundary[0]).DotProduct(u), V = (p - Boundary[0]).DotProduct(v) }).ToList();
                var pu = (point - Boundary[0]).DotProduct(u);
                var pv = (point - Boundary[0]).DotProduct(v);
                var inside = false;
                // This is an even-odd ray cast toward +u, and the straddle test keeps the divisor
                // nonzero. For the unit square and the point (0.5,0.5), only the edge at u=1
                // toggles, so the point is inside.
                for (int i = 0, j = polygon.Count - 1; i < polygon.Count; j = i++)
                {
                    if ((polygon[i].V > pv) != (polygon[j].V > pv)
                        && pu < (polygon[j].U - polygon[i].U) * (pv - polygon[i].V) / (polygon[j].V - polygon[i].V) + polygon[i].U)
                    {
                        inside = !inside;
                    }
                }
                return inside;
            }
        }
    }

    /// <summary>
    /// 门窗几何：门、窗在墙上开的洞（见 HoleGeometry）。
    /// </summary>
    public class MenChuangHoleGeometry : HoleGeometry, IMenChuangGeometry
    {

    }

    /// <summary>
    /// 门连窗几何：门连窗在墙上开的洞（其几何的外包矩形穿过墙）。
    /// </summary>
    public class MenLianChuangHoleGeometry : MenChuangHoleGeometry, IMenLianChuangGeometry
    {

    }
}

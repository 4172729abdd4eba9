/*
 * Finds the rooms and slabs that meet the current instance and gives each as a model id with named
 * values. Each slab's solid faces are reduced to the start points of their first edge loop, in mm.
 * The top face at the box's highest Z gives the slab outline. Each vertical side face is marked
 * external when all of its lowest points lie on that outline in plan. Both lists are rebuilt from
 * CurrentModel.GetIntersectComponents on every read; nothing is cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculatorOptions
    {
        /// <summary>
        /// Model coordinates are in feet, so every point and the slab height are multiplied by this
        /// to give millimetres.
        /// </summary>
        private const double MmPerFoot = 304.8;

        /// <summary>The item calculated (another name of the current instance).</summary>
        public ModelInstance SelfComponent
        {
            get { return CurrentInstance; }
        }

        /// <summary>The geometry of the rooms the item is in (those meeting it): each names its room (RoomModelId).</summary>
        public IList<GeometryResult> SpatialElementGeometryResults
        {
            get
            {
                return CurrentModel.GetIntersectComponents(CurrentInstance).Where(c => c.ComponentType == ComponentType.FangJian)
                    .Select(room => new GeometryResult(room.ModelId, new Dictionary<string, object> { { "RoomModelId", room.ModelId } })).ToList();
            }
        }

        /// <summary>
        /// The geometry of the slabs meeting the item: each its side faces (mm), its thickness (SlabHeight, mm) and its
        /// model id (ModelId).
        /// </summary>
        public IList<SlabGeometryResult> SlabGeometryResults
        {
            get
            {
                // Slabs without an element or a solid are dropped here, so SlabGeometry can read
                // slab.Solid without a null check.
                return CurrentModel.GetIntersectComponents(CurrentInstance)
                    .Where(c => c.ComponentType == ComponentType.Ban && c.Instance != null && c.Solid != null)
                    .Select(SlabGeometry).ToList();
            }
        }

        private static SlabGeometryResult SlabGeometry(ModelInstance slab)
        {
            // Faces whose first loop has fewer than three points are dropped, so every face kept
            // spans a plane for IsVertical and the Z tests below.
            var faces = slab.Solid.Faces.Cast<IFace>().Select(f => new { Face = f, Points = FacePoints(f) }).Where(f => f.Points.Count > 2).ToList();
            // The box is in feet, so its Z values are scaled before they are compared with the
            // face points in mm.
            var box = slab.Solid.GetBoundingBox();
            // The outline of the slab: the largest loop of its top.
            var top = faces.Where(f => f.Points.All(p => Math.Abs(p.Z - box.Max.Z * MmPerFoot) < 1e-6)).OrderByDescending(f => f.Face.Area).FirstOrDefault();
            // The largest loop in plan is taken. With no top face the outline stays empty, OnLoop
            // matches nothing, and no side face is marked external.
            var outline = top == null ? new List<XYZ>() : top.Face.GetEdgesAsCurveLoops()
                .Select(l => l.Select(c => c.GetEndPoint(0).Multiply(MmPerFoot)).ToList()).OrderByDescending(PlanArea).First();
            var sides = new Dictionary<string, SurfacePolyline>();
            // A side spans more than 1e-6 mm in Z and has a normal with no vertical part.
            foreach (var side in faces.Where(f => f.Points.Max(p => p.Z) - f.Points.Min(p => p.Z) > 1e-6 && IsVertical(f.Points)))
            {
                var bottom = side.Points.Where(p => Math.Abs(p.Z - side.Points.Min(q => q.Z)) < 1e-6).ToList();
                // Only the lowest points are tested: a side whose bottom edge runs along the outer
                // outline in plan is external, while one along an inner opening is not.
                var external = bottom.All(p => OnLoop(p, outline));
                // Keys are the running count ("0", "1", and so on) in face order, so a later face
                // never replaces an earlier one.
                sides[sides.Count.ToString()] = new SurfacePolyline(side.Points, external);
            }
            // SlabHeight is the box's Z span; a box from 0 to 0.5 ft gives 152.4 mm.
            var properties = new Dictionary<string, object>
            {
                { "SlabHeight", (box.Max.Z - box.Min.Z) * MmPerFoot },
                { "ModelId", slab.ModelId }
            };
            return new SlabGeometryResult(slab.ModelId, properties, sides);
        }

        private static IList<XYZ> FacePoints(IFace face)
        {
            var loop = face.GetEdgesAsCurveLoops().FirstOrDefault();
            return loop == null ? new List<XYZ>() : loop.Select(c => c.GetEndPoint(0).Multiply(MmPerFoot)).ToList();
        }

        private static bool IsVertical(IList<XYZ> points)
        {
            var normal = new XYZ(0, 0, 0);
            for (var k = 0; k < points.Count; k++)
            {
                // The sum of cross products of consecutive points lies along the face normal and
                // is twice its area. For (0,0,0),(1,0,0),(1,0,1),(0,0,1) it is (0,-2,0), with Z 0,
                // so the face is vertical. A degenerate face sums to zero, fails the strict test
                // and is not vertical.
                normal = normal.Add(points[k].CrossProduct(points[(k + 1) % points.Count]));
            }
            return Math.Abs(normal.Z) < 1e-6 * normal.GetLength();
        }

        private static double PlanArea(IList<XYZ> loop)
        {
            var sum = 0.0;
            for (var k = 0; k < loop.Count; k++)
            {
                // This is the shoelace sum in plan, with Z ignored. The square
                // (0,0),(2,0),(2,2),(0,2) gives 8, which is halved to 4. Abs makes the loop's
                // direction irrelevant.
                sum += loop[k].X * loop[(k + 1) % loop.Count].Y - loop[(k + 1) % loop.Count].X * loop[k].Y;
            }
            return Math.Abs(sum) / 2.0;
        }

        /// <summary>Whether the point lies (in plan) on a side of the loop.</summary>
        private static bool OnLoop(XYZ point, IList<XYZ> loop)
        {
            for (var k = 0; k < loop.Count; k++)
            {
                var a = loop[k];
                var b = loop[(k + 1) % loop.Count];
                var ab = new XYZ(b.X - a.X, b.Y - a.Y, 0);
                var ap = new XYZ(point.X - a.X, point.Y - a.Y, 0);
                var length = ab.GetLength();
                // The point is on segment ab when its plan distance |ab×ap|/|ab| is under 1e-3 mm
                // and its projection falls between a and b. For a=(0,0), b=(10,0), p=(5,0.0005),
                // the distance is 0.0005 and ap·ab is 50, within 0..100. Zero-length segments are
                // skipped.
                if (length > 0 && Math.Abs(ab.CrossProduct(ap).Z) / length < 1e-3 && ap.DotProduct(ab) >= -1e-6 && ap.DotProduct(ab) <= length * length + 1e-6)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>The geometry of a component as a calculation reads it: its model id and named values.</summary>
    public class GeometryResult
    {
        public GeometryResult(string modelId, IDictionary<string, object> properties)
        {
            ModelId = modelId;
            Properties = properties;
        }

        public string ModelId { get; private set; }

        public IDictionary<string, object> Properties { get; private set; }
    }

    /// <summary>The geometry of a slab: its side faces by key beside its named values.</summary>
    public class SlabGeometryResult : GeometryResult
    {
        public SlabGeometryResult(string modelId, IDictionary<string, object> properties, IDictionary<string, SurfacePolyline> sideFaces)
            : base(modelId, properties)
        {
            SlabSideFaceAreaList = sideFaces;
        }

        public IDictionary<string, SurfacePolyline> SlabSideFaceAreaList { get; private set; }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Utils;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>The ray (east, +X in the outline's plane) by whose crossings the inside of an outline is told.</summary>
    public class RayEast
    {
        private static readonly RayEast Ray = new RayEast();

        public static RayEast Instance()
        {
            return Ray;
        }

        /// <summary>Whether the point (in the outline's plane) is inside the outline: the ray from it crosses the outline an odd number of times.</summary>
        public bool Inside(Polygon polygon, XYZ point)
        {
            var along = new XYZ(-polygon.Normal.Y, polygon.Normal.X, 0.0).Normalize();
            Func<XYZ, double> u = p => p.DotProduct(along);
            var inside = false;
            var points = polygon.Points;
            for (int a = 0, b = points.Count - 1; a < points.Count; b = a++)
            {
                if ((points[a].Z > point.Z) != (points[b].Z > point.Z)
                    && u(point) < (u(points[b]) - u(points[a])) * (point.Z - points[a].Z) / (points[b].Z - points[a].Z) + u(points[a]))
                {
                    inside = !inside;
                }
            }
            return inside;
        }
    }

    public static class GeometryFactory
    {
        /// <summary>
        /// The prism of the outline through its face: from the thickness in front of the face to the
        /// thickness behind it; null for an outline without an inside (the ray finds its centre outside).
        /// </summary>
        public static Solid CreatSolid(Polygon polygon, double thick, RayEast ray)
        {
            var centre = new XYZ(polygon.Points.Average(p => p.X), polygon.Points.Average(p => p.Y), polygon.Points.Average(p => p.Z));
            if (polygon.Points.Count < 3 || thick <= 0.0 || !ray.Inside(polygon, centre))
            {
                return new Solid((ISolid)null);
            }
            var app = MefContainer.Container.GetExportedValue<ICreationApplication>();
            var front = polygon.Points.Select(p => p + polygon.Normal.Multiply(thick)).ToList();
            var curves = front.Select((p, k) => (ICurve)app.NewLineBound(p, front[(k + 1) % front.Count])).ToList();
            return new Solid(MefContainer.Container.GetExportedValue<IGeometryCreationUtilities>()
                .CreateExtrusionGeometry(new List<ICurveLoop> { app.NewCurveLoop(curves) }, polygon.Normal.Negate(), 2.0 * thick));
        }
    }

    public static class GeometryDeductionHelper
    {
        /// <summary>The outline taken into the element's face plane (any turn out of it undone).</summary>
        public static Polygon PolygonDestroyedRotations(ITypedPolygon item, CreateElement element)
        {
            var origin = item.Points[0];
            var normal = item.Normal;
            return new Polygon(item.Points.Select(p => p - normal.Multiply((p - origin).DotProduct(normal))).ToList(), normal);
        }

        /// <summary>The outline kept within the element's extent (its box).</summary>
        public static Polygon UnitedFactory(Polygon polygon, CreateElement element)
        {
            var box = element.Component.BoundingBox;
            if (box == null)
            {
                return polygon;
            }
            return new Polygon(polygon.Points.Select(p => new XYZ(
                Math.Min(Math.Max(p.X, box.XMin), box.XMax),
                Math.Min(Math.Max(p.Y, box.YMin), box.YMax),
                Math.Min(Math.Max(p.Z, box.ZMin), box.ZMax))).ToList(), polygon.Normal);
        }
    }

    public partial class BaseZhuangShiDeductionCalculator
    {
        /// <summary>
        /// The result less what one solid takes out of its component: a component's solid as the list form
        /// does; a body of its own by its overlap with the component (area on a finish, else volume).
        /// </summary>
        protected void DeductionSolid(InterResult target, Solid solid)
        {
            if (solid.Component != null)
            {
                DeductionSolid(target, new List<Solid> { solid });
                return;
            }
            var host = target == null ? null : target.Instance;
            if (host == null || host.Solid == null || solid.Geometry == null)
            {
                return;
            }
            var overlap = MefContainer.Container.GetExportedValue<IBooleanOperationsUtils>()
                .ExecuteBooleanOperation(host.Solid, solid.Geometry, BooleanOperationsType.Intersect);
            if (overlap == null || overlap.Volume <= 0.0)
            {
                return;
            }
            const double mm = 304.8;
            var amount = overlap.Volume * mm * mm * mm;
            if (IsFaceComponent(host))
            {
                var faceArea = host.Solid.Faces.Cast<IFace>().Select(f => f.Area).DefaultIfEmpty(0.0).Max();
                amount = faceArea <= 0.0 ? 0.0 : overlap.Volume / (host.Solid.Volume / faceArea) * mm * mm;
            }
            DeductionDicVal("Solid", amount, target);
        }
    }
}

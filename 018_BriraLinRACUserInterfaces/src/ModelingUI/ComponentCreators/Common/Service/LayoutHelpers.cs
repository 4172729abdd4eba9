using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Service
{
    /// <summary>
    /// Number helpers of the layouts. Model coordinates are in feet; tolerances in mm.
    /// </summary>
    public static class CommonHelper
    {
        /// <summary>
        /// Whether two model lengths differ by no more than the tolerance (mm).
        /// </summary>
        public static bool IsEqualDoubleFromFSW(double a, double b, double toleranceMm)
        {
            return Math.Abs(a - b) * 304.8 <= toleranceMm;
        }

        /// <summary>
        /// The value cut (not rounded) to that many decimals.
        /// </summary>
        public static double EnsureAndCutDouble(double value, int digits)
        {
            double scale = Math.Pow(10, digits);
            return Math.Truncate(value * scale) / scale;
        }

        /// <summary>
        /// Adds the value as a key (and value) when the list does not hold it yet.
        /// </summary>
        public static void EnsureOrPush(SortedList<double, double> list, double value)
        {
            if (!list.ContainsKey(value))
            {
                list.Add(value, value);
            }
        }
    }

    /// <summary>
    /// Directions of the model.
    /// </summary>
    public static class RevitRepository
    {
        public static XYZ BottomDir
        {
            get { return new XYZ(0.0, 0.0, -1.0); }
        }

        public static XYZ TopDir
        {
            get { return new XYZ(0.0, 0.0, 1.0); }
        }
    }

    /// <summary>
    /// Wall geometry the layouts of components at doors and along walls read.
    /// </summary>
    public static class DoorLayoutRefUtil
    {
        /// <summary>
        /// The unit direction of the wall's location line (at its start); of the host wall for a
        /// hosted component.
        /// </summary>
        public static XYZ GetAlongWallDir(ModelInstance container)
        {
            ICurve curve = container.GetWallCenterline();
            if (curve == null)
            {
                return new XYZ(1.0, 0.0, 0.0);
            }
            XYZ direction = curve.ComputeDerivatives(curve.GetEndParameter(0), false).BasisX;
            return new XYZ(direction.X, direction.Y, 0.0).Normalize();
        }

        /// <summary>
        /// The two points of the curve that lie half the span (mm) before and after the point's
        /// projection on it, kept within the curve; null when the point does not project on it.
        /// </summary>
        public static IList<XYZ> GetCurveIntersectionPoints(ICurve curve, XYZ point, double spanMm)
        {
            IIntersectionResult projected = point == null ? null : curve.Project(point);
            if (projected == null)
            {
                return null;
            }
            double start = curve.GetEndParameter(0), end = curve.GetEndParameter(1);
            double half = spanMm / 304.8 / 2.0 * (end - start) / curve.Length;
            return new[] { projected.Parameter - half, projected.Parameter + half }
                .Select(p => curve.Evaluate(Math.Max(start, Math.Min(end, p)), false)).ToList();
        }

        /// <summary>
        /// The straight line between the ends of the curve.
        /// </summary>
        public static ICurve CreateLineCurve(ICurve curve)
        {
            if (curve == null || curve is ILine)
            {
                return curve;
            }
            ICurve line = curve.Clone();
            return line is ILine ? line : curve;
        }

        /// <summary>
        /// Whether the column stands across the wall: its box reaches past both faces of the wall.
        /// </summary>
        public static bool WhetherOnTwoSideOfWall(ModelInstance wall, ModelInstance column)
        {
            ICurve curve = wall.GetWallCenterline();
            var element = wall.Instance as IWall;
            IBoundingBoxXYZ box = column.Instance == null ? null : column.Instance.get_BoundingBox(null);
            if (curve == null || element == null || box == null)
            {
                return false;
            }
            XYZ along = GetAlongWallDir(wall);
            var normal = new XYZ(-along.Y, along.X, 0.0);
            XYZ origin = curve.GetEndPoint(0);
            var sides = new[]
            {
                new XYZ(box.Min.X, box.Min.Y, 0.0), new XYZ(box.Max.X, box.Min.Y, 0.0),
                new XYZ(box.Min.X, box.Max.Y, 0.0), new XYZ(box.Max.X, box.Max.Y, 0.0),
            }.Select(c => new XYZ(c.X - origin.X, c.Y - origin.Y, 0.0).DotProduct(normal)).ToList();
            double half = element.Width / 2.0;
            return sides.Min() <= -half + 1e-9 && sides.Max() >= half - 1e-9;
        }
    }

    /// <summary>
    /// Sizes and places of components (mm for sizes).
    /// </summary>
    public static class ComponentExtensions
    {
        /// <summary>
        /// The component's width (mm): a wall's thickness, else the smaller side of its box in plan.
        /// </summary>
        public static double ComponentWidth(this ModelInstance instance)
        {
            var wall = instance.Instance as IWall;
            if (wall != null)
            {
                return wall.Width * 304.8;
            }
            IBoundingBoxXYZ box = instance.Instance == null ? null : instance.Instance.get_BoundingBox(null);
            return box == null ? 0.0 : Math.Min(box.Max.X - box.Min.X, box.Max.Y - box.Min.Y) * 304.8;
        }

        /// <summary>
        /// The component's length (mm): its location curve's, else the larger side of its box in
        /// plan.
        /// </summary>
        public static double ComponentLength(this ModelInstance instance)
        {
            if (instance.LocationCurve != null)
            {
                return instance.LocationCurve.Length * 304.8;
            }
            IBoundingBoxXYZ box = instance.Instance == null ? null : instance.Instance.get_BoundingBox(null);
            return box == null ? 0.0 : Math.Max(box.Max.X - box.Min.X, box.Max.Y - box.Min.Y) * 304.8;
        }

        /// <summary>
        /// The curves the component is drawn along: its location curve (none without one).
        /// </summary>
        public static IList<ICurve> GetSketchCurves(this ModelInstance instance)
        {
            return instance.LocationCurve == null ? new List<ICurve>() : new List<ICurve> { instance.LocationCurve };
        }

        /// <summary>
        /// The location line of the wall, or of the wall that hosts the component.
        /// </summary>
        public static ICurve GetWallCenterline(this ModelInstance instance)
        {
            if (instance.Instance is IWall)
            {
                return instance.LocationCurve;
            }
            var hosted = instance.Instance as IFamilyInstance;
            var location = hosted == null || hosted.Host == null ? null : hosted.Host.Location as ILocationCurve;
            return location == null ? null : location.Curve;
        }

        /// <summary>
        /// The id of the element that hosts the component's element; null when it has no host.
        /// </summary>
        public static IElementId GetHostId(this ModelInstance instance)
        {
            var hosted = instance.Instance as IFamilyInstance;
            return hosted == null || hosted.Host == null ? null : hosted.Host.Id;
        }

        /// <summary>
        /// The host of the component's element, as a component of the project (or a component
        /// standing for the host element when the project has none).
        /// </summary>
        public static ModelInstance GetHost(this ModelInstance instance)
        {
            var hosted = instance.Instance as IFamilyInstance;
            if (hosted == null || hosted.Host == null)
            {
                return null;
            }
            var manager = BriraLin.Framework.MefContainer.Container == null ? null
                : BriraLin.Framework.MefContainer.Container.GetExportedValueOrDefault<BriraLin.RAC.Core.Core.RevitModel.IRevitModelManager>();
            ModelInstance host = manager == null || manager.ActiveRevitModel == null ? null
                : manager.ActiveRevitModel.ModelComponentManager.GetModelInstance(hosted.Host);
            return host ?? new ModelInstance { Instance = hosted.Host, RvtId = hosted.Host.UniqueId };
        }

        /// <summary>
        /// The vector itself (points and vectors are one type here).
        /// </summary>
        public static XYZ ToVector(this XYZ point)
        {
            return point;
        }

        /// <summary>
        /// The point halfway to the other.
        /// </summary>
        public static XYZ MiddlePoint(this XYZ point, XYZ other)
        {
            return new XYZ((point.X + other.X) / 2.0, (point.Y + other.Y) / 2.0, (point.Z + other.Z) / 2.0);
        }

        /// <summary>
        /// The distance of the point from the plane.
        /// </summary>
        public static double DistanceTo(this IPlane plane, XYZ point)
        {
            XYZ normal = plane.Normal.Normalize();
            return Math.Abs((point - plane.Origin).DotProduct(normal));
        }
    }
}

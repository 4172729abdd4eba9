/*
 * Extension methods for the geometry analysis. They pass face measures through to FaceUtils, read
 * solid sizes from bounding-box extents, cast elements and locations, compare doubles beyond
 * LengthTolerance, read boundary segments of spatial elements, test lines for collinearity, and
 * search the current model for components whose top meets an element's bottom. The model search
 * resolves IRevitModelManager from the MEF container and returns an empty list when it or the
 * current model is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry.Core.QiangGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry
{
    /// <summary>
    /// Measures of faces and solids the geometry analysis and the priority judgers read.
    /// </summary>
    internal static class GeometryExtensions
    {
        /// <summary>
        /// 面的单位法线（参数域中心处）。
        /// </summary>
        internal static XYZ FaceNormal(this IFace face)
        {
            // Gives the same result as FaceNormalVector; a null face gives null.
            return FaceUtils.GetFaceCenterPointNormal(face);
        }

        /// <summary>
        /// 面的标高：形心的 Z。
        /// </summary>
        internal static double Elevation(this IFace face)
        {
            // For a sloped face this is the height of its centroid, not of its lowest point.
            return FaceUtils.GetFaceCenter(face).Z;
        }

        /// <summary>
        /// 面的形心。
        /// </summary>
        internal static XYZ GetCentre(this IFace face)
        {
            return FaceUtils.GetFaceCenter(face);
        }

        /// <summary>
        /// 实体包围盒的三个跨度（X, Y, Z）。
        /// </summary>
        internal static XYZ GetExtents(this ISolid solid)
        {
            var box = solid.GetBoundingBox();
            if (box == null)
            {
                // With no box, all extents are zero, so Width, Height and SectionalArea read zero.
                return XYZ.Zero;
            }
            var min = box.Transform == null ? box.Min : box.Transform.OfPoint(box.Min);
            var max = box.Transform == null ? box.Max : box.Transform.OfPoint(box.Max);
            // Absolute differences keep the extents positive whichever transformed corner ends up
            // lower.
            return new XYZ(Math.Abs(max.X - min.X), Math.Abs(max.Y - min.Y), Math.Abs(max.Z - min.Z));
        }

        /// <summary>
        /// 实体的宽度：包围盒较小的水平跨度。
        /// </summary>
        internal static double Width(this ISolid solid)
        {
            var extents = solid.GetExtents();
            // Example: extents (5, 0.8, 3) give a width of 0.8.
            return Math.Min(extents.X, extents.Y);
        }

        /// <summary>
        /// 实体的高度：包围盒的竖直跨度。
        /// </summary>
        internal static double Height(this ISolid solid)
        {
            return solid.GetExtents().Z;
        }

        /// <summary>
        /// 实体的截面积：体积除以包围盒最长的跨度（构件轴向的长度）。
        /// </summary>
        internal static double SectionalArea(this ISolid solid)
        {
            var extents = solid.GetExtents();
            var length = Math.Max(extents.X, Math.Max(extents.Y, extents.Z));
            // Example: volume 6 with extents (10, 0.5, 1.2) gives length 10 and area 0.6. A zero
            // length returns 0 instead of dividing.
            return length <= 0.0 ? 0.0 : solid.Volume / length;
        }

        /// <summary>
        /// 是否平面。
        /// </summary>
        internal static bool IsPlanar(this IFace face)
        {
            return face is IPlanarFace;
        }

        /// <summary>
        /// 面的法线向量（参数域中心处）。
        /// </summary>
        internal static XYZ FaceNormalVector(this IFace face)
        {
            return FaceUtils.GetFaceCenterPointNormal(face);
        }

        /// <summary>
        /// 点积。
        /// </summary>
        internal static double DotMatrix(this XYZ left, XYZ right)
        {
            return left.DotProduct(right);
        }

        internal static IWall AsWall(this IElement element)
        {
            // Like the other As casts below, returns null when the object is of another type.
            return element as IWall;
        }

        internal static IFamilyInstance AsFamilyInstance(this IElement element)
        {
            return element as IFamilyInstance;
        }

        internal static IFaceWall AsFaceWall(this IElement element)
        {
            return element as IFaceWall;
        }

        internal static ILocationCurve AsLocationCurve(this ILocation location)
        {
            return location as ILocationCurve;
        }

        internal static IParameter GetParameter(this IElement element, BuiltInParameter parameter)
        {
            return element.get_Parameter(parameter);
        }

        /// <summary>
        /// 圆柱面的截面圆（过圆柱面原点、垂直于轴线）。
        /// </summary>
        internal static ICurve CreateEllipse(this ICylindricalFace face)
        {
            var axis = face.Axis.Normalize();
            var xDirection = CurveUtils.GetPerpendicular(axis);
            // y = axis × x completes a right-handed frame, so the ellipse lies in the plane normal
            // to the axis.
            var yDirection = axis.CrossProduct(xDirection).Normalize();
            var radius = face.get_Radius(0).GetLength();
            // Equal radii make the ellipse a full circle over 0 to 2π, centred on the face origin.
            return GeometryServices.CreationApplication.NewEllipse(face.Origin, radius, radius, xDirection, yDirection, 0.0, 2.0 * Math.PI);
        }

        /// <summary>
        /// 当前模型中支承该图元的构件：顶面与图元底面同高（在尺寸容差内）且平面上重叠的构件，按重叠面积从大到小。
        /// </summary>
        internal static IList<ModelInstance> CreateZhuBangFilter(this IElement element)
        {
            var result = new List<ModelInstance>();
            var box = element.get_BoundingBox(null);
            // GetExportedValueOrDefault lets a missing manager end in an empty list.
            var revitModelManager = MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            var model = revitModelManager == null ? null : revitModelManager.CurrentModel;
            if (box == null || model == null || model.ModelComponentManager == null)
            {
                return result;
            }
            var overlaps = new List<KeyValuePair<ModelInstance, double>>();
            foreach (var instance in model.ModelComponentManager.GetAllComponentInstances())
            {
                // The element itself and instances without an id are skipped.
                if (instance.Instance == null || instance.Instance.Id == null || instance.Instance.Id.IntegerValue == element.Id.IntegerValue)
                {
                    continue;
                }
                var other = instance.Instance.get_BoundingBox(null);
                // A candidate's top (Max.Z) must be within DIMENSION_TOLERANCE of the element's
                // bottom (Min.Z).
                if (other == null || Math.Abs(other.Max.Z - box.Min.Z) > AccuracyConstant.DIMENSION_TOLERANCE)
                {
                    continue;
                }
                var dx = Math.Min(box.Max.X, other.Max.X) - Math.Max(box.Min.X, other.Min.X);
                var dy = Math.Min(box.Max.Y, other.Max.Y) - Math.Max(box.Min.Y, other.Min.Y);
                // Overlap must be strictly positive in both X and Y, so boxes that only touch edge
                // to edge are left out. Example: element x 0..4, y 0..2 and other x 3..6, y 1..5
                // give dx 1, dy 1, area 1.
                if (dx > 0.0 && dy > 0.0)
                {
                    overlaps.Add(new KeyValuePair<ModelInstance, double>(instance, dx * dy));
                }
            }
            result.AddRange(overlaps.OrderByDescending(p => p.Value).Select(p => p.Key));
            return result;
        }

        /// <summary>
        /// 数值是否已给出（不为零、不为 NaN）。
        /// </summary>
        internal static bool NotEmpty(this double value)
        {
            // NaN and values within LengthTolerance of zero count as empty; negative values count
            // as given.
            return !double.IsNaN(value) && Math.Abs(value) > GeometryUtils.LengthTolerance;
        }

        /// <summary>
        /// 在长度容差外大于。
        /// </summary>
        internal static bool GreaterThan(this double value, double other)
        {
            // Values within LengthTolerance of each other are neither GreaterThan nor LessThan.
            return value - other > GeometryUtils.LengthTolerance;
        }

        /// <summary>
        /// 在长度容差外小于。
        /// </summary>
        internal static bool LessThan(this double value, double other)
        {
            return other - value > GeometryUtils.LengthTolerance;
        }

        /// <summary>
        /// 以分隔符连接各项的文字。
        /// </summary>
        internal static string LinkToString<T>(this IEnumerable<T> items, string separator)
        {
            // string.Join writes each item through ToString and treats null items as empty text.
            return string.Join(separator, items);
        }

        /// <summary>
        /// 实体的全部面（边界选项对实体的面没有影响）。
        /// </summary>
        internal static IList<IFace> GetFaces(this ISolid solid, ISpatialElementBoundaryOptions options)
        {
            // The options are not used. Faces are copied into a new list.
            return solid.Faces.ToList();
        }

        /// <summary>
        /// 空间图元（房间、面积 ...）按边界选项的边界段，每个闭合环一组；其他图元为空表。
        /// </summary>
        internal static IList<IList<IBoundarySegment>> GetBoundarySegments(this IElement element, ISpatialElementBoundaryOptions options)
        {
            var spatialElement = element as ISpatialElement;
            var segments = spatialElement == null ? null : spatialElement.GetBoundarySegments(options);
            // The segments are copied into a new outer list, and non-spatial elements or null
            // results give an empty one.
            return segments == null ? new List<IList<IBoundarySegment>>() : new List<IList<IBoundarySegment>>(segments);
        }

        internal static ICurve GetCurve(this IBoundarySegment segment)
        {
            return segment.Curve;
        }

        /// <summary>
        /// 两条直线是否共线（方向平行且在同一条无限直线上）。
        /// </summary>
        internal static bool IsCollinear(this ICurve curve, ICurve other)
        {
            if (!(curve is ILine) || !(other is ILine))
            {
                return false;
            }
            var direction = CurveUtils.GetDirection(curve);
            // First the lines must be parallel or antiparallel within AngleTolerance, measured by
            // the cross product of their unit directions.
            if (direction.CrossProduct(CurveUtils.GetDirection(other)).GetLength() > GeometryUtils.AngleTolerance)
            {
                return false;
            }
            var offset = other.GetEndPoint(0) - curve.GetEndPoint(0);
            // Then the other line's start must lie within DIMENSION_TOLERANCE of this line's
            // infinite extension. Example: lines along X at y 0 and y 0.005 are collinear; at y
            // 0.02 they are not.
            return offset.CrossProduct(direction).GetLength() < AccuracyConstant.DIMENSION_TOLERANCE;
        }

        internal static bool IsNullOrEmpty<T>(this IEnumerable<T> items)
        {
            return items == null || !items.Any();
        }

        internal static double RoundToDecimal(this double value, int decimals)
        {
            // Math.Round uses round-half-to-even by default. Example: 0.125 to 2 decimals gives
            // 0.12.
            return Math.Round(value, decimals);
        }
    }
}

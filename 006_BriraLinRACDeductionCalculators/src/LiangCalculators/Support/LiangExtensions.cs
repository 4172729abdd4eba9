using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework.Geometry;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators
{
    /// <summary>
    /// The relations between model instances the beam calculators use: the single instance a
    /// condition picks, the walls and beams an instance meets, whether two instances meet, and
    /// the instances a property filter picks.
    /// </summary>
    public static class LiangExtensions
    {
        /// <summary>
        /// The instance's named value as text when it passes the condition.
        /// </summary>
        public static SingleValue<T> Singleton<T>(this ModelInstance instance, string name, Func<T, bool> condition)
        {
            var value = instance == null ? null : instance.GetNamedValue(name);
            var typed = value is T ? (T)value : default(T);
            return new SingleValue<T>(value is T && condition(typed) ? typed : default(T));
        }

        /// <summary>
        /// The first instance of the current model that passes the condition, or null.
        /// </summary>
        public static T Singleton<T>(this ModelInstance instance, Func<T, bool> condition) where T : ModelInstance
        {
            return CurrentModel.Instances.OfType<T>().FirstOrDefault(condition);
        }

        /// <summary>The walls that meet the instance (along their centre lines).</summary>
        public static List<ModelInstance> GetWallCenterLineManaged(this ModelInstance instance)
        {
            return CurrentModel.GetIntersectComponents(instance).Where(c => c.ComponentType == ComponentType.Qiang).ToList();
        }

        /// <summary>The beams that meet the instance (along their location lines).</summary>
        public static List<ModelInstance> GetBeamLineLocationManaged(this ModelInstance instance)
        {
            return CurrentModel.GetIntersectComponents(instance).Where(c => c.ComponentType == ComponentType.Liang).ToList();
        }

        /// <summary>Whether the bounding boxes of the two instances' solids overlap.</summary>
        public static bool Intersect(this ModelInstance instance, ModelInstance other)
        {
            var a = Box(instance);
            var b = Box(other);
            return a != null && b != null
                   && a.Min.X <= b.Max.X && b.Min.X <= a.Max.X
                   && a.Min.Y <= b.Max.Y && b.Min.Y <= a.Max.Y
                   && a.Min.Z <= b.Max.Z && b.Min.Z <= a.Max.Z;
        }

        /// <summary>
        /// The first vertex of the polyline that lies in the instance's bounding box, or null.
        /// </summary>
        public static PolyLinePoint Intersect(this ModelInstance instance, PolyLine2 polyline)
        {
            var box = Box(instance);
            if (box == null || polyline == null)
            {
                return null;
            }
            var inside = polyline.Points.FirstOrDefault(p => p.X >= box.Min.X && p.X <= box.Max.X && p.Y >= box.Min.Y && p.Y <= box.Max.Y);
            return inside == null ? null : new PolyLinePoint(inside);
        }

        /// <summary>
        /// The instance's location line in plan as a polyline (null without one).
        /// </summary>
        public static object Geometry2(this ModelInstance instance, bool flatten)
        {
            var curve = instance == null ? null : instance.LocationCurve;
            var points = curve == null ? null : curve.Tessellate();
            if (points == null || points.Count == 0)
            {
                return null;
            }
            return new PolyLine2(points.Select(p => flatten ? new XYZ(p.X, p.Y, 0.0) : p).ToList());
        }

        /// <summary>
        /// The components meeting the instance whose named values pass the filter.
        /// </summary>
        public static IEnumerable<ModelInstance> GetAnyInstances(this ModelInstance instance, PropertyFilter filter, Func<object, InstanceTransform> transform, string scope)
        {
            return CurrentModel.GetIntersectComponents(instance).Where(filter.Matches).ToList();
        }

        /// <summary>The component type the instance is counted as.</summary>
        public static ComponentType GetType(this ModelInstance instance, object calculator)
        {
            return instance.ComponentType;
        }

        private static IBoundingBoxXYZ Box(ModelInstance instance)
        {
            var solid = instance == null || instance.Instance == null ? null : instance.Solid;
            return solid == null ? null : solid.GetBoundingBox();
        }
    }

    /// <summary>
    /// A value picked by a condition (default when none passed).
    /// </summary>
    public class SingleValue<T>
    {
        public SingleValue(T value)
        {
            Value = value;
        }

        public T Value { get; private set; }

        /// <summary>
        /// The instance of the current model named by the value that passes the condition, or null.
        /// </summary>
        public TInstance Singleton<TInstance>(Func<TInstance, bool> condition) where TInstance : ModelInstance
        {
            var name = Value == null ? null : Value.ToString();
            return string.IsNullOrEmpty(name) ? null
                : CurrentModel.Instances.OfType<TInstance>().FirstOrDefault(i => i.Name == name && condition(i));
        }
    }

    /// <summary>
    /// A filter on named values: "name=pattern;name=pattern", a pattern with * matching any text.
    /// </summary>
    public class PropertyFilter
    {
        private readonly IList<KeyValuePair<string, System.Text.RegularExpressions.Regex>> _conditions;

        public PropertyFilter(string expression)
        {
            _conditions = (expression ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(part => part.Split(new[] { '=' }, 2))
                .Where(pair => pair.Length == 2)
                .Select(pair => new KeyValuePair<string, System.Text.RegularExpressions.Regex>(pair[0].Trim(),
                    new System.Text.RegularExpressions.Regex("^" + System.Text.RegularExpressions.Regex.Escape(pair[1].Trim()).Replace("\\*", ".*") + "$")))
                .ToList();
        }

        public bool Matches(ModelInstance instance)
        {
            return _conditions.All(c =>
            {
                var value = instance.GetNamedValue(c.Key);
                return value != null && c.Value.IsMatch(value.ToString());
            });
        }
    }
}

namespace BriraLin.Framework.Geometry
{
    /// <summary>
    /// A polyline in plan: its points, its position (the first point), and an offset copy.
    /// </summary>
    public class PolyLine2
    {
        public PolyLine2(IList<XYZ> points)
        {
            Points = points;
        }

        public IList<XYZ> Points { get; private set; }

        public XYZ Position
        {
            get { return Points.Count == 0 ? XYZ.Zero : Points[0]; }
        }

        public XYZ this[int index]
        {
            get { return Points[index]; }
        }

        /// <summary>
        /// The polyline moved sideways (to the left of its first segment) by the distance.
        /// </summary>
        public PolyLine2 Offset(double distance)
        {
            if (Points.Count < 2)
            {
                return new PolyLine2(Points.ToList());
            }
            var direction = (Points[1] - Points[0]).Normalize();
            var side = new XYZ(-direction.Y, direction.X, 0.0) * distance;
            return new PolyLine2(Points.Select(p => p + side).ToList());
        }
    }

    /// <summary>
    /// A point where something meets a polyline.
    /// </summary>
    public class PolyLinePoint
    {
        public PolyLinePoint(XYZ position)
        {
            Position = position;
        }

        public XYZ Position { get; private set; }
    }
}

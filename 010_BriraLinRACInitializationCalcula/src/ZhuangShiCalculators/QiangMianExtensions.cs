using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// Measures of the units, solids and faces the wall-face calculation takes (internal units).
    /// </summary>
    public static class QiangMianExtensions
    {
        public static GeometryResult Geometry(this CalUnit unit, SolidOption option)
        {
            return unit.Element == null ? new GeometryResult(new ISolid[0]) : unit.Element.Geometry(option);
        }

        public static T ToOfType<T>(this IGeometryObject geometry) where T : class
        {
            return geometry as T;
        }

        /// <summary>
        /// The normal at the face's first corner in its parameters.
        /// </summary>
        public static XYZ ComputeNormal(this IFace face)
        {
            return face.ComputeNormal(face.GetBoundingBox().Min);
        }

        /// <summary>
        /// The area the solid covers in plan: its largest face facing down.
        /// </summary>
        public static double CalXyUseArea(this ISolid solid)
        {
            return solid.GetMaxXyFace().CalFaceArea();
        }

        /// <summary>
        /// The area of the solid's largest upright face (the face of a wall that is finished).
        /// </summary>
        public static double CalXyUseArea2(this ISolid solid)
        {
            return solid.Faces.Cast<IFace>().Where(f => Math.Abs(f.ComputeNormal().Z) < 1e-6)
                .Select(f => f.Area).DefaultIfEmpty(0.0).Max();
        }

        /// <summary>
        /// The horizontal reference (left, right, front ...) the unit is placed by; none is kept in
        /// this product's model.
        /// </summary>
        public static string GetRefHorizAxis(this CalUnit unit)
        {
            return string.Empty;
        }

        /// <summary>
        /// The vertical reference (top, bottom) the unit is placed by; none is kept in this product's
        /// model.
        /// </summary>
        public static string GetRefVertiAxis(this CalUnit unit)
        {
            return string.Empty;
        }

        /// <summary>
        /// The signed area between a segment and the base line, in the plane of the two: the height
        /// the segment climbs along the base times its mean distance from it. Over a closed loop the
        /// sum is the loop's area so seen.
        /// </summary>
        public static double ProjectionArea(this List<XYZ> baseLine, IList<IXYZ> segment)
        {
            var direction = (baseLine[1] - baseLine[0]).Normalize();
            Func<IXYZ, double> height = p => (new XYZ(p.X, p.Y, p.Z) - baseLine[0]).DotProduct(direction);
            Func<IXYZ, double> distance = p =>
            {
                var offset = new XYZ(p.X, p.Y, p.Z) - baseLine[0];
                return (offset - direction * offset.DotProduct(direction)).GetLength();
            };
            return (height(segment[1]) - height(segment[0])) * (distance(segment[0]) + distance(segment[1])) / 2.0;
        }

        /// <summary>
        /// The area of the unit's face as text (the longer side of its box in plan by its height).
        /// </summary>
        public static string GetStandardBaseArea(this CalUnit unit)
        {
            var box = unit.Box;
            return (Math.Max(box.Max.X - box.Min.X, box.Max.Y - box.Min.Y) * (box.Max.Z - box.Min.Z)).ToString(System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// A room's value of a kind (its number); null without it.
        /// </summary>
        public static string ParameterLookup(this IElement room, ParameterType kind)
        {
            var parameter = room.LookupParameter(kind.ToString());
            return parameter == null ? null : parameter.AsString() ?? parameter.AsValueString();
        }

        /// <summary>
        /// The area of a room; 0 without it.
        /// </summary>
        public static double UsageArea(this IElement room)
        {
            var parameter = room.LookupParameter("Area");
            return parameter == null ? 0.0 : parameter.AsDouble();
        }

        /// <summary>
        /// The point at an index as a point of the model; null past the end.
        /// </summary>
        public static XYZ GetXyz(this IList<IXYZ> points, int index)
        {
            return index < 0 || index >= points.Count ? null : new XYZ(points[index].X, points[index].Y, points[index].Z);
        }

        public static bool IsEqualWith(this string text, string other)
        {
            return string.Equals(text ?? string.Empty, other ?? string.Empty, StringComparison.OrdinalIgnoreCase);
        }

        public static bool InRange(this double value, double min, double max)
        {
            return value >= min && value <= max;
        }

        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
            {
                action(item);
            }
        }

        /// <summary>
        /// Whether the unit's element is a T (a curtain wall: a wall with a curtain grid).
        /// </summary>
        public static bool Inherit<T>(this CalUnit unit)
        {
            if (typeof(T) == typeof(ICurtainWall))
            {
                var wall = unit.Element as IWall;
                return wall != null && wall.CurtainGrid != null;
            }
            return unit.Element is T;
        }
    }

    /// <summary>
    /// The names of the references a wall face is placed by (lower case).
    /// </summary>
    public static class GlobalV
    {
        public const string Right = "right";
        public const string Left = "left";
        public const string Front = "front";
        public const string fRef = "fref";
        public const string bRef = "bref";
        public const string rRef = "rref";
        public const string lRef = "lref";
        public const string Top = "top";
        public const string Bottom = "bottom";
    }

    public static class Global
    {
        public const double AlmostZero = 1e-9;

        /// <summary>
        /// The category of the current model's document; null without a document.
        /// </summary>
        public static ICategory GetCategory(BuiltInCategory category, IRevitCalculatorOptions options)
        {
            var document = options.RevitDoc;
            return document == null ? null : document.Settings.Categories[category];
        }
    }

    /// <summary>
    /// The categories a wall face's ceiling is looked for in.
    /// </summary>
    public static class BuiltInCategorySets
    {
        public static readonly BuiltInCategory[] AllCeilings = { BuiltInCategory.OST_Ceilings };
    }

    /// <summary>
    /// A curtain wall (a wall with a curtain grid).
    /// </summary>
    public interface ICurtainWall
    {
    }

    /// <summary>
    /// The settings of the application the calculation runs in: its tool mode (0, the add-in's own).
    /// </summary>
    public static class aplicconfig
    {
        public static int ToolMode
        {
            get { return 0; }
        }
    }

    /// <summary>
    /// A point of a reference outline: where it stands, itself as the reference end, and the other
    /// end of the side it starts.
    /// </summary>
    public class RefLinePoint : IXYZ
    {
        public RefLinePoint(XYZ position)
        {
            Position = position;
        }

        public XYZ Position { get; private set; }

        public RefLinePoint Reference
        {
            get { return this; }
        }

        public RefLinePoint OtherEndPoint { get; internal set; }

        public double X { get { return Position.X; } }
        public double Y { get { return Position.Y; } }
        public double Z { get { return Position.Z; } }
    }

    /// <summary>
    /// A closed reference outline: each point's other end is the next (the last's, the first).
    /// </summary>
    public class RefLine : IEnumerable<RefLinePoint>
    {
        private readonly List<RefLinePoint> _points;

        public RefLine(params XYZ[] points)
        {
            _points = points.Select(p => new RefLinePoint(p)).ToList();
            for (var i = 0; i < _points.Count; i++)
            {
                _points[i].OtherEndPoint = _points[(i + 1) % _points.Count];
            }
        }

        public RefLinePoint this[int index]
        {
            get { return _points[index]; }
        }

        public List<IXYZ> ToList()
        {
            return _points.Cast<IXYZ>().ToList();
        }

        public IEnumerator<RefLinePoint> GetEnumerator()
        {
            return _points.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

namespace BriraLin.RAC.InitializationCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// The kinds of a unit's data a wall-face calculation reads (CalUnit.Parameters), and a room's
    /// number.
    /// </summary>
    public enum ParameterType
    {
        echoCoordTrans,
        referenceLine,
        GhostUserHeight,
        Number,
    }

    /// <summary>
    /// A straight segment between two points.
    /// </summary>
    public class Line
    {
        public Line(XYZ start, XYZ end)
        {
            Start = start;
            End = end;
        }

        public XYZ Start { get; private set; }
        public XYZ End { get; private set; }
    }
}

namespace BriraLin.RAC.InitializationCalculators.ZhuangShiCalculators.BuildingCoder
{
    public static class Global
    {
        /// <summary>
        /// Writes a line of the calculation's trace.
        /// </summary>
        public static void ErrorHandling(string message)
        {
            System.Diagnostics.Trace.WriteLine(message);
        }
    }
}

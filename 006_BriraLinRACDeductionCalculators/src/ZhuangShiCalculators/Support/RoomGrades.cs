using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework.Log.Html;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.Adapter;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Geometry;
using ExternalApplication.AddInUtility;

namespace ExternalApplication.AddInUtility
{
    /// <summary>
    /// The finish grades of a room (its named value ZhuangShiGrade).
    /// </summary>
    public enum RoomZhuangShiGradeInDb
    {
        Default = 0,
        Lower = 1,
        Special = 2
    }

    /// <summary>
    /// The kinds of wall a room-grade deduction works on (a wall's named value ComponentTypeInDb).
    /// </summary>
    public enum ComponentTypeInDb
    {
        None = 0,
        AngleControlLine = 1,
        AngleControlLineAbove = 2,
        NeiMoQiang = 3,
        InternalPartitionPlaster = 4
    }

    /// <summary>
    /// How an edge shared by two walls is deducted: whole from one, or half from each.
    /// </summary>
    public enum DeucteWayTypeInDb
    {
        WholeAndNone = 0,
        HalfAndHalf = 1
    }

    /// <summary>
    /// What the edges of a wall are to a room-grade deduction.
    /// </summary>
    public static class ComponentUtility
    {
        /// <summary>The edge is a wall's own edge (where an angle control line or its relative line runs).</summary>
        public static bool IsAngleControlLineOrRelativeLine(RvtCurveAdapter curve)
        {
            return IsWallEdge(curve);
        }

        /// <summary>The edge is an edge of a wall (the line an inner render runs along).</summary>
        public static bool IsNeiMoQiangRelativeLine(RvtCurveAdapter curve)
        {
            return IsWallEdge(curve);
        }

        private static bool IsWallEdge(RvtCurveAdapter curve)
        {
            return curve != null && curve.Owner != null && curve.Owner.ComponentType == BriraLin.RAC.Core.DB.Component.Types.ComponentType.Qiang;
        }
    }
}

namespace BriraLin.RvtWrapper.Core.Geometry
{
    /// <summary>A point in the model (feet).</summary>
    public class XYZPoint
    {
        public XYZPoint(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }
    }
}

namespace BriraLin.RvtWrapper.Core.Adapter
{
    /// <summary>A straight edge of a component's outline in plan, from Start to End (feet).</summary>
    public class RvtCurveAdapter
    {
        public RvtCurveAdapter(ModelInstance owner, XYZ start, XYZ end)
        {
            Owner = owner;
            Start = start;
            End = end;
        }

        /// <summary>The component the edge belongs to.</summary>
        public ModelInstance Owner { get; private set; }
        public XYZ Start { get; private set; }
        public XYZ End { get; private set; }

        /// <summary>The length of the edge in plan, in mm.</summary>
        public double Length
        {
            get { return Math.Sqrt(Math.Pow(End.X - Start.X, 2) + Math.Pow(End.Y - Start.Y, 2)) * 304.8; }
        }

        /// <summary>Whether the edge is an arc: the outline edges are straight, so never.</summary>
        public bool IsLineArc()
        {
            return false;
        }

        /// <summary>The point inside the edge where another crosses it in plan (null when none does).</summary>
        public XYZPoint Intersect(RvtCurveAdapter other)
        {
            double dx1 = End.X - Start.X, dy1 = End.Y - Start.Y;
            double dx2 = other.End.X - other.Start.X, dy2 = other.End.Y - other.Start.Y;
            var d = dx1 * dy2 - dy1 * dx2;
            if (Math.Abs(d) < 1e-12)
            {
                return null;
            }
            var t = ((other.Start.X - Start.X) * dy2 - (other.Start.Y - Start.Y) * dx2) / d;
            var u = ((other.Start.X - Start.X) * dy1 - (other.Start.Y - Start.Y) * dx1) / d;
            const double eps = 1e-9;
            if (t < eps || t > 1 - eps || u < -eps || u > 1 + eps)
            {
                return null;
            }
            return new XYZPoint(Start.X + t * dx1, Start.Y + t * dy1, Start.Z + t * (End.Z - Start.Z));
        }

        /// <summary>The length in plan from the edge's start to the point, in mm.</summary>
        public double LengthTo(XYZPoint point)
        {
            return Math.Sqrt(Math.Pow(point.X - Start.X, 2) + Math.Pow(point.Y - Start.Y, 2)) * 304.8;
        }
    }

    /// <summary>A closed loop of edges.</summary>
    public class RvtCurveLoopAdapter
    {
        public RvtCurveLoopAdapter(IList<RvtCurveAdapter> curves)
        {
            List = curves;
        }

        public IList<RvtCurveAdapter> List { get; private set; }
    }

    /// <summary>The closed loops a component's edges make.</summary>
    public class RvtLinearAdapter
    {
        public RvtLinearAdapter(IList<RvtCurveLoopAdapter> loops)
        {
            CurveLoop = loops;
        }

        public IList<RvtCurveLoopAdapter> CurveLoop { get; private set; }
    }
}

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// The room-grade deductions: a room's finish grade (default, lower, special) decides which of
    /// the walls around a finish count, and the finish loses the part along their edges.
    /// </summary>
    public partial class BaseZhuangShiDeductionCalculator
    {
        /// <summary>The room of the finish is of the lower grade.</summary>
        protected bool _IsLowerGradeRoom(Core.Calculate.PropertyAdapter.CalculatorOptions options)
        {
            return options.RoomZhuangShiGradeIndexInDb == (int)RoomZhuangShiGradeInDb.Lower;
        }

        /// <summary>The room of the finish is of the special grade.</summary>
        protected bool _IsSpecialGradeRoom(Core.Calculate.PropertyAdapter.CalculatorOptions options)
        {
            return options.RoomZhuangShiGradeIndexInDb == (int)RoomZhuangShiGradeInDb.Special;
        }

        /// <summary>The part of the wall's name after the last separator (empty without one).</summary>
        protected string _GetPostfix(NamedValueDictionary properties)
        {
            var name = properties == null || properties.Instance == null ? null : properties.Instance.Name;
            var at = name == null ? -1 : name.LastIndexOf(ms_Prefix, StringComparison.Ordinal);
            return at < 0 ? string.Empty : name.Substring(at + ms_Prefix.Length);
        }

        /// <summary>The postfix names the special grade (its number).</summary>
        protected bool _CheckSpecialPostfix(string postfix)
        {
            return postfix == ((int)RoomZhuangShiGradeInDb.Special).ToString();
        }

        /// <summary>The postfix names the lower grade (its number).</summary>
        protected bool _CheckLowerPostfix(string postfix)
        {
            return postfix == ((int)RoomZhuangShiGradeInDb.Lower).ToString();
        }

        /// <summary>The wall is of the kind (its named value ComponentTypeInDb).</summary>
        protected bool WillCalculateJiaoMianJifei(int grade, NamedValueDictionary properties, ComponentTypeInDb type)
        {
            var kind = properties == null ? null : properties["ComponentTypeInDb"];
            int number;
            return kind != null && int.TryParse(kind.ToString(), out number) && number == (int)type;
        }

        /// <summary>
        /// The wall is of the kind and its finish is of the room's grade (its named value
        /// ZhuangShiGrade; a wall without one takes the room's).
        /// </summary>
        protected bool WillCalculateZhuangShiJiaoMianJifei(int grade, NamedValueDictionary properties, ComponentTypeInDb type)
        {
            if (!WillCalculateJiaoMianJifei(grade, properties, type))
            {
                return false;
            }
            var own = properties["ZhuangShiGrade"];
            int number;
            return own == null || !int.TryParse(own.ToString(), out number) || number == grade;
        }

        /// <summary>The closed loops the edges make, each edge of the given wall (null when none closes).</summary>
        protected RvtLinearAdapter GetSideLinearAdapter(IList<XYZ[]> lines)
        {
            return GetSideLinearAdapter(null, lines);
        }

        private static RvtLinearAdapter GetSideLinearAdapter(ModelInstance owner, IList<XYZ[]> lines)
        {
            var left = (lines ?? new List<XYZ[]>()).ToList();
            var loops = new List<RvtCurveLoopAdapter>();
            while (left.Count > 0)
            {
                var first = left[0];
                left.RemoveAt(0);
                var chain = new List<XYZ[]> { first };
                var end = first[1];
                XYZ[] next;
                while ((next = left.FirstOrDefault(l => l[0].IsAlmostEqualTo(end))) != null)
                {
                    left.Remove(next);
                    chain.Add(next);
                    end = next[1];
                }
                if (end.IsAlmostEqualTo(first[0]))
                {
                    loops.Add(new RvtCurveLoopAdapter(chain.Select(l => new RvtCurveAdapter(owner, l[0], l[1])).ToList()));
                }
            }
            return loops.Count == 0 ? null : new RvtLinearAdapter(loops);
        }

        /// <summary>For each edge of the loop, the points where the edges of the walls cross it.</summary>
        protected Dictionary<RvtCurveAdapter, XYZPoint[]> GetEdgeIntersectionPoints(IEnumerable<ModelInstance> walls, RvtCurveLoopAdapter loop)
        {
            var others = walls.SelectMany(w => w.Lines.Select(l => new RvtCurveAdapter(w, l[0], l[1]))).ToList();
            return loop.List.ToDictionary(curve => curve, curve => others
                .Where(o => !(o.Start.IsAlmostEqualTo(curve.Start) && o.End.IsAlmostEqualTo(curve.End)))
                .Select(curve.Intersect).Where(p => p != null).ToArray());
        }

        /// <summary>
        /// The finish loses its part along the edge of each wall the filter picks: the edge up to
        /// the first point another wall meets it (the whole edge without points), whole or half as
        /// the way says, times the finish's height. Recorded under the calculator's code and logged.
        /// </summary>
        protected void _AddDedcutOffsetOrExtendPropToResult(DeductMode dedcutType, ModelInstance logOpObject, Action<HtmlLog.HtmlColor, string> log,
            Func<QiangItem, bool> wallFilter, IList<QiangItem> walls, int deducteWay, Func<RvtCurveAdapter, bool> lineFilter,
            RvtCurveAdapter curve, XYZPoint[] points = null)
        {
            AddEdgeDeduction(dedcutType, logOpObject, log, wallFilter, walls, deducteWay, lineFilter, curve, points);
        }

        /// <summary>The skirting loses its part along the edge (see _AddDedcutOffsetOrExtendPropToResult).</summary>
        protected void _AddTiJiaoDeuctToResult(DeductMode dedcutType, ModelInstance logOpObject, Action<HtmlLog.HtmlColor, string> log,
            Func<QiangItem, bool> wallFilter, IList<QiangItem> walls, int deducteWay, Func<RvtCurveAdapter, bool> lineFilter,
            RvtCurveAdapter curve, XYZPoint[] points = null)
        {
            AddEdgeDeduction(dedcutType, logOpObject, log, wallFilter, walls, deducteWay, lineFilter, curve, points);
        }

        /// <summary>
        /// The finish loses the plan area of each wall the filter picks, whole or half as the way
        /// says, recorded under the name (the calculator's code without one) and logged.
        /// </summary>
        protected void _AddDedcutPropToResult(DeductMode dedcutType, ModelInstance logOpObject, Action<HtmlLog.HtmlColor, string> log,
            Func<QiangItem, bool> wallFilter, IList<QiangItem> walls, int deducteWay, string name)
        {
            foreach (var wall in walls.Where(w => w.Component != null && wallFilter(w)))
            {
                var value = wall.Component.ProjPlaneArea * WayShare(deducteWay);
                Deduct(wall, name ?? ZhuangShiNum, value, dedcutType, log);
            }
        }

        private void AddEdgeDeduction(DeductMode dedcutType, ModelInstance logOpObject, Action<HtmlLog.HtmlColor, string> log,
            Func<QiangItem, bool> wallFilter, IList<QiangItem> walls, int deducteWay, Func<RvtCurveAdapter, bool> lineFilter,
            RvtCurveAdapter curve, XYZPoint[] points)
        {
            foreach (var wall in walls.Where(w => w.Component != null && wallFilter(w)))
            {
                var edge = new RvtCurveAdapter(wall.Component, curve.Start, curve.End);
                if (!lineFilter(edge))
                {
                    continue;
                }
                var length = points == null || points.Length == 0 ? edge.Length : points.Min(p => edge.LengthTo(p));
                var height = logOpObject == null ? 0.0 : logOpObject.FaceHeight;
                Deduct(wall, ZhuangShiNum, length * height * WayShare(deducteWay), dedcutType, log);
            }
        }

        private static double WayShare(int deducteWay)
        {
            return deducteWay == (int)DeucteWayTypeInDb.HalfAndHalf ? 0.5 : 1.0;
        }

        private static void Deduct(QiangItem wall, string name, double value, DeductMode dedcutType, Action<HtmlLog.HtmlColor, string> log)
        {
            if (wall.Result == null || value == 0.0)
            {
                return;
            }
            wall.Result.AppendDeduct(name, value);
            if (log != null)
            {
                log(HtmlLog.HtmlColor.Green, string.Format("{0} {1}: {2} ({3})", wall.Component.Name, name, value, dedcutType));
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// The wall-face (墙面) measures of the units calculated (internal units).
    /// </summary>
    public partial class ZhuangShiCommomCalculator
    {
        /// <summary>
        /// The combined volume of the units' solids.
        /// </summary>
        protected double GetVolumeOfWalls(IList<CalUnit> walls)
        {
            return walls.Where(w => w.Element != null)
                .Sum(w => BriraLin.RAC.Geometry.GeometryUtils.GetSolids(w.Element).Sum(s => s.Volume));
        }

        /// <summary>
        /// The share of the unit's box its solids fill; 0 without a box.
        /// </summary>
        protected double GetUsageFactor(CalUnit wall)
        {
            var cube = wall.Box.VolumeOfCube();
            return cube <= 0.0 ? 0.0 : GetVolumeOfWalls(new List<CalUnit> { wall }) / cube;
        }

        /// <summary>
        /// The wall's reference outline: its location line (its box's diagonal in plan without one)
        /// raised from the bottom of its box to the top, from the start up, along the top, and down
        /// at the end.
        /// </summary>
        protected RefLine GetCurveFromStandardWall(CalUnit wall)
        {
            return GetCurveFromStandardWall(wall.Location, wall.Box.Min, wall.Box.Max);
        }

        protected RefLine GetCurveFromStandardWall(IElement element)
        {
            var box = element.get_BoundingBox(null);
            return GetCurveFromStandardWall(element.Location, box == null ? XYZ.Zero : box.Min, box == null ? XYZ.Zero : box.Max);
        }

        private static RefLine GetCurveFromStandardWall(ILocation location, XYZ min, XYZ max)
        {
            var curve = location as ILocationCurve;
            var point = location as ILocationPoint;
            var start = curve != null ? curve.Curve.GetEndPoint(0) : point != null ? point.Point : min;
            var end = curve != null ? curve.Curve.GetEndPoint(1) : point != null ? point.Point : max;
            return new RefLine(new XYZ(start.X, start.Y, min.Z), new XYZ(start.X, start.Y, max.Z),
                new XYZ(end.X, end.Y, max.Z), new XYZ(end.X, end.Y, min.Z));
        }

        /// <summary>
        /// The reference lines of the walls joined: the line given, then those of the other walls.
        /// </summary>
        protected List<List<IXYZ>> MakeUpPolylineList(RefLine refLine, IList<CalUnit> walls, CalUnit selected)
        {
            var lines = new List<List<IXYZ>> { refLine.ToList() };
            lines.AddRange(walls.Where(w => w != selected).Select(w => GetCurveFromStandardWall(w).ToList()));
            return lines;
        }

        /// <summary>
        /// Two points compared in plan: 0 where they meet within the tolerance, else the sign of the
        /// difference in X (in Y where X meets).
        /// </summary>
        protected int GetPointCompareResult(IXYZ a, IXYZ b, double tolerance)
        {
            return GetPointCompareResult(new XYZ(a.X, a.Y, a.Z), new XYZ(b.X, b.Y, b.Z), tolerance);
        }

        /// <summary>
        /// As above; a missing point meets none.
        /// </summary>
        protected int GetPointCompareResult(XYZ a, XYZ b, double tolerance)
        {
            if (a == null || b == null)
            {
                return a == null ? -1 : 1;
            }
            if (Math.Abs(a.X - b.X) > tolerance)
            {
                return a.X < b.X ? -1 : 1;
            }
            if (Math.Abs(a.Y - b.Y) > tolerance)
            {
                return a.Y < b.Y ? -1 : 1;
            }
            return 0;
        }

        /// <summary>
        /// The points of the curve carried by the transform (as they stand without one).
        /// </summary>
        protected IList<IXYZ> TransformCurveGeometriesToCoords(ITransform transform, ICurve curve)
        {
            return curve.Tessellate().Select(p => (IXYZ)new PlanPoint(transform == null ? p : transform.OfPoint(p))).ToList();
        }

        /// <summary>
        /// A wall's standard measures: the area of its face (the longer side of its box in plan by its
        /// height), the volume of its solids, and its thickness (the shorter side; 0 where it has no
        /// volume).
        /// </summary>
        protected void GetStandardAreahickness(CalUnit wall, IRevitCalculatorOptions covertOptions, bool useDefault,
            out double standardArea, out double allVolume, out double thickness)
        {
            var box = wall.Box;
            var length = Math.Max(box.Max.X - box.Min.X, box.Max.Y - box.Min.Y);
            standardArea = length * (box.Max.Z - box.Min.Z);
            allVolume = GetVolumeOfWalls(new List<CalUnit> { wall });
            thickness = allVolume > 0.0 ? Math.Min(box.Max.X - box.Min.X, box.Max.Y - box.Min.Y) : 0.0;
        }

        protected bool IsValueEqual(double a, double b)
        {
            return Math.Abs(a - b) < 1e-9;
        }

        protected bool IsValueEqual(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        protected double GetMaxZ(IList<XYZ> points)
        {
            return points.Count == 0 ? 0.0 : points.Max(p => p.Z);
        }

        /// <summary>
        /// Whether the unit's reference line lies level: a location curve whose ends stand at one
        /// height.
        /// </summary>
        protected bool IsRightHoriz(CalUnit wall)
        {
            var curve = wall.Location as ILocationCurve;
            return curve != null && curve.Curve != null
                   && Math.Abs(curve.Curve.GetEndPoint(0).Z - curve.Curve.GetEndPoint(1).Z) < 1e-6;
        }

        /// <summary>
        /// The standard area of the wall's face.
        /// </summary>
        protected double GetStandardBaseArea(CalUnit wall, IRevitCalculatorOptions options)
        {
            double area, volume, thickness;
            GetStandardAreahickness(wall, options, options.UseQihaoDefault, out area, out volume, out thickness);
            return area;
        }

        /// <summary>
        /// The rooms an element bounds.
        /// </summary>
        protected IList<IElement> GetBoundRoomsOfElement(IElement element)
        {
            return new RevitRelationship().GetBoundRooms(element).ToList();
        }

        /// <summary>
        /// The combined area of the rooms the walls bound (each room once).
        /// </summary>
        protected double GetRelevantRoomsArea(IList<CalUnit> walls, IRevitRelationship relationship)
        {
            return walls.SelectMany(w => relationship.GetBoundRooms(w)).GroupBy(r => r.Id.IntegerValue)
                .Sum(g => g.First().UsageArea());
        }
    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.ParameterCalculators
{
    /// <summary>
    /// What the parameter calculators read from a rule's values and measure on a component's faces.
    /// Rule values are text; lengths and heights given by a rule are in metres; face measures are
    /// handed back in metres and square metres.
    /// </summary>
    public class ComponentDatabase
    {
        private const double FeetToMeter = 0.3048;

        #region 规则值

        /// <summary>
        /// The number a rule value gives; 0 for none.
        /// </summary>
        public double GetFloat(string value)
        {
            double result;
            return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : 0.0;
        }

        /// <summary>
        /// The option a rule value chooses (A, B or C); 未定义 for none or an option the rule has not
        /// (the element options the assembled-decoration calculators choose are no rule options).
        /// </summary>
        public SelIndex GetSelIndex(string value)
        {
            int index;
            if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out index)
                && index >= (int)SelIndex.A && index <= (int)SelIndex.C)
            {
                return (SelIndex)index;
            }
            return SelIndex.未定义;
        }

        /// <summary>
        /// A count no smaller than min.
        /// </summary>
        public int GetCountMinValue(int min, int value)
        {
            return Math.Max(min, value);
        }

        /// <summary>
        /// The value held within min and max.
        /// </summary>
        public double GetRangeValue(double min, double max, double value)
        {
            return Math.Min(Math.Max(value, min), max);
        }

        /// <summary>
        /// A height given by a rule, held within the height the faces span (m).
        /// </summary>
        public double GetFaceRangeFloat(string value, IEnumerable<IFace> faces)
        {
            var points = faces.SelectMany(Outline).SelectMany(loop => loop).ToList();
            var span = points.Count == 0 ? 0.0 : (points.Max(p => p.Z) - points.Min(p => p.Z)) * FeetToMeter;
            return GetRangeValue(0.0, span, GetFloat(value));
        }

        #endregion

        #region 面的朝向

        /// <summary>
        /// A face whose normal points up (a top face, sloped or level).
        /// </summary>
        public bool GetUpFace(IFace face)
        {
            return FaceUtils.GetFaceDirection(face) == FaceDirection.Top;
        }

        /// <summary>
        /// A face whose normal points down (a bottom face, sloped or level).
        /// </summary>
        public bool GetDownFace(IFace face)
        {
            return FaceUtils.GetFaceDirection(face) == FaceDirection.Bottom;
        }

        /// <summary>
        /// A level face whose normal points straight down.
        /// </summary>
        public bool GetBottomHorizontalFace(IFace face)
        {
            var normal = FaceUtils.GetFaceCenterPointNormal(face);
            return normal != null && normal.Z < -1.0 + GeometryUtils.AngleTolerance;
        }

        #endregion

        #region 面的度量

        /// <summary>
        /// The length of the face's outer boundary, its holes left out (m).
        /// </summary>
        public double PerimeterExclude(IFace face)
        {
            var outer = OuterLoop(face);
            return outer == null ? 0.0 : Length(outer, false) * FeetToMeter;
        }

        /// <summary>
        /// The length of the face's outer boundary seen from above, on the horizontal plane (m).
        /// </summary>
        public double GetProjectedPerimeter(IFace face)
        {
            var outer = OuterLoop(face);
            return outer == null ? 0.0 : Length(outer, true) * FeetToMeter;
        }

        /// <summary>
        /// The area of the face above a band of the given height (m) at its foot (m²).
        /// </summary>
        public double GetHFaceExclude(IFace face, double height)
        {
            var bottom = Bottom(face);
            return AreaBetween(face, bottom + height / FeetToMeter, double.MaxValue);
        }

        /// <summary>
        /// The area of the band of the given height (m) at the face's foot (m²).
        /// </summary>
        public double GetHFaceHArea(IFace face, double height)
        {
            var bottom = Bottom(face);
            return AreaBetween(face, double.MinValue, bottom + height / FeetToMeter);
        }

        /// <summary>
        /// The area of the face below a band of the given height (m) at its top (m²).
        /// </summary>
        public double GetNegativeHeightHAreaExclude(IFace face, double height)
        {
            var top = Outline(face).SelectMany(loop => loop).Select(p => p.Z).DefaultIfEmpty(0.0).Max();
            return AreaBetween(face, double.MinValue, top - height / FeetToMeter);
        }

        /// <summary>
        /// The area of the face seen from the side, on a vertical plane (m²).
        /// </summary>
        public double GetCurtailWallFace(IFace face)
        {
            var normal = FaceUtils.GetFaceCenterPointNormal(face);
            return normal == null ? 0.0 : face.Area * FeetToMeter * FeetToMeter * Math.Sqrt(Math.Max(0.0, 1.0 - normal.Z * normal.Z));
        }

        /// <summary>
        /// The area of the faces pointing down (m²).
        /// </summary>
        public double GetPipeDownSurface(IEnumerable<IFace> faces)
        {
            return faces.Where(GetDownFace).Sum(face => face.Area) * FeetToMeter * FeetToMeter;
        }

        /// <summary>
        /// The area of the faces pointing up (m²).
        /// </summary>
        public double GetPipeUpSurface(IEnumerable<IFace> faces)
        {
            return faces.Where(GetUpFace).Sum(face => face.Area) * FeetToMeter * FeetToMeter;
        }

        /// <summary>
        /// The area of the faces round the sides (m²).
        /// </summary>
        public double GetPipeSuroundingSurface(IEnumerable<IFace> faces)
        {
            return faces.Sum(face => GetPipeSuroundingSurface(face));
        }

        /// <summary>
        /// The area of the face when it is a side face, else 0 (m²).
        /// </summary>
        public double GetPipeSuroundingSurface(IFace face)
        {
            return FaceUtils.GetFaceDirection(face) == FaceDirection.Side ? face.Area * FeetToMeter * FeetToMeter : 0.0;
        }

        #endregion

        #region 轮廓

        /// <summary>
        /// The boundary loops of the face as closed point rings (ft).
        /// </summary>
        private static IList<IList<XYZ>> Outline(IFace face)
        {
            return face.GetEdgesAsCurveLoops().Select(loop => CurveUtils.TessellateLoop(loop)).Where(points => points.Count > 0).ToList();
        }

        private static IList<XYZ> OuterLoop(IFace face)
        {
            var normal = FaceUtils.GetFaceCenterPointNormal(face) ?? XYZ.BasisZ;
            return Outline(face).OrderByDescending(loop => CurveUtils.PolygonArea(loop, normal)).FirstOrDefault();
        }

        private static double Bottom(IFace face)
        {
            return Outline(face).SelectMany(loop => loop).Select(p => p.Z).DefaultIfEmpty(0.0).Min();
        }

        private static double Length(IList<XYZ> ring, bool onPlan)
        {
            var length = 0.0;
            for (var i = 0; i < ring.Count; i++)
            {
                var a = ring[i];
                var b = ring[(i + 1) % ring.Count];
                length += onPlan ? Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y)) : a.DistanceTo(b);
            }
            return length;
        }

        /// <summary>
        /// The area of the part of the face between two elevations (ft), holes taken off (m²).
        /// </summary>
        private static double AreaBetween(IFace face, double low, double high)
        {
            var normal = FaceUtils.GetFaceCenterPointNormal(face);
            if (normal == null || high <= low)
            {
                return 0.0;
            }
            var loops = Outline(face).OrderByDescending(loop => CurveUtils.PolygonArea(loop, normal)).ToList();
            var area = 0.0;
            for (var i = 0; i < loops.Count; i++)
            {
                var clipped = Clip(Clip(loops[i], low, true), high, false);
                var loopArea = clipped.Count < 3 ? 0.0 : CurveUtils.PolygonArea(clipped, normal);
                area += i == 0 ? loopArea : -loopArea;
            }
            return Math.Max(0.0, area) * FeetToMeter * FeetToMeter;
        }

        /// <summary>
        /// The part of a ring above (keepAbove) or below an elevation.
        /// </summary>
        private static IList<XYZ> Clip(IList<XYZ> ring, double z, bool keepAbove)
        {
            Func<XYZ, bool> inside = p => keepAbove ? p.Z >= z : p.Z <= z;
            var result = new List<XYZ>();
            for (var i = 0; i < ring.Count; i++)
            {
                var current = ring[i];
                var next = ring[(i + 1) % ring.Count];
                if (inside(current))
                {
                    result.Add(current);
                }
                if (inside(current) != inside(next))
                {
                    var t = (z - current.Z) / (next.Z - current.Z);
                    result.Add(current + (next - current) * t);
                }
            }
            return result;
        }

        #endregion
    }
}

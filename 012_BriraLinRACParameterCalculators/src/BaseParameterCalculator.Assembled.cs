using System;
using System.Globalization;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.ParameterCalculators
{
    /// <summary>
    /// What the assembled-decoration (装配式装饰) calculators ask of an element (an ElementContext,
    /// CalculatorOptions.InputObj): whether it is a wall, a ceiling or a cylinder's face, its host's
    /// thickness, a position in a list of values, a unit conversion; and the family and type of
    /// the element last asked about, which their messages name.
    /// </summary>
    public abstract partial class BaseParameterCalculator
    {
        [ThreadStatic]
        private static string s_family;

        [ThreadStatic]
        private static string s_type;

        /// <summary>
        /// The family of the element last asked about.
        /// </summary>
        protected static string Family
        {
            get { return s_family ?? string.Empty; }
        }

        /// <summary>
        /// The type of the element last asked about.
        /// </summary>
        protected static string Type
        {
            get { return s_type ?? string.Empty; }
        }

        /// <summary>
        /// Keeps the family and type of the element asked about (its "family:type" name).
        /// </summary>
        internal static ElementContext Remember(object element)
        {
            var context = element as ElementContext;
            if (context != null)
            {
                var name = context.FamilyTypeName ?? string.Empty;
                var colon = name.IndexOf(':');
                s_family = colon < 0 ? name : name.Substring(0, colon);
                s_type = colon < 0 ? name : name.Substring(colon + 1);
            }
            return context;
        }

        /// <summary>
        /// Whether the element is a wall (the wall faces, 墙面, a finish is laid on).
        /// </summary>
        protected static bool IsWallAndEws(object element)
        {
            var context = Remember(element);
            return context != null && context.IsWall;
        }

        /// <summary>
        /// Whether the element is a ceiling (天棚).
        /// </summary>
        protected static bool IsCeiling(object element)
        {
            var context = Remember(element);
            var category = context == null ? null : context.Element.Category;
            return category != null && category.Id != null
                && category.Id.IntegerValue == (int)BriraLin.RvtWrapper.Core.DB.BuiltInCategory.OST_Ceilings;
        }

        /// <summary>
        /// Whether the element's surface is a cylinder's (a face of its solids is cylindrical: the
        /// round column a finish wraps).
        /// </summary>
        protected static bool IsFacuiFace(object element)
        {
            var context = Remember(element);
            return context != null && context.Solids.Any(s => s.Faces.Cast<IFace>().Any(f => f is ICylindricalFace));
        }

        /// <summary>
        /// The thickness of the element's host (itself without one) as its parameter shows it (e.g.
        /// "9mm"); empty without a thickness.
        /// </summary>
        protected static string GetHostThicknessProString(object element)
        {
            var parameter = ThicknessParameter(element);
            return parameter == null ? string.Empty : parameter.AsValueString() ?? parameter.AsString() ?? string.Empty;
        }

        /// <summary>
        /// The thickness of the element's host (itself without one); 0 without a thickness.
        /// </summary>
        internal static double GetHostThickness(object element)
        {
            var parameter = ThicknessParameter(element);
            return parameter == null || parameter.StorageType != StorageType.Double ? 0.0 : parameter.AsDouble();
        }

        private static IParameter ThicknessParameter(object element)
        {
            var context = element as ElementContext;
            if (context == null)
            {
                return null;
            }
            var host = context.HostObj ?? context;
            return host.Element.LookupParameter("厚度") ?? host.Element.LookupParameter("Thickness")
                ?? host.Element.LookupParameter("Width");
        }

        /// <summary>
        /// The position (from 0) of the value in a list of values apart by commas; -1 when it is not
        /// there.
        /// </summary>
        protected static int FindValue(string value, string list)
        {
            return Array.IndexOf((list ?? string.Empty).Split(','), value);
        }

        /// <summary>
        /// The value in another unit: the value by the conversion factor.
        /// </summary>
        protected static double UnitConvert(double factor, double value)
        {
            return value * factor;
        }
    }

    /// <summary>
    /// Measures of an element the assembled-decoration calculators take (FENVOVEL: their library's
    /// name).
    /// </summary>
    public static class FENVOVELCommonLibrary
    {
        /// <summary>
        /// The element's "family:type" name.
        /// </summary>
        public static string GetFamilyTypeName(object element)
        {
            var context = BaseParameterCalculator.Remember(element);
            return context == null ? string.Empty : context.FamilyTypeName;
        }

        /// <summary>
        /// The height of the element's bottom face: its box's lowest Z; 0 without a box.
        /// </summary>
        public static double GetWallBottomFaceHeight(object element)
        {
            var context = element as ElementContext;
            var box = context == null ? null : context.Box;
            return box == null || box.Min == null ? 0.0 : box.Min.Z;
        }

        /// <summary>
        /// The thickness of the element's host (itself without one).
        /// </summary>
        public static double GetHostPFThickness(object element)
        {
            return BaseParameterCalculator.GetHostThickness(element);
        }

        /// <summary>
        /// The area of the element's two sides: its two largest vertical planar faces; 0 without a
        /// solid.
        /// </summary>
        public static double GetDoubleSideCrosswiseLengthInScreen(object element)
        {
            var context = element as ElementContext;
            if (context == null)
            {
                return 0.0;
            }
            return context.Solids.SelectMany(s => s.Faces.Cast<IFace>()).OfType<IPlanarFace>()
                .Where(f => Math.Abs(f.Normal.Z) < 1e-6)
                .Select(f => f.Area).OrderByDescending(a => a).Take(2).Sum();
        }

        /// <summary>
        /// How far (in percent) the element's shape varies from its box: the part of the box its
        /// solids do not fill; 0 without a box or a solid.
        /// </summary>
        public static double GetVariationShapeSolid(object element)
        {
            var context = element as ElementContext;
            var box = context == null ? null : context.Box;
            if (box == null || box.Min == null || box.Max == null)
            {
                return 0.0;
            }
            var d = box.Max - box.Min;
            var boxVolume = d.X * d.Y * d.Z;
            if (boxVolume <= 0)
            {
                return 0.0;
            }
            var volume = context.Solids.Sum(s => s.Volume);
            return volume <= 0 ? 0.0 : Math.Max(0.0, (1.0 - volume / boxVolume) * 100.0);
        }

        /// <summary>
        /// The element's distance from its host (between their boxes; 0 when they touch or it has
        /// no host) as a result's first value ("Distance").
        /// </summary>
        public static Core.DB.Property.InterResult GetDistanceAndFace(object element, object application)
        {
            var result = new Core.DB.Property.InterResult();
            var context = element as ElementContext;
            var host = context == null ? null : context.HostObj;
            var a = context == null ? null : context.Box;
            var b = host == null ? null : host.Box;
            var distance = 0.0;
            if (a != null && b != null && a.Min != null && a.Max != null && b.Min != null && b.Max != null)
            {
                var dx = Math.Max(0.0, Math.Max(a.Min.X - b.Max.X, b.Min.X - a.Max.X));
                var dy = Math.Max(0.0, Math.Max(a.Min.Y - b.Max.Y, b.Min.Y - a.Max.Y));
                var dz = Math.Max(0.0, Math.Max(a.Min.Z - b.Max.Z, b.Min.Z - a.Max.Z));
                distance = Math.Sqrt(dx * dx + dy * dy + dz * dz);
            }
            result.SetValue("Distance", distance);
            return result;
        }
    }

    /// <summary>
    /// The assembled-decoration calculators' number functions.
    /// </summary>
    public static class FENVOVELCommonFunctions
    {
        /// <summary>
        /// The area one piece covers at most: half the 3600 a piece at distance 1 counts.
        /// </summary>
        public const double AreaThreshold = 1800.0;

        /// <summary>
        /// The number rounded to the decimals, as text.
        /// </summary>
        public static string NumberRounding(double value, int decimals)
        {
            return Math.Round(value, decimals).ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// An element's line work (its polyline: its location line).
    /// </summary>
    public class ArxFacade
    {
        private readonly ElementContext _element;

        public ArxFacade(object element)
        {
            _element = element as ElementContext;
        }

        /// <summary>
        /// The length of the element's polyline (its location line); 0 without one.
        /// </summary>
        public double GetPlineLength()
        {
            var curve = _element == null ? null : _element.LocationCurve;
            return curve == null ? 0.0 : curve.Length;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Quantity;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// The room-finish deductions: which components a finish deducts, the names of the deducted
    /// quantities, and the quantity each name stands for.
    /// </summary>
    public static class ZhuangShiManager
    {
        public const string DecutVolumeIntersectSurface = "DecutVolumeIntersectSurface";
        public const string DecutFaceAreaIntersectSurface = "DecutFaceAreaIntersectSurface";
        public const string DecutVolumeIntersectSurfaceAzv = "DecutVolumeIntersectSurfaceAzv";
        public const string DecutFaceAreaIntersectSurfaceAzv = "DecutFaceAreaIntersectSurfaceAzv";
        public const string DecutVolumeIntersectSurfaceAzvName = "扣减相交体积";
        public const string DecutFaceAreaIntersectSurfaceAzvName = "扣减相交面积";
        public const string DecutVolumeIntersectSurfaceGlmnofek = "DecutVolumeIntersectSurfaceGlmnofek";
        public const string DecutFaceAreaIntersectSurfaceGlmnofek = "DecutFaceAreaIntersectSurfaceGlmnofek";
        public const string DecutFaceAreaIntersectSurfaceQlmnofek = "DecutFaceAreaIntersectSurfaceQlmnofek";
        public const string DecutAreaIntersectSurfaceQlmnofek = "DecutAreaIntersectSurfaceQlmnofek";
        public const string DecutCounterTopConsumption = "DecutCounterTopConsumptionArea";
        public const string DecutFormwork = "DecutFormworkArea";
        public const string DecutTotalSoftpacking = "DecutTotalSoftpackingArea";
        public const string ReplaceFaceArea = "ReplaceFaceArea";
        public const string ReplaceVolume = "ReplaceVolume";
        public const string Height = "Height";
        public const string Length = "Length";

        /// <summary>
        /// The components a room finish deducts: openings, columns and the parts standing in the room.
        /// </summary>
        public static IEnumerable<Func<ModelInstance, bool>> ModelInstanceSelectors
        {
            get
            {
                return new Func<ModelInstance, bool>[]
                {
                    c => LandScope.IsOpening(c.ComponentType),
                    c => c.ComponentType == ComponentType.Zhu || c.ComponentType == ComponentType.GouZaoZhu,
                    c => c.ComponentType == ComponentType.LouTi || c.ComponentType == ComponentType.TaiJie
                };
            }
        }
    }

    /// <summary>
    /// Which components of a room a finish works against.
    /// </summary>
    public class LandScopeSelector
    {
        public LandScopeSelector(string name, Func<ModelInstance, bool> filter)
        {
            Name = name;
            Filter = filter;
        }

        public string Name { get; private set; }
        public Func<ModelInstance, bool> Filter { get; private set; }
    }

    /// <summary>
    /// The parts of a room a finish is measured against.
    /// </summary>
    public static class LandScope
    {
        private static readonly ComponentType[] Finishes =
        {
            ComponentType.QiangMian, ComponentType.QiangQun, ComponentType.TiJiao, ComponentType.TianPeng, ComponentType.DiMian
        };

        public static readonly LandScopeSelector RoomInnerSelector = new LandScopeSelector("RoomInner", c => c.ComponentType == ComponentType.FangJian);
        public static readonly LandScopeSelector RoomWallInnerSelector = new LandScopeSelector("RoomWallInner", c => c.ComponentType == ComponentType.Qiang);
        public static readonly LandScopeSelector RoomWallOuterSelector = new LandScopeSelector("RoomWallOuter", c => c.ComponentType == ComponentType.Qiang);
        public static readonly LandScopeSelector RoomWallMidSelector = new LandScopeSelector("RoomWallMid", c => c.ComponentType == ComponentType.Qiang);
        public static readonly LandScopeSelector RoomWallTopInnerSelector = new LandScopeSelector("RoomWallTopInner", c => c.ComponentType == ComponentType.Qiang);
        public static readonly LandScopeSelector RoomSoftInnerSelector = new LandScopeSelector("RoomSoftInner", c => c.ComponentType == ComponentType.QiangMian);
        public static readonly LandScopeSelector RoomStrongInnerSelector = new LandScopeSelector("RoomStrongInner", c => c.ComponentType == ComponentType.QiangQun);
        public static readonly LandScopeSelector RoomDecStructureSelector = new LandScopeSelector("RoomDecStructure", c => Finishes.Contains(c.ComponentType));
        public static readonly LandScopeSelector RoomFloorSelector = new LandScopeSelector("RoomFloor", c => c.ComponentType == ComponentType.DiMian);
        public static readonly LandScopeSelector RoomSurfaceSelector = new LandScopeSelector("RoomSurface", c => c.ComponentType == ComponentType.QiTaMian || c.ComponentType == ComponentType.ZiDingYiMian);
        public static readonly LandScopeSelector QiTaMianOfeebqscSelector = new LandScopeSelector("QiTaMianOfeebqsc", c => c.ComponentType == ComponentType.QiTaMian);

        internal static bool IsOpening(ComponentType type)
        {
            return type == ComponentType.Men || type == ComponentType.Chuang || type == ComponentType.MenLianChuang
                   || type == ComponentType.DaiXingChuang || type == ComponentType.DaiXingDong || type == ComponentType.PiaoChuang
                   || type == ComponentType.LaoHuChuang || type == ComponentType.QiangDong;
        }
    }

    /// <summary>
    /// A part of a room a finish is measured against: the components of it that meet the finish.
    /// It remembers what has been handled against it.
    /// </summary>
    public class ScopeInstance : ModelInstance
    {
        private readonly IList<ModelInstance> _members;
        private readonly HashSet<string> _handled = new HashSet<string>();

        public ScopeInstance(string name, IList<ModelInstance> members)
        {
            Name = name;
            _members = members;
        }

        public override IList<ModelInstance> Children
        {
            get { return _members; }
        }

        /// <summary>Marks the key handled; true the first time.</summary>
        internal bool Handle(string key)
        {
            return _handled.Add(key ?? string.Empty);
        }
    }

    public static class LandScopeExtensions
    {
        /// <summary>The part of the room the selector picks among what meets the finish (one scope).</summary>
        public static IList<ModelInstance> GetDeductComponents(this CalculatorOptions options, LandScopeSelector selector)
        {
            return new List<ModelInstance> { new ScopeInstance(selector.Name, options.DbComponents.Where(selector.Filter).ToList()) };
        }

        /// <summary>The part of the room the selector picks (see GetDeductComponents).</summary>
        public static IList<ModelInstance> GetModelInstanceForCalculate(this CalculatorOptions options, LandScopeSelector selector)
        {
            return options.GetDeductComponents(selector);
        }
    }

    /// <summary>Tolerances of the room-finish geometry, in mm.</summary>
    public static class GeoKits
    {
        public const double Geometry_Tolerance_10 = 10.0;
        public const double Geometry_Tolerance_HostIncl_100 = 100.0;
    }

    /// <summary>Whether components touch.</summary>
    public static class ComponentKit
    {
        /// <summary>
        /// Whether the component's box, grown by the tolerance (mm), meets the other's box (or, for a
        /// scope, any of its members').
        /// </summary>
        public static bool IsTouched(ModelInstance component, ModelInstance other, double tolerance)
        {
            var scope = other as ScopeInstance;
            return scope != null ? scope.Children.Any(m => Touch(component, m, tolerance)) : Touch(component, other, tolerance);
        }

        internal static bool Touch(ModelInstance a, ModelInstance b, double toleranceMm)
        {
            var ba = Box(a);
            var bb = Box(b);
            var t = toleranceMm / 304.8;
            return ba != null && bb != null
                   && ba.Min.X - t <= bb.Max.X && bb.Min.X - t <= ba.Max.X
                   && ba.Min.Y - t <= bb.Max.Y && bb.Min.Y - t <= ba.Max.Y
                   && ba.Min.Z - t <= bb.Max.Z && bb.Min.Z - t <= ba.Max.Z;
        }

        private static IBoundingBoxXYZ Box(ModelInstance instance)
        {
            var solid = instance == null || instance.Instance == null ? null : instance.Solid;
            return solid == null ? null : solid.GetBoundingBox();
        }
    }

    /// <summary>The centre of a polygon.</summary>
    public class PolygonBarycenter
    {
        public PolygonBarycenter(XYZ centre)
        {
            Cent = centre;
        }

        public XYZ Cent { get; private set; }
    }

    /// <summary>Relations of outlines in plan (the first loop of each is its outer boundary).</summary>
    public static class PolygonKit
    {
        public static PolygonBarycenter Barycenter(IList<XYZ> loop)
        {
            return new PolygonBarycenter(new XYZ(loop.Average(p => p.X), loop.Average(p => p.Y), loop.Average(p => p.Z)));
        }

        public static bool IsInside(XYZ point, IList<IList<XYZ>> loops)
        {
            return loops.Count > 0 && Contains(loops[0], point);
        }

        public static bool IsCompletelyInside(IList<IList<XYZ>> inner, IList<IList<XYZ>> outer)
        {
            return inner.Count > 0 && outer.Count > 0 && inner[0].All(p => Contains(outer[0], p));
        }

        public static bool IsNotOutIntersect(IList<IList<XYZ>> first, IList<IList<XYZ>> second)
        {
            return first.Count > 0 && second.Count > 0 && first[0].Any(p => Contains(second[0], p));
        }

        public static bool IsNotOutIntersectSpe(IList<IList<XYZ>> first, IList<IList<XYZ>> second)
        {
            return IsNotOutIntersect(first, second) || IsNotOutIntersect(second, first);
        }

        /// <summary>Whether the first outline crosses the second (partly inside, partly outside).</summary>
        public static bool InnerIntersect(IList<IList<XYZ>> first, IList<IList<XYZ>> second)
        {
            return first.Count > 0 && second.Count > 0
                   && first[0].Any(p => Contains(second[0], p)) && first[0].Any(p => !Contains(second[0], p));
        }

        private static bool Contains(IList<XYZ> polygon, XYZ point)
        {
            var inside = false;
            for (int i = 0, j = polygon.Count - 1; i < polygon.Count; j = i++)
            {
                var a = polygon[i];
                var b = polygon[j];
                if ((a.Y > point.Y) != (b.Y > point.Y)
                    && point.X < (b.X - a.X) * (point.Y - a.Y) / (b.Y - a.Y) + a.X)
                {
                    inside = !inside;
                }
            }
            return inside;
        }
    }

    public partial class BaseZhuangShiDeductionCalculator
    {
        /// <summary>The name of a component's deducted volume.</summary>
        protected const string DecutVolume = "DecutVolume";

        /// <summary>The name of a component's deducted face area.</summary>
        protected const string DecutFaceArea = "DecutFaceArea";

        /// <summary>The part (60 %) deducted where an opening only partly presses on the room.</summary>
        protected const double c_60 = 0.6;

        /// <summary>The name under which a component counts how often it met a second room.</summary>
        protected const string TwiceIntersectCount = "TwiceIntersectCount";

        /// <summary>How often a component may be deducted for meeting a second room.</summary>
        protected const int TwiceMaxCount = 2;

        /// <summary>The name of a component's opening size.</summary>
        protected const string OpeningSelector = "OpeningSelector";

        /// <summary>
        /// The component's quantity of the given name: its own value of that name when it has one,
        /// else what the name measures of it (a volume inside the finish in mm³, an area on it in
        /// mm², its length or height in mm).
        /// </summary>
        protected double GetDefOrCustValue(ModelInstance component, string name)
        {
            var custom = component.Attributes[name] ?? component.GetNamedValue(name);
            if (custom is double || custom is int || custom is decimal)
            {
                return Convert.ToDouble(custom);
            }
            var host = Option == null ? null : Option.BaseComponent;
            if (name.Contains("Volume"))
            {
                return host == null ? 0.0 : GetDeductVolume(host, component);
            }
            if (name.Contains("Area") || name.Contains("Formwork") || name.Contains("Softpacking"))
            {
                return host == null ? 0.0 : GetDeductArea(host, component);
            }
            if (name.Contains("Length"))
            {
                return component.CalculateQuantity(QuantityType.Length);
            }
            if (name.Contains("Height"))
            {
                return component.CalculateQuantity(QuantityType.Height);
            }
            return 0.0;
        }

        /// <summary>Deducts the value the component takes from the finish in the room (by its name).</summary>
        protected void DeductionComponentObject(CalculatorOptions i, InterResult o, ModelInstance room, ModelInstance component, double value)
        {
            DeductionDicVal(GetName(component), value, o);
        }

        /// <summary>Deducts the value under the given name.</summary>
        protected void DeductionObject(CalculatorOptions i, InterResult o, ModelInstance component, double value, ModelInstance room, string name)
        {
            DeductionDicVal(name, value, o);
        }

        /// <summary>Deducts the component's quantity of the given name, under the given name.</summary>
        protected void DeductionObject(ModelInstance room, CalculatorOptions i, InterResult o, ModelInstance component, string quantityName, string name)
        {
            DeductionDicVal(name, GetDefOrCustValue(component, quantityName), o);
        }

        /// <summary>Deducts the area under the quantity's name; the length and volume are recorded beside it.</summary>
        protected void DeductionObject(ModelInstance room, CalculatorOptions i, InterResult o, string uuid, double length, double area, double volume, string name)
        {
            DeductionDicVal(name, area, o);
            o.AddValue(name + "Length", length);
            o.AddValue(name + "Volume", volume);
        }

        protected string GetUUID(ModelInstance component)
        {
            return component.Id.ToString();
        }

        protected string GetUUIDBackup(ModelInstance component)
        {
            return component.BackendAsscociateElementId;
        }

        protected string GetName(ModelInstance component)
        {
            return component.ComponentDef != null ? component.ComponentDef.Name : component.Name;
        }

        /// <summary>Whether the component is still to be handled against the scope (true the first time).</summary>
        protected bool IsContinue(ModelInstance component, ModelInstance scope)
        {
            return IsContinue(GetUUID(component), scope);
        }

        /// <summary>Whether the key is still to be handled against the scope (true the first time).</summary>
        protected bool IsContinue(string key, ModelInstance scope)
        {
            var s = scope as ScopeInstance;
            return s == null || s.Handle(key);
        }

        /// <summary>Whether the component meets the room and any member of the scope.</summary>
        protected bool IsIntersectAny(ModelInstance component, ModelInstance room, ModelInstance scope)
        {
            return ComponentKit.Touch(component, room, 0.0) && ComponentKit.IsTouched(component, scope, 0.0);
        }

        /// <summary>Whether the component meets the room and any member of the scope.</summary>
        protected bool IsIntersectMng(ModelInstance component, ModelInstance room, ModelInstance scope)
        {
            return IsIntersectAny(component, room, scope);
        }

        /// <summary>Whether the component meets any of the openings.</summary>
        protected bool IsIntersectContinue(ModelInstance component, ModelInstance room, IList<ModelInstance> openings)
        {
            return openings.Any(opening => ComponentKit.Touch(component, opening, 0.0));
        }

        /// <summary>How many members of the scope the component meets.</summary>
        protected int IsNotOutIntersectCount(ModelInstance component, ModelInstance room, ModelInstance scope, string uuid)
        {
            return scope.Children.Count(m => ComponentKit.Touch(component, m, 0.0));
        }

        protected IList<ModelInstance> CombineComponent(IList<ModelInstance> first, IList<ModelInstance> second)
        {
            return first.Concat(second).GroupBy(c => c.Id).Select(g => g.First()).ToList();
        }

        protected IList<ModelInstance> FindComponent(IList<ModelInstance> components, Func<ModelInstance, bool> filter)
        {
            return components.Where(filter).ToList();
        }

        /// <summary>Whether the component is a lintel.</summary>
        protected static bool IsGlMnofek(ModelInstance component)
        {
            return component.ComponentType == ComponentType.GuoLiang || component.ComponentType == ComponentType.YuZhiGuoLiang;
        }

        /// <summary>Whether the component is a ring beam.</summary>
        protected static bool IsQlMnofek(ModelInstance component)
        {
            return component.ComponentType == ComponentType.QuanLiang;
        }

        /// <summary>Whether the component is a casing (its define's name says 套).</summary>
        protected bool GetTao(ModelInstance component)
        {
            var name = GetName(component);
            return name != null && name.Contains("套");
        }

        /// <summary>Counts one more route through the room (on the room).</summary>
        protected void IncreaseRoute(ModelInstance room, CalculatorOptions i)
        {
            room.Attributes["Route"] = (room.Attributes["Route"] as int? ?? 0) + 1;
        }

        /// <summary>Adds to the surface the members of the scope that meet the room.</summary>
        protected void IncreaseObject(ModelInstance room, CalculatorOptions i, ModelInstance surface, ModelInstance scope)
        {
            surface.Attributes["Object"] = (surface.Attributes["Object"] as int? ?? 0)
                                           + scope.Children.Count(m => ComponentKit.Touch(m, room, 0.0));
        }

        /// <summary>Adds to the surface the length (mm) of the first scope's members touching the second's.</summary>
        protected void IncreaseLength(ModelInstance room, CalculatorOptions i, ModelInstance surface, ModelInstance scope, ModelInstance other, double tolerance)
        {
            var length = scope.Children.Where(m => ComponentKit.IsTouched(m, other, tolerance)).Sum(m => m.CalculateQuantity(QuantityType.Length));
            surface.Attributes["Length"] = (surface.Attributes["Length"] as double? ?? 0.0) + length;
        }
    }
}

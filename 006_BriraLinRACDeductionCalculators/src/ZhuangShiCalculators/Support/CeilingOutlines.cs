using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using BriraLin.RAC.Geometry;
using Clipper2Lib;

namespace ClipperLib
{
    /// <summary>How the inside of overlapping outlines is told (the fill rules of polygon clipping).</summary>
    public enum PolyFillType
    {
        pftEvenOdd,
        pftNonZero,
        pftPositive,
        pftNegative
    }
}

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>A closed outline in space (its corners in order, in the model's feet).</summary>
    public class Line3d
    {
        public Line3d(IList<XYZ> points)
        {
            Points = points;
        }

        public IList<XYZ> Points { get; private set; }
    }

    /// <summary>Data handed to the clipping.</summary>
    public class ClipperDateStruct<T>
    {
        public T TData { get; set; }
    }

    public static class OutlineExtensions
    {
        private const double MmPerFoot = GeometryUtils.Feet2MilliMeter;

        /// <summary>The outlines as polygons in plan (mm).</summary>
        public static PathsD ConvertOutLineInfoToPolygon(this IEnumerable<Line3d> outlines)
        {
            var paths = new PathsD();
            foreach (var outline in outlines.Where(o => o != null && o.Points.Count >= 3))
            {
                var path = new PathD();
                foreach (var point in outline.Points)
                {
                    path.Add(new PointD(point.X * MmPerFoot, point.Y * MmPerFoot));
                }
                paths.Add(path);
            }
            return paths;
        }

        public static bool IsNull(this object value)
        {
            return value == null;
        }

        public static bool IsNotNull(this object value)
        {
            return value != null;
        }

        /// <summary>Whether the text is one of the values.</summary>
        public static bool EqualsEx(this string text, params string[] values)
        {
            return text != null && values.Contains(text);
        }

        /// <summary>
        /// Whether the component is a box about the axis: its solid's volume is its plan area (the area given,
        /// in mm²) by its height, within the tolerance (a share of the volume).
        /// </summary>
        public static bool IsRectangular(this ModelInstance component, ISolid solid, Vector3d axis, double tolerance, double area)
        {
            var box = solid == null ? null : solid.GetBoundingBox();
            if (box == null || area <= 0.0)
            {
                return false;
            }
            var plan = (box.Max.X - box.Min.X) * (box.Max.Y - box.Min.Y) * MmPerFoot * MmPerFoot;
            return Math.Abs(plan - solid.Volume / (box.Max.Z - box.Min.Z) * MmPerFoot * MmPerFoot) <= tolerance * plan;
        }
    }

    /// <summary>
    /// Clips outlines: the area (mm²) of the first list, within the second when that is switched on (its
    /// overlap with it), else of the first list as a whole; overlapping polygons count once unless
    /// OpenDoubleType counts each of them.
    /// </summary>
    public class ClipperManager
    {
        public PathsD ClipperList { get; set; }

        public PathsD ClipperList1 { get; set; }

        public bool OpenDoubleType { get; set; }

        public ClipperLib.PolyFillType CuttingMethodType { get; set; }

        public bool OpenClipperList1 { get; set; }

        public double PolygonClipperAndCalarea()
        {
            var subject = ClipperList ?? new PathsD();
            var fill = (FillRule)(int)CuttingMethodType;
            if (OpenClipperList1)
            {
                var clip = ClipperList1 ?? new PathsD();
                return OpenDoubleType
                    ? subject.Sum(p => Math.Abs(Clipper.Area(Clipper.Intersect(new PathsD { p }, clip, fill))))
                    : Math.Abs(Clipper.Area(Clipper.Intersect(subject, clip, fill)));
            }
            return OpenDoubleType ? subject.Sum(p => Math.Abs(Clipper.Area(p))) : Math.Abs(Clipper.Area(Clipper.Union(subject, fill)));
        }
    }

    /// <summary>A structure's solid as it stands in a finish: it can lose an outline's prism and be read by its faces.</summary>
    public class StructureSolid
    {
        public StructureSolid(ISolid solid)
        {
            Solid = solid;
        }

        public ISolid Solid { get; private set; }

        /// <summary>The solid less the vertical prism of the outline (through the solid's height); null when nothing is left.</summary>
        public static StructureSolid operator -(StructureSolid solid, Line3d outline)
        {
            var box = solid.Solid.GetBoundingBox();
            var app = MefContainer.Container.GetExportedValue<ICreationApplication>();
            var points = outline.Points.Select(p => new XYZ(p.X, p.Y, box.Min.Z - 1.0)).ToList();
            var curves = points.Select((p, k) => (ICurve)app.NewLineBound(p, points[(k + 1) % points.Count])).ToList();
            var prism = MefContainer.Container.GetExportedValue<IGeometryCreationUtilities>()
                .CreateExtrusionGeometry(new List<ICurveLoop> { app.NewCurveLoop(curves) }, XYZ.BasisZ, box.Max.Z - box.Min.Z + 2.0);
            var rest = MefContainer.Container.GetExportedValue<IBooleanOperationsUtils>().ExecuteBooleanOperation(solid.Solid, prism, BooleanOperationsType.Difference);
            return rest == null || rest.Volume <= 0.0 ? null : new StructureSolid(rest);
        }

        /// <summary>The faces bounding the solid.</summary>
        public IList<IFace> GetBoundary()
        {
            return Solid.Faces.Cast<IFace>().ToList();
        }

        /// <summary>The solid's footprint: the outline of its box in plan at its bottom.</summary>
        public Line3d GetGeJiXian()
        {
            var box = Solid.GetBoundingBox();
            return new Line3d(new List<XYZ>
            {
                new XYZ(box.Min.X, box.Min.Y, box.Min.Z), new XYZ(box.Max.X, box.Min.Y, box.Min.Z),
                new XYZ(box.Max.X, box.Max.Y, box.Min.Z), new XYZ(box.Min.X, box.Max.Y, box.Min.Z)
            });
        }
    }

    /// <summary>The helpers of the finishes by category: whether a component is left out and the rule it is counted under.</summary>
    public class CalculatorHelperFactory
    {
        private readonly DeductionRuleNames _rules;

        public CalculatorHelperFactory(DeductionRuleNames rules)
        {
            _rules = rules;
        }

        /// <summary>Whether the component is a fire-protection layer (its value XF is not 0).</summary>
        public bool CheckXF(ModelInstance component)
        {
            return component.GetNamedNumber("XF") != 0.0;
        }

        /// <summary>Whether the component is an explosion-proof layer (its value FB is not 0).</summary>
        public bool CheckFB(ModelInstance component)
        {
            return component.GetNamedNumber("FB") != 0.0;
        }

        /// <summary>The helper of the category (one for every category here).</summary>
        public DeductionRuleNames this[string categoryName]
        {
            get { return _rules; }
        }
    }

    /// <summary>The names of the rules in force a component is counted under.</summary>
    public class DeductionRuleNames
    {
        private readonly CalculatorOptions _options;

        public DeductionRuleNames(CalculatorOptions options)
        {
            _options = options;
        }

        /// <summary>The rule's name and the component's category (split by PROPERTY_SPLIT_CHAR); empty without a rule.</summary>
        public string GetRuleName(ModelInstance component)
        {
            var rule = _options == null ? null : _options.DeductionRuleItem;
            return rule == null || string.IsNullOrEmpty(rule.ExpressionName) ? string.Empty
                : rule.ExpressionName + BriraLin.RAC.Utility.GlobalOption.PROPERTY_SPLIT_CHAR + component.CategoryName;
        }
    }

    /// <summary>A rule in force as the finishes read it: its name, the OM it is kept under and the property it gives.</summary>
    public class RuleData
    {
        public RuleData(string ruleName, string om, string propertyCode)
        {
            RuleName = ruleName;
            OM = om;
            PropertyCode = propertyCode;
        }

        public string RuleName { get; private set; }
        public string OM { get; private set; }
        public string PropertyCode { get; private set; }
    }

    /// <summary>Where a formula member is kept.</summary>
    public enum FormulaMemberType
    {
        OMFL
    }

    /// <summary>The formulas of a result, kept on it by property.</summary>
    public class FormulaPipeContext
    {
        public const string FormulasName = "Formulas";

        private readonly InterResult _result;

        public FormulaPipeContext(InterResult result)
        {
            _result = result;
        }

        /// <summary>Keeps the formula on the result (one per component and property, the last kept).</summary>
        public void SaveOrUpdateFormula(InterResult formula, FormulaMemberType type, string nameKey)
        {
            if (_result == null)
            {
                return;
            }
            var formulas = _result[FormulasName] as List<InterResult>;
            if (formulas == null)
            {
                formulas = new List<InterResult>();
                _result[FormulasName] = formulas;
            }
            formulas.RemoveAll(f => f.OMID == formula.OMID && f.PropertyCode == formula.PropertyCode);
            formulas.Add(formula);
        }
    }
}

namespace BriraLin.RAC.DeductionCalculators
{
    using BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators;

    public partial class BaseDeductionCalculator
    {
        private const double MmPerFootOfFinishes = GeometryUtils.Feet2MilliMeter;

        private readonly Dictionary<Guid, Line3d> _outlines = new Dictionary<Guid, Line3d>();

        /// <summary>The helpers of the finishes by category.</summary>
        protected CalculatorHelperFactory CalculatorHelperFactory
        {
            get { return new CalculatorHelperFactory(new DeductionRuleNames(Option)); }
        }

        /// <summary>The rules in force (the options' list, else their rule), as the finishes read them.</summary>
        protected IEnumerable<RuleData> RuleDataDic
        {
            get
            {
                var rules = Option == null ? null : Option.DeductionRuleItemList ?? (Option.DeductionRuleItem == null ? null : new[] { Option.DeductionRuleItem });
                return (rules ?? Enumerable.Empty<BriraLin.RAC.Core.DB.Rules.DeductionRuleItem>())
                    .Select(r => new RuleData(r.ExpressionName ?? string.Empty, r.Level1 ?? string.Empty, r.InterQtyCode ?? string.Empty)).ToList();
            }
        }

        /// <summary>The thickness (mm) of the finish layer named on the component (its value of that name; 0 without it).</summary>
        protected double GetFWc(ModelInstance component, string layerName)
        {
            return component.GetNamedNumber(layerName);
        }

        /// <summary>The finish's height: the layer's thickness, else (0) the component's own height (mm).</summary>
        protected double ZeroOmhd(ModelInstance component, double thickness)
        {
            return thickness > 0.0 ? thickness : component.Height;
        }

        /// <summary>Builds the finish's outline (its plan at the bottom of its box), read by GetOutLine and ParameterFilter.</summary>
        protected void BuildMcForZhuangShi(ModelInstance component)
        {
            var solid = component.Instance == null ? null : component.Solid;
            _outlines[component.Id] = solid == null ? null : new StructureSolid(solid).GetGeJiXian();
        }

        /// <summary>The outlines of the component the code reads: its plan outline (none before it is built).</summary>
        protected List<Line3d> GetOutLine(string code, ModelInstance component)
        {
            Line3d outline;
            return _outlines.TryGetValue(component.Id, out outline) && outline != null ? new List<Line3d> { outline } : new List<Line3d>();
        }

        /// <summary>The outlines the component's parameters count over: its plan outline.</summary>
        protected List<Line3d> ParameterFilter(ModelInstance component)
        {
            return GetOutLine(null, component);
        }

        /// <summary>Whether every condition holds.</summary>
        protected static bool AllTrue(params bool[] conditions)
        {
            return conditions.All(c => c);
        }

        /// <summary>Marks the component abnormal with the reason's number (its Tag).</summary>
        protected void MarkAbnormal(ModelInstance component, int reason)
        {
            component.Tag = "Abnormal:" + reason;
        }

        /// <summary>Drops the outlines built so far, so they are read again without what this deduction took.</summary>
        protected void ReCalDataBaseDataWithNoDeduct()
        {
            _outlines.Clear();
        }

        /// <summary>Keeps the finish's area under the code on the result, with its height (under the code and .Height).</summary>
        protected void SaveIntResultToFromulaPipe(ModelInstance component, InterResult result, double area, double height, string code, bool deducted, string nameKey)
        {
            SaveIntResultToFromulaPipe(component, result, area, code, deducted, nameKey);
            result[code + ".Height"] = height;
        }

        /// <summary>Keeps the value under the code on the result (added to what is there); taken off the result when deducted.</summary>
        protected void SaveIntResultToFromulaPipe(ModelInstance component, InterResult result, double value, string code, bool deducted, string nameKey)
        {
            if (deducted)
            {
                DeductionDicVal(code, value, result);
                return;
            }
            result[code] = ((result[code] as double?) ?? 0.0) + value;
        }

        /// <summary>Whether the relation rule holds for the component.</summary>
        protected bool IsRuleMatched(Func<ModelInstance, bool> rule, ModelInstance component)
        {
            return rule(component);
        }

        /// <summary>The finish is on a wall: a wall meets it.</summary>
        protected Func<ModelInstance, bool> RelationRule
        {
            get { return c => CurrentModel.GetIntersectComponents(c).Any(m => m.ComponentType == ComponentType.Qiang || m.ComponentType == ComponentType.RenFangQiang); }
        }

        /// <summary>The finish is on a floor bed: a floor or a slab meets it.</summary>
        protected Func<ModelInstance, bool> DipeiRelationRule
        {
            get { return c => CurrentModel.GetIntersectComponents(c).Any(m => m.ComponentType == ComponentType.DiMian || m.ComponentType == ComponentType.Ban); }
        }

        /// <summary>The structures meeting the finish, by their group: 墙柱 (walls, columns), 梁板 (beams, slabs).</summary>
        protected IDictionary<string, List<ModelInstance>> GetStructComponentsGroup
        {
            get
            {
                var components = Compoent == null ? new List<ModelInstance>() : CurrentModel.GetIntersectComponents(Compoent);
                var groups = new Dictionary<string, List<ModelInstance>>();
                Action<string, Func<ModelInstance, bool>> add = (name, kind) =>
                {
                    var members = components.Where(kind).ToList();
                    if (members.Count > 0)
                    {
                        groups[name] = members;
                    }
                };
                add("墙柱", c => c.ComponentType == ComponentType.Qiang || c.ComponentType == ComponentType.Zhu || c.ComponentType == ComponentType.GouZaoZhu);
                add("梁板", c => c.ComponentType == ComponentType.Liang || c.ComponentType == ComponentType.Ban);
                return groups;
            }
        }

        /// <summary>The structure's solid as it meets the component (their overlap; null when they do not meet).</summary>
        protected StructureSolid GetStructureSolid(ModelInstance component, ISolid solid)
        {
            var own = component.Instance == null ? null : component.Solid;
            if (own == null || solid == null)
            {
                return null;
            }
            var overlap = MefContainer.Container.GetExportedValue<IBooleanOperationsUtils>().ExecuteBooleanOperation(own, solid, BooleanOperationsType.Intersect);
            return overlap == null || overlap.Volume <= 0.0 ? new StructureSolid(solid) : new StructureSolid(overlap);
        }

        /// <summary>The height (model units) the face's corners reach above its lowest corner.</summary>
        protected double FindMaxHeightByVertices(IFace face)
        {
            var points = face.EdgeLoops.Cast<IEdgeArray>().SelectMany(l => l.Cast<IEdge>()).Select(e => e.AsCurve().GetEndPoint(0)).ToList();
            return points.Count == 0 ? 0.0 : points.Max(p => p.Z) - points.Min(p => p.Z);
        }

        /// <summary>The name of the value holding the floor bed's bottom section area.</summary>
        protected string DipeiBottomAreaNeedName
        {
            get { return "DipeiBottomArea"; }
        }

        /// <summary>The formulas of the result being calculated.</summary>
        protected FormulaPipeContext PipleContext
        {
            get { return new FormulaPipeContext(Option == null ? null : Option.InterResult); }
        }
    }
}

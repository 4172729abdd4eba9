// A stand-in for the Revit API: FilteredElementCollector and the element filters and filter rules.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>The document's elements (or a view's, or a given set) narrowed by the filters applied, in id order.</summary>
    public class FilteredElementCollector : IEnumerable<Element>, IDisposable
    {
        private readonly Document doc;
        private readonly Func<Element, bool> scope;
        private readonly List<ElementFilter> filters = new List<ElementFilter>();
        private readonly HashSet<ElementId> excluded = new HashSet<ElementId>();
        private readonly List<FilteredElementCollector> unions = new List<FilteredElementCollector>();
        public FilteredElementCollector(Document document) { doc = document; scope = e => true; }
        /// <summary>The elements visible in the view: on its level (plans) or anywhere (other views), not hidden in it.</summary>
        public FilteredElementCollector(Document document, ElementId viewId)
        {
            doc = document;
            var view = document.GetElement(viewId) as View ?? throw new Exceptions.ArgumentException("The view does not exist.");
            scope = e => !(e is ElementType) && !(e is View) && !view.hidden.Contains(e.Id) && (e.OwnerViewId == ElementId.InvalidElementId || e.OwnerViewId == viewId) && view.Shows(e);
        }
        public FilteredElementCollector(Document document, ICollection<ElementId> elementIds) { doc = document; var ids = new HashSet<ElementId>(elementIds); scope = e => ids.Contains(e.Id); }
        private IEnumerable<Element> Items() =>
            doc.Elements.Where(e => scope(e) && !excluded.Contains(e.Id) && filters.All(f => f.PassesFilter(e))).Union(unions.SelectMany(u => u.Items())).OrderBy(e => e.Id.IntegerValue);
        public FilteredElementCollector WherePasses(ElementFilter filter) { filters.Add(filter); return this; }
        public FilteredElementCollector OfClass(Type type) => WherePasses(new ElementClassFilter(type));
        public FilteredElementCollector OfCategory(BuiltInCategory category) => WherePasses(new ElementCategoryFilter(category));
        public FilteredElementCollector WhereElementIsElementType() => WherePasses(new ElementIsElementTypeFilter(false));
        public FilteredElementCollector WhereElementIsNotElementType() => WherePasses(new ElementIsElementTypeFilter(true));
        public FilteredElementCollector WhereElementIsViewIndependent() => WherePasses(new ElementOwnerViewFilter(ElementId.InvalidElementId));
        public FilteredElementCollector OwnedByView(ElementId viewId) => WherePasses(new ElementOwnerViewFilter(viewId));
        public FilteredElementCollector Excluding(ICollection<ElementId> idsToExclude) { foreach (var id in idsToExclude) excluded.Add(id); return this; }
        public FilteredElementCollector UnionWith(FilteredElementCollector other) { unions.Add(other); return this; }
        public FilteredElementCollector IntersectWith(FilteredElementCollector other) { var ids = new HashSet<ElementId>(other.ToElementIds()); filters.Add(new IdSetFilter(ids)); return this; }
        public IList<Element> ToElements() => Items().ToList();
        public ICollection<ElementId> ToElementIds() => Items().Select(e => e.Id).ToList();
        public Element FirstElement() => Items().FirstOrDefault();
        public IEnumerator<Element> GetEnumerator() => Items().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        /// <summary>
        /// In this stub IsValidObject is always true and Dispose does nothing, so a collector still
        /// reports itself valid after Dispose; in Revit it reports false once disposed.
        /// </summary>
        public bool IsValidObject => true;
        public void Dispose() { }
        private class IdSetFilter : ElementFilter { private readonly HashSet<ElementId> ids; public IdSetFilter(HashSet<ElementId> s) { ids = s; } internal override bool Pass(Element e) => ids.Contains(e.Id); }
    }

    public abstract class ElementFilter : APIObject
    {
        internal bool inverted;
        internal abstract bool Pass(Element e);
        public bool PassesFilter(Element element) => Pass(element) != inverted;
        public bool PassesFilter(Document document, ElementId elementId) => PassesFilter(document.GetElement(elementId));
        public bool Inverted => inverted;
    }

    public abstract class ElementQuickFilter : ElementFilter { }
    public abstract class ElementSlowFilter : ElementFilter { }

    public abstract class ElementLogicalFilter : ElementFilter
    {
        internal readonly List<ElementFilter> filters;
        internal ElementLogicalFilter(IEnumerable<ElementFilter> f) { filters = f.ToList(); }
        public IList<ElementFilter> GetFilters() => filters.ToList();
    }

    public class LogicalAndFilter : ElementLogicalFilter
    {
        public LogicalAndFilter(IList<ElementFilter> filters) : base(filters) { }
        public LogicalAndFilter(ElementFilter filter1, ElementFilter filter2) : base(new[] { filter1, filter2 }) { }
        internal override bool Pass(Element e) => filters.All(f => f.PassesFilter(e));
    }

    public class LogicalOrFilter : ElementLogicalFilter
    {
        public LogicalOrFilter(IList<ElementFilter> filters) : base(filters) { }
        public LogicalOrFilter(ElementFilter filter1, ElementFilter filter2) : base(new[] { filter1, filter2 }) { }
        internal override bool Pass(Element e) => filters.Any(f => f.PassesFilter(e));
    }

    public class ElementClassFilter : ElementQuickFilter
    {
        public ElementClassFilter(Type type) : this(type, false) { }
        public ElementClassFilter(Type type, bool inverted) { ObjectType = type; this.inverted = inverted; }
        public Type ObjectType { get; }
        internal override bool Pass(Element e) => ObjectType.IsInstanceOfType(e);
    }

    public class ElementMulticlassFilter : ElementQuickFilter
    {
        private readonly List<Type> types;
        public ElementMulticlassFilter(IList<Type> typeList) : this(typeList, false) { }
        public ElementMulticlassFilter(IList<Type> typeList, bool inverted) { types = typeList.ToList(); this.inverted = inverted; }
        internal override bool Pass(Element e) => types.Any(t => t.IsInstanceOfType(e));
    }

    public class ElementCategoryFilter : ElementQuickFilter
    {
        public ElementCategoryFilter(BuiltInCategory category) : this(new ElementId(category), false) { }
        public ElementCategoryFilter(BuiltInCategory category, bool inverted) : this(new ElementId(category), inverted) { }
        public ElementCategoryFilter(ElementId categoryId) : this(categoryId, false) { }
        public ElementCategoryFilter(ElementId categoryId, bool inverted) { CategoryId = categoryId; this.inverted = inverted; }
        public ElementId CategoryId { get; }
        internal override bool Pass(Element e) => e.Category != null && e.Category.Id == CategoryId;
    }

    /// <summary>Passes element types, or (when <c>inverted</c>) everything but element types.</summary>
    public class ElementIsElementTypeFilter : ElementQuickFilter
    {
        public ElementIsElementTypeFilter() : this(false) { }
        public ElementIsElementTypeFilter(bool inverted) { this.inverted = inverted; }
        internal override bool Pass(Element e) => e is ElementType;
    }

    public class ElementOwnerViewFilter : ElementQuickFilter
    {
        private readonly ElementId view;
        public ElementOwnerViewFilter(ElementId viewId) : this(viewId, false) { }
        public ElementOwnerViewFilter(ElementId viewId, bool inverted) { view = viewId; this.inverted = inverted; }
        internal override bool Pass(Element e) => e.OwnerViewId == view;
    }

    public class ElementIsCurveDrivenFilter : ElementQuickFilter
    {
        public ElementIsCurveDrivenFilter() : this(false) { }
        public ElementIsCurveDrivenFilter(bool inverted) { this.inverted = inverted; }
        internal override bool Pass(Element e) => e.Location is LocationCurve;
    }

    public enum CurveElementType { Invalid = -1, ModelCurve = 0, DetailCurve = 1, SymbolicCurve = 2, CurveByPoints = 4, RoomSeparation = 5, SpaceSeparation = 7, AreaSeparation = 6 }

    public class CurveElementFilter : ElementQuickFilter
    {
        public CurveElementFilter(CurveElementType curveElementType) : this(curveElementType, false) { }
        public CurveElementFilter(CurveElementType curveElementType, bool inverted) { CurveElementType = curveElementType; this.inverted = inverted; }
        public CurveElementType CurveElementType { get; }
        internal override bool Pass(Element e) => e is CurveElement c && c.CurveElementType == CurveElementType;
    }

    /// <summary>Passes elements whose bounding box meets (or lies inside) the outline.</summary>
    public class BoundingBoxIntersectsFilter : ElementQuickFilter
    {
        private readonly Outline outline; private readonly double tol;
        public BoundingBoxIntersectsFilter(Outline outline) : this(outline, 0, false) { }
        public BoundingBoxIntersectsFilter(Outline outline, double tolerance) : this(outline, tolerance, false) { }
        public BoundingBoxIntersectsFilter(Outline outline, bool inverted) : this(outline, 0, inverted) { }
        public BoundingBoxIntersectsFilter(Outline outline, double tolerance, bool inverted) { this.outline = outline; tol = tolerance; this.inverted = inverted; }
        internal override bool Pass(Element e) { var b = e.get_BoundingBox(null); return b != null && outline.Intersects(new Outline(b.Min, b.Max), tol); }
    }

    public class BoundingBoxIsInsideFilter : ElementQuickFilter
    {
        private readonly Outline outline; private readonly double tol;
        public BoundingBoxIsInsideFilter(Outline outline) : this(outline, 0, false) { }
        public BoundingBoxIsInsideFilter(Outline outline, double tolerance) : this(outline, tolerance, false) { }
        public BoundingBoxIsInsideFilter(Outline outline, double tolerance, bool inverted) { this.outline = outline; tol = tolerance; this.inverted = inverted; }
        internal override bool Pass(Element e) { var b = e.get_BoundingBox(null); return b != null && outline.Contains(b.Min, tol) && outline.Contains(b.Max, tol); }
    }

    /// <summary>Passes elements whose solid meets the given element's solid (box-shaped solids exactly, others by their bounding boxes).</summary>
    public class ElementIntersectsElementFilter : ElementSlowFilter
    {
        private readonly Element other;
        public ElementIntersectsElementFilter(Element element) : this(element, false) { }
        public ElementIntersectsElementFilter(Element element, bool inverted) { other = element; this.inverted = inverted; }
        internal override bool Pass(Element e)
        {
            if (e.Id == other.Id) return false;
            var a = e.BuildSolid(); var b = other.BuildSolid();
            if (a == null || b == null) return false;
            if (a.IsBoxShaped && b.IsBoxShaped) return BooleanOperationsUtils.ExecuteBooleanOperation(a, b, BooleanOperationsType.Intersect).Volume > 1e-9;
            // Here solids that are not box-shaped are compared only by their bounding boxes,
            // whereas Revit intersects the actual geometry. Two L-shaped elements whose boxes
            // overlap but whose solids do not touch therefore pass in this stub but not in Revit.
            var x = a.GetBoundingBox(); var y = b.GetBoundingBox();
            return new Outline(x.Min, x.Max).Intersects(new Outline(y.Min, y.Max), 0);
        }
    }

    public class AreaFilter : ElementSlowFilter { internal override bool Pass(Element e) => e is Area; }

    public class ElementParameterFilter : ElementSlowFilter
    {
        private readonly List<FilterRule> rules;
        public ElementParameterFilter(FilterRule rule) : this(new List<FilterRule> { rule }, false) { }
        public ElementParameterFilter(FilterRule rule, bool inverted) : this(new List<FilterRule> { rule }, inverted) { }
        public ElementParameterFilter(IList<FilterRule> rules) : this(rules, false) { }
        public ElementParameterFilter(IList<FilterRule> rules, bool inverted) { this.rules = rules.ToList(); this.inverted = inverted; }
        public IList<FilterRule> GetRules() => rules.ToList();
        internal override bool Pass(Element e) => rules.All(r => r.ElementPasses(e));
    }

    public abstract class FilterRule : APIObject
    {
        public abstract bool ElementPasses(Element element);
    }

    /// <summary>Passes the elements of the given categories.</summary>
    public class FilterCategoryRule : FilterRule
    {
        private ICollection<ElementId> categories;
        public FilterCategoryRule(ICollection<ElementId> categories) { this.categories = categories.ToList(); }
        public ICollection<ElementId> GetCategories() => categories.ToList();
        public bool SetCategories(ICollection<ElementId> categories) { this.categories = categories.ToList(); return true; }
        public override bool ElementPasses(Element element) => element.Category != null && categories.Contains(element.Category.Id);
            /// <summary>Whether each id names a category of elements (a built-in category).</summary>
        public static bool AllCategoriesFilterable(ICollection<ElementId> categories) => categories.All(c => c.IntegerValue < -1 && Enum.IsDefined(typeof(BuiltInCategory), c.IntegerValue));
    }

    public class FilterInverseRule : FilterRule
    {
        public FilterInverseRule(FilterRule innerRule) { InnerRule = innerRule; }
        public FilterRule InnerRule { get; private set; }
        public FilterRule GetInnerRule() => InnerRule;
        public void SetInnerRule(FilterRule rule) => InnerRule = rule;
        public override bool ElementPasses(Element element) => !InnerRule.ElementPasses(element);
    }

    public abstract class FilterValueRule : FilterRule
    {
        internal FilterableValueProvider provider;
            /// <summary>The parameter the rule tests, where its value provider reads a parameter.</summary>
        internal ElementId GetParameterId() => (provider as ParameterValueProvider)?.Parameter;
    }

    public abstract class FilterNumericValueRule : FilterValueRule
    {
        internal FilterNumericRuleEvaluator evaluator;
        public FilterNumericRuleEvaluator GetEvaluator() => evaluator;
            public void SetEvaluator(FilterNumericRuleEvaluator evaluator) => this.evaluator = evaluator;
    }

    public class FilterDoubleRule : FilterNumericValueRule
    {
        public FilterDoubleRule(FilterableValueProvider valueProvider, FilterNumericRuleEvaluator evaluator, double ruleValue, double epsilon)
        { provider = valueProvider; this.evaluator = evaluator; RuleValue = ruleValue; Epsilon = epsilon; }
        public double RuleValue { get; set; }
        public double Epsilon { get; set; }
        public override bool ElementPasses(Element e) => provider.IsDoubleValueSupported(e) && evaluator.Evaluate(provider.GetDoubleValue(e), RuleValue, Epsilon);
    }

    public class FilterIntegerRule : FilterNumericValueRule
    {
        public FilterIntegerRule(FilterableValueProvider valueProvider, FilterNumericRuleEvaluator evaluator, int ruleValue) { provider = valueProvider; this.evaluator = evaluator; RuleValue = ruleValue; }
        public int RuleValue { get; set; }
        public override bool ElementPasses(Element e) => provider.IsIntegerValueSupported(e) && evaluator.Evaluate(provider.GetIntegerValue(e), RuleValue, 0);
    }

    public class FilterElementIdRule : FilterNumericValueRule
    {
        public FilterElementIdRule(FilterableValueProvider valueProvider, FilterNumericRuleEvaluator evaluator, ElementId ruleValue) { provider = valueProvider; this.evaluator = evaluator; RuleValue = ruleValue; }
        public ElementId RuleValue { get; set; }
        public override bool ElementPasses(Element e) => provider.IsElementIdValueSupported(e) && evaluator.Evaluate(provider.GetElementIdValue(e).IntegerValue, RuleValue.IntegerValue, 0);
    }

    public class FilterStringRule : FilterValueRule
    {
        private FilterStringRuleEvaluator evaluator;
        public FilterStringRule(FilterableValueProvider valueProvider, FilterStringRuleEvaluator evaluator, string ruleString, bool caseSensitive)
        { provider = valueProvider; this.evaluator = evaluator; RuleString = ruleString; CaseSensitive = caseSensitive; }
        public string RuleString { get; set; }
        public bool CaseSensitive { get; }
        public FilterStringRuleEvaluator GetEvaluator() => evaluator;
        public override bool ElementPasses(Element e) => provider.IsStringValueSupported(e) && evaluator.Evaluate(provider.GetStringValue(e) ?? "", RuleString ?? "", CaseSensitive);
            public void SetEvaluator(FilterStringRuleEvaluator evaluator) => this.evaluator = evaluator;
    }

    public abstract class FilterNumericRuleEvaluator : APIObject
    {
        public abstract bool Evaluate(double value, double rule, double eps);
        public bool Evaluate(int value, int rule) => Evaluate(value, rule, 0);
    }
    public class FilterNumericEquals : FilterNumericRuleEvaluator { public override bool Evaluate(double v, double r, double e) => Math.Abs(v - r) <= e; }
    public class FilterNumericGreater : FilterNumericRuleEvaluator { public override bool Evaluate(double v, double r, double e) => v > r + e; }
    public class FilterNumericGreaterOrEqual : FilterNumericRuleEvaluator { public override bool Evaluate(double v, double r, double e) => v >= r - e; }
    public class FilterNumericLess : FilterNumericRuleEvaluator { public override bool Evaluate(double v, double r, double e) => v < r - e; }
    public class FilterNumericLessOrEqual : FilterNumericRuleEvaluator { public override bool Evaluate(double v, double r, double e) => v <= r + e; }

    public abstract class FilterStringRuleEvaluator : APIObject
    {
        public bool Evaluate(string v, string r, bool cs) => Test(cs ? v : v.ToLowerInvariant(), cs ? r : r.ToLowerInvariant());
        internal abstract bool Test(string v, string r);
    }
    public class FilterStringEquals : FilterStringRuleEvaluator { internal override bool Test(string v, string r) => v == r; }
    public class FilterStringGreater : FilterStringRuleEvaluator { internal override bool Test(string v, string r) => string.CompareOrdinal(v, r) > 0; }
    public class FilterStringGreaterOrEqual : FilterStringRuleEvaluator { internal override bool Test(string v, string r) => string.CompareOrdinal(v, r) >= 0; }
    public class FilterStringLess : FilterStringRuleEvaluator { internal override bool Test(string v, string r) => string.CompareOrdinal(v, r) < 0; }
    public class FilterStringLessOrEqual : FilterStringRuleEvaluator { internal override bool Test(string v, string r) => string.CompareOrdinal(v, r) <= 0; }
    public class FilterStringBeginsWith : FilterStringRuleEvaluator { internal override bool Test(string v, string r) => v.StartsWith(r, StringComparison.Ordinal); }
    public class FilterStringEndsWith : FilterStringRuleEvaluator { internal override bool Test(string v, string r) => v.EndsWith(r, StringComparison.Ordinal); }
    public class FilterStringContains : FilterStringRuleEvaluator { internal override bool Test(string v, string r) => v.Contains(r); }

    public abstract class FilterableValueProvider : APIObject
    {
        internal abstract Parameter Of(Element e);
        public bool IsDoubleValueSupported(Element element) => Of(element)?.StorageType == StorageType.Double;
        public bool IsIntegerValueSupported(Element element) => Of(element)?.StorageType == StorageType.Integer;
        public bool IsStringValueSupported(Element element) => Of(element)?.StorageType == StorageType.String;
        public bool IsElementIdValueSupported(Element element) => Of(element)?.StorageType == StorageType.ElementId;
        public double GetDoubleValue(Element element) => Of(element).AsDouble();
        public int GetIntegerValue(Element element) => Of(element).AsInteger();
        public string GetStringValue(Element element) => Of(element).AsString();
        public ElementId GetElementIdValue(Element element) => Of(element).AsElementId();
    }

    /// <summary>Reads the parameter with the given id (a BuiltInParameter's value, or a named parameter's id) from the element.</summary>
    public class ParameterValueProvider : FilterableValueProvider
    {
        public ParameterValueProvider(ElementId parameter) { Parameter = parameter; }
        public ElementId Parameter { get; set; }
        internal override Parameter Of(Element e) => e.parms.FirstOrDefault(p => p.Id == Parameter);
    }

}

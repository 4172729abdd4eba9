/*
 * Keeps the rule tables in memory: parameter and quantity rules keyed by component type, one
 * deduction rule, and priority details keyed by class id. Lookups either search by item id across
 * every component type, or compare a ModelInstance's computed component properties with an item's
 * fields. The deduction lookup chains through GetQuantityRule. The tables start empty in the
 * constructor, and Clear sets each of them to null. Several store properties build a fresh object
 * on every get, while the two expression properties share one instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Rules;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.RuleManager;

namespace BriraLin.RAC.Impl.DataManager.RuleManager
{
    /// <summary>
    /// With the shared creation policy, the MEF container gives every importer of IRuleManager the
    /// same RuleManager, so all of them see the same rule tables.
    /// </summary>
    [Export(typeof(IRuleManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class RuleManager : IRuleManager
    {
        /// <summary>
        /// Read only by the two opening-deduction helpers below, to reach the active model's
        /// LinkData.
        /// </summary>
        readonly IRevitModelManager _modelManager;

        IDictionary<ComponentType, ParameterRule> _parameterRule;
        DeductionRule _deductionRule;
        IDictionary<ComponentType, QuantityRule> _quantityRule;
        /// <summary>
        /// Keyed by ClassInfo.Id; GetRuleContent reads it.
        /// </summary>
        IDictionary<int, QtyPriortyDetail> _detailRule;

        /// <summary>
        /// The constructor is internal, but this attribute still lets MEF build the class and pass
        /// in the imported model manager.
        /// </summary>
        [ImportingConstructor]
        internal RuleManager(IRevitModelManager modelManager)
        {
            _modelManager = modelManager;
            _parameterRule = new Dictionary<ComponentType, ParameterRule>();
            _deductionRule = new DeductionRule();
            _quantityRule = new Dictionary<ComponentType, QuantityRule>();
            _detailRule = new Dictionary<int, QtyPriortyDetail>();
        }

        public IDictionary<ComponentType, ParameterRule> PrmRule { get { return _parameterRule; } private set { _parameterRule = value; } }
        public DeductionRule DedRule { get { return _deductionRule; } private set { _deductionRule = value; } }
        public IDictionary<ComponentType, QuantityRule> QtyRule { get { return _quantityRule; } private set { _quantityRule = value; } }
        public IDictionary<int, QtyPriortyDetail> DtlRule { get { return _detailRule; } private set { _detailRule = value; } }

        /// <summary>
        /// A missing component type gives null.
        /// </summary>
        public QuantityRule GetQuantityRule(ComponentType compType)
        {
            if (_quantityRule.ContainsKey(compType) == true)
                    return _quantityRule[compType];

            return null;
        }

        public QuantityRuleItem GetQuantityRuleItem(int qtyRuleItemId)
        {
            // Flattens the items of every component type's quantity rule. If two types hold an
            // item with the same Id, the dictionary's enumeration order decides which one is
            // returned.
            var rule = _quantityRule.SelectMany(x => x.Value.Items.Values).FirstOrDefault(item => item.Id == qtyRuleItemId);
            if (rule != null)
            {
                return rule;
            }

            return null;
        }

        /// <summary>
        /// An item is returned only when its Name is the property's name and the instance also
        /// matches the item itself, so one instance can match items from several component types.
        /// </summary>
        public List<QuantityRuleItem> GetQuantityRuleItem(ModelInstance data, PropertyItem prop)
        {
            var list = new List<QuantityRuleItem>();

            foreach (var item in _quantityRule)
            {
                foreach (var ruleItem in item.Value.Items.Values)
                {
                    // The name test uses string ==, so it is ordinal and case-sensitive. It runs
                    // first, so IsMatchedQuantityRuleItem is called only for items whose name
                    // already matches.
                    if (ruleItem.Name == prop.Name && IsMatchedQuantityRuleItem(data, ruleItem) == true)
                    {
                        list.Add(ruleItem);
                    }
                }
            }

            return list;
        }

        public DeductionRuleItem GetDeductionRuleItem(int deductionRuleItemId)
        {
            // Only the single deduction rule's items are searched, and the first one with that Id
            // is returned.
            var rule = _deductionRule.Items.Values.FirstOrDefault(item => item.Id == deductionRuleItemId);
            if (rule != null)
            {
                return rule;
            }

            return null;
        }

        public DeductionRuleItem GetDeductionRuleItem(ComponentType c, PropertyItem compProperty, string openerOffset)
        {
            // The rule belongs to a quantity rule of the type and deducts the property's quantity
            // code; its choices must hold the value, so a null value never finds a rule.
            var quantityRule = GetQuantityRule(c);
            // Example: a Wall quantity rule holds items keyed 5 and 7. A deduction item with
            // ItemId 7, an InterQtyCode equal to compProperty.Code, and a RuleList containing the
            // offset matches. If the type has no quantity rule, no item can match and the result
            // is null.
            var rule = _deductionRule.Items.Values.FirstOrDefault(
                item => quantityRule != null && quantityRule.Items.ContainsKey(item.ItemId) &&
                        item.InterQtyCode == compProperty.Code &&
                        item.RuleList != null && openerOffset != null &&
                        item.RuleList.Contains(openerOffset)
                        );
            if (rule != null)
            {
                return rule;
            }

            return null;
        }

        public ParameterRule GetParameterRule(ComponentType compType)
        {
            if (_parameterRule.ContainsKey(compType) == true)
                return _parameterRule[compType];

            return null;
        }

        public ParameterRuleItem GetParameterRuleItem(int parameterRuleItemId)
        {
            // Same flattening as for quantity items: the first item with the Id across all
            // component types wins.
            var rule = _parameterRule.SelectMany(x => x.Value.Items.Values).FirstOrDefault(item => item.Id == parameterRuleItemId);
            if (rule != null)
            {
                return rule;
            }

            return null;
        }

        /// <summary>
        /// A missing type leaves a default pair with a null Value, which gives null.
        /// </summary>
        public ParameterRuleItem GetParameterRuleItem(ModelInstance element, string parameterName)
        {
            // The pairs are scanned one by one for the instance's type instead of being looked up
            // by key. Of that type's items, only the first match in enumeration order is returned.
            var rule = _parameterRule.FirstOrDefault(
                item => item.Key == element.ComponentType);
            if (rule.Value != null)
            {
                var item = rule.Value.Items.Values.FirstOrDefault(
                    item2 => IsMatchedParameterRuleItem(element, item2));
                if (item != null)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// All four groupings (name, material, construct type, plane position) must match; each
        /// level accepts either the instance's value or the value that stands for any.
        /// </summary>
        public bool IsMatchedParameterRuleItem(ModelInstance element, ParameterRuleItem rule)
        {
            // The levels are checked in order and stop at the first mismatch, so the later
            // Calculate methods are not called once an earlier level fails.
            if (rule.Name == element.CalculateComponentProperty1() || rule.Name == element.CalculateComponentProperty1EtcHasParameter())
            {
                if (rule.Material == element.CalculateComponentProperty2() || rule.Material == element.CalculateComponentProperty2EtcHasParameter())
                {
                    if (rule.ConstructType == element.CalculateComponentProperty3() || rule.ConstructType == element.CalculateComponentProperty3EtcHasParameter())
                    {
                        if (rule.PlanePos == element.CalculateComponentProperty4() || rule.PlanePos == element.CalculateComponentProperty4EtcHasParameter())
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        public bool IsMatchedQuantityRuleItem(ModelInstance element, QuantityRuleItem rule)
        {
            // Quantity items are matched on the component name only, unlike the four-level
            // parameter match.
            if (rule.ComponentName == element.CalculateComponentProperty1() || rule.ComponentName == element.CalculateComponentProperty1EtcHasParameter())
            {
                return true;
            }

            return false;
        }

        public void Clear()
        {
            // Every table becomes null rather than empty. The lookups above and GetRuleContent use
            // the tables without a null check.
            _parameterRule = null;
            _deductionRule = null;
            _quantityRule = null;
            _detailRule = null;
        }

        /// <summary>
        /// Looks in the active model's LinkData for an entry whose ComponentPropertyByTypeParameter
        /// equals the instance's opening-deduction property. If one is found, that entry's property
        /// is returned; otherwise the instance's own property is returned.
        /// </summary>
        ComponentProperty GetOpeningDeductionComponentProperty(ModelInstance data)
        {
            var prop = _modelManager.GetActiveRevitModel().LinkData.Where(t => t.ComponentPropertyByTypeParameter == data.OpeningDeductionFamilyTypeProp).FirstOrDefault();
            return prop == null ?  data.OpeningDeductionFamilyTypeProp : prop.ComponentPropertyByTypeParameter;
        }
        /// <summary>
        /// Same lookup as above, but for the wall opening-deduction property.
        /// </summary>
        ComponentProperty GetWallOpeningDeductionComponentProperty(ModelInstance data)
        {
            var prop = _modelManager.GetActiveRevitModel().LinkData.Where(t => t.ComponentPropertyByTypeParameter == data.WallOpeningDeductionFamilyTypeProp).FirstOrDefault();
            return prop == null ? data.WallOpeningDeductionFamilyTypeProp : prop.ComponentPropertyByTypeParameter;
        }

        public object ContextUIExtension { get; set; }

        public string GetRuleContent(ClassInfo classInfo)
        {
            QtyPriortyDetail detail;
            // A null classInfo or an unknown id gives an empty string, not null.
            return classInfo != null && _detailRule.TryGetValue(classInfo.Id, out detail) ? detail.PriorityDetail : string.Empty;
        }

        /// <summary>
        /// One store is made per RuleManager. ComExpRDS and DedComExpRDS both return it, so changes
        /// made through one are seen through the other.
        /// </summary>
        private readonly ExpressionStore _expressions = new ExpressionStore();

        /// <summary>
        /// Each get builds a new DedRuleStore over this manager, so two reads, or DedRuleRDS and
        /// RuleItemRDS, never return the same object.
        /// </summary>
        public DedRuleStore DedRuleRDS
        {
            get { return new DedRuleStore(this); }
        }

        public DedRuleStore RuleItemRDS
        {
            get { return new DedRuleStore(this); }
        }

        public ExpressionStore ComExpRDS
        {
            get { return _expressions; }
        }

        public ExpressionStore DedComExpRDS
        {
            get { return _expressions; }
        }

        // Another product's rule groups, selected class and node repository: this product keeps none.
        public IDictionary<int, BriraLin.RAC.Core.DB.Entity.CalculateRuleGroup> Groups
        {
            // Each get returns a new empty dictionary, so anything added to it is not kept.
            get { return new Dictionary<int, BriraLin.RAC.Core.DB.Entity.CalculateRuleGroup>(); }
        }

        public SelectedClassInfo Rcoi
        {
            // A new, empty SelectedClassInfo on every get.
            get { return new SelectedClassInfo(); }
        }

        public NodeRepository NodeRepository
        {
            // A new NodeRepository on every get, so nothing stored in one is seen on the next
            // read.
            get { return new NodeRepository(); }
        }

    }
}

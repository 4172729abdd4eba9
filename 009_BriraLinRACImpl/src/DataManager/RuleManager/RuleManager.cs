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
using BriraLin.RAC.Impl.DataManager.RevitModel;

namespace BriraLin.RAC.Impl.DataManager.RuleManager
{
    /// <summary>
    /// Shared creation policy makes one instance serve every importer, so the rule dictionaries are
    /// common to all callers.
    /// </summary>
    [Export(typeof(IRuleManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class RuleManager : IRuleManager
    {
        readonly IRevitModelManager _modelManager;

        IDictionary<ComponentType, ParameterRule> _parameterRule;
        DeductionRule _deductionRule;
        IDictionary<ComponentType, QuantityRule> _quantityRule;
        IDictionary<int, QtyPriortyDetail> _detailRule;

        [ImportingConstructor]
        internal RuleManager(IRevitModelManager modelManager)
        {
            _modelManager = modelManager;
        }

        public IDictionary<ComponentType, ParameterRule> PrmRule { get { return _parameterRule; } private set { _parameterRule = value; } }
        public DeductionRule DedRule { get { return _deductionRule; } private set { _deductionRule = value; } }
        public IDictionary<ComponentType, QuantityRule> QtyRule { get { return _quantityRule; } private set { _quantityRule = value; } }
        public IDictionary<int, QtyPriortyDetail> DtlRule { get { return _detailRule; } private set { _detailRule = value; } }

        /// <summary>
        /// Throws if the quantity rules are unset, for example after Clear; a missing component
        /// type gives null.
        /// </summary>
        public QuantityRule GetQuantityRule(ComponentType compType)
        {
            if (_quantityRule.ContainsKey(compType) == true)
                    return _quantityRule[compType];

            return null;
        }

        public QuantityRuleItem GetQuantityRuleItem(int qtyRuleItemId)
        {
            // Searches items across every component type, so the first item with the id wins, in
            // dictionary enumeration order.
            var rule = _quantityRule.SelectMany(x => x.Value.Items).FirstOrDefault(item => item.Id == qtyRuleItemId);
            if (rule != null)
            {
                return rule;
            }

            return null;
        }

        /// <summary>
        /// An item is returned only when its Grouping equals prop and the instance also matches the
        /// item itself, so one instance can match items from several component types.
        /// </summary>
        public List<QuantityRuleItem> GetQuantityRuleItem(ModelInstance data, PropertyItem prop)
        {
            var list = new List<QuantityRuleItem>();

            foreach (var item in _quantityRule)
            {
                foreach (var item2 in item.Value.Items)
                {
                    if (item2.Grouping == prop && data.IsMatchedQuantityRuleItem(item2) == true)
                    {
                        list.Add(item2);
                    }
                }
            }

            return list;
        }

        public DeductionRuleItem GetDeductionRuleItem(int deductionRuleItemId)
        {
            var rule = _deductionRule.Items.FirstOrDefault(item => item.Id == deductionRuleItemId);
            if (rule != null)
            {
                return rule;
            }

            return null;
        }

        public DeductionRuleItem GetDeductionRuleItem(ComponentType c, PropertyItem compProperty, string openerOffset)
        {
            // Both offsets must be non-null to match, so a null opener offset never finds a rule.
            var rule = _deductionRule.Items.FirstOrDefault(
                item => item.Type == c &&
                        item.Grouping1 == compProperty &&
                        item.Offset != null && openerOffset != null &&
                        item.Offset.UnformatedValue == openerOffset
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
            var rule = _parameterRule.SelectMany(x => x.Value.Items).FirstOrDefault(item => item.Id == parameterRuleItemId);
            if (rule != null)
            {
                return rule;
            }

            return null;
        }

        /// <summary>
        /// The component type is computed again for each dictionary entry while searching; a
        /// missing type leaves a default pair with a null Value, which gives null.
        /// </summary>
        public ParameterRuleItem GetParameterRuleItem(ModelInstance element, string parameterName)
        {
            var rule = _parameterRule.FirstOrDefault(
                item => item.Key == element.CalculateComponentType(this));
            if (rule.Value != null)
            {
                var item = rule.Value.Items.FirstOrDefault(
                    item2 => IsMatchedParameterRuleItem(element, item2));
                if (item != null)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// All four groupings must match; each level accepts either the plain property or its
        /// EtcHasParameter variant.
        /// </summary>
        public bool IsMatchedParameterRuleItem(ModelInstance element, ParameterRuleItem rule)
        {
            if (rule.Grouping1 == element.CalculateComponentProperty1() || rule.Grouping1 == element.CalculateComponentProperty1EtcHasParameter())
            {
                if (rule.Grouping2 == element.CalculateComponentProperty2() || rule.Grouping2 == element.CalculateComponentProperty2EtcHasParameter())
                {
                    if (rule.Grouping3 == element.CalculateComponentProperty3() || rule.Grouping3 == element.CalculateComponentProperty3EtcHasParameter())
                    {
                        if (rule.Grouping4 == element.CalculateComponentProperty4() || rule.Grouping4 == element.CalculateComponentProperty4EtcHasParameter())
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Only the first grouping level is compared, using the same plain-or-EtcHasParameter
        /// choice as parameter rules.
        /// </summary>
        public bool IsMatchedQuantityRuleItem(ModelInstance element, QuantityRuleItem rule)
        {
            if (rule.Grouping == element.CalculateComponentProperty1() || rule.Grouping == element.CalculateComponentProperty1EtcHasParameter())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// After this call, every lookup that reads a dictionary or the deduction rule throws until
        /// the rules are set again.
        /// </summary>
        public void Clear()
        {
            _parameterRule = null;
            _deductionRule = null;
            _quantityRule = null;
            _detailRule = null;
        }

        /// <summary>
        /// Returns the active model's link entry whose type-parameter property equals the
        /// instance's own property, or that property when there is no such entry; either way the
        /// value compares equal to the input.
        /// </summary>
        ComponentProperty GetOpeningDeductionComponentProperty(ModelInstance data)
        {
            var prop = _modelManager.GetActiveRevitModel().LinkData.Where(t => t.ComponentPropertyByTypeParameter == data.OpeningDeductionFamilyTypeProp).FirstOrDefault();
            return prop == null ?  data.OpeningDeductionFamilyTypeProp : prop.ComponentPropertyByTypeParameter;
        }
        ComponentProperty GetWallOpeningDeductionComponentProperty(ModelInstance data)
        {
            var prop = _modelManager.GetActiveRevitModel().LinkData.Where(t => t.ComponentPropertyByTypeParameter == data.WallOpeningDeductionFamilyTypeProp).FirstOrDefault();
            return prop == null ? data.WallOpeningDeductionFamilyTypeProp : prop.ComponentPropertyByTypeParameter;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Entity;
using BriraLin.RAC.Core.DB.Rules;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService
{
    /// <summary>
    /// The cross-storey deduction service's stores over the rule manager's quantity rules: the
    /// cross-storey rules added to a component type's quantity rule and the links of its items to them,
    /// kept for the session. Another product's item classes (big/small class, discern) and its project
    /// tables of these rules are not kept here: they answer empty.
    /// </summary>
    public static class KcRuleStoreExtensions
    {
        private static readonly ConditionalWeakTable<QuantityRule, KcRuleSet> sets = new ConditionalWeakTable<QuantityRule, KcRuleSet>();

        extension(QuantityRule rule)
        {
            public IDictionary<int, QuantityRuleItem> QuantityRuleItems => rule.Items;

            public IDictionary<int, KcDeductionRule> DeductionRules => sets.GetValue(rule, r => new KcRuleSet()).Rules;

            public int AddDeductionRule(ComponentType type, int dedId, int state, string name, int qtyItemId, int refId, string itemName, int quantity)
            {
                var set = sets.GetValue(rule, r => new KcRuleSet());
                set.Rules[dedId] = new KcDeductionRule { Id = dedId, ComponentType = type, RuleName = name, QtyItemId = qtyItemId, GCRuleItemName = itemName, Quantity = quantity };
                return dedId;
            }

            public void AddRuleDeductionRuleRef(int referenceType, string referenceRules, string referenceDeditems)
            {
                sets.GetValue(rule, r => new KcRuleSet()).RuleRefs.Add(Tuple.Create(referenceType, referenceRules, referenceDeditems));
            }

            public void AddQtyRulesDeductionRule(string nodeId, string componentName, int dedId)
            {
                sets.GetValue(rule, r => new KcRuleSet()).QtyLinks.Add(Tuple.Create(nodeId, componentName, dedId));
            }

            public void AddQtyRulesDeductionRule(int qtyItemId, string componentName, int dedId)
            {
                rule.AddQtyRulesDeductionRule(qtyItemId.ToString(), componentName, dedId);
            }

            public void AddDeductionRuleRef(int qtyItemId, int dedId, int dedItemId)
            {
                KcDeductionRule ded;
                if (sets.GetValue(rule, r => new KcRuleSet()).Rules.TryGetValue(dedId, out ded))
                    ded.DeductionRuleItems.Add(new KcDeductionRuleItem { RefRuleId = dedId, RefDeditemId = dedItemId });
            }
        }

        extension(QuantityRuleItem item)
        {
            public int Discern => 0;

            public ComponentType ComponentType => ComponentType.Unknown;

            public string BigClass => null;

            public string SmallClass => null;

            public int ProjectComponentCalRuleID => item.Id;

            /// <summary>The item keeps no cross-storey references of its own.</summary>
            public void ClearDeductionRuleRef()
            {
            }
        }

        extension(IRuleManager manager)
        {
            /// <summary>Another product's calculation rule groups: none here.</summary>
            public IDictionary<int, CalculateRuleGroup> Groups => new Dictionary<int, CalculateRuleGroup>();
        }

        /// <summary>
        /// Another product's project tables of cross-storey rules, not kept in this product's project file.
        /// </summary>
        extension(IRevitModelManager manager)
        {
            public IList<DeductionRuleData> GetDeductionRules(ComponentType type) => new List<DeductionRuleData>();

            public void DeleteDeductionRule(ComponentType type) { }

            public void DeleteDeductionRule() { }

            public void DeleteDeductionRuleRef(ComponentType type) { }

            public void DeleteDeductionRuleRef() { }

            public void SaveDeductionRules() { }

            public void SaveDeductionRuleRelationships() { }
        }

        private class KcRuleSet
        {
            public readonly IDictionary<int, KcDeductionRule> Rules = new Dictionary<int, KcDeductionRule>();
            public readonly IList<Tuple<int, string, string>> RuleRefs = new List<Tuple<int, string, string>>();
            public readonly IList<Tuple<string, string, int>> QtyLinks = new List<Tuple<string, string, int>>();
        }
    }
}

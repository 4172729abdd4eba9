using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Rules;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService
{
    /// <summary>
    /// The parameter rule service's stores over the rule manager's parameter rules: the rules added to a
    /// component type's parameter rule and the links of its quantity items to them, kept for the session.
    /// Another product's item classes, selected classes and project tables answer empty.
    /// </summary>
    public static class ParamRuleStoreExtensions
    {
        private static readonly ConditionalWeakTable<ParameterRule, ParameterRuleSet> sets = new ConditionalWeakTable<ParameterRule, ParameterRuleSet>();
        private static readonly ConditionalWeakTable<ParameterRule, string[]> names = new ConditionalWeakTable<ParameterRule, string[]>();

        extension(ParameterRule rule)
        {
            public IDictionary<int, ParameterRuleItem> ParameterRuleItems => rule.Items;

            public ParameterRuleSet ParameterRules => sets.GetValue(rule, r => new ParameterRuleSet());

            public IList<KeyValuePair<int, int>> RuleItemToParameterRules => sets.GetValue(rule, r => new ParameterRuleSet()).QtyLinks;

            /// <summary>The quantity items of the same component type.</summary>
            public IDictionary<int, QuantityRuleItem> QuantityRuleItems
            {
                get
                {
                    var manager = MefContainer.Container.GetExportedValue<IRuleManager>();
                    var type = manager.PrmRule.FirstOrDefault(p => p.Value == rule).Key;
                    QuantityRule qty;
                    return manager.QtyRule.TryGetValue(type, out qty) ? qty.Items : new Dictionary<int, QuantityRuleItem>();
                }
            }

            public string RuleName
            {
                get { return names.GetValue(rule, r => new string[2])[0]; }
                set { names.GetValue(rule, r => new string[2])[0] = value; }
            }

            public string GCRuleItemName
            {
                get { return names.GetValue(rule, r => new string[2])[1]; }
                set { names.GetValue(rule, r => new string[2])[1] = value; }
            }

            public void ClearParameterRuleItems()
            {
                rule.Items.Clear();
            }

            public int AddParameterRule(ComponentType type, int ruleId, int state, string name, int qtyItemId, int refId, string itemName, int calculateType, string values)
            {
                var added = new ParameterRule();
                added.RuleName = name;
                added.GCRuleItemName = itemName;
                sets.GetValue(rule, r => new ParameterRuleSet()).Rules[ruleId] = added;
                return ruleId;
            }

            public void AddQtyRulesParameterRule(string nodeId, string componentName, int ruleId)
            {
                int id;
                sets.GetValue(rule, r => new ParameterRuleSet()).QtyLinks.Add(new KeyValuePair<int, int>(int.TryParse(nodeId, out id) ? id : 0, ruleId));
            }

            public void AddQtyRulesParameterRule(int qtyItemId, string componentName, int ruleId)
            {
                sets.GetValue(rule, r => new ParameterRuleSet()).QtyLinks.Add(new KeyValuePair<int, int>(qtyItemId, ruleId));
            }
        }

        extension(ParameterRuleItem item)
        {
            public int Discern => 0;

            public ComponentType ComponentType => ComponentType.Unknown;

            public string BigClass => null;

            public string SmallClass => null;
        }

        extension(IRuleManager manager)
        {
            /// <summary>Another product's selected big and small class: none.</summary>
            public SelectedClassInfo Rcoi => new SelectedClassInfo();
        }

        /// <summary>
        /// Another product's project tables of parameter rules, not kept in this product's project file.
        /// </summary>
        extension(IRevitModelManager manager)
        {
            public IList<ParamRuleData> GetProjectCalculateParameterRules(ComponentType type) => new List<ParamRuleData>();

            public void DelCalculateParameterRules(ComponentType type) { }

            public void DelCalculateParameterRules() { }

            public void DelAllProjectParameterRuleComponents(ComponentType type) { }

            public void DelAllProjectParameterRuleComponents() { }

            public void SaveCalculateParameterRules() { }
        }
    }

    /// <summary>The parameter rules added to a type's parameter rule, by id; enumerated as (id, id).</summary>
    public class ParameterRuleSet : IEnumerable<KeyValuePair<int, int>>
    {
        public readonly IDictionary<int, ParameterRule> Rules = new Dictionary<int, ParameterRule>();
        public readonly IList<KeyValuePair<int, int>> QtyLinks = new List<KeyValuePair<int, int>>();

        public ParameterRule this[int id]
        {
            get { return Rules[id]; }
        }

        public void Clear()
        {
            Rules.Clear();
        }

        public IEnumerator<KeyValuePair<int, int>> GetEnumerator()
        {
            return Rules.Keys.Select(k => new KeyValuePair<int, int>(k, k)).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class SelectedClassInfo
    {
        public string BCName { get; set; }

        public string SCName { get; set; }
    }
}

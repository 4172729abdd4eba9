using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Assembly;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Rules;

namespace BriraLin.RAC.Core.Core.RuleManager
{
    /// <summary>
    /// The rule manager's deduction rule (this product keeps one) listed by the component types its items
    /// deduct, and its items.
    /// </summary>
    public class DedRuleStore
    {
        private readonly IRuleManager manager;

        public DedRuleStore(IRuleManager manager)
        {
            this.manager = manager;
        }

        private DeductionRule Rule
        {
            get { return manager.DedRule; }
        }

        /// <summary>For every component type, the rules with items of that type (keyed by rule key).</summary>
        public Dictionary<ComponentType, Dictionary<int, DeductionRule>> GetDedcutionRules()
        {
            var result = new Dictionary<ComponentType, Dictionary<int, DeductionRule>>();
            foreach (ComponentType type in Enum.GetValues(typeof(ComponentType)))
                result[type] = GetRules(type);
            return result;
        }

        private Dictionary<int, DeductionRule> GetRules(ComponentType type)
        {
            var rules = new Dictionary<int, DeductionRule>();
            if (Rule != null && Rule.Items.Values.Any(i => i.DeductTypeId == type))
                rules[Rule.Key] = Rule;
            return rules;
        }

        /// <summary>The rules of the type; null when it has none.</summary>
        public Dictionary<int, DeductionRule> GetDedcutionRuleByType(int typeId)
        {
            var rules = GetRules((ComponentType)typeId);
            return rules.Count == 0 ? null : rules;
        }

        /// <summary>
        /// The project's items join the manager's one rule: its key is the new rule's.
        /// </summary>
        public int AddDedRule(DeductionRule rule, int billRuleVal, int rationRuleVal, ComponentType type, string explain)
        {
            return Rule.Key;
        }

        /// <summary>Adds the imported items to the rule under new ids.</summary>
        public void UpdateDedRule(int ruleId, RemodelDeDuctionRuleInfo info)
        {
            foreach (var item in info.RuleItems)
            {
                item.Id = Rule.Items.Count == 0 ? 1 : Rule.Items.Keys.Max() + 1;
                item.RuleId = ruleId;
                item.DeductTypeId = (ComponentType)info.DedComponentTypeId;
                Rule.Items[item.Id] = item;
            }
        }

        public void DeleteAllDedRules()
        {
            Rule.Clear();
        }

        public void DeleteAllRuleItems()
        {
            Rule.Items.Clear();
        }

        public Dictionary<int, DeductionRuleItem> GetDedcutionRuleItems()
        {
            return Rule == null ? new Dictionary<int, DeductionRuleItem>() : new Dictionary<int, DeductionRuleItem>(Rule.Items);
        }

        public Dictionary<int, DeductionRuleItem> GetDedcutionRuleItems(int ruleId)
        {
            return GetDedcutionRuleItems().Where(p => p.Value.RuleId == ruleId).ToDictionary(p => p.Key, p => p.Value);
        }

        public Dictionary<int, DeductionRuleItem> GetDedcutionRuleItemByRuleId(int ruleId)
        {
            return GetDedcutionRuleItems(ruleId);
        }
    }
}

using System;

namespace BriraLin.RAC.Core.DB.Rules
{
    using System.Collections.Generic;
    using System.Linq;
    using BriraLin.Framework;
    using BriraLin.RAC.Core.Core.RuleManager;
    using BriraLin.RAC.Core.DB.Component.Types;

    /// <summary>
    /// 构建工程量规则
    /// </summary>
    public class ParameterRule
    {
        /// <summary>
        /// 构件工程量规则条目字典
        /// </summary>
        private readonly IDictionary<int, ParameterRuleItem> items;

        /// <summary>
        /// The parameter rules the rule screens add to this rule and the links of the quantity
        /// items to them, kept for the session.
        /// </summary>
        private readonly ParameterRuleSet parameterRules;

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ParameterRule()
        {
            // Keys are rule item ids, so adding a second item with an existing id throws; assign
            // through the indexer to replace it.
            this.items = new Dictionary<int, ParameterRuleItem>();
            this.parameterRules = new ParameterRuleSet();
        }

        /// <summary>
        /// 规则名称
        /// </summary>
        public string RuleName { get; set; }

        /// <summary>
        /// The rule screens' item name of the rule ("big class-small class:name").
        /// </summary>
        public string GCRuleItemName { get; set; }

        /// <summary>
        /// 构件工程量规则条目字典
        /// </summary>
        public IDictionary<int, ParameterRuleItem> Items
        {
            get { return this.items; }
        }

        /// <summary>
        /// 构件工程量规则条目字典, as the rule screens name it
        /// </summary>
        public IDictionary<int, ParameterRuleItem> ParameterRuleItems
        {
            get { return this.items; }
        }

        public ParameterRuleSet ParameterRules
        {
            get { return this.parameterRules; }
        }

        /// <summary>
        /// The links of the quantity items to the added rules (item id, rule id).
        /// </summary>
        public IList<KeyValuePair<int, int>> RuleItemToParameterRules
        {
            get { return this.parameterRules.QtyLinks; }
        }

        /// <summary>
        /// The quantity items of the component type this rule is the rule manager's parameter rule of.
        /// </summary>
        public IDictionary<int, QuantityRuleItem> QuantityRuleItems
        {
            get
            {
                var manager = MefContainer.Container.GetExportedValue<IRuleManager>();
                var type = manager.PrmRule.FirstOrDefault(p => p.Value == this).Key;
                QuantityRule qty;
                return manager.QtyRule.TryGetValue(type, out qty) ? qty.Items : new Dictionary<int, QuantityRuleItem>();
            }
        }

        /// <summary>
        /// 清空构件工程量规则集合
        /// </summary>
        public void Clear()
        {
            if (this.items != null)
            {
                this.items.Clear();
            }
        }

        /// <summary>
        /// 根据ID查找构件工程量条目
        /// </summary>
        /// <param name="id">条目ID</param>
        /// <returns>构件工程量条目, 如果没找到则返回null</returns>
        public ParameterRuleItem GetRuleItem(int id)
        {
            // Returns null rather than throwing when the id is absent, so callers must check the
            // result.
            if (this.items.ContainsKey(id))
            {
                return this.items[id];
            }

            return null;
        }

        /// <summary>
        /// 根据名称查找构件工程量条目
        /// </summary>
        /// <param name="name">条目名称</param>
        /// <returns>构件工程量条目, 如果没找到则返回null</returns>
        public ParameterRuleItem GetRuleItem(string name)
        {
            // Matches the name exactly and case-sensitively, and returns the first hit if several
            // items share a name. An item with a null Name throws here.
            var item = this.items.FirstOrDefault(n => n.Value.Name.Equals(name));

            // When nothing matches, FirstOrDefault yields a default pair whose Value is null.
            return item.Value;
        }

        public void ClearParameterRuleItems()
        {
            this.items.Clear();
        }

        public int AddParameterRule(ComponentType type, int ruleId, int state, string name, int qtyItemId, int refId, string itemName, int calculateType, string values)
        {
            var added = new ParameterRule();
            added.RuleName = name;
            added.GCRuleItemName = itemName;
            this.parameterRules.Rules[ruleId] = added;
            return ruleId;
        }

        public void AddQtyRulesParameterRule(string nodeId, string componentName, int ruleId)
        {
            int id;
            this.parameterRules.QtyLinks.Add(new KeyValuePair<int, int>(int.TryParse(nodeId, out id) ? id : 0, ruleId));
        }

        public void AddQtyRulesParameterRule(int qtyItemId, string componentName, int ruleId)
        {
            this.parameterRules.QtyLinks.Add(new KeyValuePair<int, int>(qtyItemId, ruleId));
        }
    }
}

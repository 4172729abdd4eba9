using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;

namespace BriraLin.RAC.Core.DB.Rules
{
    public class DeductionRuleItem
    {
        /// <summary>
        /// 编制项目id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 扣减主图元编制类型id
        /// </summary>
        public int ItemId { get; set; }
        /// <summary>
        /// 扣减主图元编制类型id的扣减规则枚举
        /// </summary>
        public IList<string> RuleList { get; set; }
        /// <summary>
        /// 扣减规则说明
        /// </summary>
        public string RuleExplain { get; set; }
        public int BillRuleVal { get; set; }
        public int RationRuleVal { get; set; }
        public bool MultiFloor { get; set; }

        /// <summary>
        /// 交界处工程量代码关联（逗号间隔）
        /// </summary>
        public string InterQtyCode { get; set; }
        /// <summary>
        /// 解析后工程量代码关联列表
        /// </summary>
        public IList<string> QtyCodeList { get; set; }
        /// <summary>
        /// 扣减图元类型id
        /// </summary>
        public ComponentType DeductTypeId { get; set; }
        /// <summary>
        /// 扣减模式
        /// </summary>
        public DeductMode DeductMode { get; set; }

        /// <summary>
        /// 图元显示顺序
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// The rule screens' side of an item: the rule it was added under, the named expression it
        /// applies and the component (model record) it was made from; none for the rule database's items.
        /// </summary>
        public int RuleId { get; set; }
        public string ExpressionName { get; set; }
        public string ExpressionString { get; set; }
        public string Expression { get; set; }
        public int? IdReference { get; set; }
        public string Level1 { get; set; }
        public string Level2 { get; set; }
        public string Level3 { get; set; }
        public string UnitName { get; set; }
    }

    /// <summary>
    /// 扣减规则
    /// </summary>
    public class DeductionRule
    {
        private readonly IDictionary<int, DeductionRuleItem> items;

        public DeductionRule()
        {
            // Initial capacity is one; the dictionary grows as callers add items through Items.
            items = new Dictionary<int, DeductionRuleItem>(1);
        }

        /// <summary>
        /// 集合
        /// </summary>
        public IDictionary<int, DeductionRuleItem> Items { get { return items; } }

        /// <summary>
        /// The rule's key and name as the rule screens list it.
        /// </summary>
        public int Key { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// 清空
        /// </summary>
        public void Clear()
        {
            // The same dictionary instance is kept, so references obtained from Items see the
            // emptied collection.
            this.items.Clear();
        }

        /// <summary>
        /// 获得
        /// </summary>
        /// <param name="key">ItemId</param>
        public DeductionRuleItem GetRuleItem(int key)
        {
            // Returns null when no item is stored under key, so callers must check the result
            // before use.
            DeductionRuleItem v = default(DeductionRuleItem);
            this.items.TryGetValue(key, out v);
            return v;
        }
    }
}

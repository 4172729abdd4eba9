using System;

namespace BriraLin.RAC.Core.DB.Rules
{
    using System.Collections.Generic;
    using System.Linq;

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
        /// 默认构造函数
        /// </summary>
        public ParameterRule()
        {
            // Keys are rule item ids, so adding a second item with an existing id throws; assign
            // through the indexer to replace it.
            this.items = new Dictionary<int, ParameterRuleItem>();
        }

        /// <summary>
        /// 构件工程量规则条目字典
        /// </summary>
        public IDictionary<int, ParameterRuleItem> Items
        {
            get { return this.items; }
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
    }
}

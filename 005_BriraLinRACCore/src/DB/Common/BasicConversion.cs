using System;
using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RAC.Core.DB.Common
{
    /// <summary>
    /// 基础换算项明细
    /// </summary>
    public class BasicConversionItem
    {
        /// <summary>
        /// 主键id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 构件Id
        /// </summary>
        public int ComponentId { get; set; }

        /// <summary>
        /// 构件类别名称
        /// </summary>
        public string ComponentName { get; set; }

        /// <summary>
        /// 构件类别全称
        /// </summary>
        public string AttributeName { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 表达式
        /// </summary>
        public string Expression { get; set; }

        /// <summary>
        /// 计算类型
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 子工程费用性工时量
        /// </summary>
        public bool IsChange { get; set; }

        /// <summary>
        /// 收费方式
        /// </summary>
        public string Sgfs { get; set; }

        /// <summary>
        /// 施工类型
        /// </summary>
        public string Sxlx { get; set; }

        /// <summary>
        /// 清单口径
        /// </summary>
        public string Qtcl { get; set; }

        /// <summary>
        /// 具体部位
        /// </summary>
        public string Pmwz { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// 是否参与计算
        /// </summary>
        public bool ShowName { get; set; }

        public BasicConversionItem()
        {
        }

        /// <summary>
        /// A conversion of the basic conversions, with no details yet.
        /// </summary>
        public BasicConversionItem(BasicConversion conversion)
        {
            Conversion = conversion;
            Details = new List<BasicConversionDetail>();
        }

        /// <summary>The basic conversions the item was made for.</summary>
        public BasicConversion Conversion { get; private set; }

        /// <summary>
        /// The code of the item's type: the number of the component type its class (ComponentName) names
        /// (a name of no type is its own code).
        /// </summary>
        public string TypeCode
        {
            get { return QuantitiesCombinationItem.TypeCodeOf(ComponentName); }
            set { ComponentName = value; }
        }

        /// <summary>The item's number among the conversions of its type.</summary>
        public int Number { get; set; }

        public string Title { get; set; }

        /// <summary>The value the conversion applies.</summary>
        public string ConversionValue { get; set; }

        public string Note { get; set; }

        public string Remark { get; set; }

        /// <summary>The item's own key, which other items link to.</summary>
        public string UID { get; set; }

        /// <summary>The conversion (by its UID) the item converts with.</summary>
        public string ConversionUID { get; set; }

        /// <summary>Set when the item is deleted; it stays in its group.</summary>
        public bool Deleted { get; set; }

        /// <summary>The item's details: what it links to.</summary>
        public IList<BasicConversionDetail> Details { get; set; }
    }

    /// <summary>
    /// What a detail of a basic conversion links to.
    /// </summary>
    public enum BasicConversionDetailKey
    {
        BasicConversionUID
    }

    /// <summary>
    /// A detail of a basic conversion: a link to another item by its key.
    /// </summary>
    public class BasicConversionDetail
    {
        public BasicConversionDetailKey LinkKey { get; set; }

        public string LinkedUID { get; set; }

        /// <summary>Set when the detail is deleted.</summary>
        public bool Deleted { get; set; }
    }

    /// <summary>
    /// 基础换算
    /// </summary>
    public class BasicConversion
    {
        /// <summary>
        /// The dictionary is created here and the setter is private, so outside code can change the
        /// groups but cannot swap or null the dictionary itself.
        /// </summary>
        public BasicConversion()
        {
            // The key is the group name and each value holds that group's entries; a group may map
            // to an empty list.
            Items = new Dictionary<string, IList<BasicConversionItem>>();
        }

        /// <summary>
        /// 所有换算数据（分组）
        /// </summary>
        public IDictionary<string, IList<BasicConversionItem>> Items {get; private set;}

        /// <summary>
        /// Adds the item to the group of its type (under whichever of the type's names the group is kept),
        /// made under its class name when it is the first of its type (an item of no class: the group
        /// named empty).
        /// </summary>
        public void AddItem(BasicConversionItem item)
        {
            var key = Items.Keys.FirstOrDefault(k => QuantitiesCombinationItem.TypeCodeOf(k) == item.TypeCode) ?? item.ComponentName ?? string.Empty;
            IList<BasicConversionItem> group;
            if (!Items.TryGetValue(key, out group))
            {
                group = new List<BasicConversionItem>();
                Items[key] = group;
            }
            group.Add(item);
        }

        /// <summary>
        /// This removes every group, not only the entries inside them. The null check never fires
        /// after construction but keeps the method harmless.
        /// </summary>
        public void Clear()
        {
            if(Items != null)
            {
                Items.Clear();
            }
        }

        /// <summary>
        /// This counts groups, not entries, so one group with an empty list still reports not
        /// empty.
        /// </summary>
        public bool IsEmpty()
        {
            return this.Items == null || this.Items.Count <= 0;
        }
    }
}

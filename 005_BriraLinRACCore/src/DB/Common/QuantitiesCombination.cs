using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core;

namespace BriraLin.RAC.Core.DB.Common
{
    /// <summary>
    /// 工程量项
    /// </summary>
    public partial class QuantitiesCombinationItem
    {
        /// <summary>
        /// 有效
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// 主键id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 构件名称
        /// </summary>
        public string ComponentName { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 施工类型
        /// </summary>
        public string Sxlx { get; set; }

        /// <summary>
        /// 表达式
        /// </summary>
        public string Expression { get; set; }

        /// <summary>
        /// 输出项
        /// </summary>
        public bool IsOutput { get; set; }

        /// <summary>
        /// IsAttributeCombination
        /// </summary>
        public bool IsAttributeCombination { get; set; }

        /// <summary>
        /// 换算列表 Id
        /// </summary>
        public IList<int> ConversionIds { get; set; }

        /// <summary>
        /// 分组标识
        /// </summary>
        public string GroupSign { get; set; }

        /// <summary>
        /// The name of the parent (component group) the item's component is combined under.
        /// </summary>
        public string ParentDefineName { get; set; }
    }

    /// <summary>
    /// These are combination entries grouped by a string key. ClearOutputItems keeps the groups and
    /// removes only the output entries.
    /// </summary>
    public class QuantitiesCombination
    {
        public QuantitiesCombination()
        {
            // The setter is private, so the dictionary made here stays the one in use, while its
            // groups can still change.
            Items = new Dictionary<string, IList<QuantitiesCombinationItem>>();
        }

        public IDictionary<string, IList<QuantitiesCombinationItem>> Items {get; private set;}

        /// <summary>
        /// The combination's title.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Adds the item to the group of its type (under whichever of the type's names the group is kept),
        /// made under its class name when it is the first of its type (an item of no class: the group
        /// named empty).
        /// </summary>
        public void AddItem(QuantitiesCombinationItem item)
        {
            var key = Items.Keys.FirstOrDefault(k => QuantitiesCombinationItem.TypeCodeOf(k) == item.TypeCode) ?? item.ComponentName ?? string.Empty;
            IList<QuantitiesCombinationItem> group;
            if (!Items.TryGetValue(key, out group))
            {
                group = new List<QuantitiesCombinationItem>();
                Items[key] = group;
            }
            group.Add(item);
        }

        public void Clear()
        {
            if(Items != null)
            {
                Items.Clear();
            }
        }

        /// <summary>
        /// This removes entries with IsOutput set from every group. Groups that end up empty are
        /// kept as keys.
        /// </summary>
        public void ClearOutputItems()
        {
            if(Items != null)
            {
                //按组遍历
                foreach(var item in Items.Values)
                {
                    // A null group list is skipped, but a null entry inside a list would throw on
                    // reading IsOutput.
                    if(item != null)
                    {
                        // The loop runs backwards so RemoveAt does not shift entries not yet
                        // checked. For example, with outputs at positions 1 and 2, removing 2
                        // first leaves 1 where it was.
                        for(var i = item.Count - 1; i >= 0; --i)
                        {
                            var curItem = item[i];
                            if(curItem.IsOutput)
                            {
                                item.RemoveAt(i);
                            }
                        }
                    }
                }
            }
        }
    }
}

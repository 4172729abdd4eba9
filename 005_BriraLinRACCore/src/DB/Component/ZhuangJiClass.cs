/*
 * Holds a device component's added property items grouped by ZhuangJiType. Items can be looked up
 * by group, or by code across one group or all groups.
 */
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Shared;

namespace BriraLin.RAC.Core.DB.Component
{
    /// <summary>
    ///     设备构件。
    /// </summary>
    public sealed class ZhuangJiClass : ComponentClass
    {
        #region Properties
        public IDictionary<ZhuangJiType, IList<ZhuangJiPropertyItem>> AddedProperties { get; private set; }
        #endregion

        public ZhuangJiClass()
        {
            AddedProperties = new Dictionary<ZhuangJiType, IList<ZhuangJiPropertyItem>>();
        }

        public IList<ZhuangJiPropertyItem> GetProperties(ZhuangJiType itemType)
        {
            // All is not treated as a key: every group is flattened into a new list, in dictionary
            // enumeration order.
            if (itemType == ZhuangJiType.All)
            {
                var props = new List<ZhuangJiPropertyItem>();
                AddedProperties.Values.ForEach(v => props.AddRange(v));
                return props;
            }
            // A stored group returns its own list, so changes to that list alter AddedProperties.
            // A missing group gets a fresh empty list.
            if (AddedProperties.ContainsKey(itemType))
                return AddedProperties[itemType];
            return new List<ZhuangJiPropertyItem>();
        }

        public ZhuangJiPropertyItem GetProperty(ZhuangJiType itemType, string code)
        {
            var props = GetProperties(itemType);
            if (props.Count == 0)
                return null;
            // The first item whose Code matches wins, which matters under All when two groups
            // share a code. No match gives null.
            return props.FirstOrDefault(prop => prop.Code == code);
        }
    }
}

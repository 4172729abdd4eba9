/*
 * Serializable filter state: FilterStatus holds group check states and child states keyed by
 * string, and each subclass fixes its FilterType in its constructor and may add its own
 * key-to-checked map. SpecialtyTypeDescription turns a specialty type into its Chinese display
 * text. LayerFilterStatus.SortBy rebuilds its layer map in a requested order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using BriraLin.GclZaojiaAPI.DB.Enum;

namespace BriraLin.GclZaojiaAPI.DB.Filters
{
    /// <summary>
    /// 过滤器状态：分组的选中状态，以及按键值保存的子级状态
    /// </summary>
    [Serializable]
    [DataContract]
    public class FilterStatus : IFilterStatus
    {
        public FilterStatus()
        {
            // A SortedDictionary keeps group keys in sorted order when enumerated, unlike the
            // child map below.
            GroupNumberStatus = new SortedDictionary<string, bool>();
            ChildrenFilterStatus = new Dictionary<string, IFilterStatus>();
        }

        [DataMember]
        public IDictionary<string, bool> GroupNumberStatus { get; private set; }

        [DataMember]
        public IDictionary<string, IFilterStatus> ChildrenFilterStatus { get; private set; }

        /// <summary>
        /// The setter is protected, so only subclasses fix the type; the base constructor leaves it
        /// at the enum's default value.
        /// </summary>
        [DataMember]
        public FilterType FilterType { get; protected set; }
    }

    /// <summary>
    /// 按枚举值过滤的状态：键为枚举值的描述，初始值为选中
    /// </summary>
    [Serializable]
    [DataContract]
    public class DictionaryFilterStatus<T> : FilterStatus
    {
        public DictionaryFilterStatus(T initialValue, Func<T, string> getDescription)
        {
            Status = new Dictionary<string, bool>();
            // The initial value's description becomes the only key and starts checked.
            Status[getDescription(initialValue)] = true;
        }

        [DataMember]
        public IDictionary<string, bool> Status { get; private set; }
    }

    /// <summary>
    /// 楼层过滤状态，楼层按给定顺序排列
    /// </summary>
    [Serializable]
    [DataContract]
    public class LayerFilterStatus : FilterStatus
    {
        public LayerFilterStatus()
        {
            FilterType = FilterType.Level;
            LayerStatus = new Dictionary<string, bool>();
        }

        [DataMember]
        public IDictionary<string, bool> LayerStatus { get; private set; }

        /// <summary>
        /// Puts the layers in the order of keysInOrder; layers it doesn't name follow in their old order.
        /// </summary>
        public void SortBy(IEnumerable<string> keysInOrder)
        {
            // A fresh dictionary is filled in the wanted order and then replaces LayerStatus, so
            // the resulting order comes from the sequence of insertions into it.
            var sorted = new Dictionary<string, bool>();
            foreach (var key in keysInOrder)
            {
                bool status;
                // Keys that LayerStatus lacks are skipped, and a repeated key keeps its first
                // position because the indexer only overwrites its value.
                if (LayerStatus.TryGetValue(key, out status))
                    sorted[key] = status;
            }
            foreach (var pair in LayerStatus)
            {
                // Example: with layers F1, F2, F3 and keysInOrder [F3, F1], the first loop adds F3
                // and F1, and this loop appends F2, giving F3, F1, F2.
                if (!sorted.ContainsKey(pair.Key))
                    sorted[pair.Key] = pair.Value;
            }
            // The property is replaced rather than edited in place, so a reference to the old
            // LayerStatus taken earlier no longer sees later changes.
            LayerStatus = sorted;
        }
    }

    /// <summary>
    /// 工作集过滤状态
    /// </summary>
    [Serializable]
    [DataContract]
    public class WorksetFilterStatus : FilterStatus
    {
        public WorksetFilterStatus()
        {
            FilterType = FilterType.Workset;
        }
    }

    /// <summary>
    /// 自定义过滤状态
    /// </summary>
    [Serializable]
    [DataContract]
    public class CustomFilterStatus : FilterStatus
    {
        public CustomFilterStatus()
        {
            FilterType = FilterType.Custom;
        }
    }

    /// <summary>
    /// 专业的描述
    /// </summary>
    public static class SpecialtyTypeDescription
    {
        public static string GetSpecialtyDescription(SpecialtyType specialtyType)
        {
            // Any value other than Architecture and Mep, including values outside the enum, is
            // described as 全部.
            switch (specialtyType)
            {
                case SpecialtyType.Architecture:
                    return "建筑";
                case SpecialtyType.Mep:
                    return "机电";
                default:
                    return "全部";
            }
        }
    }
}

/*
 * Pairs a flag with each name in four categories, parallel to ListFilter's four lists. It also
 * keeps child statuses under string keys, and those can be any IFilterStatus, so statuses can
 * nest. It reports the same ListFilter type tag as ListFilter.
 */
#region

using System.Collections.Generic;
using System.ServiceModel;
using BriraLin.GclZaojiaAPI.DB;
using BriraLin.GclZaojiaAPI.DB.Enum;
using BriraLin.GclZaojiaAPI.DB.Filters;



#endregion

namespace BriraLin.GclZaojiaAPI.DB.Filters
{
    /// <summary>
    /// List元素状态
    /// </summary>
    public class ListFilterStatus : IFilterStatus
    {
        /// <summary>
        /// 图层名称列表
        /// </summary>
        public IDictionary<string, bool> LayerNameStatus { get; private set; }

        /// <summary>
        /// 构件名称列表
        /// </summary>
        public IDictionary<string, bool> ComponentNameStatus { get; private set; }

        /// <summary>
        /// 构件编号列表
        /// </summary>
        public IDictionary<string, bool> ComponentNumberStatus { get; private set; }

        /// <summary>
        /// 分组编号列表
        /// </summary>
        public IDictionary<string, bool> GroupNumberStatus { get; private set; }

        /// <summary>
        /// List元素状态
        /// </summary>
        public ListFilterStatus()
        {

            // These sorted maps use the default string comparer, so they enumerate names in
            // culture-sensitive sorted order. Adding an existing name with Add throws, while the
            // indexer overwrites that name's flag.
            LayerNameStatus = new SortedDictionary<string, bool>();
            ComponentNameStatus = new SortedDictionary<string, bool>();
            ComponentNumberStatus = new SortedDictionary<string, bool>();
            GroupNumberStatus = new SortedDictionary<string, bool>();
            // The children map is a plain Dictionary, so it enumerates in no sorted order, unlike
            // the four maps above it.
            ChildrenFilterStatus = new Dictionary<string, IFilterStatus>();
        }

        /// <summary>
        /// 子级过滤状态
        /// </summary>
        public IDictionary<string, IFilterStatus> ChildrenFilterStatus { get; private set; }

        /// <summary>
        /// 类型
        /// </summary>
        public FilterType FilterType
        {
            // This is the same tag ListFilter returns, which links a filter to its matching status
            // type.
            get { return FilterType.ListFilter; }
        }
    }
}

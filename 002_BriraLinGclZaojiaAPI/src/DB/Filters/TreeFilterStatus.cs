/*
 * Mirrors TreeFilter's three levels, ending in a bool per leaf instead of a list, so a flag is
 * read as Status[a][b][c]. It also holds per-group flags, child statuses keyed by string, and one
 * nested status per FilterType reached through the indexer. The members are marked for
 * data-contract serialization.
 */
#region

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using BriraLin.GclZaojiaAPI.DB;
using BriraLin.GclZaojiaAPI.DB.Enum;
using BriraLin.GclZaojiaAPI.DB.Filters;

#endregion

namespace BriraLin.GclZaojiaAPI.DB.Filters
{
    /// <summary>
    /// 过滤器状态
    /// </summary>
    [Serializable]
    [DataContract]
    [ServiceKnownType(typeof(TreeFilterStatus))]
    public class TreeFilterStatus : IFilterStatus
    {
        /// <summary>
        /// 构件状态
        /// </summary>
        [DataMember]
        public IDictionary<string, IDictionary<string, IDictionary<string, bool>>> Status { get; private set; }

        /// <summary>
        /// 分组状态列表
        /// </summary>
        [DataMember]
        public IDictionary<string, bool> GroupNumberStatus { get; private set; }

        /// <summary>
        /// 初始化过滤器状态
        /// </summary>
        public TreeFilterStatus()
        {
            // Only the outer Status level and the group map are created sorted here; callers must
            // create each inner level before writing a leaf flag.
            Status = new SortedDictionary<string, IDictionary<string, IDictionary<string, bool>>>();
            GroupNumberStatus = new SortedDictionary<string, bool>();
            ChildrenFilterStatus = new Dictionary<string, IFilterStatus>();
            // This map starts empty, so the indexer below throws until an entry for the requested
            // type has been added.
            FilterStatusByFilterType = new Dictionary<FilterType, IFilterStatus>();
        }

        /// <summary>
        /// 子级过滤状态
        /// </summary>
        [DataMember]
        public IDictionary<string, IFilterStatus> ChildrenFilterStatus { get; private set; }

        /// <summary>
        /// 各类型过滤器的状态
        /// </summary>
        [DataMember]
        public IDictionary<FilterType, IFilterStatus> FilterStatusByFilterType { get; private set; }

        /// <summary>
        /// This indexer is read-only and uses the Dictionary indexer, so a missing type throws
        /// KeyNotFoundException instead of returning null. Use FilterStatusByFilterType.TryGetValue
        /// to check for an entry first.
        /// </summary>
        public IFilterStatus this[FilterType filterType]
        {
            get { return FilterStatusByFilterType[filterType]; }
        }

        /// <summary>
        /// 类型
        /// </summary>
        public FilterType FilterType
        {
            get { return FilterType.TreeFilter; }
        }
    }
}

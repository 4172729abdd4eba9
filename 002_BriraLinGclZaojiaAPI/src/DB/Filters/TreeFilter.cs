/*
 * Describes a tree-shaped filter as a three-level map from string to string to a list of strings,
 * together with a list of group numbers. It reports itself as FilterType.TreeFilter.
 */
#region

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using BriraLin.GclZaojiaAPI.DB;
using BriraLin.GclZaojiaAPI.DB.Enum;
using BriraLin.GclZaojiaAPI.DB.Filters;
#endregion

namespace BriraLin.GclZaojiaAPI.DB.Filters
{
    /// <summary>
    /// Tree的过滤器
    /// </summary>
    public class TreeFilter : IFilter
    {
        /// <summary>
        /// 构件过滤器
        /// </summary>
        public IDictionary<string, IDictionary<string, IList<string>>> ComponentFilter { get; private set; }

        /// <summary>
        /// 分组编号列表
        /// </summary>
        public IList<string> GroupNumbers { get; private set; }

        /// <summary>
        /// tree过滤器
        /// </summary>
        public TreeFilter()
        {
            // Only the outer level is created here, as a sorted map. Callers supply the inner
            // dictionaries and lists, so their type and ordering are set by whoever adds them.
            ComponentFilter = new SortedDictionary<string, IDictionary<string, IList<string>>>();
            GroupNumbers = new ObservableCollection<string>();
        }

        /// <summary>
        /// 类型
        /// </summary>
        public FilterType FilterType
        {
            // A constant tag that matches TreeFilterStatus.
            get { return FilterType.TreeFilter; }
        }
    }
}

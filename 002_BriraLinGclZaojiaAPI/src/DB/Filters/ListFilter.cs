/*
 * Holds the four name lists a list-style filter works from: layer names, component names,
 * component numbers and group numbers. It reports itself as FilterType.ListFilter. The setters are
 * private, so callers change what the filter holds by adding or removing items, not by swapping in
 * new lists.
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
    /// List元素过滤器
    /// </summary>
    public class ListFilter : IFilter
    {
        /// <summary>
        /// 图层名称列表
        /// </summary>
        public IList<string> LayerNames { get; private set; }

        /// <summary>
        /// 构件名称列表
        /// </summary>
        public IList<string> ComponentNames { get; private set; }

        /// <summary>
        /// 构件编号列表
        /// </summary>
        public IList<string> ComponentNumbers { get; private set; }

        /// <summary>
        /// 分组编号列表
        /// </summary>
        public IList<string> GroupNumbers { get; private set; }

        /// <summary>
        /// 初始化List元素过滤器
        /// </summary>
        public ListFilter()
        {
            // Each list starts empty as an ObservableCollection, so adds and removes raise
            // collection-changed notifications for anyone subscribed through that type.
            LayerNames = new ObservableCollection<string>();
            ComponentNames = new ObservableCollection<string>();
            ComponentNumbers = new ObservableCollection<string>();
            GroupNumbers = new ObservableCollection<string>();
        }

        /// <summary>
        /// 类型
        /// </summary>
        public FilterType FilterType
        {
            // A constant tag that tells this filter apart from TreeFilter when it is held only as
            // an IFilter.
            get { return FilterType.ListFilter; }
        }
    }


}

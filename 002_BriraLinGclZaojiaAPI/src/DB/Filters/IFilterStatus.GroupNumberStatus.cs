/*
 * Records, for each group number, whether it is selected, plus child statuses keyed by string,
 * which forms a tree whose every node reports its own FilterType.
 */
using System.Collections.Generic;
using BriraLin.GclZaojiaAPI.DB.Enum;

namespace BriraLin.GclZaojiaAPI.DB.Filters
{
    public interface IFilterStatus
    {
        // string 是工程量组号（组号格式：“材料号：约束1：0 ；约束2：0；”），bool表示是否选中
        IDictionary<string, bool> GroupNumberStatus { get; }
        /// <summary>
        /// 子级过滤状态
        /// </summary>
        IDictionary<string, IFilterStatus> ChildrenFilterStatus { get; }
        FilterType FilterType { get; }
    }
}

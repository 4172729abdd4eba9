/*
 * Describes a filter by the group-number strings it covers and by its FilterType kind.
 */
using System.Collections.Generic;
using BriraLin.GclZaojiaAPI.DB.Enum;

namespace BriraLin.GclZaojiaAPI.DB.Filters
{
    public interface IFilter
    {
        /// <summary>
        /// 所有过滤器中工程量组号（组号格式：“材料号：约束1：0 ；约束2：0；”）
        /// </summary>
        IList<string> GroupNumbers { get; }

        FilterType FilterType { get; }
    }
}

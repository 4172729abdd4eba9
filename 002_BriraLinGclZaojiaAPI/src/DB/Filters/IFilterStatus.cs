using System.ServiceModel;
using BriraLin.GclZaojiaAPI.DB.Enum;
using BriraLin.GclZaojiaAPI.DB.Filters;
using Entity = BriraLin.GclZaojiaAPI.DB.Entities;

namespace BriraLin.GclZaojiaAPI.DB.Filters
{
    /// <summary>
    /// 过滤器状态接口
    /// </summary>
    public interface IFilterStatus
    {
        /// <summary>
        /// 类型
        /// </summary>
        FilterType FilterType { get; }
    }
}

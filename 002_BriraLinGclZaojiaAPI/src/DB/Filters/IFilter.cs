#region

using System.ServiceModel;
using BriraLin.GclZaojiaAPI.DB.Elements;
using BriraLin.GclZaojiaAPI.DB.Table;
using BriraLin.GclZaojiaAPI.DB.Enum;
using Entity = BriraLin.GclZaojiaAPI.DB.Entities;


#endregion

namespace BriraLin.GclZaojiaAPI.DB.Filters
{
    /// <summary>
    /// 过滤器接口
    /// </summary>
    public interface IFilter
    {
        /// <summary>
        /// 类型
        /// </summary>
        FilterType FilterType { get; }
    }
}

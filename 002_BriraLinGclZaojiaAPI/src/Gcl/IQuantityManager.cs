using BriraLin.GclZaojiaAPI.DB.QuantityCombination;
using System;
using System.Collections.Generic;
using BriraLin.GclZaojiaAPI.DB.Enum;
using BriraLin.GclZaojiaAPI.DB.Filters;

namespace BriraLin.GclZaojiaAPI.Gcl
{
    /// <summary>
    /// 管理工程量组合，获取工程量组合，获取集成单价
    /// </summary>
    public interface IQuantityManager
    {
        /// <summary>
        /// 集成单价对象
        /// </summary>
        IFeedback Feedback { get; }
        /// <summary>
        /// 工程量编辑对象
        /// </summary>
        IQuantityEdit QuantityEdit { get; }

        /// <summary>
        /// 获取过滤器状态，可用的过滤器类型，当前的过滤器
        /// </summary>
        /// <param name="filterType">过滤器的类型</param>
        /// <returns>返回过滤器，包含可用的过滤器类型，当前的过滤器</returns>
        IFilterStatus GetFilterStatus(FilterType filterType);

        /// <summary>
        /// 获取工程量组合列表
        /// </summary>
        /// <param name="filter">过滤器</param>
        /// <returns>返回工程量组合列表</returns>
        IList<IQuantityCombination> GetQuantityCombinations(IFilter filter = null);

        /// <summary>
        /// 根据工程量组合ID获取工程量组合
        /// </summary>
        /// <param name="id">工程量组合的ID</param>
        /// <returns>返回工程量组合</returns>
        IQuantityCombination GetQuantityCombination(Guid id);

        /// <summary>
        /// 根据过滤器获取一个作用于过滤器作用的子空间的工程量经理器
        /// </summary>
        /// <param name="filter">过滤器</param>
        /// <returns>返回子工程量管理器</returns>
        IQuantityManager GetSubQuantityManager(IFilter filter);
    }
}

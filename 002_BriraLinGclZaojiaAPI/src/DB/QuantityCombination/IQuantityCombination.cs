using System;
using System.Collections.Generic;
using BriraLin.GclZaojiaAPI.DB.Enum;
using BriraLin.GclZaojiaAPI.DB.Quantity;

namespace BriraLin.GclZaojiaAPI.DB.QuantityCombination
{
    /// <summary>
    /// Value is derived from GjQuantities, while UserValue, Price and UnitPrice are settable and
    /// kept separately from it.
    /// </summary>
    public interface IQuantityCombination
    {
        /// <summary>
        /// 得到工程量组合的Id
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// 材料/人材机名称
        /// </summary>
        string Name { get; }

        /// <summary>
        /// 工程量值 = 所有工程量的和
        /// </summary>
        double Value { get; }

        /// <summary>
        /// 用户手动输入的工程量值
        /// </summary>
        double UserValue { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        string Unit { get; }

        /// <summary>
        /// 价格
        /// </summary>
        double Price { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        double UnitPrice { get; set; }

        /// <summary>
        /// 材料/人材机-工作内容-名称-规格-工作内容-规格
        /// </summary>
        string Conversion { get; }

        /// <summary>
        /// （组号格式：“材料号：约束1：0 ；约束2：0；”）
        /// </summary>
        string GroupNumber { get; }

        /// <summary>
        /// 工程量组合中的工程量
        /// </summary>
        IList<SingleQuantity> GjQuantities { get; }

        /// <summary>
        /// 人材机类型
        /// </summary>
        QuantityType QuantityType { get; }

        /// <summary>
        /// Returns an IQuantityCombination, so callers can edit the result through the settable
        /// members without going through this instance.
        /// </summary>
        IQuantityCombination Clone();
        /// <summary>
        /// 子级工程量组合的Id
        /// </summary>
        IList<Guid> ChildrenGuids { get; }
        /// <summary>
        /// 父级工程量组合的Id，顶级为空
        /// </summary>
        string ParentGuid { get; }
        /// <summary>
        /// 过滤器
        /// </summary>
        BriraLin.GclZaojiaAPI.DB.Filters.IFilter Filter { get; }
    }
}

using BriraLin.GclZaojiaAPI.DB.QuantityCombination;
using System;

namespace BriraLin.GclZaojiaAPI.Gcl
{
    /// <summary>
    /// 工程量编辑接口
    /// </summary>
    public interface IQuantityEdit
    {
        /// <summary>
        /// 添加工程量组合
        /// </summary>
        /// <param name="quantityCombination"></param>
        void Add(IQuantityCombination quantityCombination);

        /// <summary>
        /// 添加工程量组合
        /// </summary>
        /// <param name="quantityCombination"></param>
        /// <param name="parentId">追加到哪个父节点之下</param>
        void Add(IQuantityCombination quantityCombination, Guid parentId);

        /// <summary>
        /// 删除一个工程量组合。若包含子工程量组合，则一并删除。
        /// </summary>
        /// <param name="id">工程量组合ID</param>
        /// <returns>返回是否删除成功</returns>
        bool Remove(Guid id);

        /// <summary>
        /// 清除工程量组合
        /// </summary>
        void Clear();
    }
}

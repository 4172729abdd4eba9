/*
 * Describes a pit's geometry for calculation: its steps as DaJiKengStep items and the whole pit as
 * one solid.
 */
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RvtWrapper.Core.DB;
using System.Collections.Generic;
namespace BriraLin.RAC.Geometry.Core.TuFangGeometries
{
    /// <summary>
    /// 基坑构件几何信息
    /// </summary>
    public interface IDaJiKengGeometry : IBaseGeometry
    {
        /// <summary>
        /// The only settable member here, so callers can change it after the geometry is built.
        /// </summary>
        bool IsQd { get; set; }

        /// <summary>
        /// 基坑台阶集合
        /// </summary>
        IList<DaJiKengStep> Steps { get; }

        /// <summary>
        /// 整个实体
        /// </summary>
        ISolid WholeSolid { get; }
    }
}

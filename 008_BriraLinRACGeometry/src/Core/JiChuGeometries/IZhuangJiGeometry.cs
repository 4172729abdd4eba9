/*
 * Geometry contract holding a ZhuangJiType and five solids: two deduction solids, the component's
 * own solid, JieMianSolid and CeMianSolid.
 */
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Core.JiChuGeometries
{
    /// <summary>
    /// 桩基类的几何类
    /// </summary>
    public interface IZhuangJiGeometry:IBaseGeometry
    {
        ZhuangJiType ZhuangJiType { get; }
        /// <summary>
        /// The deduction solids are kept apart, so a caller takes the one matching what it
        /// subtracts from.
        /// </summary>
        ISolid ZhuangXinDeductionSolid { get; }
        ISolid ZhuangJiDeductionSolid { get; }
        ISolid ZhuangJiSolid { get; }
        /// <summary>
        /// 界面单
        /// </summary>
        ISolid JieMianSolid { get; }
        /// <summary>
        /// 侧面单
        /// </summary>
        ISolid CeMianSolid { get; }
    }
}

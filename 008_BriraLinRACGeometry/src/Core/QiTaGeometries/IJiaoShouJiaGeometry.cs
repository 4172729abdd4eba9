/*
 * Geometry contract exposing one solid, SideFaceSolid, whose fallback rule is documented on it.
 */
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Core.QiTaGeometries
{
    public interface IJiaoShouJiaGeometry:IBaseGeometry
    {
        /// <summary>
        /// 最后可用的扫掠侧面Solid  优先先布尔复制，若结果Solid为空则直接返回侧面原始实体
        /// </summary>
        ISolid SideFaceSolid { get; }
    }
}

using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Core.QiTaGeometries
{
    /// <summary>
    /// 建筑面积图元
    /// </summary>
    public interface IJianZhuMianJiGeometry:IBaseGeometry
    {
        /// <summary>
        /// 延拉生成面的实体
        /// </summary>
        ISolid OriginalAreaFaceSolid { get; }
        /// <summary>
        /// 墙1个侧面高度范围的侧面
        /// </summary>
        IList<ICurve> Sides { get; }
    }
}

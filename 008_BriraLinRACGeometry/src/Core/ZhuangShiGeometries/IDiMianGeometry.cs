using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RvtWrapper.Core.DB;
using System.Collections.Generic;
namespace BriraLin.RAC.Geometry.Core.ZhuangShiGeometries
{
    /// <summary>
    /// 地面构件几何信息
    /// </summary>
    public interface IDiMianGeometry : IBaseGeometry
    {
        /// <summary>
        /// 地面边线列表
        /// </summary>
        IList<ICurve> SideCurves { get; }

        /// <summary>
        /// 地面顶面
        /// </summary>
        IFace GroundFace { get; }

        /// <summary>
        /// 卷边扣减用临时实体
        /// </summary>
        ISolid JuanBianTempDeductSolid { get; }
    }
}

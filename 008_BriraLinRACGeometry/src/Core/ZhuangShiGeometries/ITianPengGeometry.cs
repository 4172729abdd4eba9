using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RvtWrapper.Core.DB;
using System.Collections.Generic;
namespace BriraLin.RAC.Geometry.Core.ZhuangShiGeometries
{
    /// <summary>
    /// 天棚构件几何信息
    /// </summary>
    public interface ITianPengGeometry : IBaseGeometry
    {
        /// <summary>
        /// 返回边线的曲线列表
        /// </summary>
        /// <returns></returns>
        IList<ICurve> GetBoundary();

        /// <summary>
        /// 获取天棚面
        /// </summary>
        /// <returns></returns>
        IFace GetFace();

        /// <summary>
        /// 获取天棚计算区域实体
        /// </summary>
        /// <returns></returns>
        ISolid GetCalculateRegion();
    }
}

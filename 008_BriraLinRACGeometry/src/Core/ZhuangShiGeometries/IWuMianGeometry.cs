using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RvtWrapper.Core.DB;
using System.Collections.Generic;
namespace BriraLin.RAC.Geometry.Core.ZhuangShiGeometries
{
    /// <summary>
    /// 屋面构件几何信息
    /// </summary>
    public interface IWuMianGeometry : IBaseGeometry
    {
        /// <summary>
        /// 屋面顶面列表
        /// </summary>
        IList<IFace> TopFaces { get; }

        /// <summary>
        /// 屋脊边界线列表
        /// </summary>
        IList<ICurve> RidgeCurves { get; }

        /// <summary>
        /// 檐口边界线列表
        /// </summary>
        IList<ICurve> CorniceCurves { get; }

        /// <summary>
        /// 斜山边界线列表
        /// </summary>
        IList<ICurve> ObliqueMountainCurves { get; }

        /// <summary>
        /// 阳角边界线列表
        /// </summary>
        IList<ICurve> YangJiaoCurves { get; }

        /// <summary>
        /// 阴角边界线列表
        /// </summary>
        IList<ICurve> YinJiaoCurves { get; }
    }
}

using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RvtWrapper.Core.DB;
using System.Collections.Generic;
namespace BriraLin.RAC.Geometry.Core.QiTaGeometries
{
    /// <summary>
    /// 挑檐天沟
    /// </summary>
    public interface ITiaoYanTianGouGeometry : IBaseGeometry
    {
        /// <summary>
        /// 构件长度
        /// </summary>
        double Length { get; }

        /// <summary>
        /// 外侧面列表
        /// </summary>
        IList<IFace> OutsideFaces { get; }

        /// <summary>
        /// 内侧面列表
        /// </summary>
        IList<IFace> InsideFaces { get; }

        /// <summary>
        /// 顶面列表
        /// </summary>
        IList<IFace> TopFaces { get; }

        /// <summary>
        /// 底面列表
        /// </summary>
        IList<IFace> BottomFaces { get; }

        /// <summary>
        /// 获取构件自身的截面
        /// </summary>
        /// <returns></returns>
        IFace GetSection();
    }
}

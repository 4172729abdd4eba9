using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RvtWrapper.Core.DB;
using System.Collections.Generic;
namespace BriraLin.RAC.Geometry.Core.QiTaGeometries
{
    /// <summary>
    /// 散水
    /// </summary>
    public interface ISanShuiGeometry : IBaseGeometry
    {
        /// <summary>
        /// 构件顶面
        /// </summary>
        IList<IFace> TopFaces { get; }
        /// <summary>
        /// 贴外墙边曲线
        /// </summary>
        IList<ICurve> WallSideCurves { get; }
        /// <summary>
        /// 其他边曲线
        /// </summary>
        IList<ICurve> OutsideCurves { get; }
    }
}

using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RvtWrapper.Core.DB;
using System.Collections.Generic;
namespace BriraLin.RAC.Geometry.Core.QiTaGeometries
{
    /// <summary>
    /// Ramp geometry. TopCurve and BottomCurve are single edges at the ramp's top and bottom, while
    /// the top and sloped side faces are given as lists.
    /// </summary>
    public interface IPoDaoGeometry : IBaseGeometry
    {
        /// <summary>
        /// 顶面列表
        /// </summary>
        IList<IFace> TopFaces { get; }

        /// <summary>
        /// 斜坡（侧面）列表
        /// </summary>
        IList<IFace> ItalicSideFaces { get; }

        /// <summary>
        /// 位于坡道顶部的一条边
        /// </summary>
        ICurve TopCurve { get; }
        /// <summary>
        /// 位于坡道底部的一条边
        /// </summary>
        ICurve BottomCurve { get; }
    }
}

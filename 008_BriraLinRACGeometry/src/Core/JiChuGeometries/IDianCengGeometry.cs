using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Core.JiChuGeometries
{
    /// <summary>
    /// Three layers are exposed through parallel members; index N in the names always refers to the
    /// same layer across faces and solids.
    /// </summary>
    public interface IDianCengGeometry : IBaseGeometry
    {
        /// <summary>
        /// 第1层构造层底面
        /// </summary>
        IList<IFace> FirstLayerBottomFaces { get; }
        /// <summary>
        /// 第2层构造层底面
        /// </summary>
        IList<IFace> SecondLayerBottomFaces { get; }
        /// <summary>
        /// 第3层构造层底面
        /// </summary>
        IList<IFace> ThirdLayerBottomFaces { get; }
        /// <summary>
        /// 第1层侧面
        /// </summary>
        IList<IFace> FirstLayerSideFaces { get; }
        /// <summary>
        /// 第2层侧面
        /// </summary>
        IList<IFace> SecondLayerSideFaces { get; }
        /// <summary>
        /// 第3层侧面
        /// </summary>
        IList<IFace> ThirdLayerSideFaces { get; }
        /// <summary>
        /// 第一层Solid
        /// </summary>
        ISolid FirstLayerSolid{ get; }
        /// <summary>
        /// 第二层Solid
        /// </summary>
        ISolid SecondLayerSolid { get; }
        /// <summary>
        /// 第三层Solid
        /// </summary>
        ISolid ThirdLayerSolid { get; }
    }
}

using System.Collections.Generic;
using BriraLin.RAC.Geometry.Core.JiChuGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.JiChuGeometries
{
    /// <summary>
    /// 独基承台核心部分的几何对象
    /// 包含如下几个几何属性:
    /// 顶部主平面:Top
    /// 底部主平面:Bottom
    /// 顶部斜平面:SlantTop
    /// 底部斜平面:SlantBottom
    /// 顶部斜平面与底部平面相邻的平面:SlantBottomFacesFromBottom
    /// 前面排除上面三个平面外的侧平面
    /// </summary>
    public class DuJiChengTaiGeometry : BaseGeometry, IDuJiChengTaiGeometry
    {
        #region 几何属性

        /// <summary>
        /// 投影面Uv
        /// </summary>
        public IBoundingBoxUV ProjectFaceUv { get; private set; }

        /// <summary>
        /// 核心部分的Top主平面
        /// </summary>
        public IList<IFace> TopFaces { get; } = new List<IFace>();

        /// <summary>
        /// 核心部分的Bottom主平面
        /// </summary>
        public IList<IFace> BottomFaces { get; } = new List<IFace>();

        /// <summary>
        /// 核心部分的斜底面
        /// </summary>
        public IList<IFace> SlantBottomFaces { get; } = new List<IFace>();

        /// <summary>
        /// 核心部的斜顶面
        /// </summary>
        public IList<IFace> SlantTopFaces { get; } = new List<IFace>();

        /// <summary>
        /// 独基承台核心部分的底部斜平面排除后的平面集合
        /// </summary>
        public IList<IFace> SlantBottomFacesFromBottom { get; } = new List<IFace>();

        /// <summary>
        /// 独基承台核心部分去除其他几个平面后的能被外接体包络的平面
        /// </summary>
        public IList<IFace> SideFaces { get; } = new List<IFace>();

        #endregion

        #region private method

        /// <summary>
        /// 这是在整个几何对象分析结束后的分析
        /// 这里我们有时候需要分析重塑体里面的一些特殊面, 可能会在这个方法里面进行
        /// </summary>
        public override void AnalysisGeometryItself()
        {
            // All the face lists are created empty when the object is constructed, so callers can
            // read them without a null check. They stay empty after this call.
            AnalysisDuJiChengTaiGeometry();
        }

        /// <summary>
        /// Nothing is filled in here, so TopFaces, BottomFaces, the slant lists and SideFaces stay
        /// empty, and ProjectFaceUv stays null.
        /// </summary>
        private void AnalysisDuJiChengTaiGeometry()
        {

        }

        #endregion
    }
}

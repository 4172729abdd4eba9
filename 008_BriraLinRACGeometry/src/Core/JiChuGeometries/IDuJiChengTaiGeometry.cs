/*
 * Geometry contract exposing a UV bounding box of the projected face, plus faces sorted into top,
 * bottom, slanted and side lists.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Core.JiChuGeometries
{
    public interface IDuJiChengTaiGeometry:IBaseGeometry
    {
        /// <summary>
        /// 投影面UV
        /// </summary>
        IBoundingBoxUV ProjectFaceUv { get; }
        IList<IFace> TopFaces { get; }
        IList<IFace> BottomFaces { get; }
        /// <summary>
        /// These are the slanted bottom faces; SlantBottomFacesFromBottom below is a second list of
        /// them, taken after the body is split.
        /// </summary>
        IList<IFace> SlantBottomFaces { get; }
        IList<IFace> SlantTopFaces { get; }
        /// <summary>
        /// 切分台身后取Solid底部中面积大于指定值的底面
        /// </summary>
        IList<IFace> SlantBottomFacesFromBottom { get; }
         IList<IFace>SideFaces { get; }
    }
}

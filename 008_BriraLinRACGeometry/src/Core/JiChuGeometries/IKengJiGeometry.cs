/*
 * Geometry contract exposing planar top and bottom faces with the topmost and bottommost picked
 * out, ItalicSideFaces and VerticalFaces, and the inner and outer edge loops of the top.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Core.JiChuGeometries
{
    public interface IKengJiGeometry:IBaseGeometry
    {
        IList<IPlanarFace> TopFaces { get; }
        IList<IPlanarFace> BottomFaces { get; }
        IList<IFace> ItalicSideFaces { get; }
        IList<IFace> VerticalFaces { get; }
        IPlanarFace TopMostFace { get; }
        IPlanarFace BottomMostFace { get; }
        IEdgeArray TopInsideEdgeLoop { get; }
        IEdgeArray TopOutsideEdgeLoop { get; }
    }
}

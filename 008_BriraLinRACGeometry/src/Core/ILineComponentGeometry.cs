/*
 * Geometry contract for line-like components: a location curve and a center line, faces grouped as
 * start and end tips, left and right sides, top and bottom, and a section face.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Core
{
    public interface ILineComponentGeometry : IBaseGeometry
    {
        ICurve LocationCurve { get; }
        ICurve CenterLine { get; }
        IList<IFace> StartTipFaces { get; }
        IList<IFace> EndTipFaces { get; }
        IList<IFace> LeftSideFaces { get; }
        IList<IFace> RightSideFaces { get; }
        IList<IFace> TopFaces { get; }
        IList<IFace> BottomFaces { get; }
        IFace GetSection();
        /// <summary>
        /// Besides the geometry, this returns related model instances.
        /// </summary>
        IList<ModelInstance> GetZhiZuos();
    }
}

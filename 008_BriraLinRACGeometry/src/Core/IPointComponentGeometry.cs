/*
 * Geometry contract for point-like components: top, bottom and side face lists plus one section
 * face, with no curve.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Core
{
    public interface IPointComponentGeometry: IBaseGeometry
    {
        IList<IFace> TopFaces { get; }
        IList<IFace> BottomFaces { get; }
        IList<IFace> SideFaces { get; }
        IFace GetSection();
    }
}

/*
 * Geometry contract for face-like components: a double Hd plus the component's faces grouped into
 * top, bottom and side lists.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Core
{
    public interface IFaceComponentGeometry: IBaseGeometry
    {
        double Hd { get; }
        IList<IFace> TopFaces { get; }
        IList<IFace> BottomFaces { get; }
        IList<IFace> SideFaces { get; }
    }
}

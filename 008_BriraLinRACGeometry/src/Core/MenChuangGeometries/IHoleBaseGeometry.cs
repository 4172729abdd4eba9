/*
 * Geometry contract for a hole that gives it three ways: as solids, as faces and as its side
 * faces.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Core.MenChuangGeometries
{
    public interface IHoleBaseGeometry : IBaseGeometry
    {
        IList<ISolid> GetHoleSolids();

        IList<IFace> GetHoleFaces();

        IList<IFace> GetHoleSideFaces();


    }
}

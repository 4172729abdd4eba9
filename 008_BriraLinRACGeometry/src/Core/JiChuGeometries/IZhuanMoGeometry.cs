/*
 * Geometry contract with one member, ParentFaces, typed as a concrete List rather than an IList.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Core.JiChuGeometries
{
    public interface IZhuanMoGeometry: IBaseGeometry
    {
        List<IFace> ParentFaces { get; }
    }
}

/*
 * Stair support geometry: footprint and volume solids, plus side and bottom faces, each as both a
 * solid and a face list; it has no top surfaces.
 */
using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Core.LouTiGeometries.LouTiMembersGeometies
{
    public interface ILouTiZhiChengGeometry
    {
        ISolid StairsSupportsFootprintSolid { get; }
        ISolid StairsSupportsVolumeSolid { get; }
        ISolid StairsSupportsSideFaceSolid { get; }
        IList<IFace> StairsSupportsSideFaces { get; }
        ISolid StairsSupportsBottomFaceSolid { get; }
        IList<IFace> StairsSupportsBottomFaces { get; }
    }
}

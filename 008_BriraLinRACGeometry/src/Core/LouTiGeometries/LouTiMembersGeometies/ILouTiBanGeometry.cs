/*
 * Landing geometry by face type: side, bottom and top faces as lists and as solids, plus volume
 * and footprint solids.
 */
using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Core.LouTiGeometries.LouTiMembersGeometies
{
    /// <summary>
    /// 楼梯休息平台
    /// </summary>
    public interface ILouTiBanGeometry
    {
        IList<IFace> StairsLandingsSideFaces { get; }
        ISolid StairsLandingsBottomFaceSolid { get; }
        IList<IFace> StairsLandingsBottomFaces { get; }
        /// <summary>
        /// This member is named StairsLandingTopFaces, unlike the other StairsLandings members, so
        /// implementers must match that spelling exactly.
        /// </summary>
        IList<IFace> StairsLandingTopFaces { get; }
        ISolid StairsLandingsSideFaceSolid { get; }
        ISolid StairsLandingsTopFaceSolid { get; }
        ISolid StairsLandingsVolumeSolid { get; }
        ISolid StairsLandingsFootprintSolid { get; }
    }
}

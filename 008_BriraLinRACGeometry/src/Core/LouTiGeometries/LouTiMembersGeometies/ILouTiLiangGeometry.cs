/*
 * Stair beam geometry by face type: bottom and side faces as lists and solids, a top-face solid,
 * and volume and footprint solids; unlike the other stair member contracts it also has Clear.
 */
using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Core.LouTiGeometries.LouTiMembersGeometies
{
    public interface ILouTiLiangGeometry
    {
        ISolid StairsBeamsBottomFaceSolid { get; }
        IList<IFace> StairsBeamsBottomFaces { get; }
        ISolid StairsBeamsSideFaceSolid { get; }
        IList<IFace> StairsBeamsSideFaces { get; }
        ISolid StairsBeamsTopFaceSolid { get; }
        ISolid StairsBeamsVolumeSolid { get; }
        ISolid StairsBeamsFootprintSolid { get; }
        /// <summary>
        /// Forgets the beams' analysis (the stair is analysed again).
        /// </summary>
        void Clear();
    }
}

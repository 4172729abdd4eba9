/*
 * Faces of a one-piece stair grouped by role: landing bottom and top, and run top, bottom, side,
 * wave and riser, given as face lists only, with no solids.
 */
using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Core.LouTiGeometries.LouTiMembersGeometies
{
    /// <summary>
    /// 一体式楼梯
    /// </summary>
    public interface IMonolithicLouTiGeometry
    {
        IList<IFace> StairsLandingsBottomFace { get; }
        List<IFace> StairLandingTopFaces { get; }
        List<IFace> StairRunTopFaces { get; }
        List<IFace> StairRunBottomFaces { get; }
        List<IFace> StairRunSideFaces { get; }
        List<IFace> StairRunWaveFaces { get; }
        List<IFace> StairRunRiserFaces { get; }

    }
}

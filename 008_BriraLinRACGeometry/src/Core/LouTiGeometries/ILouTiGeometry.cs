/*
 * Gathers per-member stair geometry: beams, landings, runs and supports each have their own
 * contract, while MonolithicFaces and IsMonolithic cover a stair built as one piece.
 */
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Geometry.Core.LouTiGeometries.LouTiMembersGeometies;

namespace BriraLin.RAC.Geometry.Core.LouTiGeometries
{
    public interface ILouTiGeometry : IBaseGeometry
    {
        ILouTiLiangGeometry StairsBeamsGeometry { get; }
        ILouTiBanGeometry StairsLandingsGeometry { get; }
        ILouTiRunGeometry StairsRunsGeometry { get; }
        ILouTiZhiChengGeometry StairsSupportsGeometry { get; }
        IMonolithicLouTiGeometry MonolithicFaces { get; }
        bool IsMonolithic { get; }
    }
}

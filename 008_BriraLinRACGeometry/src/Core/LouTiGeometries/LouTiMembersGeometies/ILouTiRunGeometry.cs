/*
 * Stair run geometry split by surface kind: bottom, side, tread, riser and wave surfaces each come
 * as a solid, and bottom, riser and side surfaces also come as face lists, plus volume and
 * footprint solids.
 */
using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Core.LouTiGeometries.LouTiMembersGeometies
{
    public interface ILouTiRunGeometry
    {
        /// <summary>
        /// 楼梯梯段底面实体（得到所有的底面）
        /// </summary>
        ISolid StairsRunsBottomFaceSolid { get; }
        /// <summary>
        /// 楼梯梯段底面集合
        /// </summary>
        IList<IFace> StairsRunsBottomFaces { get; }
        /// <summary>
        /// 楼梯梯段侧面（包括踏步与踢面侧面）实体
        /// </summary>
        ISolid StairsRunsSideFaceSolid { get; }
        /// <summary>
        /// 楼梯梯段踏步面实体
        /// </summary>
        ISolid StairsRunsThreadFaceSolid { get; }
        /// <summary>
        /// 楼梯踢面（即内部踏步）面的实体
        /// </summary>
        ISolid StairsRunsRiserFaceSolid { get; }
        /// <summary>
        /// 楼梯踢面（即内部踏步）面的集合
        /// </summary>
        IList<IFace> StairsRunsRiserFaces { get; }
        /// <summary>
        /// 楼梯梯段（波面）踢面实体
        /// </summary>
        ISolid StairsRunsWaveFaceSolid { get; }
        /// <summary>
        /// Volume and footprint solids follow the same pair that the landing, beam and support
        /// contracts expose.
        /// </summary>
        ISolid StairsRunsVolumeSolid { get; }
        ISolid StairsRunsFootprintSolid { get; }
        /// <summary>
        /// The side faces are a concrete List, while the bottom and riser collections are IList.
        /// </summary>
        List<IFace> StairsRunsSideFaces { get; }
    }
}

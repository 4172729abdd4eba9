using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Core.LouTiGeometries
{
    /// <summary>
    /// Geometry and dimensions of one stair run.
    /// </summary>
    public interface ITiDuanGeometry: IBaseGeometry
    {
        /// <summary>
        /// 梯段宽度
        /// </summary>
        double RunWidth { get; }
        /// <summary>
        /// 踏步数量
        /// </summary>
        int TreadsNumber { get; }
        /// <summary>
        /// 踢面数量
        /// </summary>
        int RiserNumber { get; }
        /// <summary>
        /// 板厚度
        /// </summary>
        double LandingThickness { get; }
        /// <summary>
        /// 踏面高度
        /// </summary>
        double ThreadHeight { get; }
        /// <summary>
        /// 踏面宽度
        /// </summary>
        double ThreadWidth { get; }
        /// <summary>
        /// 总高度
        /// </summary>
        double Height { get; }
        /// <summary>
        /// 踏面长度
        /// </summary>
        double StandardLength { get; }
        /// <summary>
        /// 板宽度
        /// </summary>
        double CrossLength { get; }
        /// <summary>
        /// Solids derived from the run for footprint and shaft-area measurement.
        /// </summary>
        ISolid BottomProjectSolid { get; }
        ISolid StairShaftAreaSolid { get; }
        List<IFace> TopFaces { get; }
        List<IFace> SideFaces { get; }
        List<IFace> BottomFaces { get; }
        List<IFace> FrontFaces { get; }
        /// <summary>
        /// Direction vector of the run centre line.
        /// </summary>
        XYZ CenterLineVector { get; }
        
    }
}

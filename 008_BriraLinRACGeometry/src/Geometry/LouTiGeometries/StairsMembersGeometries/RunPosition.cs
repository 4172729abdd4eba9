/*
 * Holds a stair run's bottom and top heights and its direction, set by callers.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries.StairsRunGeometries;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries
{
    /// <summary>
    /// Represent 梯级的位置。上下高度，和梯级方向。
    /// </summary>
    public class RunPosition
    {
        /// <summary>
        /// Plain settable values with no checks, so nothing enforces BottomLevel below TopLevel or
        /// RunDirection being non-null.
        /// </summary>
        public double BottomLevel { get; set; }
        public double TopLevel { get; set; }
        public XYZ RunDirection { get; set; }
        public RunPosition() { }
    }
}

/*
 * Groups one distance, plane, solid, pair of faces and pair of curves into a single record.
 */
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.LiangGeometries
{
    /// <summary>
    /// Every setter is private, so only code inside this class can assign these values.
    /// </summary>
    internal class LiangSolidInfo
    {
        internal double Distance { get; private set; }

        internal IPlane Plane { get; private set; }

        internal ISolid Solid { get; private set; }

        internal IFace FirstFace { get; private set; }

        internal IFace SecondFace { get; private set; }

        public ICurve FirstCurve { get; private set; }

        public ICurve SecondCurve { get; private set; }
    }
}

/*
 * Presents a LevelRegion as an axis-aligned box. The Z range runs from BottomLevel to TopLevel,
 * and the X and Y range comes from the bounding box of the instance's element, read with a null
 * view argument. Z and MinZ both return BottomLevel.
 */
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Core
{
    /// <summary>
    /// The box of the region: the plan extent of the component's element and the region's levels.
    /// </summary>
    public partial class LevelRegion
    {
        /// <summary>
        /// 区域所属的构件（柱或板）。
        /// </summary>
        public ModelInstance ZhuBan
        {
            get { return ModelInstance; }
        }

        /// <summary>
        /// 区域的标高：底部标高。
        /// </summary>
        public double Z
        {
            get { return BottomLevel; }
        }

        public double MinZ
        {
            get { return BottomLevel; }
        }

        public double MaxZ
        {
            get { return TopLevel; }
        }

        public double MinX
        {
            get { return PlanBox == null ? 0.0 : PlanBox.Min.X; }
        }

        public double MinY
        {
            get { return PlanBox == null ? 0.0 : PlanBox.Min.Y; }
        }

        public double MaxX
        {
            get { return PlanBox == null ? 0.0 : PlanBox.Max.X; }
        }

        public double MaxY
        {
            get { return PlanBox == null ? 0.0 : PlanBox.Max.Y; }
        }

        private IBoundingBoxXYZ PlanBox
        {
            // With no instance or no element the box is null, and every X and Y bound falls back
            // to 0.0. The box is fetched again on every bound read.
            get { return ModelInstance == null || ModelInstance.Instance == null ? null : ModelInstance.Instance.get_BoundingBox(null); }
        }
    }
}

using BriraLin.RvtWrapper.Core.DB;

namespace  BriraLin.RAC.Geometry.Core.TuFangGeometries
{
    /// <summary>
    /// 描述一个大基坑放坡数据模型的一个阶段
    /// </summary>
    public class DaJiKengStep
    {   
        /// <summary>
        /// 整体的阶段Solid
        /// </summary>
        public ISolid WholeSolid { get; set; }
        /// <summary>
        /// 中间的那部分Solid
        /// </summary>
        public ISolid CenterSolid { get; set; }
        /// <summary>
        /// 放坡的部分Solid
        /// </summary>
        public ISolid FangPoSolid { get; set; }

    }
}

using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Core.LiangGeometries
{
    /// <summary>
    /// 梁类的几何类
    /// </summary>
    public interface IBaseLiangGeometry:ILineComponentGeometry
    {
        /// <summary>
        /// The component this beam is attached to as YiFu.
        /// </summary>
        ModelInstance YiFuComponent { get; }
        /// <summary>
        /// 获取板的版头Solid
        /// </summary>
        ISolid GetBanHdSolid(ModelInstance ban, bool isYiFu);
        /// <summary>
        /// 获取梁端头关联的所有板的集合
        /// </summary>
        IList<ISolid> GetAllBanHdSolid(bool isYiFu);
        /// <summary>
        /// 梁底、梁顶标高（内部单位）和梁的类型名。
        /// </summary>
        double BottomBeam { get; }
        double TopBeam { get; }
        string FamilyTypeName { get; }

        /// <summary>The geometry the beam is bound to (that of the component it is attached to; null without one).</summary>
        object BindedBanGeometry { get; }
    }
}

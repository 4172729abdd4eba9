using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.DB.Component.Instances;
using System.Collections.Generic;
namespace BriraLin.RAC.Geometry.Core.QiTaGeometries
{
    /// <summary>
    /// 阳台构件几何信息
    /// </summary>
    public interface IYangTaiGeometry : IBaseGeometry
    {
        /// <summary>
        /// 组成阳台的构件
        /// </summary>
        IList<ModelInstance> Members { get; }
    }
}

using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.DB.Component.Instances;
namespace BriraLin.RAC.Geometry.Core.QiTaGeometries
{
    /// <summary>
    /// 压顶
    /// </summary>
    public interface IYaDingGeometry : ILineComponentGeometry, IBaseGeometry
    {
        /// <summary>
        /// 依附墙
        /// </summary>
        ModelInstance YiFuQiang { get; }
    }
}

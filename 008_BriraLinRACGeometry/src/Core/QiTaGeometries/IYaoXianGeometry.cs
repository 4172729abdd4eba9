using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.DB.Component.Instances;
namespace BriraLin.RAC.Geometry.Core.QiTaGeometries
{
    /// <summary>
    /// 腰线构件几何信息
    /// </summary>
    public interface IYaoXianGeometry : ILineComponentGeometry, IBaseGeometry
    {
        /// <summary>
        /// 依附墙
        /// </summary>
        ModelInstance YiFuQiang { get; }
    }
}

using BriraLin.RAC.Core.Calculate.Geometry;

namespace BriraLin.RAC.Geometry.Core.MenChuangGeometries
{
    /// <summary>
    /// 过梁几何：门窗洞口上的梁。
    /// </summary>
    public interface IGuoLiangGeometry : BriraLin.RAC.Geometry.Core.LiangGeometries.IBaseLiangGeometry
    {
    }
}

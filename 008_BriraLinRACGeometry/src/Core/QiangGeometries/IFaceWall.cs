using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Core.QiangGeometries
{
    /// <summary>
    /// 基于面的墙（Revit 的面墙，由体量面生成）。A wall element of this kind is analysed with its
    /// model solid as it stands.
    /// </summary>
    public interface IFaceWall : IElement
    {
    }
}

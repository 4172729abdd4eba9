/*
 * Hands out spatial-element boundary options by asking the creation application for a new options
 * object on each read; nothing is cached between reads.
 */
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry
{
    /// <summary>
    /// 计算版本的几何选项。
    /// </summary>
    internal static class CalculateVersionConstants
    {
        /// <summary>
        /// 边界选项：房间、面积等空间图元的边界取其计算边界（Revit 的默认边界位置）。
        /// </summary>
        internal static ISpatialElementBoundaryOptions VERSION_OPTIONS
        {
            get { return GeometryServices.CreationApplication.NewSpatialElementBoundaryOptions(); }
        }
    }
}

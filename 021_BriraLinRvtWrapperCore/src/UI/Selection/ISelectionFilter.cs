using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.Core.UI.Selection
{
    /// <summary>
    /// 过滤接口
    /// <remarks>
    /// 它用于在选择操作期间过滤选择
    /// </remarks>
    /// </summary>
    public interface ISelectionFilter
    {
        /// <summary>
        /// 允许元素
        /// </summary>
        bool AllowElement(IElement element);

        /// <summary>
        /// 使用基础几何参考的特定位置允许引用
        /// </summary>
        /// <param name="reference">参考值</param>
        /// <param name="position">位置</param>
        bool AllowReference(IReference reference, XYZ position);
    }
}

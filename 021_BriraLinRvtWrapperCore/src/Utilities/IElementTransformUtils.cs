using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.Core.Utilities
{
    /// <summary>
    /// 图元变化工具类
    /// </summary>
    public interface IElementTransformUtils
    {
        /// <summary>
        /// 复制单个元素
        /// </summary>
        /// <param name="doc">源文档</param>
        /// <param name="elementId">源元素ID</param>
        /// <param name="translation">翻译</param>
        /// <returns>复制产生的元素id集</returns>
        ICollection<IElementId> CopyElement(IDocument doc, IElementId elementId, XYZ translation);

        /// <summary>
        /// 复制元素
        /// </summary>
        /// <param name="doc">源文档</param>
        /// <param name="elementIds">源图元Id集</param>
        /// <param name="translation">翻译</param>
        /// <returns>复制产生的元素id集</returns>
        ICollection<IElementId> CopyElements(IDocument doc, ICollection<IElementId> elementIds, XYZ translation);

        /// <summary>
        /// 复制或将元素集合从一个文档到另一个文档
        /// </summary>
        /// <param name="doc">源文档</param>
        /// <param name="elementIds">图元ids</param>
        /// <param name="destination">目的文档</param>
        /// <param name="map">活动变换</param>
        /// <param name="options">复制/粘贴元素选项</param>
        /// <returns>复制产生的元素id集</returns>
        ICollection<IElementId> CopyElements(IDocument doc, ICollection<IElementId> elementIds, IDocument destination, ITransform map, ICopyPasteOptions options);

        /// <summary>
        /// 移动元素集
        /// </summary>
        /// <param name="doc">文档</param>
        /// <param name="elementIds">元素ids</param>
        /// <param name="translation">翻译</param>
        void MoveElements(IDocument doc, ICollection<IElementId> elementIds, XYZ translation);

        /// <summary>
        /// 绕一个元素旋转
        /// </summary>
        /// <param name="doc">源文档</param>
        /// <param name="elementId">源图元ID</param>
        /// <param name="axis">旋转轴</param>
        /// <param name="angle">角度</param>
        void RotateElement(IDocument doc, IElementId elementId, ILine axis, double angle);

        /// <summary>
        /// 绕一组元素旋转
        /// </summary>
        /// <param name="doc">源文档</param>
        /// <param name="elementIds">源图元ID</param>
        /// <param name="axis">旋转轴</param>
        /// <param name="angle">角度</param>
        void RotateElements(IDocument doc, ICollection<IElementId> elementIds, ILine axis, double angle);
    }
}

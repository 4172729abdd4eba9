using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.Core.Utilities
{
    /// <summary>
    /// 组件工具类
    /// </summary>
    public interface IPartUtils
    {
        /// <summary>
        /// 验证的元素列表是否可以用来创建部件。
        /// </summary>
        bool AreElementsValidForCreateParts(IDocument doc, ICollection<IElementId> ids);

        /// <summary>
        /// 在一个项目中创建零件
        /// </summary>
        /// <param name="doc">文档Document</param>
        /// <param name="ids">用来创建部件的图元集</param>
        void CreateParts(IDocument doc, ICollection<IElementId> ids);

        /// <summary>
        /// 检查是否有零件与特定元素相关联。
        /// </summary>
        bool HasAssociatedParts(IDocument doc, IElementId id);

        /// <summary>
        /// 本地的原图元相关联的元素进行计数，那么返回的结果可能会失败。
        /// </summary>
        /// <param name="doc">文档</param>
        /// <param name="id">元素id</param>
        /// <param name="useLinkedFile">是否加入右键文件</param>
        /// <param name="useLocalFile">是否加入本地文件</param>
        /// <returns>返回这个元素id，指定查询与分区图元</returns>
        ICollection<IElementId> GetAssociatedParts(IDocument doc, IElementId id, bool useLinkedFile, bool useLocalFile);
    }
}

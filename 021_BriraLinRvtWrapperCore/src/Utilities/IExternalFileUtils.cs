using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.Core.Utilities
{
    /// <summary>
    /// 外部文件工具接口
    /// </summary>
    public interface IExternalFileUtils
    {
        /// <summary>
        /// 获取所有外部文件集
        /// </summary>
        /// <param name="doc">文档</param>
        ICollection<IElementId> GetAllExternalFileReferences(IDocument doc);

        /// <summary>
        /// 获取外部文件
        /// </summary>
        /// <param name="doc">文档</param>
        /// <param name="referenceId">参考ID</param>
        IExternalFileReference GetExternalFileReference(IDocument doc, IElementId referenceId);

        /// <summary>
        /// 判断是否为外部文件
        /// </summary>
        /// <param name="doc">文档</param>
        /// <param name="referenceId">参考ID</param>
        bool IsExternalFileReference(IDocument doc, IElementId referenceId);
    }

}

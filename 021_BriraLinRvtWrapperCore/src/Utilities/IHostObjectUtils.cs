using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.Core.Utilities
{
    /// <summary>
    /// 宿主对象工具类
    /// </summary>
    public interface IHostObjectUtils
    {
        /// <summary>
        /// 获取面底部
        /// </summary>
        IList<IReference> GetBottomFaces(IHostObject hostObject);

        /// <summary>
        /// 获取侧面
        /// </summary>
        IList<IReference> GetSideFaces(IHostObject hostObject, ShellLayerType shellLayerType);

        /// <summary>
        /// 获取顶face
        /// </summary>
        IList<IReference> GetTopFaces(IHostObject hostObject);
    }
}

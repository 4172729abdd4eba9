using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.Core.Utilities
{
    /// <summary>
    /// 连接几何体工具类
    /// </summary>
    public interface IJoinGeometryUtils
    {
        /// <summary>
        /// 两图元是否联接
        /// </summary>
        bool AreElementsJoined(IDocument doc, IElement element1, IElement element2);

        /// <summary>
        /// 获取加入的元素
        /// </summary>
        ICollection<IElementId> GetJoinedElements(IDocument doc, IElement element);

        /// <summary>
        /// 判断是否为切割元素
        /// </summary>
        bool IsCuttingElementInJoin(IDocument doc, IElement cuttingElement, IElement cutElement);

        /// <summary>
        /// 加入几何
        /// </summary>
        void JoinGeometry(IDocument doc, IElement element1, IElement element2);

        /// <summary>
        /// 切换合并顺序
        /// </summary>
        void SwitchJoinOrder(IDocument doc, IElement element1, IElement element2);

        /// <summary>
        /// 撤销几何图形
        /// </summary>
        void UnjoinGeometry(IDocument doc, IElement element1, IElement element2);
    }
}

using System.Collections;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.Core.UI.Selection
{
    /// <summary>
    /// 选择元素对象接口
    /// </summary>
    public interface ISelElementSet : IElementSet, IEnumerable, IAPIObject
    {
        /// <summary>
        /// 将返回的元素添加到一个选择中
        /// </summary>
        /// <param name="element">元素</param>
        void Add(IElement element);

        /// <summary>
        /// 清除当前选择中的所有成员
        /// </summary>
        void Clear();

        /// <summary>
        /// 从选择中移除一个成员
        /// </summary>
        /// <param name="element">元素</param>
        void Remove(IElement element);
    }
}

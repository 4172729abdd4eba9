/*
 * Declares the selection contract. The current selection can be read, replaced and cleared as
 * element ids, and the user can pick one or many references by object type. Picks can be narrowed
 * by an ISelectionFilter and labelled with a status prompt. SetElementIds takes an optional
 * document that defaults to null.
 */
using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.Core.UI.Selection
{
    /// <summary>
    /// 选择对象
    /// </summary>
    public interface ISelection : IAPIObject
    {
        /// <summary>
        /// 从选择对象中获取所有元素的元素ID
        /// </summary>
        ICollection<IElementId> GetElementIds();

        /// <summary>
        /// 设置被选中对象的元素ID
        /// </summary>
        void SetElementIds(ICollection<IElementId> ids, IDocument doc = null);

        /// <summary>
        /// 清除选定内容
        /// </summary>
        void ClearSelectedElements();

        /// <summary>
        /// 拾取对象
        /// </summary>
        IReference PickObject(ObjectType objectType, string statusPrompt);
        /// <summary>
        /// Adds an ISelectionFilter, whose AllowElement and AllowReference methods are the
        /// filtering hooks.
        /// </summary>
        IReference PickObject(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt);

        /// <summary>
        /// 拾取多个对象
        /// </summary>
        IList<IReference> PickObjects(ObjectType objectType);
        /// <summary>
        /// Together with the overload above, these cover every combination of optional filter and
        /// status prompt.
        /// </summary>
        IList<IReference> PickObjects(ObjectType objectType, string statusPrompt);
        IList<IReference> PickObjects(ObjectType objectType, ISelectionFilter selectionFilter);
        IList<IReference> PickObjects(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt);
    }
}

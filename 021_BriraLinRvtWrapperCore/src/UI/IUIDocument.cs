using System;
using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.UI.Selection;

namespace BriraLin.RvtWrapper.Core.UI
{
    /// <summary>
    /// UI具体实现
    /// </summary>
    public interface IUIDocument : IDisposable
    {
        /// <summary>
        /// 图元应用文档
        /// </summary>
        IDocument Document { get; }

        /// <summary>
        /// 选择
        /// </summary>
        ISelection Selection { get; }

        /// <summary>
        /// UI应用程序
        /// </summary>
        IUIApplication Application { get; }

        /// <summary>
        /// 显示图元
        /// </summary>
        void ShowElements(IElement element);

        /// <summary>
        /// 显示元素
        /// </summary>
        /// <param name="id">图元ID</param>
        void ShowElements(IElementId id);

        /// <summary>
        /// 显示元素
        /// </summary>
        /// <param name="elements">图元集</param>
        void ShowElements(IElementSet elements);

        /// <summary>
        /// 显示图元
        /// </summary>
        /// <param name="ids">图元ID集</param>
        void ShowElements(ICollection<IElementId> ids);

        /// <summary>
        /// 实例放置提示框
        /// </summary>
        /// <param name="symbol">FamilyInstance对象</param>
        void PromptForFamilyInstancePlacement(IFamilySymbol symbol);

        /// <summary>
        /// 刷新活动视图
        /// </summary>
        void RefreshActiveView();
    }
}

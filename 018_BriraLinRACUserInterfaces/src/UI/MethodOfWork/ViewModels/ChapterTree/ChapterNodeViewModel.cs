using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels.ChapterTree
{
    /// <summary>
    /// One node of the chapter tree: a chapter plus the items shown beneath it.
    /// </summary>
    public class ChapterNodeViewModel : TreeNode<ChapterNodeViewModel>
    {
        /// <summary>
        /// 定额大类名
        /// </summary>
        private String name;

        /// <summary>
        /// 当前定额大类
        /// </summary>
        private ChapterBase chapter;

        /// <summary>
        /// 当前定额大类下的定额项
        /// </summary>
        private IList<ItemBase> items;

        /// <summary>
        /// 子目
        /// </summary>
        public String Name
        {
            // Plain fields with no change notification; bindings do not refresh when Name, Chapter
            // or Items are reassigned later.
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// Properties: Chapter
        /// Get: 当前定额大类
        /// Set: 设置当前定额大类
        /// </summary>
        public ChapterBase Chapter
        {
            get { return this.chapter; }
            set { this.chapter = value; }
        }

        /// <summary>
        /// Properties: Items
        /// Get: 当前定额大类下的定额项
        /// Set: 设置当前定额大类下的定额项
        /// </summary>
        public IList<ItemBase> Items
        {
            // Can be null until assigned; IsEmpty and GetAllItems in the tree view model throw on
            // a node with null Items.
            get { return this.items; }
            set { this.items = value; }
        }


    }
}

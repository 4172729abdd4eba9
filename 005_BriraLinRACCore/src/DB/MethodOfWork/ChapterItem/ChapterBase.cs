using System;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem
{
    /// <summary>
    /// 章节合项
    /// </summary>
    public abstract class ChapterBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        protected ChapterBase()
        {
            // Children is created here and its setter is private, so it is never null for any
            // subclass and callers add ids instead of replacing the list; ChapterLevels has no
            // such default and stays null until assigned.
            Children = new List<int>();
        }

        /// <summary>
        /// 工作模式
        /// </summary>
        public abstract Enum.Mode Mode { get; }

        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 父章节Id
        /// </summary>
        public int ParentId { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 页面层级
        /// </summary>
        public IList<int> ChapterLevels { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// 子集
        /// </summary>
        public IList<int> Children { get; private set; }
    }
}

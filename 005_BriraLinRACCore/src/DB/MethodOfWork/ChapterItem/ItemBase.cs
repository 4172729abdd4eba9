using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem
{
    /// <summary>
    /// 子目基类
    /// </summary>
    public abstract class ItemBase
    {
        /// <summary>
        /// 工作模式
        /// </summary>
        public abstract Enum.Mode Mode { get; }

        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// B编号
        /// </summary>
        public string NumberText { get; set; }

        /// <summary>
        /// 子目名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 子目单位
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// 页面层级
        /// </summary>
        public IList<int> ChapterLevels { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// 关联构件
        /// </summary>
        public IList<string> RelatedComponents { get; set; }

        /// <summary>
        /// 章节Id
        /// </summary>
        public int ChapterId { get; set; }

        /// <summary>
        /// 是否补项
        /// </summary>
        public bool IsCs { get { return !string.IsNullOrEmpty(CsNumber); } }

        /// <summary>
        /// 补项编号
        /// </summary>
        public string CsNumber { get; set; }

        /// <summary>
        /// 已删除: a deleted item leaves its chapter out of the chapter list.
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// The item's features with their texts; an item of no features has none.
        /// </summary>
        public virtual IDictionary<Qd.ItemFeature, string> FeatureValues
        {
            get { return new Dictionary<Qd.ItemFeature, string>(); }
        }
    }
}

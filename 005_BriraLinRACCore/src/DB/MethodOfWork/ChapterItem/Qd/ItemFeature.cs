namespace BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.Qd
{
    /// <summary>
    /// 清单子目特征
    /// </summary>
    public class ItemFeature
    {
        /// <summary>
        /// 清单子目Id
        /// </summary>
        public int ItemId { get; set; }

        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 特征
        /// </summary>
        public string Feature { get; set; }

        /// <summary>
        /// 合并条件
        /// </summary>
        public string MergeCondition { get; set; }

        /// <summary>
        /// 是否向外输出
        /// </summary>
        public bool IsOut { get; set; }

        /// <summary>
        /// 特征库Id
        /// </summary>
        public int FeatureId { get; set; }

        /// <summary>
        /// 特征变量
        /// </summary>
        public FeatureVariable FeatureVariable { get; set; }
    }
}

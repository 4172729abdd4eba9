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

        /// <summary>
        /// The name of the sub bill item the feature belongs to; null for the item itself.
        /// </summary>
        public string SubQdName { get; set; }

        /// <summary>
        /// The feature's border texts (north, south, east, west, estimation) and their factors, as the
        /// feature rows show them.
        /// </summary>
        public string NorthBorder { get; set; }
        public string NorthFactorBorder { get; set; }
        public string SouthBorder { get; set; }
        public string SouthFactorBorder { get; set; }
        public string EastBorder { get; set; }
        public string EastFactorBorder { get; set; }
        public string WestBorder { get; set; }
        public string WestFactorBorder { get; set; }
        public string EstimationBorder { get; set; }
        public string EstimationFactorBorder { get; set; }
    }
}

using BriraLin.RAC.Core.DB.Enum;

namespace BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem
{
    /// <summary>
    /// One feature row of a bill-of-quantities work item; MethodItemQd keys these by int in its
    /// Features dictionary.
    /// </summary>
    public class MethodItemFeature
    {
        /// <summary>
        /// Row identity, separate from FeatureId, which holds the type id.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 特征
        /// </summary>
        public string Feature { get; set; }
        /// <summary>
        /// 变量
        /// </summary>
        public string Variable { get; set; }
        /// <summary>
        /// 合并条件
        /// </summary>
        public string MergeCondition { get; set; }
        /// <summary>
        /// 类型id
        /// </summary>
        public int FeatureId { get; set; }
        /// <summary>
        /// 是否能修改
        /// </summary>
        public bool IsOut { get; set; }

        /// <summary>
        /// The id of the method item the feature belongs to.
        /// </summary>
        public int ItemId { get; set; }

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

namespace BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd
{
    /// <summary>
    /// 清单计算规则特征
    /// </summary>
    public class QdMethodFeature
    {
        /// <summary>
        /// MethodItemId is the link back to the calculation-rule item this feature belongs to.
        /// </summary>
        public int MethodItemId { get; set; }
        public int Id { get; set; }
        public string Feature { get; set; }
        public string Variable { get; set; }
        public string MergeCondition { get; set; }
        public int FeatureId { get; set; }
        public bool IsOut { get; set; }
    }
}

using BriraLin.RAC.Core.DB.Enum;

namespace BriraLin.RAC.Core.DB.ProjectDataEntity
{
    /// <summary>
    /// 按工程参数计算规则
    /// </summary>
    public partial class ProjectParameterRuleItem
    {
        #region 属性
        /// <summary>
        /// 规则ID
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 规则值(层高分类|层数分类|标准层数分类)
        /// </summary>
        public SelIndex RuleValue { get; set; }
        /// <summary>
        /// 工程参数阈值(m或层)
        /// </summary>
        public double Threshold { get; set; }
        /// <summary>
        /// 设置工程参数的值
        /// </summary>
        public double Parameter { get; set; }
        /// <summary>
        /// Whether the parameter is fixed by the rule (Yes) or may be set.
        /// </summary>
        public ParamRuleType IsParamReadonly { get; set; }
        /// <summary>
        /// Whether the threshold is fixed by the rule (Yes) or may be set.
        /// </summary>
        public ParamRuleType IsThresholdReadonly { get; set; }
        #endregion

        /// <summary>
        /// Takes the values the project sets (rule value, threshold, parameter) from another item.
        /// </summary>
        public void CopyStateFrom(ProjectParameterRuleItem item)
        {
            RuleValue = item.RuleValue;
            Threshold = item.Threshold;
            Parameter = item.Parameter;
        }
    }
}

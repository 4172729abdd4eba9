namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Views
{
    /// <summary>
    /// 设置规则窗口中对应的选项
    /// </summary>
    public enum RuleTabItems
    {
        /// <summary>
        /// 构件工程量输出
        /// </summary>
        ProjectOutput,
        /// <summary>
        /// 扣减规则
        /// </summary>
        DeductionRules,
        /// <summary>
        /// 参数规则
        /// </summary>
        ParameterRules,
        /// <summary>
        /// 实物工程量输出
        /// </summary>
        MeasureOutput,
        /// <summary>
        /// 规则条件
        /// </summary>
        RuleConditions,
        /// <summary>
        /// Revit参数规则
        /// </summary>
        RevitParam,
        /// <summary>
        /// 跨层规则
        /// </summary>
        KuaCengRule,
        /// <summary>
        /// 其他
        /// </summary>
        Other,
        /// <summary>
        /// 项目优先级
        /// </summary>
        ProjectPriority,
        /// <summary>
        /// 参数规则（同ParameterRules）
        /// </summary>
        ParamRule = ParameterRules
    }
}

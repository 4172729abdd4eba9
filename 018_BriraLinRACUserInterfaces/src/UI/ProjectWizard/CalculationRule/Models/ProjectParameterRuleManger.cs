using BriraLin.RAC.Core.DB.ProjectDataEntity;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models
{
    /// <summary>
    /// Texts of the project's parameter rules.
    /// </summary>
    public static class ProjectParameterRuleManger
    {
        /// <summary>
        /// The rule as the grid shows it: its classification, threshold and parameter.
        /// </summary>
        public static string ConverToRuleString(ProjectParameterRuleItem item)
        {
            if (item == null) return string.Empty;
            return string.Format("{0}：阈值 {1}，参数 {2}", (int)item.RuleValue, item.Threshold, item.Parameter);
        }
    }
}

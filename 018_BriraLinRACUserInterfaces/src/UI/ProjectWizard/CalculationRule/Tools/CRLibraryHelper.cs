using System.Collections.Generic;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Tools
{
    /// <summary>
    /// The calculation rule library's rows.
    /// </summary>
    public static class CRLibraryHelper
    {
        /// <summary>
        /// Writes the rows' edited threshold and parameter into their rule items.
        /// </summary>
        public static void SaveCRParamRuleData(IList<ParamRuleData> rules)
        {
            foreach (var rule in rules)
            {
                if (rule.ParamRuleItem == null) continue;
                rule.ParamRuleItem.Threshold = rule.ThresholdValue;
                rule.ParamRuleItem.Parameter = rule.ParamValue;
            }
        }
    }
}

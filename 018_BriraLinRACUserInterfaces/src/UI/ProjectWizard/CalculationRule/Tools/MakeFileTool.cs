using System.Collections.Generic;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Tools
{
    /// <summary>
    /// Puts rule rows into the project's data, saved with the project.
    /// </summary>
    public static class MakeFileTool
    {
        /// <summary>
        /// The rows' rule items become the active project's parameter rules (bill ones stay bill ones).
        /// </summary>
        public static void ParamRuleDataSaveFile(IList<ParamRuleData> rules)
        {
            var model = MefContainer.Container.GetExportedValue<IRevitModelManager>().ActiveRevitModel;
            if (model == null || model.ProjParameterRuleMgr == null) return;
            var manager = model.ProjParameterRuleMgr;
            foreach (var rule in rules)
            {
                if (rule.ParamRuleItem == null) continue;
                var bill = manager.QdParameterRules != null && manager.QdParameterRules.Contains(rule.ParamRuleItem);
                manager.ModifyParameterRuleItem(rule.ParamRuleItem, bill);
            }
        }
    }
}

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels
{
    using System.Collections.Generic;
    using BriraLin.RAC.Common.Extension;
    using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;

    public partial class ParameterRuleViewModel
    {
        /// <summary>
        /// The component tree of a rule set, with the nodes the project has rules of marked.
        /// </summary>
        private IList<ParamTreeNode> InitTree(FileExtensionType ruleFile)
        {
            return this.ParameterRuleDataService.GetComponentTreeDatas(true);
        }

        /// <summary>
        /// The quota's parameter rules: their component tree.
        /// </summary>
        private void InitParamRule()
        {
            this.DeTreeData = this.InitTree(FileExtensionType.CalculateRule);
        }
    }
}

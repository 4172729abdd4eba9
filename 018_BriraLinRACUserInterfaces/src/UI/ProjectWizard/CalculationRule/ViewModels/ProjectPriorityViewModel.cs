/*
 * Exposes the rule content of the class currently selected in the rule manager's UI context, and
 * MEF creates a new instance for each import, injecting the rule manager.
 */
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class ProjectPriorityViewModel: NotificationObject
    {
        public IRuleManager CalRuleMgr { get; private set; }

        public string PriorityDetial { get; private set; }

        [ImportingConstructor]
        public ProjectPriorityViewModel(IRuleManager calRuleMgr)
        {
            this.CalRuleMgr = calRuleMgr;
        }

        /// <summary>
        /// PriorityDetial stays null until this runs.
        /// </summary>
        public void InitData()
        {
            // If ContextUIExtension is not a ClassUIExtensionContext, the cast yields null and
            // reading CurrentSelectedClassInfo throws.
            PriorityDetial = CalRuleMgr.GetRuleContent((CalRuleMgr.ContextUIExtension as ClassUIExtensionContext).CurrentSelectedClassInfo as ClassInfo);
            
        }
    }
}

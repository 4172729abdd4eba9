/*
 * Keeps one static instance, built when the type initializes, that creates a rule data service and
 * an attribute-type selection model once and hands them out through Instance.
 */
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels
{
    /// <summary>
    /// The one rule data service and attribute-type selection the expression screens share.
    /// </summary>
    public class ExpressionWizardHelper
    {
        private static readonly ExpressionWizardHelper instance = new ExpressionWizardHelper();

        /// <summary>
        /// Private, so every caller gets the same SelectSxlxViewModel, and whatever is set on it,
        /// such as IsCancelled, stays until changed.
        /// </summary>
        private ExpressionWizardHelper()
        {
            RuleDataService = new CalculationRuleDataService();
            SelectSxlxViewModel = new SelectSxlxViewModel();
        }

        public static ExpressionWizardHelper Instance
        {
            get { return instance; }
        }

        public CalculationRuleDataService RuleDataService { get; private set; }

        public SelectSxlxViewModel SelectSxlxViewModel { get; private set; }
    }
}

using BriraLin.RAC.UserInterfaces.UI.MethodCommon.Views;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Views.FormulaEditControl
{
    /// <summary>
    /// The rule formula editor: the common formula editor window over a rule formula's model.
    /// </summary>
    public class FormulaEdit : FormulaEditWindow
    {
        public FormulaEdit(FormulaEditViewModel viewModel)
        {
            DataContext = viewModel;
        }
    }
}

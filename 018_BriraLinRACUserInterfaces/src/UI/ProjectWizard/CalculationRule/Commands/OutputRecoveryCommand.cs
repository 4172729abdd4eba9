/*
 * Command that drops unsaved edits by running the view model's Initialize twice, first with true
 * and then with false, so the saved outputs are shown again.
 */
using System.Linq;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels;

namespace BriraLin.RAC.UserInterfaces.Commands
{
    /// <summary>
    /// Drops the unsaved edits: shows the saved outputs again.
    /// </summary>
    public class OutputRecoveryCommand : OutputCommandBase
    {
        public OutputRecoveryCommand(OutputViewModel viewModel) : base(viewModel)
        {
        }

        public override void Execute(object parameter)
        {
            ViewModel.Initialize(true);
            ViewModel.Initialize(false);
        }
    }
}

using System.Linq;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels;

namespace BriraLin.RAC.UserInterfaces.Commands
{
    /// <summary>
    /// Checks the rows' codes and names after a code is edited.
    /// </summary>
    public class OutputCodeChangedCommand : OutputCommandBase
    {
        public OutputCodeChangedCommand(OutputViewModel viewModel) : base(viewModel)
        {
        }

        public override void Execute(object parameter)
        {
            ViewModel.ValidataCorrectness();
        }
    }
}

/*
 * Ignores the command parameter and sets the output view model's selected row's output state from
 * that row's Used flag.
 */
using System.Linq;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels;

namespace BriraLin.RAC.UserInterfaces.Commands
{
    /// <summary>
    /// Brings the selected row's output state in line with its tick.
    /// </summary>
    public class ReCalculCommand : OutputCommandBase
    {
        public ReCalculCommand(OutputViewModel viewModel) : base(viewModel)
        {
        }

        public override void Execute(object parameter)
        {
            var data = ViewModel.SelectedItem;
            // With no row selected, nothing changes.
            if (data == null) return;
            // A ticked row (Used true) becomes Output; an unticked one becomes Nothing.
            data.OutPutState = data.Used ? OutPutState.Output : OutPutState.Nothing;
        }
    }
}

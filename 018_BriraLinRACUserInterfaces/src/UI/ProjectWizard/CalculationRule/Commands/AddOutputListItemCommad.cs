/*
 * Command that appends a new output row for the view model's current component, marked as used and
 * in output state, and makes it the selected row.
 */
using System.Linq;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels;

namespace BriraLin.RAC.UserInterfaces.Commands
{
    /// <summary>
    /// Adds an output row of the current component and selects it.
    /// </summary>
    public class AddOutputListItemCommad : OutputCommandBase
    {
        public AddOutputListItemCommad(OutputViewModel viewModel) : base(viewModel)
        {
        }

        public override void Execute(object parameter)
        {
            // With no row list loaded there is nothing to add to, so the command does nothing.
            if (ViewModel.OutputFlexData == null) return;
            var data = new ProjOutputFlexData { Used = true, Type = ViewModel.CurrentComponent, OutPutState = OutPutState.Output };
            ViewModel.OutputFlexData.Add(data);
            ViewModel.SelectedItem = data;
        }
    }
}

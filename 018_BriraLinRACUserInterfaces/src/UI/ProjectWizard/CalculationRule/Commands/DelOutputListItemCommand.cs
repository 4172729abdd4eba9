/*
 * Command that removes the selected output row from the view model's list and then moves the
 * selection to another row.
 */
using System.Linq;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels;

namespace BriraLin.RAC.UserInterfaces.Commands
{
    /// <summary>
    /// Removes the selected output row.
    /// </summary>
    public class DelOutputListItemCommand : OutputCommandBase
    {
        public DelOutputListItemCommand(OutputViewModel viewModel) : base(viewModel)
        {
        }

        public override void Execute(object parameter)
        {
            if (ViewModel.OutputFlexData == null || ViewModel.SelectedItem == null) return;
            ViewModel.OutputFlexData.Remove(ViewModel.SelectedItem);
            // The selection falls back to the first remaining row, or to null when the list is now
            // empty.
            ViewModel.SelectedItem = ViewModel.OutputFlexData.FirstOrDefault();
        }
    }
}

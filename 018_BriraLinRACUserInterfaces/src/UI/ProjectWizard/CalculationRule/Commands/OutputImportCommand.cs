/*
 * Command that picks a file with an open dialog, has the view model's import service read it, and
 * then shows the outputs again.
 */
using System.Linq;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels;

namespace BriraLin.RAC.UserInterfaces.Commands
{
    /// <summary>
    /// Imports output settings from a chosen file, then shows them again.
    /// </summary>
    public class OutputImportCommand : OutputCommandBase
    {
        public OutputImportCommand(OutputViewModel viewModel) : base(viewModel)
        {
        }

        public override void Execute(object parameter)
        {
            var dialog = new Microsoft.Win32.OpenFileDialog();
            if (dialog.ShowDialog() != true) return;
            ViewModel.OutputImportService.OutputImport(dialog.FileName);
            // Initialize runs with true and then with false, the same pair the recovery command
            // uses to show the outputs again.
            ViewModel.Initialize(true);
            ViewModel.Initialize(false);
        }
    }
}

/*
 * Command that asks for a file name with a save dialog and passes it to the view model's export
 * service.
 */
using System.Linq;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels;

namespace BriraLin.RAC.UserInterfaces.Commands
{
    /// <summary>
    /// Exports the output settings to a chosen file.
    /// </summary>
    public class OutputExportCommand : OutputCommandBase
    {
        public OutputExportCommand(OutputViewModel viewModel) : base(viewModel)
        {
        }

        public override void Execute(object parameter)
        {
            var dialog = new Microsoft.Win32.SaveFileDialog();
            // ShowDialog returns a nullable bool, so comparing with true treats both a cancel
            // (false) and null as no choice.
            if (dialog.ShowDialog() != true) return;
            ViewModel.OutputExportService.OutputExport(dialog.FileName);
        }
    }
}

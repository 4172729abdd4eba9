/*
 * Writes output data to a file whose name the caller supplies.
 */
namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService.Core
{
    public interface IOutputExportService
    {
        void OutputExport(string fileName);
    }
}

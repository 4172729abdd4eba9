/*
 * Imports output data from the path passed as expToolFileAppPath.
 */
namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService.Core
{
    public interface IOutputImportService
    {
        void OutputImport(string expToolFileAppPath);
    }
}

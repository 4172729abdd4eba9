using System.Diagnostics;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.Helpers.UIHelper.RvtHelpers;
using BriraLin.RAC.UserInterfaces.Services;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands
{
    /// <summary>
    /// Gets the newer release: opens its download page when the update check finds one, else tells
    /// what the check found.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class UpdatesCommand : IExternalCommand, IExternalCommandAvailability
    {
        public bool IsCommandAvailable(UIApplication applicationData, Autodesk.Revit.DB.CategorySet selectedCategories)
        {
            return true;
        }

        public Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            StartFromRvt.S(commandData);
            try
            {
                CheckUpdateInfoList checkUpdateInfo = ProjectCheckService.CheckProjectUpdateNew();
                if (!checkUpdateInfo.HasUpdate || string.IsNullOrEmpty(checkUpdateInfo.Latest.UpdateWebPath))
                {
                    TaskDialog.Show("更新", checkUpdateInfo.Message);
                    return Result.Cancelled;
                }
                Process.Start(checkUpdateInfo.Latest.UpdateWebPath);
                return Result.Succeeded;
            }
            finally
            {
                StartFromRvt.E();
            }
        }
    }

    /// <summary>
    /// Asks whether there are updates: the update check of CheckUpdateInfoCommand.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class QueryUpdatesCommand : CheckUpdateInfoCommand
    {
    }
}

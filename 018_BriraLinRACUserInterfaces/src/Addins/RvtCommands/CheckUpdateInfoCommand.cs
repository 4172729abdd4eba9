/*
 * Revit command that asks ProjectCheckService for project update information and shows its Message
 * in a task dialog. It uses the same StartFromRvt.S and StartFromRvt.E bracket as the other
 * commands.
 */
using System.Windows;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using BriraLin.Framework;
using BriraLin.RAC.UserInterfaces.Addins;
using BriraLin.RAC.UserInterfaces.Helpers;
using BriraLin.RAC.UserInterfaces.Helpers.UIHelper.RvtHelpers;
using BriraLin.RAC.UserInterfaces.Services;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class CheckUpdateInfoCommand : IExternalCommand, IExternalCommandAvailability
    {
        public bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
        {
            return true;
        }

        public Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            StartFromRvt.S(commandData);
            bool commandExcuted = false;
            try
            {
                // The check runs only when CheckUpdateInfoConfigName is null; otherwise nothing is
                // shown and the command returns Cancelled.
                if (AddinPanelProvider.CheckUpdateInfoConfigName == null)
                {
                    CheckUpdateInfoList checkUpdateInfo = new CheckUpdateInfoList();
                    // The list allocated just above is replaced at once.
                    checkUpdateInfo = ProjectCheckService.CheckProjectUpdateNew();
                    TaskDialog.Show("检查更新", checkUpdateInfo.Message);
                    // Set only after the modal dialog closes, so a failure in the service call or
                    // in the dialog leaves it false and yields Cancelled.
                    commandExcuted = true;
                }
            }
            catch { }
            finally
            {
                StartFromRvt.E();
            }
            return commandExcuted ? Result.Succeeded : Result.Cancelled;
        }
    }
}

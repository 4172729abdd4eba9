/*
 * Revit command that runs an authorization check and then opens a writable ProjectContext and
 * loads its data. StartFromRvt.S and StartFromRvt.E bracket the work.
 */
using System.Windows;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using BriraLin.Framework;
using BriraLin.GclZaojiaAPI;
using BriraLin.RAC.UserInterfaces.Services;
using BriraLin.RAC.UserInterfaces.Helpers;
using BriraLin.RAC.UserInterfaces.Helpers.UIHelper.RvtHelpers;


namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class BindingRulesCommand : IExternalCommand, IExternalCommandAvailability
    {
        #region IExternalCommandAvailability Members

        public bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
        {
            return true;
        }

        #endregion

        #region IExternalCommand Members

        public Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            StartFromRvt.S(commandData);
            bool commandExcuted = false;
            try
            {
                // Runs first, so if it throws, no context is created and nothing is loaded.
                ServiceFactory.AuthorizationService.AssertInitial();
                // The using block disposes the context whether LoadData returns or throws.
                using (ProjectContext context = ProjectContext.CreateAs(commandData.Application, ProjectAccess.Write))
                {
                    context.LoadData();
                    // Returning from inside try still runs the finally block, so StartFromRvt.E
                    // follows every path.
                    return Result.Succeeded;
                }
            }
            catch { }
            finally
            {
                StartFromRvt.E();
            }
            // Reached only after an exception. commandExcuted is still false at that point, so the
            // result is Cancelled.
            return commandExcuted ? Result.Succeeded : Result.Cancelled;
        }

        #endregion
    }
}

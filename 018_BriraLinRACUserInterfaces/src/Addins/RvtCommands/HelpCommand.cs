/*
 * Revit command that opens help through ServiceFactory.ConfigureService.Help and is always
 * available. StartFromRvt.E runs in finally, so it follows StartFromRvt.S even when the help call
 * throws.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.Services;
using BriraLin.RAC.UserInterfaces.Helpers;
using BriraLin.RAC.UserInterfaces.Helpers.UIHelper.RvtHelpers;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands
{
	[Transaction(TransactionMode.Manual)]
	[Regeneration(RegenerationOption.Manual)]
	public class HelpCommand : IExternalCommand, IExternalCommandAvailability
	{
		public bool IsCommandAvailable(UIApplication applicationData, Autodesk.Revit.DB.CategorySet selectedCategories)
		{
			return true;
		}

		public Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
		{
			StartFromRvt.S(commandData);
			bool commandExcuted = false;
			try
			{
				// Exceptions raised here are discarded by the empty catch, with no message to the
				// user.
				ServiceFactory.ConfigureService.Help();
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

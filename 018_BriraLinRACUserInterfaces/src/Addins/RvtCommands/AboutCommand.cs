/*
 * Revit external command that opens the about dialog through DialogService. The command is always
 * available. StartFromRvt.S and StartFromRvt.E bracket the call, with E in finally so it runs even
 * when the dialog throws.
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
	public class AboutCommand : IExternalCommand, IExternalCommandAvailability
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
				// Any exception from the dialog is discarded by the empty catch below, and the
				// user sees no message.
				DialogService.About();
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

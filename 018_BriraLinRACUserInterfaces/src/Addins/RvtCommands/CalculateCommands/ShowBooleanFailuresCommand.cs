/*
 * Shows the count of Boolean-operation failures from a Revit command. Behind a waiting indicator
 * it takes the view from the MEF container, links the view model back to it and initializes the
 * view model with the active document. The indicator is then closed and the view is shown modally.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Framework.Events;
using BriraLin.RAC.UserInterfaces.Addins.Data;
using BriraLin.RAC.UserInterfaces.UI.ShowBooleanFailures;
using Microsoft.Practices.Prism.Events; 

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.CalculateCommands
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ShowBooleanFailuresCommand : BaseCommand
    {
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            Result result = Result.Cancelled;

            UIDocument currentUiDoc = commandData.Application.ActiveUIDocument;

            if (ValidateEnvironment(currentUiDoc) == false)
                return result;

            var document = currentUiDoc.Document;
            ValidateDocument(document);

            var eventAggregator = AddInStartup.GetInstance().IoCContainer.GetInstance<IEventAggregator>();
            // The indicator is open while the failures are gathered; Close follows in finally.
            eventAggregator.GetEvent<MessageEvent<WaitingPopup>>().Publish(new WaitingPopup(WaitingPopup.WaitingState.Open));
            FailuresCountView failuresView;
            try
            {
                // The count of the solids whose Boolean operation failed in the last calculation;
                // its details button opens them in a 3D view of this document.
                failuresView = MefContainer.Container.GetExportedValue<FailuresCountView>();
                // The back-reference is set before Initialize, so the view model already holds its
                // view when initialization runs.
                failuresView.FailuresCountViewModel.FailuresCountView = failuresView;
                failuresView.FailuresCountViewModel.Initialize(document);
            }
            finally
            {
                eventAggregator.GetEvent<MessageEvent<WaitingPopup>>().Publish(new WaitingPopup(WaitingPopup.WaitingState.Close));
            }
            // Any exception while fetching or initializing the view skips this call. How the view
            // is closed does not affect the Succeeded result.
            failuresView.ShowDialog();

            result = Result.Succeeded;

            return result;
        }
    }
}

/*
 * Opens the statistics window from a Revit command. While a waiting indicator is shown, the window
 * is taken from the MEF container and given the UI application. After the indicator closes, the
 * window is filtered and shown.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Framework.Events;
using BriraLin.RAC.UserInterfaces.Addins.Data;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow;
using Microsoft.Practices.Prism.Events;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.CalculateCommands
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class StatisticsCommand : BaseCommand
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
            eventAggregator.GetEvent<MessageEvent<WaitingPopup>>().Publish(new WaitingPopup(WaitingPopup.WaitingState.Open));
            StatisticsMainWindow statisticsWindow;
            try
            {
                // The statistics of the calculated components, in the statistics window.
                statisticsWindow = MefContainer.Container.GetExportedValue<StatisticsMainWindow>();
                // The window gets the whole UIApplication, not only the active document, and it
                // gets it before any filtering.
                statisticsWindow.UiAppInitialize(commandData.Application);
            }
            finally
            {
                eventAggregator.GetEvent<MessageEvent<WaitingPopup>>().Publish(new WaitingPopup(WaitingPopup.WaitingState.Close));
            }
            // The dialog is passed as a callback rather than shown here, so
            // StatisticsFilterWithoutCalculation decides when, or whether, ShowDialog runs. The
            // meaning of the true argument is set by that method.
            statisticsWindow.StatisticsFilterWithoutCalculation(true, () => statisticsWindow.ShowDialog());

            result = Result.Succeeded;
            return result;
        }
    }
}

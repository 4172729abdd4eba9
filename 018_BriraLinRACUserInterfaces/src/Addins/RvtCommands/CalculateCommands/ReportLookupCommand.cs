/*
 * Opens the report window from a Revit command once the base-class checks pass. While a waiting
 * indicator is shown, the window is taken from the MEF container. The indicator is then closed,
 * and only after that is the window shown modally, so the indicator is gone before the dialog
 * appears.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Framework.Events;
using BriraLin.RAC.UserInterfaces.Addins.Data;
using BriraLin.RAC.UserInterfaces.UI.Report.Views;
using Microsoft.Practices.Prism.Events;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.CalculateCommands
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ReportLookupCommand : BaseCommand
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
            // Open is paired with the Close in finally, which runs whatever way the window comes up.
            eventAggregator.GetEvent<MessageEvent<WaitingPopup>>().Publish(new WaitingPopup(WaitingPopup.WaitingState.Open));
            // The variable is declared outside try so it can be used after finally. If the
            // container lookup throws, the method leaves with the exception before ShowDialog.
            ReportPrintingWindow reportWindow;
            try
            {
                // The report window: its tree of reports over the calculated results.
                reportWindow = MefContainer.Container.GetExportedValue<ReportPrintingWindow>();
            }
            finally
            {
                eventAggregator.GetEvent<MessageEvent<WaitingPopup>>().Publish(new WaitingPopup(WaitingPopup.WaitingState.Close));
            }
            // ShowDialog blocks until the window closes. Succeeded is returned whatever the
            // window's dialog result is.
            reportWindow.ShowDialog();

            result = Result.Succeeded;

            return result;
        } 
    }
}

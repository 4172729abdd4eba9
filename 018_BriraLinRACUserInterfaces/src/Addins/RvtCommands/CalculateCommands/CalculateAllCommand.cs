using System.Windows;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.Framework.Events;
using BriraLin.RAC.UserInterfaces.Addins.Data;
using BriraLin.RAC.UserInterfaces.UI;
using Microsoft.Practices.Prism.Events;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.CalculateCommands
{
    /// <summary>
    /// Manual transaction mode means Revit opens no transaction for this command, so any model
    /// change made here has to start and commit its own.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class CalculateAllCommand : BaseCommand
    {
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            Result result = Result.Cancelled;

            UIDocument currentUiDoc = commandData.Application.ActiveUIDocument;

            // Returns Cancelled without touching the document when the environment check fails.
            if (ValidateEnvironment(currentUiDoc) == false)
                return result;

            var document = currentUiDoc.Document;

            ValidateDocument(document);

            // The event aggregator comes from the add-in's container, so AddInStartup has to be
            // initialised before this command can run.
            var eventAggregator = AddInStartup.GetInstance().IoCContainer.GetInstance<IEventAggregator>();
            // Open and Close must always be published as a pair, or the waiting indicator stays on
            // screen after the command returns.
            eventAggregator.GetEvent<MessageEvent<WaitingPopup>>().Publish(new WaitingPopup(WaitingPopup.WaitingState.Open));
            MessageBox.Show("run python to calculate all");
            eventAggregator.GetEvent<MessageEvent<WaitingPopup>>().Publish(new WaitingPopup(WaitingPopup.WaitingState.Close));
            result = Result.Succeeded;

            return result;
        }
    }
}

/*
 * Sends the current document's quantities to the cost program from a Revit command. After the
 * base-class checks it shows a waiting indicator and makes sure the cost program is connected,
 * starting it when needed. It then registers the document with the session and activates the
 * program. The indicator is closed in finally on every path past the check, and the command
 * reports Succeeded only when activation returns.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using BriraLin.RAC.Core.Core.GclAddIn;
using BriraLin.RAC.Framework;
using BriraLin.RAC.Framework.Events;
using BriraLin.RAC.UserInterfaces.Addins.Data;
using BriraLin.RAC.UserInterfaces.UI;
using BriraLin.RvtWrapper;
using Microsoft.Practices.Prism.Events; 
using BriraLin.Services;
using Button = NetOffice.OfficeApi.Button;
using MessageBox = System.Windows.MessageBox;
using NetOffice;
using ActivateClient;
using Environment = System.Environment;
using Window = System.Windows.Window;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.CalculateCommands
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ExportToZaoJiaCommand : BaseCommand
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
            // The indicator stays open while the cost program takes the document, and Close is
            // published in finally.
            eventAggregator.GetEvent<MessageEvent<WaitingPopup>>().Publish(new WaitingPopup(WaitingPopup.WaitingState.Open));
            try
            {
                // The quantities go to the cost program through its session (GclZaojiaAPI): the
                // document is registered with it, then the cost program is brought up.
                var addInAppManager = AddInStartup.GetInstance().IoCContainer.GetInstance<IAddInAppManager>();
                // This is a short-circuit: when already connected, StartupZaoJia is not called.
                // Otherwise a false return from the start-up throws the prompt exception, which
                // passes through finally and out of the method with the result still Cancelled.
                if (!addInAppManager.ZaoJiaIsConnected && !addInAppManager.StartupZaoJia())
                {
                    throw new ExchangeAbortPromptException("造价程序未能启动，无法导出工程量");
                }
                // Registration comes before activation, so the document is registered with the
                // session before the program is brought up.
                addInAppManager.ZaoJiaSession.RegisterDoc();
                addInAppManager.ZaoJiaSession.ActivateZaoJia();
                result = Result.Succeeded;
            }
            finally
            {
                eventAggregator.GetEvent<MessageEvent<WaitingPopup>>().Publish(new WaitingPopup(WaitingPopup.WaitingState.Close));
            }

            return result;
        }
    }
}

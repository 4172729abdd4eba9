using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Framework.Events;
using BriraLin.RAC.UserInterfaces.Addins.Data;
using BriraLin.RAC.UserInterfaces.UI.AutoMethod;
using Microsoft.Practices.Prism.Events;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.MethodCommands
{
    /// <summary>
    /// 自动套做法
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class AutoMethodCommand : BaseCommand
    {
        /// <summary>
        /// Asks for the layers, component classes and options in the auto-method dialog, then gives the
        /// chosen components the methods of their templates and tells the outcome; Cancelled when the
        /// dialog is cancelled.
        /// </summary>
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            UIDocument uiDocument = commandData.Application.ActiveUIDocument;
            if (ValidateEnvironment(uiDocument) == false)
            {
                return Result.Cancelled;
            }
            ValidateDocument(uiDocument.Document);

            AutoMethodView view = MefContainer.Container.GetExportedValue<AutoMethodView>();
            view.ViewModel.Initialize(commandData.Application);
            if (view.ShowDialog() != true)
            {
                return Result.Cancelled;
            }

            IAutoMethodService service = MefContainer.Container.GetExportedValue<IAutoMethodService>();
            service.Initialize(commandData.Application, view.ViewModel.GetOption(), view.ViewModel.GetSelectedInstanceIds(), view.ViewModel.GetSelectedComponentNames());
            var eventAggregator = AddInStartup.GetInstance().IoCContainer.GetInstance<IEventAggregator>();
            eventAggregator.GetEvent<MessageEvent<WaitingPopup>>().Publish(new WaitingPopup(WaitingPopup.WaitingState.Open));
            try
            {
                new AutoMethodProgressable(service).DoWork();
            }
            finally
            {
                eventAggregator.GetEvent<MessageEvent<WaitingPopup>>().Publish(new WaitingPopup(WaitingPopup.WaitingState.Close));
            }
            service.ShowMessage();
            return Result.Succeeded;
        }
    }
}

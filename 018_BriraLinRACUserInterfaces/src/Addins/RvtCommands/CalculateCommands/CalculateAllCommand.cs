/*
 * Runs the calculation for the whole model from a Revit command. Once the base-class checks pass,
 * it groups every component instance of the current model by component type and hands these
 * groups, with the calculation manager, to a progress object that a progress window drives. A
 * waiting indicator is published open before the work and closed in finally, so it closes even
 * when the calculation throws. The command reports Succeeded only when the run returns without an
 * exception.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Framework.Events;
using BriraLin.RAC.UserInterfaces.Addins.Data;
using BriraLin.RAC.UserInterfaces.Common.ProgressBarIpc;
using BriraLin.RAC.UserInterfaces.UI.CalculateAll;
using Microsoft.Practices.Prism.Events;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.CalculateCommands
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class CalculateAllCommand : BaseCommand
    {
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // The result stays Cancelled when the environment check fails. An exception that
            // passes the finally leaves the method without returning any result.
            Result result = Result.Cancelled;

            UIDocument currentUiDoc = commandData.Application.ActiveUIDocument;

            if (ValidateEnvironment(currentUiDoc) == false)
                return result;

            var document = currentUiDoc.Document;

            ValidateDocument(document);

            var eventAggregator = AddInStartup.GetInstance().IoCContainer.GetInstance<IEventAggregator>();
            eventAggregator.GetEvent<MessageEvent<WaitingPopup>>().Publish(new WaitingPopup(WaitingPopup.WaitingState.Open));
            try
            {
                // Every component of the current project model, by type, through the calculation
                // engine; each instance keeps its results.
                var revitModel = MefContainer.Container.GetExportedValue<IRevitModelManager>().CurrentModel;
                // Example: three wall instances and two slab instances give two keys, holding
                // lists of three and two. The cast lets each List serve as the IList value. An
                // empty model gives an empty dictionary.
                IDictionary<ComponentType, IList<ModelInstance>> modelInstances = revitModel.ModelComponentManager.GetAllComponentInstances()
                    .GroupBy(instance => instance.ComponentType)
                    .ToDictionary(group => group.Key, group => (IList<ModelInstance>)group.ToList());
                var calculationManager = MefContainer.Container.GetExportedValue<ICalculationManager>();
                var progressable = new CalculationProgressable(calculationManager, modelInstances, null);
                // The progress window (014) shows the run; where it can't start, the run goes on without it.
                using (var window = ProgressWindowClient.Open(progressable) ?? new ProgressWindowClient(progressable, null))
                {
                    window.Run(progressable, "计算全部");
                }
            }
            finally
            {
                eventAggregator.GetEvent<MessageEvent<WaitingPopup>>().Publish(new WaitingPopup(WaitingPopup.WaitingState.Close));
            }
            // This line is reached only when the run returns normally.
            result = Result.Succeeded;

            return result;
        }
    }
}

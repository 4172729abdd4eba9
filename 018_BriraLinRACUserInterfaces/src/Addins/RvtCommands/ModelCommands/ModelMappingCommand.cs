using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Modeling.Core.RevitModelMapping.Core;
using BriraLin.RAC.UserInterfaces.Addins.Commands;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.ViewModels;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.Views;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ModelCommands
{
    /// <summary>
    /// Opens the model mapping window: the document's elements mapped to components.
    /// </summary>
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class ModelMappingCommand : BaseCommand
    {
        protected override Result ExecuteInternal(ExternalCommandData Commanddata, ref string message, ElementSet elementSet)
        {
            var ret = Result.Succeeded;
            var modelMappingView = MefContainer.Container.GetExportedValue<ModelMappingView>();
            // The rows of the active document, matched by the project's rules.
            modelMappingView.ModelMappingViewModel.Initialize();
            modelMappingView.ShowDialog();
            return ret;
        }

        
    }
}

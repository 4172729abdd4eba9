using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.Utility;
using BriraLin.RAC.Modeling.Core.AutodeskRevit.DB;
using BriraLin.RAC.Modeling.Core.AutodeskRevit.Operation;
using BriraLin.RAC.Modeling.Core.ModelInfoPerception;
using BriraLin.RAC.Modeling.Core.RevitModelMapping.Core;
using BriraLin.RAC.Modeling.Core.RevitModelMapping.Core.AutodeskRevit.DocumentManager;
using BriraLin.RAC.Modeling.Core.RevitModelMapping.Core.AutodeskRevit.ModelingObject;
using BriraLin.RAC.Modeling.Core.SystemInteraction;
using BriraLin.RAC.UserInterfaces.Addins.Commands;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.ViewModels;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.Views;
using BriraLin.RAC.UserInterfaces.Addins.UiCommands;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands;
using BriraLin.RAC.UserInterfaces.Commands;
using BriraLin.RAC.Core.RvtElement.Wapper.DocumentWrapping;
using BriraLin.RAC.Common.RevitWraperCommon;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.ViewModels.Command;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ModelCommands
{
    /// <summary>
    /// Stub command that does nothing. It always reports success, so invoking it leaves no trace in
    /// Revit.
    /// </summary>
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class ModelMappingCommand : BaseCommand
    {
        /// <summary>
        /// The return value is fixed and no document access happens here.
        /// </summary>
        protected override Result ExecuteInternal(ExternalCommandData Commanddata, ref string message, ElementSet elementSet)
        {
            var ret = Result.Succeeded;
            return ret;
        }

        
    }
}

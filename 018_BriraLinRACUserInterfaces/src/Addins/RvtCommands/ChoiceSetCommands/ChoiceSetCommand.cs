#region Using Directives

using System;
using System.Collections.Generic;

using Autodesk.Revit;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using RevitApplication = Autodesk.Revit.ApplicationServices.Application;

using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.Core.FailuresPreprocessor;
using BriraLin.RAC.UserInterfaces.Addins;
using BriraLin.RAC.ExtensionService.Core;
 
#endregion



namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ChoiceSetCommands
{
    [Transaction(TransactionMode.Manual)]
    public class ChoiceSetCommand : BaseCommand
    {
        /// <summary>
        /// Preloads a single model instance fetched by a fixed id and always reports success.
        /// </summary>
        protected override Result 
            ExecuteInternal(
            ExternalCommandData cmdData,
            ref String msg,
            ElementSet elements)
        {
            UIDocument uiDoc = cmdData.Application.ActiveUIDocument;

            #region 测试代码，功能暂时挂起来

            Document doc = uiDoc.Document;
            List<ModelInstance> instances
                = new List<ModelInstance>
                    {
                        ModelInstance.GetModelInstance(doc, 469)
                    };

            // Each call receives the previous result, so the preload data accumulates across
            // instances.
            PreloadData_Model preloadData = null;
            foreach (ModelInstance instance in instances)
            {

                // Copied into a local because a foreach variable cannot be passed by ref.
                ModelInstance modelInstance = instance;
                preloadData 
                    = LoadingManager.PreloadModel(
                    preloadData, doc,
                    false, false, ref modelInstance
                    );
            }

            #endregion

            return Result.Succeeded;
        }
    }
}

/*
 * Revit external command that asks the UI application for the dockable pane whose id is built from
 * UISetting.ChoiceSetGuid and shows it.
 */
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
using BriraLin.RAC.UserInterfaces.Addins;
using BriraLin.RAC.ExtensionService.Core;
 
#endregion



namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ChoiceSetCommands
{
    [Transaction(TransactionMode.Manual)]
    public class ChoiceSetCommand : BaseCommand
    {
        /// <summary>
        /// Shows the choice-set pane.
        /// </summary>
        protected override Result 
            ExecuteInternal(
            ExternalCommandData cmdData,
            ref String msg,
            ElementSet elements)
        {
            // The choice-set pane (选择集) the start registered is shown.
            cmdData.Application.GetDockablePane(new DockablePaneId(UISetting.ChoiceSetGuid)).Show();

            // Succeeded is the only result returned; if the pane lookup or Show throws, no result
            // is returned from here.
            return Result.Succeeded;
        }
    }
}

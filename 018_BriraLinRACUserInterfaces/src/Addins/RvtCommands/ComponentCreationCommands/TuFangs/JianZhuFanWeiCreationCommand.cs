/*
 * Lets the user pick elements in the active Revit document and registers the walls among them as
 * building-range components. ExecuteInternal checks the environment and the document, runs the
 * pick, and wraps CreateComponent in one transaction, so the mapping writes to the model only
 * after the pick has finished. Cancelling the pick returns Cancelled before any transaction
 * starts.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.BaseCommands;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ComponentManager.ComponentEventArgs;
using Microsoft.Practices.Prism.MefExtensions;
using BriraLin.RAC.Core.DB.Component;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.ExtensibleStorage;
using BriraLin.RAC.Core.DB;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.TuFangs
{
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class JianZhuFanWeiCreationCommand : BaseCommand
    {
        /// <summary>
        /// The building range is made of the external walls the user picks, in one transaction.
        /// </summary>
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            UIApplication uiApp = commandData.Application;
            // A failed environment check ends the command before the document is read or anything
            // is picked.
            if (ValidateEnvironment(uiApp.ActiveUIDocument) == false)
                return Result.Cancelled;
            Document document = uiApp.ActiveUIDocument.Document;
            ValidateDocument(document);

            IList<ElementId> wallIds;
            try
            {
                // The pick accepts any kind of element; non-walls are dropped later in
                // CreateComponent, so picking two walls and a floor maps just the two walls.
                wallIds = uiApp.ActiveUIDocument.Selection.PickObjects(ObjectType.Element, "请选择建筑范围的外墙")
                    .Select(reference => reference.ElementId).ToList();
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return Result.Cancelled;
            }
            using (var transaction = new Transaction(document, "建筑范围"))
            {
                transaction.Start();
                // MapElements changes the document, so it must run between Start and Commit; if it
                // throws, the transaction is never committed and disposing it rolls the changes
                // back.
                CreateComponent(wallIds, uiApp);
                transaction.Commit();
            }
            return Result.Succeeded;
        }
        /// <summary>
        /// Takes the ids of picked elements and the running application: the walls among them
        /// become the building range's components.
        /// </summary>
        protected void CreateComponent(IList<ElementId> wallIds, UIApplication uiApp)
        {
            Document document = uiApp.ActiveUIDocument.Document;
            // Ids whose element is not a Wall, or that no longer resolve to an element, are
            // filtered out here.
            ComponentMapping.MapElements(document, wallIds.Where(id => document.GetElement(id) is Wall).ToList(), ComponentType.JianZhuFanWei, "建筑范围");
        }

        protected Autodesk.Revit.UI.PostableCommand RevitPostableCommand
        {
            get
            {
                return Autodesk.Revit.UI.PostableCommand.FloorByFaceModeling;
            }
        }
    }

}

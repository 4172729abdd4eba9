/*
 * Posts a Revit command and afterwards hands a callback the ids of elements the command added or
 * modified. The public static PostModelCommand creates an instance, subscribes it to
 * DocumentChanged, which gathers ids into _ListIds, and to Idling, then posts the command. The
 * idle handler removes both subscriptions, filters the gathered ids and calls the callback once.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using RevitApplication = Autodesk.Revit.ApplicationServices.Application;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RAC.UserInterfaces.Common.RevitCommandHelper
{
    // The project's own namespace BriraLin.RAC.UserInterfaces.ElementFilter hides the Revit type of that name here.
    using ElementFilter = Autodesk.Revit.DB.ElementFilter;
    public class ModelWithRevitCommand
    {
        /// <summary>
        /// Collects ids from every DocumentChanged event between subscription and the first idle
        /// tick; an element changed twice is listed twice.
        /// </summary>
        private readonly List<ElementId> _ListIds = new List<ElementId>();

        private readonly RevitCommandId _RevitCommandId;

        private readonly Action<IList<ElementId>, UIApplication> _AfterModelCommand;

        /// <summary>
        /// Optional; when null, every collected id is passed to the callback unchecked.
        /// </summary>
        private readonly ElementFilter _ListIdFilter;

        private ModelWithRevitCommand(RevitCommandId commandId, Action<IList<ElementId>, UIApplication> afterModelCommand, ElementFilter listIdfilter = null)
        {
            this._RevitCommandId = commandId;
            this._AfterModelCommand = afterModelCommand;
            this._ListIdFilter = listIdfilter;
        }

        /// <summary>
        /// Fires on the first idle tick after the posted command ran: hands the ids it added or
        /// modified (those passing the filter) to the callback.
        /// </summary>
        private void uiApp_Idling(object sender, IdlingEventArgs e)
        {
            ModelWithRevitCommand.PostModelCommand(this, (UIApplication)sender);
        }

        private static void PostModelCommand(ModelWithRevitCommand posted, UIApplication uIApp)
        {
            // Unsubscribing first makes the instance one-shot: later idle ticks and document
            // changes no longer reach it.
            uIApp.Idling -= posted.uiApp_Idling;
            uIApp.Application.DocumentChanged -= posted.Application_DocumentChanged;
            Document doc = uIApp.ActiveUIDocument?.Document;
            // With a filter, ids whose element no longer exists are dropped before the filter
            // runs, and so is every id when no document is active.
            IList<ElementId> ids = posted._ListIds.Where(id => posted._ListIdFilter == null || (doc != null && doc.GetElement(id) != null && posted._ListIdFilter.PassesFilter(doc, id))).ToList();
            posted._AfterModelCommand?.Invoke(ids, uIApp);
        }

        private void Application_DocumentChanged(object sender, DocumentChangedEventArgs e)
        {
            ICollection<ElementId> modifiedIds = e.GetModifiedElementIds();
            ICollection<ElementId> addedIds = e.GetAddedElementIds();
            if ((modifiedIds != null && modifiedIds.Count > 0) || (addedIds != null && addedIds.Count > 0))
            {
                this._ListIds.AddRange(modifiedIds);
                this._ListIds.AddRange(addedIds);
            }
        }

        public static void PostModelCommand(PostableCommand postCommand, UIApplication uIApp, Action<IList<ElementId>, UIApplication> afterModelCommand, ElementFilter listIdfilter = null)
        {
            var modelWithRevitCommand = new ModelWithRevitCommand(RevitCommandId.LookupPostableCommandId(postCommand), afterModelCommand, listIdfilter);
            // Both handlers are attached before the command is posted so that changes made by the
            // command are recorded.
            uIApp.Idling += modelWithRevitCommand.uiApp_Idling;
            uIApp.Application.DocumentChanged += modelWithRevitCommand.Application_DocumentChanged;
            uIApp.PostCommand(RevitCommandId.LookupPostableCommandId(postCommand));
        }

    }
}

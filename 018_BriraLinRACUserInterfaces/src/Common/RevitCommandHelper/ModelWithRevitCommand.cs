using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using RevitApplication = Autodesk.Revit.ApplicationServices.Application;
using System;
using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.Common.RevitCommandHelper
{
    /// <summary>
    /// The constructor is private, so instances exist only through PostModelCommand, one per posted
    /// command.
    /// </summary>
    public class ModelWithRevitCommand
    {
        private readonly List<ElementId> _ListIds = new List<ElementId>();

        private readonly RevitCommandId _RevitCommandId;

        private readonly Action<IList<ElementId>, UIApplication> _AfterModelCommand;

        private readonly ElementFilter _ListIdFilter;

        private ModelWithRevitCommand(RevitCommandId commandId, Action<IList<ElementId>, UIApplication> afterModelCommand, ElementFilter listIdfilter = null)
        {
            this._RevitCommandId = commandId;
            this._AfterModelCommand = afterModelCommand;
            this._ListIdFilter = listIdfilter;
        }

        /// <summary>
        /// Fires on every idle tick while subscribed and hands the stored command id, callback and
        /// filter back to PostModelCommand.
        /// </summary>
        private void uiApp_Idling(object sender, IdlingEventArgs e)
        {
            ModelWithRevitCommand.PostModelCommand(this._RevitCommandId, (UIApplication)sender, this._AfterModelCommand, this._ListIdFilter);
        }

        private void Application_DocumentChanged(object sender, DocumentChangedEventArgs e)
        {
            ICollection<ElementId> modifiedIds = e.GetModifiedElementIds();
            ICollection<ElementId> addedIds = e.GetAddedElementIds();
            // Records only when this change added or modified at least one element; ids accumulate
            // across changes and duplicates are kept.
            if ((modifiedIds != null && modifiedIds.Count > 0) || (addedIds != null && addedIds.Count > 0))
            {
                this._ListIds.AddRange(modifiedIds);
                this._ListIds.AddRange(addedIds);
            }
        }

        public static void PostModelCommand(PostableCommand postCommand, UIApplication uIApp, Action<IList<ElementId>, UIApplication> afterModelCommand, ElementFilter listIdfilter = null)
        {
            var modelWithRevitCommand = new ModelWithRevitCommand(RevitCommandId.LookupPostableCommandId(postCommand), afterModelCommand, listIdfilter);
            // Handlers are attached before posting because PostCommand only queues the command,
            // which runs after the current API context returns.
            uIApp.Idling += modelWithRevitCommand.uiApp_Idling;
            uIApp.Application.DocumentChanged += modelWithRevitCommand.Application_DocumentChanged;
            uIApp.PostCommand(RevitCommandId.LookupPostableCommandId(postCommand));
        }

    }
}

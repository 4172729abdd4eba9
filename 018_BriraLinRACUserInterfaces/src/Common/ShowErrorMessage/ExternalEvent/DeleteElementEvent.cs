/*
 * External event handler that runs a caller-supplied delete action inside Revit's API context.
 */
using Autodesk.Revit.UI;
using System;

namespace BriraLin.RAC.UserInterfaces.Common.ShowErrorMessage.ExternalEvent
{
    public class DeleteElementEvent : IExternalEventHandler
    {
        public Action<UIApplication> DeleteElement;

        public void Execute(Autodesk.Revit.UI.UIApplication app)
        {
            // DeleteElement must be assigned before the event is raised; Execute only forwards the
            // application to it.
            this.DeleteElement(app);
        }

        public string GetName()
        {
            return "Delete element event";
        }
    }
}

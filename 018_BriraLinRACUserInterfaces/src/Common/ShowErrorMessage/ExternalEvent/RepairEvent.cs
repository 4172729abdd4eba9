/*
 * External event handler that runs a caller-supplied repair action inside Revit's API context.
 */
using Autodesk.Revit.UI;
using System;

namespace BriraLin.RAC.UserInterfaces.Common.ShowErrorMessage.ExternalEvent
{
    public class RepairEvent : IExternalEventHandler
    {
        public Action<UIApplication> Repair;

        public void Execute(UIApplication app)
        {
            // Repair must be assigned before the event is raised, since Execute simply invokes it.
            this.Repair(app);
        }

        public string GetName()
        {
            return "Repair event";
        }
    }
}

/*
 * External event handler that runs a caller-supplied transparency action inside Revit's API
 * context.
 */
using Autodesk.Revit.UI;
using System;

namespace BriraLin.RAC.UserInterfaces.Common.ShowErrorMessage.ExternalEvent
{
    public class SetTransparencyEvent : IExternalEventHandler
    {
        public Action<UIApplication> SetTransparency;

        public void Execute(UIApplication app)
        {
            // SetTransparency must be assigned before the event is raised, since Execute simply
            // invokes it.
            this.SetTransparency(app);
        }

        public string GetName()
        {
            return "Set transparency event";
        }
    }
}

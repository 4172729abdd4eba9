/*
 * Revit external event handler whose Execute runs the assigned DisableIsolateMode delegate with
 * the UIApplication and does nothing when none is assigned; GetName gives its fixed name.
 */
using System;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.Common.LocateComponent.ExternalEvent
{
    public class DisableViewIsolateModeEvent : IExternalEventHandler
    {
        public Action<UIApplication> DisableIsolateMode;

        public void Execute(UIApplication app)
        {
            if (DisableIsolateMode != null)
                DisableIsolateMode(app);
        }

        public string GetName()
        {
            return "DisableViewIsolateMode";
        }
    }
}

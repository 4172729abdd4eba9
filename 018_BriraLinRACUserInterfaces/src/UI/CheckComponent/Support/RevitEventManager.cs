using System;
using Autodesk.Revit.UI.Events;
using BriraLin.RAC.Core.RevitSdkHelper;

namespace BriraLin.RAC.ExtensionService
{
    /// <summary>
    /// Runs work once on Revit's next idle moment (outside the handler that asks for it).
    /// </summary>
    public static class RevitEventManager
    {
        public static void RaiseIdlingOnce(Action action)
        {
            var application = Toolbox.UiControlledApp;
            if (application == null)
                return;
            EventHandler<IdlingEventArgs> handler = null;
            handler = (sender, e) =>
            {
                application.Idling -= handler;
                action();
            };
            application.Idling += handler;
        }
    }
}

namespace RevitLoader
{
    /// <summary>
    /// The Revit application the add-in was loaded into.
    /// </summary>
    public static class Utility
    {
        public static object App
        {
            get { return Toolbox.UiControlledApp; }
        }
    }
}

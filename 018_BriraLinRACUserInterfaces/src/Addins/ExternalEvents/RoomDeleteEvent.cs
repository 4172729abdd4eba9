/*
 * Supplies a Revit external event handler whose Execute does nothing when the event is raised,
 * while GetName gives the label Revit reports for it.
 */
using System.Windows.Controls;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.Common.DockablePane;

namespace BriraLin.RAC.UserInterfaces.Addins.ExternalEvents
{
    public class RoomDeleteEvent : IExternalEventHandler
    {
        public void Execute(UIApplication app)
        {
        }

        public string GetName()
        {
            return "BriraLin Room delete event";
        }
    }
}

/*
 * Exposes a host pane's docking state to the wrapper layer: its dock position, the pane it tabs
 * behind and its floating rectangle. Each is read from or written to the held host object at call
 * time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.UI
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host DockablePaneState and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(Autodesk.Revit.UI.DockablePaneState), typeof(Core.UI.IDockablePaneState), typeof(DockablePaneState))]
    public class DockablePaneState : BriraLin.RvtWrapper.DB.APIObject, Core.UI.IDockablePaneState
    {
        public DockablePaneState(Autodesk.Revit.UI.DockablePaneState dockablePaneState)
            : base(dockablePaneState)
        {
        }

        protected DockablePaneState()
            : base((DB.APIObject)null)
        {
        }

        public Autodesk.Revit.UI.DockablePaneState RvtDockablePaneState => (Autodesk.Revit.UI.DockablePaneState)RvtAPIObject;

        public bool IsValidObject => RvtDockablePaneState.IsValidObject;

        public Core.UI.DockablePaneId TabBehind
        {
            get { return Utils.Wrap<Core.UI.DockablePaneId>(RvtDockablePaneState.TabBehind); }
            set { RvtDockablePaneState.TabBehind = Convert.getRevitObject(value) as Autodesk.Revit.UI.DockablePaneId; }
        }

        /// <summary>
        /// Read-only; a new rectangle is set through SetFloatingRectangle. Gives null when the host
        /// has no rectangle, because Utils.Wrap maps null to default.
        /// </summary>
        public Core.UI.IRectangle FloatingRectangle => Utils.Wrap<Core.UI.IRectangle>(RvtDockablePaneState.FloatingRectangle);

        public Core.UI.DockPosition DockPosition
        {
            // Cast by numeric value in both directions, so the wrapper and host DockPosition enums
            // must keep equal values.
            get { return (Core.UI.DockPosition)RvtDockablePaneState.DockPosition; }
            set { RvtDockablePaneState.DockPosition = (Autodesk.Revit.UI.DockPosition)value; }
        }

        /// <summary>
        /// The as cast hands null to the host when the argument does not map to a host Rectangle.
        /// </summary>
        public void SetFloatingRectangle(Core.UI.IRectangle rectangle) => RvtDockablePaneState.SetFloatingRectangle(Convert.getRevitObject(rectangle) as DB.Rectangle);
    }
}

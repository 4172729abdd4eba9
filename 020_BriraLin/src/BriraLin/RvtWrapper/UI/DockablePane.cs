/*
 * Wraps a host dockable pane: its title, its identity, and showing or hiding it. Pane ids cross
 * between wrapper and host only as their Guid, and a new id object is built in each direction on
 * every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.UI
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host DockablePane and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(Autodesk.Revit.UI.DockablePane), typeof(Core.UI.IDockablePane), typeof(DockablePane))]
    public class DockablePane : BriraLin.RvtWrapper.DB.APIObject, Core.UI.IDockablePane
    {
        public DockablePane(Autodesk.Revit.UI.DockablePane dockablePane)
            : base(dockablePane)
        {
        }

        /// <summary>
        /// Passes a null host object to the base; only derived classes can use it.
        /// </summary>
        protected DockablePane()
            : base((DB.APIObject)null)
        {
        }

        public Autodesk.Revit.UI.DockablePane RvtDockablePane => (Autodesk.Revit.UI.DockablePane)RvtAPIObject;

        public bool IsValidObject => RvtDockablePane.IsValidObject;

        public Core.UI.DockablePaneId Id => new Core.UI.DockablePaneId(RvtDockablePane.Id.Guid);

        /// <summary>
        /// Although an instance method, this check and the two below call static host methods with
        /// the given id and never use the pane this wrapper holds.
        /// </summary>
        public bool PaneIsBuiltIn(Core.UI.DockablePaneId id) => Autodesk.Revit.UI.DockablePane.PaneIsBuiltIn(new Autodesk.Revit.UI.DockablePaneId(id.Guid));

        public bool PaneIsRegistered(Core.UI.DockablePaneId id) => Autodesk.Revit.UI.DockablePane.PaneIsRegistered(new Autodesk.Revit.UI.DockablePaneId(id.Guid));

        public bool PaneExists(Core.UI.DockablePaneId id) => Autodesk.Revit.UI.DockablePane.PaneExists(new Autodesk.Revit.UI.DockablePaneId(id.Guid));

        public string GetTitle() => RvtDockablePane.GetTitle();

        public void Show() => RvtDockablePane.Show();

        public void Hide() => RvtDockablePane.Hide();
    }
}

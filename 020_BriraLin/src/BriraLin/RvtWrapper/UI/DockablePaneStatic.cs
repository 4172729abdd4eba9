/*
 * Reports whether a dockable pane is built in, registered or exists by making a host pane id from
 * the wrapper id's Guid and asking the host. Each query is a public static method plus an explicit
 * interface member that calls it, so callers can use it statically or through IDockablePaneStatic.
 */
using BriraLin.RvtWrapper.Core.UI;
using Rvt = Autodesk.Revit.UI;

namespace BriraLin.RvtWrapper.UI
{
    public class DockablePaneStatic : IDockablePaneStatic
    {
        public static bool PaneIsBuiltIn(DockablePaneId id)
        {
            return Rvt.DockablePane.PaneIsBuiltIn(new Rvt.DockablePaneId(id.Guid));
        }

        bool IDockablePaneStatic.PaneIsBuiltIn(DockablePaneId id)
        {
            return PaneIsBuiltIn(id);
        }

        public static bool PaneIsRegistered(DockablePaneId id)
        {
            return Rvt.DockablePane.PaneIsRegistered(new Rvt.DockablePaneId(id.Guid));
        }

        bool IDockablePaneStatic.PaneIsRegistered(DockablePaneId id)
        {
            return PaneIsRegistered(id);
        }

        public static bool PaneExists(DockablePaneId id)
        {
            return Rvt.DockablePane.PaneExists(new Rvt.DockablePaneId(id.Guid));
        }

        bool IDockablePaneStatic.PaneExists(DockablePaneId id)
        {
            return PaneExists(id);
        }
    }
}

/*
 * Pane queries by id, each returning a bool marked for one-byte marshaling; that marking only
 * matters when a call crosses an interop boundary.
 */
using System.Runtime.InteropServices;

namespace BriraLin.RvtWrapper.Core.UI {
    public interface IDockablePaneStatic {
        [return: MarshalAs(UnmanagedType.U1)]
        bool PaneIsBuiltIn(DockablePaneId id);

        [return: MarshalAs(UnmanagedType.U1)]
        bool PaneIsRegistered(DockablePaneId id);

        [return: MarshalAs(UnmanagedType.U1)]
        bool PaneExists(DockablePaneId id);
    }
}

/*
 * Passes every message its thread hook receives straight on to the next hook without acting on it,
 * and holds a dockable pane manager that MEF sets through an import.
 */
using System;
using System.ComponentModel.Composition;

using Autodesk.Revit.UI;

using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.Common.DockablePane;

namespace BriraLin.RAC.UserInterfaces.Addins.ExternalEvents
{
    public class PickObjectHook : ThreadHook
    {
        IntPtr hookHandle;
        DockablePaneManager dockablePaneManager;

        /// <summary>
        /// Returns the base class's chaining result unchanged, so no message is filtered or altered
        /// here.
        /// </summary>
        protected override int HookProcedure(int nCode, int wParam, ref CWPSTRUCT lParam)
        {
            return this.CallNextHookEx(lParam);
        }

        [Import]
        DockablePaneManager PaneManager
        {
            get
            {
                return dockablePaneManager;
            }
            set
            {
                dockablePaneManager = value;
            }
        }
    }
}

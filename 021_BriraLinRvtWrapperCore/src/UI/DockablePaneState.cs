using System;

namespace BriraLin.RvtWrapper.Core.UI {

    /// <summary>
    /// Values start at 59419 and are not in member order, so only these exact values are valid.
    /// </summary>
    public enum DockPosition {
        Bottom = 59422,
        Floating = 59423,
        Left = 59420,
        Right = 59421,
        Tabbed = 59424,
        Top = 59419,
    }

    /// <summary>
    /// A class used to manage the initial state of a dockable panel when Revit first get started.
    /// </summary>
    public interface IDockablePaneState : IDisposable {
        /// <summary>
        /// The floating rectangle is changed through this method, since its property is read-only.
        /// </summary>
        void SetFloatingRectangle(IRectangle rectangle);
        bool IsValidObject {
            get;
        }
        DockablePaneId TabBehind {
            get;
            set;
        }
        IRectangle FloatingRectangle {
            get;
        }
        DockPosition DockPosition {
            get;
            set;
        }
    }
}

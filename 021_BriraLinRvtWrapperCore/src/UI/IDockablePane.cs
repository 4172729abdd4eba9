using System;

namespace BriraLin.RvtWrapper.Core.UI {
    /// <summary>
    /// An object used to manage actually dockable panel in Revit.
    /// </summary>    
    public interface IDockablePane : IDockablePaneStatic, IDisposable {
        /// <summary>
        /// IsValidObject should be checked before using an instance after disposal.
        /// </summary>
        string GetTitle();
        void Show();
        void Hide();
        bool IsValidObject {
            get;
        }

        DockablePaneId Id {
            get;
        }
    }
}

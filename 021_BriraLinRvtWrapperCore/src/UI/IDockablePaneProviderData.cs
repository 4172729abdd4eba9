/*
 * Setup data for a dockable pane: its initial state and the WPF element it shows, both settable.
 */
using System.Windows;

namespace BriraLin.RvtWrapper.Core.UI {  
    public interface IDockablePaneProviderData {
        IDockablePaneState InitialState {
            get;
            set;
        }

        FrameworkElement FrameworkElement {
            get;
            set;
        }
    }
}

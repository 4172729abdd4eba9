/*
 * A single call that switches a dockable pane between enabled and disabled.
 */
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.Common.DockablePane
{
	public interface IDockablePaneHelper
    {
        void SetPaneEnable(bool isEnable);
	}
}

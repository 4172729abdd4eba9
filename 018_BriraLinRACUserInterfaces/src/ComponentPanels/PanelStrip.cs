using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.ComponentPanels
{
    /// <summary>
    /// The component panel (构件显示): the model pane the start registered, shown on demand.
    /// </summary>
    public class PanelStrip
    {
        private static readonly PanelStrip _instance = new PanelStrip();

        private PanelStrip()
        {
        }

        public static PanelStrip Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Whether the panel was opened to display components (set by the command that shows it).
        /// </summary>
        public bool DisplayMode { get; set; }

        /// <summary>
        /// Shows the model pane.
        /// </summary>
        public void Show(UIApplication application)
        {
            application.GetDockablePane(new DockablePaneId(UISetting.ComponentShowPaneGuid)).Show();
        }
    }
}

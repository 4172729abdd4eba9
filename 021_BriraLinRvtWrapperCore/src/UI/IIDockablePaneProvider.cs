namespace BriraLin.RvtWrapper.Core.UI {
    /// <summary>
    /// The Revit Interface of dockable panel.
    /// </summary>
    public interface IIDockablePaneProvider {
        /// <summary>
        /// The provider fills the given data when the pane is set up.
        /// </summary>
        void SetupDockablePane(IDockablePaneProviderData data);
    }
}

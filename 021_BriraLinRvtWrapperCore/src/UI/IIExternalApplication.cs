namespace BriraLin.RvtWrapper.Core.UI {
    /// <summary>
    /// The Revit API defines the IExternalApplication interface for managing the events that provide developers with access to the stages for loading and unloading an add-in.
    /// </summary>
    public interface IIExternalApplication {

        /// <summary>
        /// Startup and shutdown each receive the controlled application and return a result.
        /// </summary>
        Result OnStartup(IUIControlledApplication application);

        Result OnShutdown(IUIControlledApplication application);
    }
}

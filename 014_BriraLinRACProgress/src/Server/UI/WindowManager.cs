namespace BriraLin.RAC.Progress.Server.UI
{
    /// <summary>
    /// Holds the progress window the service shows.
    /// </summary>
    public static class WindowManager
    {
        /// <summary>
        /// The window last handed out by CreateOrGetMainWindow; null before the first.
        /// </summary>
        public static ProgressBar CurrentMainWindow { get; private set; }

        /// <summary>
        /// The progress window (a new one when the last was closed or never shown), bound to the
        /// shared progress view model.
        /// </summary>
        public static ProgressBar CreateOrGetMainWindow()
        {
            var window = ProgressBar.Instance;
            if (window.ProgressBarViewModel == null)
            {
                window.ProgressBarViewModel = Manager.ViewModelManager.ProgressViewModelInstance;
            }
            CurrentMainWindow = window;
            return window;
        }
    }
}

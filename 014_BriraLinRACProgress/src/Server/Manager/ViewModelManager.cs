namespace BriraLin.RAC.Progress.Server.Manager
{
    /// <summary>
    /// Holds the one progress view model the service and the window share.
    /// </summary>
    public static class ViewModelManager
    {
        static ProgressBarViewModel progressViewModelInstance;

        public static ProgressBarViewModel ProgressViewModelInstance
        {
            get { return progressViewModelInstance ?? (progressViewModelInstance = new ProgressBarViewModel()); }
        }
    }
}

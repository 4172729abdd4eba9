namespace App
{
    /// <summary>
    /// The host's main window, as a command holds it off while it works.
    /// </summary>
    public static class MainWindow
    {
        private static bool isEnabled = true;

        /// <summary>
        /// Whether the main window takes input: set on the application's WPF main window where
        /// there is one.
        /// </summary>
        public static bool IsEnabled
        {
            get
            {
                var application = System.Windows.Application.Current;
                return application != null && application.MainWindow != null ? application.MainWindow.IsEnabled : isEnabled;
            }
            set
            {
                isEnabled = value;
                var application = System.Windows.Application.Current;
                if (application != null && application.MainWindow != null)
                {
                    application.MainWindow.IsEnabled = value;
                }
            }
        }
    }
}

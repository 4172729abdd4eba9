/*
 * Update-release window that, like the splash window, lets Escape shut down the application.
 */
using System.Windows;
using System.Windows.Input;
using BriraLin.RAC.StartBriraLin.UICommon;

namespace BriraLin.RAC.StartBriraLin
{
    /// <summary>
    /// Interaction logic for UpdateReleaseWindow.xaml
    /// </summary>
    public partial class UpdateReleaseWindow : Window
    {
        public UpdateReleaseWindow()
        {
            InitializeComponent();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            var mainWindow = Application.Current.MainWindow;
            if (e.Key == Key.Escape && mainWindow != null)
            {
                // Closes itself first, then the main window, then shuts down; with no main window
                // set, Escape does nothing.
                this.Close();
                mainWindow.Close();
                Application.Current.Shutdown();
            }
        }
    }
}

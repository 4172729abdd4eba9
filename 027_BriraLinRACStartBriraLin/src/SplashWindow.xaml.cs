/*
 * Splash window whose only logic lets the Escape key end the whole application.
 */
using System.Windows;
using System.Windows.Input;
using BriraLin.RAC.StartBriraLin.UICommon;

namespace BriraLin.RAC.StartBriraLin
{
    /// <summary>
    /// Interaction logic for SplashWindow.xaml
    /// </summary>
    public partial class SplashWindow : Window
    {
        public SplashWindow()
        {
            InitializeComponent();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            var mainWindow = Application.Current.MainWindow;
            // Escape closes the main window and shuts down the application; nothing happens while
            // no main window is set.
            if (e.Key == Key.Escape && mainWindow != null)
            {
                mainWindow.Close();
                Application.Current.Shutdown();
            }
        }
    }
}

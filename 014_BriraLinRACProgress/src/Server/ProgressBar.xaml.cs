/*
 * A progress window shared through a static instance; its view model is held in the DataContext,
 * and the cancel button only closes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace BriraLin.RAC.Progress.Server
{
    /// <summary>
    /// Interaction logic for ProgressBar.xaml
    /// </summary>
    public partial class ProgressBar : Window
    {
        private static ProgressBar instance;

        public static ProgressBar Instance
        {
            get
            {
                // A closed or hidden window is not reused: the next read creates a new window that
                // has not been shown yet.
                if (instance == null || !instance.IsVisible)
                {
                    instance = new ProgressBar();
                }
                return instance;
            }
        }

        public ProgressBarViewModel ProgressBarViewModel
        {
            get { return this.DataContext as ProgressBarViewModel; }
            set { this.DataContext = value; }
        }

        public ProgressBar()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}

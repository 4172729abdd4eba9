/*
 * Loads the markup and binds a new VersionExpiredViewModel directly as DataContext.
 */
using BriraLin.RAC.UserInterfaces.Common;
using System.Windows;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.Views
{
    /// <summary>
    /// Interaction logic for VersionExpiredWindow.xaml
    /// </summary>
    public partial class VersionExpiredWindow : BimWindowBase
    {
        public VersionExpiredWindow()
        {
            InitializeComponent();
            // Follows InitializeComponent so it overrides any DataContext set in markup.
            DataContext = new ViewModels.VersionExpiredViewModel();
        }
    }
}

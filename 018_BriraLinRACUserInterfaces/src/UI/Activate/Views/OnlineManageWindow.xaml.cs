/*
 * Loads the window's markup and makes a new OnlineManageViewModel its DataContext, reached through
 * the typed ViewModel property.
 */
using BriraLin.RAC.UserInterfaces.Common;
using System.Windows;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.Views
{
    /// <summary>
    /// Interaction logic for OnlineManageWindow.xaml
    /// </summary>
    public partial class OnlineManageWindow : BimWindowBase
    {
        internal ViewModels.OnlineManageViewModel ViewModel
        {
            get { return DataContext as ViewModels.OnlineManageViewModel; }
            set { DataContext = value; }
        }

        public OnlineManageWindow()
        {
            InitializeComponent();
            // Assigned after InitializeComponent, so it replaces any DataContext the markup may
            // have set.
            ViewModel = new ViewModels.OnlineManageViewModel();
        }

    }
}

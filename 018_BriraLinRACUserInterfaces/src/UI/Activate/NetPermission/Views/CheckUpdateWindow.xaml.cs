/*
 * Code-behind for the update-check window that, besides loading its XAML, handles hyperlink
 * navigation requests.
 */
using System;
using BriraLin.RAC.Common;
using BriraLin.RAC.UserInterfaces.Commands;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.MainWindow.ViewModels;

using BriraLin.RAC.UserInterfaces.ModelTreeModule.ViewModels;
using Microsoft.Practices.Prism.Commands;
using System.Windows;
using BriraLin.RAC.UserInterfaces.UI.Controls.Buttons.ViewModels;
using System.Windows.Threading;
using System.Windows.Navigation;

using System.Diagnostics;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.Views
{
    public partial class CheckUpdateWindow : BimWindowBase
    {
        public CheckUpdateWindow()
        {
            InitializeComponent();
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Passes the link's URI to Process.Start, which hands it to the system's default
            // handler, such as a browser, instead of navigating inside the window.
            Process.Start(e.Uri.ToString());
        }
    }
}

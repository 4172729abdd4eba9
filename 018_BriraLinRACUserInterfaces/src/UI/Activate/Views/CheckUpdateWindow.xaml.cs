/*
 * Code-behind for the update-check window; it sets a CheckUpdateViewModel as its DataContext and
 * opens hyperlinks from the view through Process.Start.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;

using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.Activate.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.Views
{
    public partial class CheckUpdateWindow : BimWindowBase
    {
        private CheckUpdateViewModel _viewModel
        {
            get { return this.DataContext as CheckUpdateViewModel; }
            set { this.DataContext = value; }
        }
        public CheckUpdateWindow()
        {
            InitializeComponent();
            _viewModel = new CheckUpdateViewModel();
        }

        /// <summary>
        /// Any exception from starting the process is swallowed, so a failed launch does nothing
        /// visible. The finally block always marks the event handled, so the hyperlink itself never
        /// navigates.
        /// </summary>
        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            }
            catch
            {

            }
            finally
            {
                e.Handled = true;
            }
        }
    }
}

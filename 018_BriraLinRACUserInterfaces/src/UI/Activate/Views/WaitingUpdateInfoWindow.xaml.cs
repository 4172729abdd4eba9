/*
 * Binds the window to a new WaitingUpdateInfoViewModel. When the window closes while that view
 * model's DialogResult is still unset, it calls RefuedCompletelyUpdate before the base closing
 * logic runs.
 */
using BriraLin.RAC.UserInterfaces.Common;
using System.Windows;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.Views
{
    /// <summary>
    /// Interaction logic for WaitingUpdateInfoWindow.xaml
    /// </summary>
    public partial class WaitingUpdateInfoWindow : BimWindowBase
    {
        internal ViewModels.WaitingUpdateInfoViewModel ViewModel
        {
            get { return DataContext as ViewModels.WaitingUpdateInfoViewModel; }
            set { DataContext = value; }
        }

        public WaitingUpdateInfoWindow()
        {
            InitializeComponent();
            ViewModel = new ViewModels.WaitingUpdateInfoViewModel();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // A true or false DialogResult skips the call, so only a close with no recorded
            // outcome triggers it.
            if (!this.ViewModel.DialogResult.HasValue)
                this.ViewModel.RefuedCompletelyUpdate();
            base.OnClosing(e);
        }
    }
}

/*
 * Hosts the key-invalid dialog and closes it whenever its view model reports a DialogResult.
 * Closing by other means, such as the title bar, records false, so callers find false rather than
 * null.
 */
using System.ComponentModel;
using System.Windows;
using BriraLin.RAC.Common;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.Activate.Common;
using BriraLin.RAC.UserInterfaces.UI.Activate.UsbPermission.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.UsbPermission.Views
{
    public partial class ActivateDogInvalidWindow : BimWindowBase
    {
        internal ActivateDogInvalidViewModel ViewModel
        {
            get { return DataContext as ActivateDogInvalidViewModel; }
            set { DataContext = value; }
        }

        public ActivateDogInvalidWindow()
        {
            InitializeComponent();
            DataContext = new ActivateDogInvalidViewModel();
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DialogResult")
            {
                Close();
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Unsubscribing first keeps the false assigned below from calling Close again while
            // the window is already closing.
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            if ((DataContext as ActivateDogInvalidViewModel).DialogResult == null)
            {
                (DataContext as ActivateDogInvalidViewModel).DialogResult = false;
            }
            base.OnClosing(e);
        }

        /// <summary>
        /// Setting true raises DialogResult, so the handler starts closing the window before the
        /// explicit Close call. Callers then read success from the view model.
        /// </summary>
        public void ClosedByTimer()
        {
            (DataContext as ActivateDogInvalidViewModel).DialogResult = true;
            base.Close();
        }

        /// <summary>
        /// Opens the link's address with the system's default handler and marks the event handled,
        /// so the hyperlink does no navigation of its own.
        /// </summary>
        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            System.Diagnostics.Process.Start(e.Uri.ToString());
            e.Handled = true;
        }

        /// <summary>
        /// Behaves the same as the first link handler, for the view's second link.
        /// </summary>
        private void Hyperlink_RequestNavigate_1(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            System.Diagnostics.Process.Start(e.Uri.ToString());
            e.Handled = true;
        }
    }
}

/*
 * Hosts the USB key settings dialog, centered on screen, and closes it whenever its view model
 * reports a DialogResult. Pressing Enter runs ConfirmCommand directly. NotifyInfo tells the caller
 * afterwards whether the settings were saved.
 */
using System.ComponentModel;
using System.Windows.Input;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.Activate.UsbPermission.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.UsbPermission.Views
{
    public partial class ActivateSelectWindow : BimWindowBase
    {
        internal ActivateSelectViewModel ViewModel
        {
            get { return DataContext as ActivateSelectViewModel; }
            set { DataContext = value; }
        }

        /// <summary>
        /// What the key-invalid screen shows after this dialog: the key settings saved, or nothing
        /// when it was left without saving.
        /// </summary>
        public string NotifyInfo
        {
            // DialogResult is true only after Confirm has saved successfully. A close without
            // saving leaves false, set in OnClosing, so this gives null.
            get { return ViewModel.DialogResult == true ? "加密锁设置已保存，请重试。" : null; }
        }

        public ActivateSelectWindow()
        {
            InitializeComponent();
            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            DataContext = new ActivateSelectViewModel();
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
            // Removed before the default false is assigned, because that view model's setter
            // always notifies and the assignment would otherwise call Close again.
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            if ((DataContext as ActivateSelectViewModel).DialogResult == null)
            {
                (DataContext as ActivateSelectViewModel).DialogResult = false;
            }
            base.OnClosing(e);
        }

        private void ActivateSelectWindow_OnKeyDown(object sender, KeyEventArgs e)
        {
            // A failed save leaves the dialog open, so Enter can be pressed again to retry with
            // the same or corrected values.
            if (e.Key == Key.Enter)
            {
                (DataContext as ActivateSelectViewModel).ConfirmCommand.Execute(null);
            }
        }
    }
}

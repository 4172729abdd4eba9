/*
 * Code-behind for the online activation window: it creates its view model as the DataContext and
 * intercepts closing. If the view model has no DialogResult yet, closing asks the user whether to
 * quit. Yes kills the current process, and No cancels the close and undoes the view-model step
 * taken before the prompt.
 */
using System.Windows;
using System.Diagnostics;
using System.ComponentModel;

using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.Core.BriraLinInfo;
using BriraLin.RAC.Core.Core.Activation;
using BriraLin.RAC.UserInterfaces.UI.Activate.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.Views
{
    /// <summary>
    /// ActivateWithNetWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ActivateWithNetWindow : BimWindowBase
    {
        private ActivateWithNetViewModel _viewModel
        {
            get { return this.DataContext as ActivateWithNetViewModel; }
            set { this.DataContext = value; }
        }
        public ActivateWithNetWindow()
        {
            InitializeComponent();
            _viewModel = new ActivateWithNetViewModel();
        }
        protected override void OnClosing(CancelEventArgs e)
        {
            // A non-null DialogResult means the view model finished the dialog, so the window
            // closes without a prompt.
            if (_viewModel.DialogResult == null)
            {
                // Runs before the prompt and is reverted by CancelTryActivateWithNetWindowGoBack
                // if the user answers No.
                _viewModel.TryActivateWithNetWindowGoBack();
                var message = string.Format(StringResDesc.MsgActivateWindowCloseContent, BriraLinInfos.Copyright.ProductName);
                var result = System.Windows.MessageBox.Show(message, StringResDesc.MsgActivateWindowCloseTitle, System.Windows.MessageBoxButton.YesNo);
                if (result == System.Windows.MessageBoxResult.Yes)
                {
                    var process = Process.GetCurrentProcess();
                    // Ends the whole application at once, not just this window.
                    process.Kill();
                }
                else
                {
                    e.Cancel = true;
                    _viewModel.CancelTryActivateWithNetWindowGoBack();
                }
            }
            // Still called after a cancel, with e.Cancel already true.
            base.OnClosing(e);
        }
    }
}

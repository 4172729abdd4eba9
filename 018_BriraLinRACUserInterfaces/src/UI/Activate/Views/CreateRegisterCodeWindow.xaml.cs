/*
 * Code-behind for the register-code window: it creates its view model as the DataContext and
 * intercepts closing. While the view model has no DialogResult, closing calls CloseWindow and then
 * asks whether to quit. Yes kills the current process, and No cancels the close and calls
 * OpenWindow to undo CloseWindow.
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
    /// CreateRegisterCodeWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CreateRegisterCodeWindow : BimWindowBase
    {
        private CreateRegisterCodeViewModel _viewModel
        {
            get { return this.DataContext as CreateRegisterCodeViewModel; }
            set { this.DataContext = value; }
        }
        public CreateRegisterCodeWindow()
        {
            InitializeComponent();
            _viewModel = new CreateRegisterCodeViewModel();
        }
        protected override void OnClosing(CancelEventArgs e)
        {
            // Null means the dialog was not finished through the view model; once a result is set,
            // the prompt is skipped.
            if (_viewModel.DialogResult == null)
            {
                _viewModel.CloseWindow();
                string message = string.Format(StringResDesc.MsgActivateWindowCloseContent, BriraLinInfos.Copyright.ProductName);
                var result = System.Windows.MessageBox.Show(message, StringResDesc.MsgActivateWindowCloseTitle, System.Windows.MessageBoxButton.YesNo);
                if (result == System.Windows.MessageBoxResult.Yes)
                {
                    var process = Process.GetCurrentProcess();
                    // Terminates the whole process, not just this window.
                    process.Kill();
                }
                else
                {
                    e.Cancel = true;
                    // Pairs with CloseWindow above so the view model returns to its open state
                    // when the user stays.
                    _viewModel.OpenWindow();
                }
            }
            base.OnClosing(e);
        }
    }
}

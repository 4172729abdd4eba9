/*
 * A window for generating a registration code, whose closing is decided by its
 * ActivateRequestViewModel data context.
 */
using System.ComponentModel;
using System.Windows;
using BriraLin.RAC.UserInterfaces.ModelTreeModule.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.WizardViewModels;
using BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.WizardViews;
using BriraLin.RAC.UserInterfaces.UI.Controls.Buttons.ViewModels;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.Views
{
    /// <summary>
    /// 生成注册码窗体界面
    /// </summary>
    public partial class CreateRegisterCodeWindow : BimWindowBase
    {
      
        public CreateRegisterCodeWindow()
        {
            InitializeComponent();
                   
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // If the DataContext is missing or of another type, the method returns early: the
            // close goes ahead, but the base OnClosing, which raises the Closing event, is
            // skipped.
            var viewModel = this.DataContext as ActivateRequestViewModel;
            if (viewModel == null)
                return;

            // A false answer from HandleClosing cancels the close and keeps the window open.
            if (viewModel.HandleClosing(this) == false)
            {
                e.Cancel = true;
                return;
            }
          
            base.OnClosing(e);
        }

        
    }
}

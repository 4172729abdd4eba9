/*
 * Window for the activation wizard. The constructor makes a fresh view model the DataContext and
 * gives it the activation request control declared in XAML. When the window is closing and
 * Bootloader does not report that it may continue, the activation is cancelled and the user is
 * asked to confirm. Yes ends the whole current process; any other answer keeps the window open.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Microsoft.Practices.Prism.MefExtensions;
using Microsoft.Practices.Prism.Regions;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.Core.Activation;
using BriraLin.RAC.UserInterfaces.UI.Activate.ViewModels;
using System.ComponentModel;
using System.Diagnostics;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.Core.BriraLinInfo;
using Autodesk.Revit.UI;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.WizardViews
{
    public partial class ActivateWizardWindow : BimWindowBase
    {
        internal ActivateWizardViewModel ViewModel
        {
            // Yields null if the DataContext has been set to anything other than an
            // ActivateWizardViewModel.
            get { return this.DataContext as ActivateWizardViewModel; }
            set { this.DataContext = value; }
        }

        public ActivateWizardWindow()
        {
            InitializeComponent();
            ViewModel = new ActivateWizardViewModel();
            // Must come after InitializeComponent, which creates the named control being passed
            // in.
            ViewModel.ActivateControl = activateRequestConrol;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if(!Bootloader.Instance.DoContinue())
            {
                // Cancel runs before the prompt, so the activation is cancelled even if the user
                // then keeps the window open.
                ViewModel.Cancel();
                string SHOW_STR_6 =string.Format(StringResDesc.MsgActivateWindowCloseContent, BriraLinInfos.Copyright.ProductName) ;
                MessageBoxResult result = MessageBox.Show(SHOW_STR_6, StringResDesc.MsgActivateWindowCloseTitle, MessageBoxButton.YesNo);
                switch (result)
                {
                    case MessageBoxResult.Yes:
                        // Kill ends the current process at once, including the host application,
                        // without a normal shutdown.
                        Process.GetCurrentProcess().Kill();
                        break;
                    default:
                        // Any answer other than Yes cancels the close.
                        e.Cancel = true;
                        break;
                }
            }
            base.OnClosing(e);
        }
    }
}

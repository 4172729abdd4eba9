/*
 * Code-behind for the binding-rules window that only builds its XAML-defined content through
 * InitializeComponent, leaving data and behavior to the base window and bindings.
 */
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.WizardViewModels;
using BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.WizardViews;
using BriraLin.RAC.UserInterfaces.UI.ConvertSM.ViewModels;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.MainWindow.ViewModels;
using BriraLin.RAC.UserInterfaces.SelectPropertiesModule.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.Views
{
    public partial class BindingRulesWindow : BimWindowBase
    {
        public BindingRulesWindow()
        {
            this.InitializeComponent();

        }
    }

}

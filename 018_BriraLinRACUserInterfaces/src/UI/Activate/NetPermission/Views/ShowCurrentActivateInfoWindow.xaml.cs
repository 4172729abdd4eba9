/*
 * Shows the activation result: the caller assigns an ActivateSuccessViewModel to the property, and
 * once the window has loaded, that model is handed to the SuccessControl element declared in the
 * XAML.
 */
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.Common;
using BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.WizardViewModels;
using BriraLin.RAC.UserInterfaces.UI.Activate.EntityForComponent;
using BriraLin.RAC.UserInterfaces.UI.Activate.Helpers;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.Views
{
    /// <summary>
    /// 用户激活完成后，显示激活信息的窗口
    /// </summary>
    public partial class ShowCurrentActivateInfoWindow : BimWindowBase
    {
        public ShowCurrentActivateInfoWindow()
        {
            InitializeComponent();
            
            // The hand-off waits for Loaded, so the property must be set before the window loads;
            // a later assignment does not reach SuccessControl.
            this.Loaded += this.OnWindowLoaded;
        }

        /// <summary>
        /// 窗口初始化的后续动作
        /// </summary>
        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            this.SuccessControl.ViewModel =
                this.ActivateSuccessViewModel;

        }

        internal ActivateSuccessViewModel ActivateSuccessViewModel
        { get; set; }

    }










}

/*
 * Code-behind for a wizard page that loads its XAML layout and opens clicked hyperlinks by passing
 * their URI to Process.Start.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.WizardViews
{
    /// <summary>
    /// ActivateShowInfoControl.xaml 的交互逻辑
    /// </summary>
    public partial class ActivateShowInfoControl : UserControl
    {
        public ActivateShowInfoControl()
        {
            this.InitializeComponent();
            // The flag starts false here, while the request page sets it to true.
            this.isReady = false;
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            System.Diagnostics.Process.Start(e.Uri.ToString());
        }

        private bool isReady;
    }
}

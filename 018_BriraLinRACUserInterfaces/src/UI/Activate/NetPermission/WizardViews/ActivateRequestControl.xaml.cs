/*
 * Code-behind for a wizard page: it loads the XAML layout, hides the salesman tip only while the
 * tab whose header equals the literal is selected, and opens clicked hyperlinks through
 * Process.Start.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using System.Windows.Navigation;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.WizardViews
{
    /// <summary>
    /// ActivateRequestControl.xaml 的交互逻辑
    /// </summary>
    public partial class ActivateRequestControl : UserControl
    {
        public ActivateRequestControl()
        {
            this.InitializeComponent();
            this.isReady = true;
        }

        private void TabItem_Selected(object sender, RoutedEventArgs e)
        {
            var tabItem = sender as TabItem;
            // If the sender is not a TabItem, the tip's visibility is left unchanged.
            if (tabItem != null)
            {
                // string.Equals matches only a header that is that exact string, so any other
                // header, including a non-string one, shows the tip.
                if ("登录".Equals(tabItem.Header))
                {
                    this.SalesmanTips.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.SalesmanTips.Visibility = Visibility.Visible;
                }
            }
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            System.Diagnostics.Process.Start(e.Uri.ToString());
        }

        private bool isReady;
    }
}

/*
 * Code-behind for the USB about window, which MEF creates per import with its view model as
 * DataContext. Two hyperlink handlers open pages in the default browser. The contact handler
 * builds a query string from a fixed host and the view model's user name. The learn handler opens
 * whatever target the XAML link carries.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.Common;
using System.Windows.Navigation;
using BriraLin.RAC.UserInterfaces.UI.AboutBriralin.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.AboutBriralin
{
    /// <summary>
    /// Interaction logic for UsbAboutWindow.xaml
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), Export]
    public partial class UsbAboutWindow : BimWindowBase
    {
        [Import]
        public UsbAboutViewModel ViewModel
        {
            get { return DataContext as UsbAboutViewModel; }
            set { DataContext = value; }
        }

        public UsbAboutWindow()
        {
            InitializeComponent();
        }

        private void OpenContactLink(object sender, RequestNavigateEventArgs e)
        {
            //视频培训
            string host = Uri.EscapeDataString("http://www.vendor.example/portal");
            // Uri.EscapeDataString throws on null, so a missing user name becomes an empty string;
            // the link then opens with "username=" left blank.
            string username = Uri.EscapeDataString(ViewModel.UserNameDesc ?? string.Empty);
            // Both values are escaped, so characters such as & or = in the user name cannot split
            // the query into extra parameters.
            string url = string.Format("http://www.vendor.example/video/index.html?host={0}&username={1}", host, username);
            System.Diagnostics.Process.Start(url);
        }

        private void OpenLearnLink(object sender, RequestNavigateEventArgs e)
        {
            // AbsoluteUri is the fully resolved form of the link's NavigateUri set in XAML.
            System.Diagnostics.Process.Start(e.Uri.AbsoluteUri);
        }
    }
}

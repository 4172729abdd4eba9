/*
 * Code-behind for an about window that MEF builds anew for each import, placing the imported view
 * model in its DataContext; its hyperlink handler opens a fixed video page in the default browser.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.Common;
using System.Windows.Navigation;
using BriraLin.RAC.UserInterfaces.UI.AboutBriralin.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.AboutBriralin
{
    /// <summary>
    /// Interaction logic for AboutWindow.xaml
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), Export]
    public partial class AboutWindow : BimWindowBase
    {
        [Import]
        public AboutViewModel ViewModel
        {
            // Returns null whenever DataContext holds anything other than an AboutViewModel.
            get { return DataContext as AboutViewModel; }
            set { DataContext = value; }
        }

        public AboutWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The clicked link's own target (e.Uri) is ignored and the same page always opens.
        /// </summary>
        private void OpenContactLink(object sender, RequestNavigateEventArgs e)
        {
            //视频教程
            System.Diagnostics.Process.Start("http://www.vendor.example/video/index.html?v=1.1");
        }
    }
}

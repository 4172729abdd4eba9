/*
 * Code-behind for the activation wait view; apart from loading its XAML, it only launches clicked
 * hyperlinks through the operating system.
 */
using System;
using System.Windows.Controls;
using System.Windows.Markup;
using Microsoft.Practices.Prism.MefExtensions;
using Microsoft.Practices.Prism.Regions;
using Autodesk.Revit.DB;
using System.Windows.Navigation;
using System.Diagnostics;
using BriraLin.RAC.Common;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.WizardViews
{
    /// <summary>
    /// ActivateWaitControl.xaml 的交互逻辑
    /// </summary>
    public partial class ActivateWaitControl : UserControl
    {
        public ActivateWaitControl()
        {
            InitializeComponent();
        }

        private void OnRequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            try
            {
                // The absolute form of the URI is handed to Process.Start so the system opens it
                // outside the control.
                Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs even when the launch throws, so the request is always marked handled.
                e.Handled = true;
            }
        }
    }
}

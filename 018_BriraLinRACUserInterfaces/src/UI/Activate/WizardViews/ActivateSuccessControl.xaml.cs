/*
 * Code-behind for the activation success view; its only logic opens a hyperlink clicked inside the
 * control outside the WPF host.
 */
using System;
using System.Windows.Controls;
using System.Windows.Markup;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.Core.Activation;
using Autodesk.Revit.UI;
using System.Windows.Navigation;
using System.Diagnostics;
using Microsoft.Practices.Prism.MefExtensions;
using Microsoft.Practices.Prism.Regions;
using BriraLin.RAC.Common;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.WizardViews
{
    /// <summary>
    /// ActivateSuccessControl.xaml 的交互逻辑
    /// </summary>
    public partial class ActivateSuccessControl : UserControl
    {
        public ActivateSuccessControl()
        {
            InitializeComponent();
        }

        private void OnRequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            try
            {
                // The link's absolute URI is passed to the operating system to open, rather than
                // navigated inside the control.
                Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            }
            catch (Exception)
            {
            }
            finally
            {
                // Setting Handled in finally stops further processing of the navigation request
                // whether the launch succeeded or threw.
                e.Handled = true;
            }
        }
    }
}

/*
 * Shows license details by reusing an activation success view: its child control gets its own
 * retitled view model, and that view's next action closes the window.
 */
using BriraLin.RAC.UserInterfaces.Common;
using System.Windows;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.Views
{
    /// <summary>
    /// Interaction logic for ShowCurrentActivateInfoWindow.xaml
    /// </summary>
    public partial class ShowCurrentActivateInfoWindow : BimWindowBase
    {
        internal WizardViewModels.ActivateSuccessViewModel ActivateSuccessViewModel
        {
            // Reads the child control's DataContext, not the window's.
            get { return SuccessControl.DataContext as WizardViewModels.ActivateSuccessViewModel; }
            set { SuccessControl.DataContext = value; }
        }

        public ShowCurrentActivateInfoWindow()
        {
            InitializeComponent();

            // SuccessControl only exists after InitializeComponent, so this must follow it.
            ActivateSuccessViewModel = new WizardViewModels.ActivateSuccessViewModel();
            ActivateSuccessViewModel.ActivateTitle = "License Information";
            ActivateSuccessViewModel.NextEvent += () => Close();
        }
    }
}

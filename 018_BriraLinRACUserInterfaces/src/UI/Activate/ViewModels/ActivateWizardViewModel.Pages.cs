/*
 * Drives the activation wizard as a chain of page view models. Each page raises NextEvent (the
 * rule page also raises PreviousEvent), and the handler here builds or reuses the next page's view
 * model, subscribes to its events and sets the five visibility properties so that one page shows.
 * The request, rule and wait pages are created once and kept. The info and success pages are
 * rebuilt on every arrival. Cancel reaches only the pages that already exist, and Finish sets
 * DialogResult and closes the window that hosts the request control.
 */
using System.Windows;
using ActivateClient;
using BriraLin.RAC.UserInterfaces.UI.Activate.Utils;
using BriraLin.RAC.UserInterfaces.UI.Activate.WizardViewModels;
using BriraLin.RAC.UserInterfaces.UI.Activate.WizardViews;
using StateMachine;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.ViewModels
{
    /// <summary>
    /// The wizard's steps in order: the request (sign in or register), the rule libraries (sends
    /// the request), the wait for the activation (verifies the issued code), the licence
    /// information, the licence granted. A step's page is made when the wizard reaches it.
    /// </summary>
    internal partial class ActivateWizardViewModel
    {
        private ActivateRequestControl activateControl;

        /// <summary>
        /// The request page exists from the start, and its Next leads to the rule page; the first
        /// ShowStep call matches ShowRequest.
        /// </summary>
        public ActivateWizardViewModel()
        {
            ActivateRequestViewModel = new ActivateRequestViewModel();
            ActivateRequestViewModel.NextEvent += ShowSelectRules;
            ShowStep(Visibility.Visible, Visibility.Collapsed, Visibility.Collapsed, Visibility.Collapsed, Visibility.Collapsed);
        }

        /// <summary>
        /// The request page's view: its password boxes can't be bound, so the page listens to them.
        /// </summary>
        public ActivateRequestControl ActivateControl
        {
            get { return activateControl; }
            set
            {
                activateControl = value;
                // Hooks the request page's handlers onto the new control; Finish also uses this
                // control to find the window it closes.
                ActivateRequestViewModel.SetDataBindingEvent(value);
            }
        }

        /// <summary>
        /// Stops the work the pages have running (the request and the activation wait).
        /// </summary>
        public void Cancel()
        {
            ActivateRequestViewModel.Cancel();
            // Later pages are made only when they are reached, so each one stays null until then
            // and must be checked.
            if (ActivateSelectRulesViewModel != null)
            {
                ActivateSelectRulesViewModel.Cancel();
            }
            if (ActivateWaitViewModel != null)
            {
                ActivateWaitViewModel.Cancel();
            }
        }

        private void ShowStep(Visibility request, Visibility selectRules, Visibility wait, Visibility showInfo, Visibility success)
        {
            ActivateRequestVisibility = request;
            ActivateSelectRulesVisibility = selectRules;
            ActivateWaitVisibility = wait;
            ActivateShowInfoVisibility = showInfo;
            ActivateSuccessVisibility = success;
        }

        private void ShowRequest()
        {
            ShowStep(Visibility.Visible, Visibility.Collapsed, Visibility.Collapsed, Visibility.Collapsed, Visibility.Collapsed);
        }

        private void ShowSelectRules()
        {
            // Made only on the first arrival. Reusing it keeps the checked libraries when the user
            // goes back to the request page and returns, and subscribing only here stops the
            // handlers from being added twice.
            if (ActivateSelectRulesViewModel == null)
            {
                ActivateSelectRulesViewModel = new ActivateSelectRulesViewModel();
                ActivateSelectRulesViewModel.PreviousEvent += ShowRequest;
                ActivateSelectRulesViewModel.NextEvent += ShowWait;
            }
            ShowStep(Visibility.Collapsed, Visibility.Visible, Visibility.Collapsed, Visibility.Collapsed, Visibility.Collapsed);
        }

        private void ShowWait()
        {
            if (ActivateWaitViewModel == null)
            {
                ActivateWaitViewModel = new ActivateWaitViewModel();
                ActivateWaitViewModel.NextEvent += ShowInfo;
            }
            // Runs on every arrival, even when the view model is reused, so the page's e-mail and
            // link are refreshed each time.
            ActivateWaitViewModel.InitEmail();
            ActivateWaitViewModel.InitActivateLink();
            ShowStep(Visibility.Collapsed, Visibility.Collapsed, Visibility.Visible, Visibility.Collapsed, Visibility.Collapsed);
        }

        private void ShowInfo()
        {
            // The client is reloaded before a fresh info page is built, so the page reads the
            // reloaded state.
            ClientActivate.Reload();
            ActivateShowInfoViewModel = new ActivateShowInfoViewModel();
            ActivateShowInfoViewModel.NextEvent += ShowSuccess;
            ShowStep(Visibility.Collapsed, Visibility.Collapsed, Visibility.Collapsed, Visibility.Visible, Visibility.Collapsed);
        }

        private void ShowSuccess()
        {
            ActivateData data = LicenseManagerState.State.ActivateData;
            ActivateSuccessViewModel = new ActivateSuccessViewModel();
            // With no activation data the success page still shows, only without the licence
            // details.
            if (data != null)
            {
                ActivateSuccessViewModel.SetLicense(data.ActivateType.ToDescription(), data.CompanyName, data.UserName, DateTimeHelper.ToCnString(data.Expired));
            }
            ActivateSuccessViewModel.NextEvent += Finish;
            ShowStep(Visibility.Collapsed, Visibility.Collapsed, Visibility.Collapsed, Visibility.Collapsed, Visibility.Visible);
        }

        private void Finish()
        {
            DialogResult = true;
            // If there is no request control, or it is not inside a window, only DialogResult is
            // set.
            Window window = activateControl == null ? null : Window.GetWindow(activateControl);
            if (window != null)
            {
                window.Close();
            }
        }
    }
}

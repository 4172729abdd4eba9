/*
 * Holds the state of a five-step activation wizard: for each step a child view model and a
 * Visibility that a view can bind to, plus a nullable dialog result. Every setter stores the value
 * and then raises PropertyChanged through Prism's NotificationObject, so bound controls refresh.
 * No setter compares the old and new values, so assigning the same value still sends a
 * notification. Which step is shown depends entirely on how callers set the five Visibility
 * properties, since this part of the class never switches them itself.
 */
using System.Windows;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.UI.Activate.WizardViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.ViewModels
{
    /// <summary>
    /// 激活向导的各步骤视图模型及其可见性
    /// </summary>
    internal partial class ActivateWizardViewModel : NotificationObject
    {
        /// <summary>
        /// Each step pairs a view model field with a Visibility field. A Visibility field that is
        /// never set holds default(Visibility), which is Visibility.Visible, so a step stays shown
        /// until its property is set to Hidden or Collapsed.
        /// </summary>
        private ActivateShowInfoViewModel activateShowInfoViewModel;
        private Visibility activateShowInfoVisibility;
        private ActivateRequestViewModel activateRequestViewModel;
        private Visibility activateRequestVisibility;
        private ActivateSelectRulesViewModel activateSelectRulesViewModel;
        private Visibility activateSelectRulesVisibility;
        private ActivateWaitViewModel activateWaitViewModel;
        private Visibility activateWaitVisibility;
        private ActivateSuccessViewModel activateSuccessViewModel;
        private Visibility activateSuccessVisibility;
        /// <summary>
        /// Nullable so that the three states null, true and false can be told apart, matching the
        /// bool? shape WPF uses for dialog results.
        /// </summary>
        private bool? dialogResult;

        public ActivateShowInfoViewModel ActivateShowInfoViewModel
        {
            get { return activateShowInfoViewModel; }
            set
            {
                activateShowInfoViewModel = value;
                // The lambda form lets NotificationObject read the property name from the
                // expression, so the name sent to bindings follows a rename of the property
                // instead of relying on a string.
                RaisePropertyChanged(() => ActivateShowInfoViewModel);
            }
        }

        public Visibility ActivateShowInfoVisibility
        {
            get { return activateShowInfoVisibility; }
            set
            {
                activateShowInfoVisibility = value;
                // Showing one step and hiding the others takes a separate set on each Visibility
                // property, and each set raises its own notification.
                RaisePropertyChanged(() => ActivateShowInfoVisibility);
            }
        }

        public ActivateRequestViewModel ActivateRequestViewModel
        {
            get { return activateRequestViewModel; }
            set
            {
                activateRequestViewModel = value;
                RaisePropertyChanged(() => ActivateRequestViewModel);
            }
        }

        public Visibility ActivateRequestVisibility
        {
            get { return activateRequestVisibility; }
            set
            {
                activateRequestVisibility = value;
                RaisePropertyChanged(() => ActivateRequestVisibility);
            }
        }

        public ActivateSelectRulesViewModel ActivateSelectRulesViewModel
        {
            get { return activateSelectRulesViewModel; }
            set
            {
                activateSelectRulesViewModel = value;
                RaisePropertyChanged(() => ActivateSelectRulesViewModel);
            }
        }

        public Visibility ActivateSelectRulesVisibility
        {
            get { return activateSelectRulesVisibility; }
            set
            {
                activateSelectRulesVisibility = value;
                RaisePropertyChanged(() => ActivateSelectRulesVisibility);
            }
        }

        public ActivateWaitViewModel ActivateWaitViewModel
        {
            get { return activateWaitViewModel; }
            set
            {
                activateWaitViewModel = value;
                RaisePropertyChanged(() => ActivateWaitViewModel);
            }
        }

        public Visibility ActivateWaitVisibility
        {
            get { return activateWaitVisibility; }
            set
            {
                activateWaitVisibility = value;
                RaisePropertyChanged(() => ActivateWaitVisibility);
            }
        }

        public ActivateSuccessViewModel ActivateSuccessViewModel
        {
            get { return activateSuccessViewModel; }
            set
            {
                activateSuccessViewModel = value;
                RaisePropertyChanged(() => ActivateSuccessViewModel);
            }
        }

        public Visibility ActivateSuccessVisibility
        {
            get { return activateSuccessVisibility; }
            set
            {
                activateSuccessVisibility = value;
                RaisePropertyChanged(() => ActivateSuccessVisibility);
            }
        }

        public bool? DialogResult
        {
            get { return dialogResult; }
            set
            {
                dialogResult = value;
                // Raised on every assignment, including null, so a view bound to this property
                // sees each change.
                RaisePropertyChanged(() => DialogResult);
            }
        }
    }
}

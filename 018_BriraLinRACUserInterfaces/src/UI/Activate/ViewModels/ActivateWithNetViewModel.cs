using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.ViewModels
{
    /// <summary>
    /// The online activation window. While the user is asked whether to leave it, the window is
    /// on its way back (IsGoingBack); staying cancels that.
    /// </summary>
    internal class ActivateWithNetViewModel : NotificationObject
    {
        private bool? dialogResult;

        private bool isGoingBack;

        /// <summary>
        /// Null while the activation is not finished.
        /// </summary>
        public bool? DialogResult
        {
            get { return dialogResult; }
            set
            {
                dialogResult = value;
                RaisePropertyChanged("DialogResult");
            }
        }

        public bool IsGoingBack
        {
            get { return isGoingBack; }
            private set
            {
                isGoingBack = value;
                RaisePropertyChanged("IsGoingBack");
            }
        }

        public void TryActivateWithNetWindowGoBack()
        {
            IsGoingBack = true;
        }

        public void CancelTryActivateWithNetWindowGoBack()
        {
            IsGoingBack = false;
        }
    }
}

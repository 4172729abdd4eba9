using System.Windows;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.ViewModels
{
    /// <summary>
    /// The window that makes this machine's register code. It hides while the user is asked
    /// whether to leave it and shows again when the user stays.
    /// </summary>
    internal class CreateRegisterCodeViewModel : NotificationObject
    {
        private bool? dialogResult;

        private Visibility windowVisibility = Visibility.Visible;

        /// <summary>
        /// Null while no register code has been made.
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

        public Visibility WindowVisibility
        {
            get { return windowVisibility; }
            private set
            {
                windowVisibility = value;
                RaisePropertyChanged("WindowVisibility");
            }
        }

        public void CloseWindow()
        {
            WindowVisibility = Visibility.Hidden;
        }

        public void OpenWindow()
        {
            WindowVisibility = Visibility.Visible;
        }
    }
}

using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.ViewModels
{
    /// <summary>
    /// The wait for the update information; closing the window before it is answered refuses the
    /// update.
    /// </summary>
    internal class WaitingUpdateInfoViewModel : NotificationObject
    {
        private bool? dialogResult;

        /// <summary>
        /// True when the update is taken, false when it is refused, null while undecided.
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

        public void RefuedCompletelyUpdate()
        {
            DialogResult = false;
        }
    }
}

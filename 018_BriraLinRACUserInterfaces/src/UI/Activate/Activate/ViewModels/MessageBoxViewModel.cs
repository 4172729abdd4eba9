/*
 * Backs a simple notification dialog. Info holds the message text and notifies bindings on every
 * set, while DialogResult notifies only when its value changes. ConfirmCommand, created in the
 * constructor, runs OnConfirm to close the dialog window.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.UI.Activate.Activate.Views;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.Activate.ViewModels
{
    class MessageBoxViewModel : NotificationObject
    {
        public MessageBoxViewModel()
        {
            ConfirmCommand = new DelegateCommand(OnConfirm);
        }

        #region 成员变量

        private bool? _dialogResult;

        #endregion
        #region 属性

        public bool? DialogResult
        {
            get
            {
                return _dialogResult;
            }
            set
            {
                if (_dialogResult != value)
                {
                    _dialogResult = value;
                    RaisePropertyChanged("DialogResult");
                }
            }
        }

        private string info;

        public string Info
        {
            get { return info; }
            set { info = value; RaisePropertyChanged("Info"); }
        }

        #region 询问框方法及属性

        public System.Windows.Input.ICommand ConfirmCommand { get; private set; }
        public void OnConfirm()
        {
            // Takes the last window in Application.Current.Windows as the dialog, so the message
            // box must be the most recently opened window when Confirm runs.
            OrdinaryMessageBox window = System.Windows.Application.Current.Windows[System.Windows.Application.Current.Windows.Count - 1] as OrdinaryMessageBox;
            window.Close();
            return;
        }
        #endregion
        #endregion
    }
}

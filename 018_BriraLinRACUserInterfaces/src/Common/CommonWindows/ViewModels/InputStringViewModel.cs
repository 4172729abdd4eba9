/*
 * View model for a single-string input dialog: it holds the entered string and a nullable dialog
 * result, and both raise change notification only when the value differs. The confirm command sets
 * DialogResult to true; nothing here sets it to false, so it stays null until confirmation. MEF
 * creates a fresh instance per import.
 */
using System.ComponentModel.Composition;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.Common.CommonWindows.ViewModels {
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class InputStringViewModel : NotificationObject {
        private bool? dialogResult;
        private string inputString;
        private ICommand confirmCommand;

        public bool? DialogResult {
            get { return dialogResult; }
            set {
                if (dialogResult != value) {
                    dialogResult = value;
                    RaisePropertyChanged("DialogResult");
                }
            }
        }

        public string InputString {
            get { return inputString; }
            set {
                if (inputString != value) {
                    inputString = value;
                    RaisePropertyChanged("InputString");
                }
            }
        }

        public ICommand ConfirmCommand {
            get { return confirmCommand; }
            set {
                if (confirmCommand != value) {
                    confirmCommand = value;
                    RaisePropertyChanged("ConfirmCommand");
                }
            }
        }

        private void ConfirmCommandExecute() {
            DialogResult = true;
        }

        /// <summary>
        /// Starts DialogResult at null, which raises no notification because the field is already
        /// null.
        /// </summary>
        public InputStringViewModel() {
            DialogResult = null;
            ConfirmCommand = new DelegateCommand(ConfirmCommandExecute);
        }
    }
}

/*
 * A MEF-exported view model for a dialog that collects a name, a description and annotation text.
 * Each property raises a change notification when set, so bindings refresh. The confirm and cancel
 * commands only set DialogResult, to true or to false, and code bound to that property then sees
 * which way the dialog ended.
 */
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.UI.ChoiceSet.ViewModelDatas;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.UI.ChoiceSet.ViewModels
{
    /// <summary>
    /// NonShared means MEF builds a new instance for each import, so values entered in one dialog
    /// don't carry over to the next.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class AddAnnotationWindowViewModel : NotificationObject
    {
        #region Dependency Properties
        private string _description;
        public string Description
        {
            get { return _description; }
            set { _description = value; this.RaisePropertyChanged("Description"); }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; this.RaisePropertyChanged("Name"); }
        }

        private string _annotation;
        public string Annotation
        {
            get { return _annotation; }
            set { _annotation = value; this.RaisePropertyChanged("Annotation"); }
        }

        private DelegateCommand _confirmCommand;
        public DelegateCommand ConfirmCommand
        {
            get { return _confirmCommand; }
            set { _confirmCommand = value; this.RaisePropertyChanged("ConfirmCommand"); }
        }

        private DelegateCommand _cancelCommand;
        public DelegateCommand CancelCommand
        {
            get { return _cancelCommand; }
            set { _cancelCommand = value; this.RaisePropertyChanged("CancelCommand"); }
        }

        /// <summary>
        /// Null until a command runs, then true after Confirm and false after Cancel.
        /// </summary>
        private bool? _dialogResult;
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { _dialogResult = value; this.RaisePropertyChanged("DialogResult"); }
        }
        #endregion

        public AddAnnotationWindowViewModel(ChoiceSetTreeViewModelData choiceSetTreeViewModelData)
        {
            // The commands are assigned to the fields, not the properties, so no change
            // notification fires while the object is still being built.
            _confirmCommand = new DelegateCommand(ConfirmCommandExecute);
            _cancelCommand = new DelegateCommand(CancelCommandExecute);
        }

        #region Command
        private void ConfirmCommandExecute()
        {
            DialogResult = true;
        }

        private void CancelCommandExecute()
        {
            DialogResult = false;
        }
        #endregion

    }
}

/*
 * A view model for a dialog that picks one view by name from ViewNames, exported as a new instance
 * per import. Confirm rejects a null or empty CurrentViewName with a warning and leaves
 * DialogResult unchanged; otherwise it sets DialogResult to true. Cancel sets DialogResult to
 * false. None of the setters raise PropertyChanged.
 */
using System.Collections.Generic;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.ComponentShow.ViewModels
{
    [System.ComponentModel.Composition.Export]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class ShowPlanViewModel : NotificationObject
    {
        #region Public Fileds
        private IList<string> _viewNames;
        public IList<string> ViewNames
        {
            get { return _viewNames; }
            set { _viewNames = value; }
        }

        private bool? _dialogResult;
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { _dialogResult = value; }
        }

        private string _currentViewName;
        public string CurrentViewName
        {
            get { return _currentViewName; }
            set { _currentViewName = value; }
        }


        private DelegateCommand _confirmCommand;
        public DelegateCommand ConfirmCommand
        {
            get { return _confirmCommand; }
            set { _confirmCommand = value; }
        }

        private DelegateCommand _cancelCommand;
        public DelegateCommand CancelCommand
        {
            get { return _cancelCommand; }
            set { _cancelCommand = value; }
        }

        public ShowPlanViewModel()
        {
            // Both commands are created once here with no CanExecute predicate, so they are always
            // executable.
            this.ConfirmCommand = new DelegateCommand(this.ConfirmAction);
            this.CancelCommand = new DelegateCommand(this.CancelAction);
        }

        #endregion



        #region Implements

        //确定
        private void ConfirmAction()
        {
            // Null and empty both count as no selection. For example, with CurrentViewName "" the
            // warning is shown and the method returns before DialogResult is touched.
            if (string.IsNullOrEmpty(this.CurrentViewName) == true)
            {
                Warning_uis.ShowNullAPlan();
                return;
            }
            this.DialogResult = true;
        }

        //取消
        private void CancelAction()
        {
            // This always sets false, even if a view name has been chosen.
            this.DialogResult = false;
        }

        #endregion

    }
}

/*
 * Holds the state of a dialog that asks for a plan name. The constructor builds the confirm and
 * cancel commands, and Initialize then fills in a starting name. Each change to PlanName re-checks
 * whether confirm may run, so confirm stays disabled while the name is empty. Either command ends
 * by setting DialogResult, whose change notification is the dialog's only signal to close.
 */
using System.ComponentModel.Composition;
using System.Windows;
using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Common.Extension;
using Microsoft.Practices.Prism.Events;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.CommonControls.ComponentMapping;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class NewPlanNameViewModel : NotificationObject
    {
        #region property

        private bool? _dialogResult;
        /// <summary>
        /// Null until confirm or cancel runs; confirm sets true and cancel sets false, each raising
        /// PropertyChanged.
        /// </summary>
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { _dialogResult = value; RaisePropertyChanged(() => DialogResult); }
        }

        private string _planName;
        public string PlanName
        {
            get { return _planName; }
            set
            {
                _planName = value;
                RaisePropertyChanged(() => PlanName);
                // The cast is null-checked because the public ConfirmCommand setter may hold
                // another ICommand type, and then no refresh is raised.
                var confirm = ConfirmCommand as DelegateCommand<object>;
                if (confirm != null) confirm.RaiseCanExecuteChanged();
            }
        }

        #endregion

        #region command

        #region save command
        private ICommand _confirmCommand;
        public ICommand ConfirmCommand
        {
            get { return _confirmCommand; }
            set { _confirmCommand = value; }
        }


        private void ExcuteConfirmImportCommand()
        {
            DialogResult = true;
        }

        #endregion

        #region cancel command
        private ICommand _cancelCommand;
        public ICommand CancelCommand
        {
            get { return _cancelCommand; }
            set { _cancelCommand = value; }
        }

        private void ExcuteCancelCommand()
        {
            DialogResult = false;
        }

        #endregion
        #endregion

        public NewPlanNameViewModel()
        {
            ExecCommandBindings();
        }
        /// <summary>
        /// 绑定命令事件
        /// </summary>
        private void ExecCommandBindings()
        {
            ConfirmCommand = new DelegateCommand<object>((parameter) => ExcuteConfirmImportCommand(), (parameter) => CanExecuteConfirmImportCommand());
            CancelCommand = new DelegateCommand<object>((parameter) => ExcuteCancelCommand(), (parameter) => { return true; });
        }

        /// <summary>
        /// Only null or "" disables confirm; a name of only spaces, such as " ", still passes.
        /// </summary>
        private bool CanExecuteConfirmImportCommand()
        {
            return !string.IsNullOrEmpty(PlanName);
        }

        /// <summary>
        /// Goes through the PlanName setter, so confirm's enabled state is refreshed for the
        /// starting name.
        /// </summary>
        public void Initialize(string constructionTime)
        {
            PlanName = constructionTime;
        }
    }
}

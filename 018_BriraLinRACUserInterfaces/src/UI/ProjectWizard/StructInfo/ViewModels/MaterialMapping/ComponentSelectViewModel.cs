/*
 * Wraps an imported NameFormatComponentSelectViewModel as a dialog's view model and forwards work
 * to it. Initialize passes the group number to the inner model. Confirm runs the inner model's
 * confirm command and then copies its DialogResult out, while Cancel sets DialogResult to false
 * without touching the inner model. The outer DialogResult raises a change notification, which
 * lets the view see each outcome.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Input;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels.MaterialMapping
{
    /// <summary>
    /// NonShared gives every importer a fresh instance, so one dialog's DialogResult never carries
    /// over to the next one.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class ComponentSelectViewModel : NotificationObject
    {
        #region Fields
        /// <summary>
        /// 表示是否确认
        /// </summary>
        private bool? _dialogResult;

        /// <summary>
        /// 零部类名称格式创建
        /// </summary>
        private NameFormatComponentSelectViewModel _selectComponentViewModel;

        /// <summary>
        /// 确认
        /// </summary>
        private ICommand _confirm;

        /// <summary>
        /// 取消
        /// </summary>
        private ICommand _cancel;

       

        #endregion

        #region Constructor
        public ComponentSelectViewModel()
        {
            // The commands are built once here, and their setters are private, so bindings keep
            // the same command objects.
            ConfirmCommand = new DelegateCommand(ConfirmExecute);
            CancelCommand = new DelegateCommand(CancelExecute);
        }
        #endregion

        #region Bindable Properties
        /// <summary>
        /// Stays null until a command runs: Confirm sets it to the inner model's result, and Cancel
        /// sets it to false.
        /// </summary>
        public bool? DialogResult
        {
            get
            {
                return _dialogResult;
            }

            set
            {
                _dialogResult = value;
                RaisePropertyChanged("DialogResult");
            }
        }


        /// <summary>
        /// 零部类名称格式创建界面视图模型
        /// </summary>
        [Import]
        public NameFormatComponentSelectViewModel SelectComponentViewModel
        {
            get
            {
                return _selectComponentViewModel;
            }

            // MEF fills this after the constructor and raises no notification, so Initialize and
            // Confirm work only once composition is done.
            set
            {
                _selectComponentViewModel = value;
            }
        }
        #endregion


        #region Commands
        /// <summary>
        /// 取消
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return _cancel;
            }
            private set
            {
                _cancel = value;
            }

        }

        /// <summary>
        /// 确认
        /// </summary>
        public ICommand ConfirmCommand
        {
            get
            {
                return _confirm;
            }
            private set
            {
                _confirm = value;
            }

        }

        #endregion
        #region Command Actions
        /// <summary>
        /// The inner command must run first, so that its DialogResult is current before it is
        /// copied. If the inner model leaves it null or false, the outer result is the same.
        /// </summary>
        private void ConfirmExecute()
        {
            SelectComponentViewModel.ConfirmCommand.Execute(null);
            DialogResult = SelectComponentViewModel.DialogResult;
        }

        /// <summary>
        /// 得到构建分组流水
        /// </summary>
        /// <param name="grouNo"></param>
        public void Initialize(string grouNo)
        {
            // Forwards the group number unchanged and keeps no copy of it here.
            SelectComponentViewModel.Initialize(grouNo);
        }
        

        private void CancelExecute()
        {
            DialogResult = false;
        }

        #endregion

    }
}

/*
 * Backs a creator window whose Loaded handler passes the window in through CommandLoaded, and the
 * stored window is what the ensure and cancel commands later close. Ensure calls
 * LayoutFacade.NotifyUser before closing, while cancel calls CommonMethods.ResumeCurrentComponent
 * before closing. Initialize passes LayoutFacade.SetController to the imported
 * PropertySettingViewModel, so it must run after MEF has filled that import.
 */
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JiaoShouJiaCreators.UserControls;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Interfaces;
using BriraLin.RvtWrapper.Core.DB;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JiaoShouJiaCreators
{
    [Export]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public partial class JiaoShouJiaCreatorViewModel : NotificationObject
    {
        private PropertySettingViewModel propertySettingViewModel;
        /// <summary>
        /// Set only by ExecuteLoaded; while it is null, ensure and cancel do nothing, not even
        /// their notify or resume call.
        /// </summary>
        private System.Windows.Window curWindow;
        private DelegateCommand<System.Windows.Window> _commandLoaded;
        private DelegateCommand _commandEnsure;
        private DelegateCommand _commandCancel;

        /// <summary>
        /// Filled by MEF after construction, so it is still null inside the constructor and
        /// Initialize can't run before the import is satisfied.
        /// </summary>
        [Import]
        public PropertySettingViewModel PropertySettingViewModel
        {
            get
            {
                return propertySettingViewModel;
            }
            set
            {
                propertySettingViewModel = value;
            }
        }

        /// <summary>
        /// Each command is bound to its handler here, so the commands work before any view sets
        /// them; replacing one through its setter raises a change notification so bindings pick up
        /// the new command.
        /// </summary>
        public JiaoShouJiaCreatorViewModel()
        {
            _commandLoaded = new DelegateCommand<System.Windows.Window>(this.ExecuteLoaded);
            _commandEnsure = new DelegateCommand(this.ExecuteEnsure);
            _commandCancel = new DelegateCommand(this.ExecuteCancel);
        }

        public DelegateCommand<System.Windows.Window> CommandLoaded
        {
            get
            {
                return _commandLoaded;
            }
            set
            {
                _commandLoaded = value;
                RaisePropertyChanged("CommandLoaded");
            }
        }
        public DelegateCommand CommandEnsure
        {
            get
            {
                return _commandEnsure;
            }
            set
            {
                _commandEnsure = value;
                RaisePropertyChanged("CommandEnsure");
            }
        }
        public DelegateCommand CommandCancel
        {
            get
            {
                return _commandCancel;
            }
            set
            {
                _commandCancel = value;
                RaisePropertyChanged("CommandCancel");
            }
        }

        /// <summary>
        /// Only keeps the reference; a second Loaded call overwrites it with the newer window.
        /// </summary>
        private void ExecuteLoaded(System.Windows.Window view)
        {
            this.curWindow = view;
        }
        /// <summary>
        /// The notify call happens before Close, so it runs while the window is still open.
        /// </summary>
        private void ExecuteEnsure()
        {
            if (curWindow != null)
            {
                LayoutFacade.NotifyUser();
                curWindow.Close();
            }
        }

        /// <summary>
        /// Cancel differs from ensure only in the call made before closing: it resumes the current
        /// component instead of notifying.
        /// </summary>
        private void ExecuteCancel()
        {
            if (curWindow != null)
            {
                CommonMethods.ResumeCurrentComponent();
                curWindow.Close();
            }
        }

        /// <summary>
        /// Throws a NullReferenceException if PropertySettingViewModel was never imported.
        /// </summary>
        public void Initialize()
        {
            PropertySettingViewModel.DoSetController(LayoutFacade.SetController);
        }
    }
}

/*
 * Backs the mapping-settings dialog with three boolean options that each raise change notification
 * when set, plus confirm and cancel commands that set DialogResult to true or false. The NonShared
 * creation policy gives every import its own instance, so each composed dialog starts with all
 * options false and DialogResult null.
 */
using System.ComponentModel.Composition;
using System.Windows.Input;
using BriraLin.RAC.Core.Core.RevitModel;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class MapSettingViewModel : NotificationObject
    {
        private readonly IRevitModelManager _revitModelManager;


        /// <summary>
        /// Three states: null before either command has run, true after ConfirmCommand, false after
        /// CancelCommand.
        /// </summary>
        private bool? _dialogResult;

        private bool _isDefineReMap;
        private bool _isInstanceReMap;
        private bool _isMaterialAlwaysMap;

        /// <summary>
        /// MEF supplies the manager through this constructor, and the commands are created here so
        /// they exist before any binding reads them.
        /// </summary>
        [ImportingConstructor]
        public MapSettingViewModel(IRevitModelManager revitModelManager)
        {
            _revitModelManager = revitModelManager;

            CancelCommand = new DelegateCommand(CancelExecuted);
            ConfirmCommand = new DelegateCommand(ConfirmExecuted);
        }

        public bool? DialogResult
        {
            get { return _dialogResult; }
            // Raises PropertyChanged on every assignment, even when the value is unchanged, so
            // setting true again after a confirm still notifies listeners.
            set
            {
                _dialogResult = value;
                RaisePropertyChanged(() => DialogResult);
            }
        }

        public bool IsDefineReMap
        {
            get { return _isDefineReMap; }
            set
            {
                _isDefineReMap = value;
                RaisePropertyChanged(() => IsDefineReMap);
            }
        }

        public bool IsInstanceReMap
        {
            get { return _isInstanceReMap; }
            set
            {
                _isInstanceReMap = value;
                RaisePropertyChanged(() => IsInstanceReMap);
            }
        }

        public bool IsMaterialAlwaysMap
        {
            get { return _isMaterialAlwaysMap; }
            set
            {
                _isMaterialAlwaysMap = value;
                RaisePropertyChanged(() => IsMaterialAlwaysMap);
            }
        }


        public ICommand CancelCommand { get; private set; }

        public ICommand ConfirmCommand { get; private set; }


        private void ConfirmExecuted()
        {
            DialogResult = true;
        }

        private void CancelExecuted()
        {
            DialogResult = false;
        }
    }
}

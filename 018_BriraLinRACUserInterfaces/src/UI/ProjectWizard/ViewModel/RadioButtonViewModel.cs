/*
 * View model for one step button of the project wizard. Its CheckedCommand maps the button's
 * caption to one of the views held by the showActiveView field and makes that view the main window
 * view model's current view. IsEnable, IsSelected, ButtonName, NextButton and LastButton raise a
 * change notification on each set, even when the value is unchanged, so bound controls update.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.ViewModel
{
    public class RadioButtonViewModel : NotificationObject
    {
        #region Variable Declarations

        private bool _isSelected;
        /// <summary>
        /// The neighbour links are only stored here; nothing in this class follows them.
        /// </summary>
        private RadioButtonViewModel _nextButton;
        private RadioButtonViewModel _lastButton;
        private MainWindowViewModel _mainWindowViewModel;
        private bool _isEnable;
        private string _buttonName;
        /// <summary>
        /// Public and not set by the constructor: it must be assigned before the command runs,
        /// because each matching case reads a view from it.
        /// </summary>
        public ShowActiveView showActiveView;
        private DelegateCommand _checkedCommand;
        #endregion

        #region Properties

        /// <summary>
        /// The page's place among the wizard's steps (0 first).
        /// </summary>
        public int IndexPos { get; set; }

        public bool IsEnable
        {
            get { return _isEnable; }
            set
            {
                this._isEnable = value;
                RaisePropertyChanged(() => this.IsEnable);
            }
        }
        public RadioButtonViewModel NextButton
        {
            get { return _nextButton; }
            set { this._nextButton = value; RaisePropertyChanged(() => this.NextButton); }
        }

        public RadioButtonViewModel LastButton
        {
            get { return _lastButton; }
            set { this._lastButton = value; RaisePropertyChanged(() => this.LastButton); }
        }

        #endregion

        /// <summary>
        /// The main window view model is held so the command can switch its current view; the
        /// command is created here, once, and its setter is private.
        /// </summary>
        public RadioButtonViewModel(MainWindowViewModel mainWindowViewModel)
        {
            this._mainWindowViewModel = mainWindowViewModel;
            this.CheckedCommand = new DelegateCommand(this.CheckedCommandExecute);
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                this._isSelected = value;
                RaisePropertyChanged(() => this.IsSelected);
            }
        }
        public string ButtonName
        {
            get { return _buttonName; }
            set
            {
                this._buttonName = value;
                RaisePropertyChanged(() => this.ButtonName);
            }
        }

        public DelegateCommand CheckedCommand
        {
            get { return this._checkedCommand; }
            private set
            {
                this._checkedCommand = value;
            }
        }

        /// <summary>
        /// The caption is compared for exact equality with seven labels, and any other caption
        /// leaves the current view unchanged. The first and sixth labels both select NoteViewModel.
        /// </summary>
        public void CheckedCommandExecute()
        {
            switch (this.ButtonName)
            {
                case "地址地形":
                    this._mainWindowViewModel.CurrentShowView = showActiveView.NoteViewModel;
                    break;
                case "项目关键字":
                    this._mainWindowViewModel.CurrentShowView = showActiveView.XMModel;
                    break;
                case "项目设置":
                    this._mainWindowViewModel.CurrentShowView = showActiveView.ProjectSetting;
                    break;
                case "结构信息":
                    this._mainWindowViewModel.CurrentShowView = showActiveView.StructInfoViewModel;
                    break;
                case "初始化":
                    this._mainWindowViewModel.CurrentShowView = showActiveView.InitializationViewModel;
                    break;
                case "构件命名":
                    this._mainWindowViewModel.CurrentShowView = showActiveView.NoteViewModel;
                    break;
                case "完成向导":
                    this._mainWindowViewModel.CurrentShowView = showActiveView.WcmwModel;
                    break;
            }
        }
    }
}

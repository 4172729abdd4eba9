/*
 * Holds the text and flags that a version-update dialog binds to. Callers fill it through the Set
 * methods, which assign notifying properties so that bound controls refresh. The three commands
 * only set DialogResult: update and confirm set it to true, and ignore sets it to false.
 * ClearNewVersion empties the new-version fields and disables updating. Strings start empty, flags
 * start false and DialogResult starts null.
 */
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.VersionUpdate.ViewModels
{
    /// <summary>
    /// 版本更新
    /// </summary>
    class VersionUpdateViewModel : NotificationObject
    {
        /// <summary>
        /// Every backing string starts as an empty string rather than null, so bound text shows
        /// blank before any Set call.
        /// </summary>
        private string _currentVersion = string.Empty;

        /// <summary>
        /// 当前版本
        /// </summary>
        public string CurrentVersion
        {
            get { return _currentVersion; }
            set { _currentVersion = value; this.RaisePropertyChanged(() => this.CurrentVersion); }
        }

        private string _currentDate = string.Empty;

        /// <summary>
        /// 当前版本日期
        /// </summary>
        public string CurrentDate
        {
            get { return _currentDate; }
            set { _currentDate = value; this.RaisePropertyChanged(() => this.CurrentDate); }
        }

        private string _newVersion = string.Empty;

        /// <summary>
        /// 新版本
        /// </summary>
        public string NewVersion
        {
            get { return _newVersion; }
            set { _newVersion = value; this.RaisePropertyChanged(() => this.NewVersion); }
        }

        private string _newDate = string.Empty;

        /// <summary>
        /// 新版本日期
        /// </summary>
        public string NewDate
        {
            get { return _newDate; }
            set { _newDate = value; this.RaisePropertyChanged(() => this.NewDate); }
        }

        private string _updateLog = string.Empty;

        /// <summary>
        /// 更新日志
        /// </summary>
        public string UpdateLog
        {
            get { return _updateLog; }
            set { _updateLog = value; this.RaisePropertyChanged(() => this.UpdateLog); }
        }

        private string _updateLink = string.Empty;

        /// <summary>
        /// 更新链接
        /// </summary>
        public string UpdateLink
        {
            get { return _updateLink; }
            set { _updateLink = value; this.RaisePropertyChanged(() => this.UpdateLink); }
        }

        private string _newVersionTitle = string.Empty;

        /// <summary>
        /// 新版本标题
        /// </summary>
        public string NewVersionTitle
        {
            get { return _newVersionTitle; }
            set { _newVersionTitle = value; this.RaisePropertyChanged(() => this.NewVersionTitle); }
        }

        /// <summary>
        /// This stays null until a command runs. Update and Confirm both set true, so a caller
        /// cannot tell those two apart by this value alone.
        /// </summary>
        private bool? _dialogResult;

        /// <summary>
        /// 窗口结果
        /// </summary>
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { _dialogResult = value; this.RaisePropertyChanged(() => this.DialogResult); }
        }

        /// <summary>
        /// Defaults to false. SetIgnoreEnable assigns through the property, so the change
        /// notification is raised.
        /// </summary>
        private bool _ignoreEnable;

        /// <summary>
        /// 是否可以忽略
        /// </summary>
        public bool IgnoreEnable
        {
            get { return _ignoreEnable; }
            set { _ignoreEnable = value; this.RaisePropertyChanged(() => this.IgnoreEnable); }
        }

        public void SetIgnoreEnable(bool isEnable)
        {
            IgnoreEnable = isEnable;
        }

        /// <summary>
        /// Defaults to false and is changed only through SetUpdateEnable, ClearNewVersion or the
        /// setter.
        /// </summary>
        private bool _updateEnable;

        /// <summary>
        /// 是否可以更新
        /// </summary>
        public bool UpdateEnable
        {
            get { return _updateEnable; }
            set { _updateEnable = value; this.RaisePropertyChanged(() => this.UpdateEnable); }
        }

        public void SetUpdateEnable(bool isEnable)
        {
            UpdateEnable = isEnable;
        }

        private ICommand _updateCommand;

        /// <summary>
        /// 更新命令
        /// </summary>
        public ICommand UpdateCommand
        {
            get
            {
                // The command is created on the first get and cached, so bindings share one
                // instance.
                return this._updateCommand ?? (this._updateCommand = new DelegateCommand(this.Update));
            }
            private set
            {
                this._updateCommand = value;
            }
        }

        void Update()
        {
            // Sets the same value that Confirm sets.
            DialogResult = true;
        }

        private ICommand _ignoreCommand;

        /// <summary>
        /// 忽略命令
        /// </summary>
        public ICommand IgnoreCommand
        {
            get
            {
                // Same lazy create-and-cache pattern as UpdateCommand.
                return this._ignoreCommand ?? (this._ignoreCommand = new DelegateCommand(this.Ignore));
            }
            private set
            {
                this._ignoreCommand = value;
            }
        }

        void Ignore()
        {
            // False is the only value any command here produces for this outcome.
            DialogResult = false;
        }

        private ICommand _confirmCommand;

        /// <summary>
        /// 确认命令
        /// </summary>
        public ICommand ConfirmCommand
        {
            get
            {
                return this._confirmCommand ?? (this._confirmCommand = new DelegateCommand(this.Confirm));
            }
            private set
            {
                this._confirmCommand = value;
            }
        }

        void Confirm()
        {
            DialogResult = true;
        }

        /// <summary>
        /// 设置当前版本信息
        /// </summary>
        public void SetCurrentVersion(string version, string date)
        {
            // Each assignment raises its own change notification, so two notifications fire. The
            // values are stored as given, with no check of their format.
            CurrentVersion = version;
            CurrentDate = date;
        }

        /// <summary>
        /// 设置新版本信息
        /// </summary>
        public void SetNewVersion(string version, string date)
        {
            // The version and date are stored as given. UpdateEnable is not changed here and must
            // be set separately through SetUpdateEnable.
            NewVersion = version;
            NewDate = date;
        }

        /// <summary>
        /// 清除新版本信息
        /// </summary>
        public void ClearNewVersion()
        {
            // Only NewVersion, NewDate and UpdateEnable are reset. UpdateLog, UpdateLink,
            // NewVersionTitle and IgnoreEnable keep whatever values they last had.
            NewVersion = string.Empty;
            NewDate = string.Empty;
            UpdateEnable = false;
        }

        /// <summary>
        /// 设置更新日志
        /// </summary>
        public void SetUpdateLog(string log)
        {
            // The log text is stored unchanged, and a null passed in is kept as null.
            UpdateLog = log;
        }

        /// <summary>
        /// 设置更新链接
        /// </summary>
        public void SetUpdateLink(string link)
        {
            // The link is stored as given. Nothing in this class opens or checks it.
            UpdateLink = link;
        }
    }
}

/*
 * Provides the shared base view model for the statistics main window. It exposes a RealWork view
 * model injected by MEF, a selection flag, icon sources and a set of command properties for the
 * window to bind to. Import, export, filter, report and Excel actions are abstract, so each
 * derived class supplies them. Quit and the two cost-window actions are implemented here and all
 * act through OwnerWindow, which must be assigned before they run.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using BriraLin.Framework;
using BriraLin.Framework.Database;
using BriraLin.Framework.DBConnect;
using BriraLin.GclZaojiaAPI.DB.Entity;
using BriraLin.GclZaojiaAPI.DB.Enum;
using BriraLin.RAC.Common;
using BriraLin.RAC.Common.Extension;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.Framework.EventAggregator.Aggregator;
using BriraLin.RAC.Core.Core.Framework.EventAggregator.Enum;
using BriraLin.RAC.Core.Core.Framework.EventAggregator.Events;
using BriraLin.RAC.Core.TraceCore;
using BriraLin.RAC.Modeling.Core.Common;
using BriraLin.RAC.Modeling.Core.Common.DBEnum;
using BriraLin.RAC.Modeling.Core.Common.Ole2ManagedWrapper;
using BriraLin.RAC.UserInterfaces.UI.IndexWindow.Common.ImportExportFrameWork.ExportProjectFrameWork;
using BriraLin.RAC.UserInterfaces.UI.IndexWindow.Common.ImportExportFrameWork.ImportProjectFrameWork;
using BriraLin.RAC.UserInterfaces.UI.RealWork.Views;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Common;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Views;
using BriraLin.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.GclZaojiaAPI.Authorization;
using Label = System.Windows.Controls.Label;
using ListBox = System.Windows.Controls.ListBox;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxButton = System.Windows.MessageBoxButton;
using MessageBoxImage = System.Windows.MessageBoxImage;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModels
{
    /// <summary>
    /// 主界面ViewModel类
    /// </summary>
    public abstract class StatisticsMainViewModel : NotificationObject
    {
        #region "属性变更通知"

        #region 整体进度界面RealWork进度界面



        /// <summary>
        /// Backing field for the RealWork view model, which is filled in by MEF composition through
        /// the [Import] on the property below.
        /// </summary>
        private RealWorkViewModel _realWorkViewModel;
        /// <summary>
        /// 实际工作界面的ViewModel  类似于总调度   可以对   子集ViewModel做相关批量操作
        /// </summary>
        [Import]
        public RealWorkViewModel RealWorkViewModel
        {
            get { return _realWorkViewModel; }
            set
            {
                // Raising PropertyChanged here lets bindings pick up the instance even when MEF
                // sets it after the view has already bound.
                _realWorkViewModel = value;
                RaisePropertyChanged(() => RealWorkViewModel);
            }
        }

        /// <summary>
        /// Backing field for the flag that tells whether the RealWork item is currently selected on
        /// the main window.
        /// </summary>
        private bool _isRealWorkSelected;
        /// <summary>
        /// 主界面当前选中项是否为RealWork
        /// </summary>
        public bool IsRealWorkSelected
        {
            get { return _isRealWorkSelected; }
            set
            {
                // The value is stored and notified on every set, even when it is unchanged.
                _isRealWorkSelected = value;
                RaisePropertyChanged(() => IsRealWorkSelected);
            }
        }




        #endregion




        /// <summary>
        /// Revit项目管理器
        /// </summary>
        public IRevitModelManager RevitModelManager
        {
            // With a private setter, only code inside this class can assign the manager.
            get;
            private set;
        }



        /// <summary>
        /// 造价主界面 工具条按钮是否可用
        /// </summary>
        public Visibility ZaoJiaIsInstalled
        {
            // As an auto-property it raises no PropertyChanged, so a binding sees only the value
            // present when it first reads the property.
            get;
            private set;
        }
        #endregion

        #region "图标路径"
        /// <summary>
        /// These icon properties have private setters and raise no change notification, so they
        /// have to be assigned before the view binds to them.
        /// </summary>
        public ImageSource WorkFilterIconSource { get; private set; }
        public ImageSource PrintReportIconSource { get; private set; }
        public ImageSource ImportProjectIconSource { get; private set; }
        public ImageSource ExportProjectIconSource { get; private set; }
        public ImageSource ExportExcelIconSource { get; private set; }
        public ImageSource ExportExcel1IconSource { get; private set; }
        public ImageSource ExportExcel2IconSource { get; private set; }
        public ImageSource ExportExcel3IconSource { get; private set; }
        public ImageSource GclZaoJiaIconSource { get; private set; }
        public ImageSource SwlZaoJiaIconSource { get; private set; }
        public ImageSource ZuoFaZaoJiaIconSource { get; private set; }
        public ImageSource StatisticExitIconSource { get; private set; }
        #endregion

        #region 命令定义

        /// <summary>
        /// Each command property below keeps its command in a backing field and raises
        /// PropertyChanged on set, so a command assigned after binding still reaches the bound
        /// control.
        /// </summary>
        private ICommand _quitCommand;
        public ICommand QuitCommand
        {
            get { return _quitCommand; }
            set
            {
                _quitCommand = value;
                RaisePropertyChanged(() => QuitCommand);
            }
        }

        private ICommand _exportCommand;
        public ICommand ExportCommand
        {
            get { return _exportCommand; }
            set
            {
                _exportCommand = value;
                RaisePropertyChanged(() => ExportCommand);
            }
        }

        private ICommand _importCommand;
        public ICommand ImportCommand
        {
            get { return _importCommand; }
            set
            {
                _importCommand = value;
                RaisePropertyChanged(() => ImportCommand);
            }
        }



        private ICommand _StatisticsFilterCommand;
        public ICommand StatisticsFilterCommand
        {
            get { return _StatisticsFilterCommand; }
            set
            {
                _StatisticsFilterCommand = value;
                RaisePropertyChanged(() => StatisticsFilterCommand);
            }
        }

        private ICommand _reportCommand;
        public ICommand ReportCommand
        {
            get { return _reportCommand; }
            set
            {
                _reportCommand = value;
                RaisePropertyChanged(() => ReportCommand);
            }
        }
        private ICommand _reportSummaryToExcelCommand;
        public ICommand ReportSummaryToExcelCommand
        {
            get { return _reportSummaryToExcelCommand; }
            set
            {
                _reportSummaryToExcelCommand = value;
                RaisePropertyChanged(() => ReportSummaryToExcelCommand);
            }
        }
        private ICommand _reportDetailToExcelCommand;
        public ICommand ReportDetailToExcelCommand
        {
            get { return _reportDetailToExcelCommand; }
            set
            {
                _reportDetailToExcelCommand = value;
                RaisePropertyChanged(() => ReportDetailToExcelCommand);
            }
        }
        private ICommand _reportAllToExcelCommand;
        public ICommand ReportAllToExcelCommand
        {
            get { return _reportAllToExcelCommand; }
            set
            {
                _reportAllToExcelCommand = value;
                RaisePropertyChanged(() => ReportAllToExcelCommand);
            }
        }

        private ICommand _gclZaoJiaSwlCommand;
        public ICommand GclZaoJiaSwlCommand
        {
            get { return _gclZaoJiaSwlCommand; }
            set
            {
                _gclZaoJiaSwlCommand = value;
                RaisePropertyChanged(() => GclZaoJiaSwlCommand);
            }
        }


        private ICommand _gclZaoJiaMethodCommand;
        public ICommand GclZaoJiaMethodCommand
        {
            get { return _gclZaoJiaMethodCommand; }
            set
            {
                _gclZaoJiaMethodCommand = value;
                RaisePropertyChanged(() => GclZaoJiaMethodCommand);
            }
        }

        #endregion

        #region "成员"  

        /// <summary>
        /// 配置实施进度管理界面
        /// </summary>
        public StatisticsMainWindow OwnerWindow { get; set; }





        #endregion

        #region "方法"
        /// <summary>
        /// Export and import are left abstract; each derived view model supplies its own behavior.
        /// </summary>
        protected abstract void ExportCommandExecute();
        protected abstract void ImportCommandExecute();

        /// <summary>
        /// 退出界面命令
        /// </summary>
        protected void QuitCommandExecute()
        {
            // A missing owner makes quit a silent no-op rather than an error.
            if (OwnerWindow != null)
            {
                // In WPF, DialogResult can be set only on a window opened with ShowDialog, and
                // setting it on any other window throws InvalidOperationException. The caller
                // therefore receives true from ShowDialog.
                OwnerWindow.DialogResult = true;
                OwnerWindow.Close();
            }
        }

        /// <summary>
        /// The filter and report actions are also abstract and depend on the derived class.
        /// </summary>
        protected abstract void StatisticsFilterCommandExecute();

        protected abstract void ReportCommandExecute();


        /// <summary>
        /// The summary, detail and all-data Excel exports are separate abstract hooks, one for each
        /// bound command.
        /// </summary>
        protected abstract void ReportSummaryToExcelCommandExecute();
        protected abstract void ReportDetailToExcelCommadExecute();
        protected abstract void ReportAllToExcelCommandExecute();


        /// <summary>
        /// 造价 算量
        /// </summary>
        protected void GclZaoJiaSwlCommandExecute()
        {
            // OwnerWindow is dereferenced without a null check, so it must be set before this
            // command runs; otherwise a NullReferenceException is thrown.
            GclZaoJiaWindow window = new GclZaoJiaWindow();
            window.Icon = OwnerWindow.Icon;
            window.Owner = OwnerWindow;
            window.Owner = OwnerWindow;
            // The owner is hidden before the modal child appears. ShowDialog then blocks until the
            // child closes, and this method returns with the owner still hidden.
            OwnerWindow.Hide();
            window.ShowDialog();
        }

        /// <summary>
        /// 造价 做法
        /// </summary>
        protected void GclZaoJiaMethodCommandExecute()
        {
            // The window comes from the DGBW.Zuofa namespace. It is given the owner window and its
            // icon, then shown modally in the same way as the Swl window.
            DGBW.Zuofa.ZuofaMainWindow _window = new DGBW.Zuofa.ZuofaMainWindow();
            _window.Owner = OwnerWindow;
            _window.Icon = OwnerWindow.Icon;
            // Hiding the owner comes before ShowDialog because ShowDialog does not return until
            // the child window closes.
            OwnerWindow.Hide();
            _window.ShowDialog();
        }

        #endregion

    }
}

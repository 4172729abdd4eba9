using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Resources;
using System.Windows;
using System.Windows.Input;
using BriraLin.RAC.Common.Extension;
using BriraLin.RAC.Core.Core.DataService;
using BriraLin.RAC.Core.Core.ModelMappingManager;
using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.ModelMapping.MappingPlan;
using BriraLin.RAC.ModelMapping.Mapper.Messages;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.CommonControls.ComponentMapping.ViewModels;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConversionRules.Commmon;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.Singleton;
using BriraLin.RAC.UserInterfaces.ModelingUI.MessagesFormats;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Win32;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConversionRules.ViewModels
{
    /// <summary>
    /// MEF builds a fresh instance for every import, so each dialog gets its own view model and its
    /// own event subscription.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class MappingRuleViewModel : NotificationObject
    {
        private readonly IRevitModelManager _revitModelManager;

        /// <summary>
        /// Filled by MEF after the constructor runs, so it must not be used from the constructor.
        /// </summary>
        [Import]
        private IMappingPlanManager IMappingPlanManager { get; set; }
        [Import]
        private ICommonIoService CommonIoService { get; set; }

        /// <summary>
        /// 构件类别映射控件对象
        /// </summary>
        public ComponentMappingViewModel ComponentMappingViewModel { get; set; }

        private string _importImagePath;
        /// <summary>
        /// 导入按钮图标
        /// </summary>
        public string ImportImagePath
        {
            get { return _importImagePath; }
            set { _importImagePath = value; RaisePropertyChanged(() => ImportImagePath); }
        }

        private string _exportImagePath;
        /// <summary>
        /// 导出按钮图标
        /// </summary>
        public string ExportImagePath
        {
            get { return _exportImagePath; }
            set { _exportImagePath = value; RaisePropertyChanged(() => ExportImagePath); }
        }

        private string _saveToConfigImagePath;
        /// <summary>
        /// 保存至配置文件按钮图标
        /// </summary>
        public string SaveToConfigImagePath
        {
            get { return _saveToConfigImagePath; }
            set { _saveToConfigImagePath = value; RaisePropertyChanged(() => SaveToConfigImagePath); }
        }

        private string _planConfigImagePath;
        /// <summary>
        /// 方案管理按钮图标
        /// </summary>
        public string PlanConfigImagePath
        {
            get { return _planConfigImagePath; }
            set { _planConfigImagePath = value; RaisePropertyChanged(() => PlanConfigImagePath); }
        }

        private bool? _dialogResult;
        /// <summary>
        /// Set to true by the confirm command; the view is expected to close the dialog when this
        /// changes.
        /// </summary>
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { _dialogResult = value; RaisePropertyChanged(() => DialogResult); }
        }

        /// <summary>
        /// 导出按钮命令
        /// </summary>
        public ICommand ExportCommand { get; private set; }
        /// <summary>
        /// 导入按钮命令
        /// </summary>
        public ICommand ImportCommand { get; private set; }
        /// <summary>
        /// 方案应用按钮命令
        /// </summary>
        public ICommand ApplyPlanCommand { get; private set; }
        /// <summary>
        /// 方案保存按钮命令
        /// </summary>
        public ICommand SavePlanCommand { get; private set; }
        /// <summary>
        /// 方案管理按钮命令
        /// </summary>
        public ICommand ManagePlanCommand { get; private set; }
        /// <summary>
        /// 确定按钮命令
        /// </summary>
        public ICommand ConfirmCommand { get; private set; }

        /// <summary>
        /// 导出映射数据
        /// </summary>
        private void OnExportCommandClicked()
        {
            // Throws if no ConvertNotification has yet supplied the sub view model, since
            // ComponentMappingViewModel stays null until then.
            ComponentMappingViewModel.ExportData();
        }

        /// <summary>
        /// 导入配置数据
        /// </summary>
        private void OnImportCommandClicked()
        {
            ComponentMappingViewModel.ImportData();
        }

        /// <summary>
        /// 应用映射方案
        /// </summary>
        private void OnApplyPlanCommandClicked()
        {
            // Cancel on this prompt ends the flow without showing the file dialog.
            SelectPlan(MessageBox.Show("请选择映射关系方案", "配置", MessageBoxButton.OKCancel, MessageBoxImage.Information));
        }

        private void SelectPlan(MessageBoxResult messageBoxResult)
        {
            if (messageBoxResult == MessageBoxResult.OK)
            {
                var openFileDialog = new OpenFileDialog();
                // A cancelled dialog or an empty file name leaves the current configuration
                // untouched.
                if (openFileDialog.ShowDialog() == true && !string.IsNullOrEmpty(openFileDialog.FileName))
                {
                    var mappingPlanItem = GetPlan(openFileDialog.FileName);
                    // The plan is passed on even when GetPlan returned null after a failed load.
                    ConvertSingleton.Instance().ApplyConfig(mappingPlanItem);
                }
            }
        }

        /// <summary>
        /// 保存方案
        /// </summary>
        private void OnSavePlanCommandClicked()
        {
            SavePlanDialog();
        }

        private void SavePlanDialog()
        {
            var saveFileDialog = new SaveFileDialog
            {
                FileName = "映射方案",
                DefaultExt = ".xml",
                Filter = "xml文件|*.xml",
                RestoreDirectory = true,
            };
            if (saveFileDialog.ShowDialog() == true)
            {
                var path = saveFileDialog.FileName;
                // The plan is named after the chosen file, e.g. "D:\plans\walls.xml" gives
                // "walls".
                var name = Path.GetFileNameWithoutExtension(path);
                // Writing the name into the shared config happens before saving, so it stays
                // changed even if the save fails.
                ConvertSingleton.Instance().Config.MappingPlanName = name;
                if (!IMappingPlanManager.SaveToFile(ConvertSingleton.Instance().Config, path))
                {
                    MessageBox.Show("方案保存失败！".GetLocalizeString(), "配置".GetLocalizeString(), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// 管理方案
        /// </summary>
        private void OnManagePlanCommandClicked()
        {
        }

        /// <summary>
        /// 确定映射
        /// </summary>
        private void OnConfirmCommandClicked()
        {
            DialogResult = true;
        }

        /// <summary>
        /// Returns null when the file fails the check or cannot be loaded, after telling the user;
        /// both cases show the same message.
        /// </summary>
        private MappingPlanItem GetPlan(string path)
        {
            if (IMappingPlanManager.CheckFile(path))
            {
                var plan = IMappingPlanManager.LoadFromFile(path);
                if (plan != null)
                {
                    return plan;
                }
                MessageBox.Show("文件格式错误，方案导入失败！", "错误", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                MessageBox.Show("文件格式错误，方案导入失败！", "错误", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            return null;
        }

        #region 构造函数

        [ImportingConstructor]
        public MappingRuleViewModel(IRevitModelManager revitModelManager)
        {
            this._revitModelManager = revitModelManager;
            // Fields are set directly, so no change notification fires before the view binds.
            _importImagePath = "pack://application:,,,/ComponentConvert/Resources/Excel_grid.png";
            _exportImagePath = "pack://application:,,,/ComponentConvert/Resources/Excel_grid_2.png";
            _saveToConfigImagePath = "pack://application:,,,/ComponentConvert/Resources/plan-save.png";
            _planConfigImagePath = "pack://application:,,,/ComponentConvert/Resources/plan-config.png";

            // Commands must exist before event subscription, so a notification arriving early
            // finds a complete view model.
            InitCommand();
            EventSubscribe();
        }

        private void InitCommand()
        {
            ImportCommand = new DelegateCommand(OnImportCommandClicked);
            ExportCommand = new DelegateCommand(OnExportCommandClicked);
            ApplyPlanCommand = new DelegateCommand(OnApplyPlanCommandClicked);
            SavePlanCommand = new DelegateCommand(OnSavePlanCommandClicked);
            ManagePlanCommand = new DelegateCommand(OnManagePlanCommandClicked);
            ConfirmCommand = new DelegateCommand(OnConfirmCommandClicked);

        }

        #endregion

        #region 事件订阅

        private void EventSubscribe()
        {
            // keepSubscriberReferenceAlive is true, so the aggregator holds this instance strongly
            // and it is not collected while subscribed; ThreadOption.UIThread delivers the handler
            // on the UI thread.
            AppGlobal.EventAggregator.GetEvent<ConvertNotificationEvent>().Subscribe(ConvertNotificationEventReceived, ThreadOption.UIThread, true); // 映射转换通知事件（只能一个订阅者）
        }

        /// <summary>
        /// （MVVM）转换通知事件订阅者
        /// 比如传递类别映射控件对象
        /// 由于XAML代码使用了OneWay绑定模式，整个DialogViewModel只需引用子视图ViewModel和需要处理的命令集合即可工作，无需视图交互和通知通道。
        /// 因此这里只需接收传递的ViewModel，无需对其DataContext和依赖项作任何处理。
        /// </summary>
        /// <param name="notification"></param>
        private void ConvertNotificationEventReceived(ConvertNotification notification)
        {
            // Replaces any earlier sub view model; the latest notification wins.
            this.ComponentMappingViewModel = notification.SubViewModel;
        }


        #endregion
    }
}

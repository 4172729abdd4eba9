/*
 * The view model behind the component mapping rule dialog. It shows the active Revit model's
 * component mapping rule through a ComponentMappingViewModel and lets the user export, import,
 * apply, save and manage mapping plans. EventSubscribe rebuilds that sub view model from the
 * active model, or from an empty rule when no model is active. It runs at construction, after a
 * plan is applied, and after the plan management window closes. Plans move between the rule and
 * files through MappingPlanService: CurrentPlan copies the rule's items into a new plan, and Apply
 * replaces the rule's items with copies of a plan's.
 */
using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Resources;
using System.Windows;
using System.Windows.Input;
using BriraLin.RAC.Common.Extension;
using BriraLin.RAC.Core.Core.ModelMappingManager;
using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.ModelMapping.MappingPlan;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.CommonControls.ComponentMapping.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Win32;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.DB.ModelMapping.ComponentMapping;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.DataService;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.Views;
namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConversionRules.ViewModels
{
    /// <summary>
    /// NonShared means every MEF import of this export gets a fresh instance, so each dialog starts
    /// from the active model's rule as it is at that moment.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class MappingRuleViewModel : NotificationObject
    {
        /// <summary>
        /// Supplies the active Revit model that EventSubscribe reads each time it rebuilds the sub
        /// view model.
        /// </summary>
        private readonly IRevitModelManager _revitModelManager;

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
        /// Stays null until confirmation sets it to true; nothing in this class sets it to false.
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
            // The rows written to a plan database the user names.
            ComponentMappingViewModel.Save();
            var saveFileDialog = new SaveFileDialog { FileName = "映射方案", Filter = PlanFilter };
            if (saveFileDialog.ShowDialog() == true)
            {
                // The plan is named after the chosen file without its extension, so a file saved
                // as walls plus the plan extension produces a plan named walls.
                PlanService.SaveToFile(CurrentPlan(Path.GetFileNameWithoutExtension(saveFileDialog.FileName)), saveFileDialog.FileName);
            }
        }

        /// <summary>
        /// 导入配置数据
        /// </summary>
        private void OnImportCommandClicked()
        {
            // The rows of a plan database the user picks.
            var openFileDialog = new OpenFileDialog { Filter = PlanFilter };
            if (openFileDialog.ShowDialog() == true)
            {
                // Apply clears the current rule items, fills them from the loaded plan, and then
                // rebuilds the sub view model.
                Apply(PlanService.LoadFromFile(openFileDialog.FileName));
            }
        }

        /// <summary>
        /// 应用映射方案
        /// </summary>
        private void OnApplyPlanCommandClicked()
        {
            // Only OK leads on to the file dialog; Cancel or closing the message box does nothing.
            SelectPlan(MessageBox.Show("请选择映射关系方案", "配置", MessageBoxButton.OKCancel, MessageBoxImage.Information));
        }

        private void SelectPlan(MessageBoxResult messageBoxResult)
        {
            if (messageBoxResult == MessageBoxResult.OK)
            {
                var openFileDialog = new OpenFileDialog();
                // No filter is set here, so any file can be picked; GetPlan checks that it exists
                // and that it loads.
                if (openFileDialog.ShowDialog() == true && !string.IsNullOrEmpty(openFileDialog.FileName))
                {
                    var mappingPlanItem = GetPlan(openFileDialog.FileName);
                    // A failed load (reported by GetPlan) leaves the rows as they are.
                    if (mappingPlanItem != null)
                    {
                        Apply(mappingPlanItem);
                    }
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
            // RestoreDirectory puts the process's current directory back after the dialog closes,
            // so later relative paths are unaffected by where the user browsed.
            var saveFileDialog = new SaveFileDialog
            {
                FileName = "映射方案",
                Filter = PlanFilter,
                RestoreDirectory = true,
            };
            if (saveFileDialog.ShowDialog() == true)
            {
                var path = saveFileDialog.FileName;
                var name = Path.GetFileNameWithoutExtension(path);
                // Save is called before CurrentPlan reads the rule items, matching the order used
                // by export and confirmation.
                ComponentMappingViewModel.Save();
                // Any exception from writing the file becomes a single save-failure message; the
                // rule items in the dialog are left untouched.
                try
                {
                    PlanService.SaveToFile(CurrentPlan(name), path);
                }
                catch (Exception)
                {
                    MessageBox.Show("方案保存失败！", "配置", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// 管理方案
        /// </summary>
        private void OnManagePlanCommandClicked()
        {
            // The plan management; applying a plan there changes the project's rows.
            var view = MefContainer.Container.GetExportedValue<PlanManagementView>();
            view.MappingPlanViewModel.InitData(true);
            view.ShowDialog();
            // ShowDialog blocks until the management window closes; only then is the sub view
            // model rebuilt, so it reflects whatever rule the model holds afterwards.
            EventSubscribe();
        }

        /// <summary>
        /// 确定映射
        /// </summary>
        private void OnConfirmCommandClicked()
        {
            // Saving comes before DialogResult is set, so the rule is stored before anything that
            // reacts to the result runs.
            ComponentMappingViewModel.Save();
            DialogResult = true;
        }

        /// <summary>
        /// Plan databases.
        /// </summary>
        private static string PlanFilter
        {
            // Builds a file dialog filter of the form label|*extension from the mapping plan
            // extension; an extension such as .abc gives the filter 映射方案|*.abc.
            get { var extension = ExtensionManager.GetExtensionName(FileExtensionType.MappingPlan); return "映射方案|*" + extension; }
        }

        /// <summary>
        /// The plan files' service (the plan database made from the shipped mapping database).
        /// </summary>
        private MappingPlanService PlanService
        {
            // Resolved from the MEF container on every access instead of being held in a field.
            get { return MefContainer.Container.GetExportedValue<MappingPlanService>(); }
        }

        /// <summary>
        /// The project's rows as a plan of the name.
        /// </summary>
        private MappingPlanItem CurrentPlan(string name)
        {
            // Only PlanName is set explicitly; the rule's items are appended to the plan's
            // ComponentMappingRule in their current order, and an empty rule gives a plan with no
            // items.
            var plan = new MappingPlanItem { PlanName = name };
            foreach (var item in ComponentMappingViewModel.MappingRule.RuleItems)
            {
                plan.ComponentMappingRule.RuleItems.Add(item);
            }
            return plan;
        }

        /// <summary>
        /// A plan's rows become the project's.
        /// </summary>
        private void Apply(MappingPlanItem plan)
        {
            var rule = ComponentMappingViewModel.MappingRule;
            // Clearing first makes this a replacement, not a merge: a rule with 5 items that is
            // given a 3-item plan ends up with exactly those 3.
            rule.RuleItems.Clear();
            foreach (var item in plan.ComponentMappingRule.RuleItems)
            {
                // Each item is rebuilt from BimName, RevitKey and GroupName alone; any other
                // property on the plan's items is not carried over.
                rule.RuleItems.Add(new ComponentMappingRuleItem { BimName = item.BimName, RevitKey = item.RevitKey, GroupName = item.GroupName });
            }
            // Rebuilds the sub view model from the active model's rule once the items have
            // changed.
            EventSubscribe();
        }

        private MappingPlanItem GetPlan(string path)
        {
            // A missing file and a file that loads as null both show the same format error and
            // make the method return null.
            if (File.Exists(path))
            {
                var plan = PlanService.LoadFromFile(path);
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

        /// <summary>
        /// MEF calls this with the IRevitModelManager; the [Import] properties are filled only
        /// after construction, so none of them is used here.
        /// </summary>
        [ImportingConstructor]
        public MappingRuleViewModel(IRevitModelManager revitModelManager)
        {
            this._revitModelManager = revitModelManager;
            // The icon paths are WPF pack URIs into the application's ComponentConvert/Resources
            // folder. They are assigned to the backing fields, so no change notification is raised
            // during construction.
            _importImagePath = "pack://application:,,,/ComponentConvert/Resources/Excel_grid.png";
            _exportImagePath = "pack://application:,,,/ComponentConvert/Resources/Excel_grid_2.png";
            _saveToConfigImagePath = "pack://application:,,,/ComponentConvert/Resources/plan-save.png";
            _planConfigImagePath = "pack://application:,,,/ComponentConvert/Resources/plan-config.png";

            InitCommand();
            // Gives ComponentMappingViewModel a value before any command can run.
            EventSubscribe();
        }

        private void InitCommand()
        {
            // Each command wraps its handler with no CanExecute delegate, so every button stays
            // enabled at all times.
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
            // The rows shown are the project's mapping rule.
            var model = _revitModelManager.ActiveRevitModel;
            // When no model is active, a new empty ComponentMappingRule is used, and it belongs to
            // no model.
            this.ComponentMappingViewModel = new ComponentMappingViewModel(model != null ? model.ModelMappingData.ComponentMappingRule : new ComponentMappingRule());
            // The property has a plain auto setter, so this notification is what makes bindings
            // switch to the new sub view model.
            RaisePropertyChanged(() => this.ComponentMappingViewModel);
        }

        /// <summary>
        /// （MVVM）转换通知事件订阅者
        /// 比如传递类别映射控件对象
        /// 由于XAML代码使用了OneWay绑定模式，整个DialogViewModel只需引用子视图ViewModel和需要处理的命令集合即可工作，无需视图交互和通知通道。
        /// 因此这里只需接收传递的ViewModel，无需对其DataContext和依赖项作任何处理。
        /// </summary>
        /// <param name="notification"></param>



        #endregion
    }
}

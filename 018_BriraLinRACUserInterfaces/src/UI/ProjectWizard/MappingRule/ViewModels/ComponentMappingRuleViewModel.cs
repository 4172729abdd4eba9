/*
 * Backs the mapping-rule page of the project wizard. It wraps the active Revit model's component
 * mapping rule in a ComponentMappingViewModel and lets the user move those rows to and from plan
 * files. InitData builds that view model, and it must run before SaveData or any command that uses
 * it. Import passes a loaded plan to Apply, which replaces the rows and rebuilds the view model
 * through InitData. Export and the save command both end in SaveMappingRule.
 */
using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.Core.ModelMappingManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.ModelMapping.MappingPlan;
using BriraLin.Framework;
using BriraLin.RAC.Core.DB.ModelMapping.ComponentMapping;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.DataService;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.Views;
using Microsoft.Win32;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.CommonControls.ComponentMapping.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Windows.Input;
using BriraLin.RAC.Common.Extension;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.MappingRule.ViewModels
{
    /// <summary>
    /// Shared means the container hands out one instance, so the rows and _isInited carry over from
    /// one opening of the page to the next.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export]
    public class ComponentMappingRuleViewModel : NotificationObject
    {
        private bool isMuQiangMapping;
        public bool IsMuQiangMapping
        {
            get { return isMuQiangMapping; }
            set { isMuQiangMapping = value; }
        }

        [Import]
        public IRevitModelManager RevitModelManager { get; set; }

        [Import]
        private IMappingPlanManager _mappingPlanManager { get; set; }

        [Import]
        private ICommonIoService _commonIoService { get; set; }

        private bool _isInited = false;

        private ComponentMappingViewModel componentMappingViewModel;
        /// <summary>
        /// The setter raises no change notice, so InitData calls RaisePropertyChanged itself after
        /// replacing the value.
        /// </summary>
        public ComponentMappingViewModel ComponentMappingViewModel
        {
            get { return componentMappingViewModel; }
            set { componentMappingViewModel = value; }
        }

        public string ImportImagePath
        {
            get { return "pack://application:,,,/ComponentConvert/Resources/Excel_grid.png"; }
        }
        public string ExportImagePath
        {
            get { return "pack://application:,,,/ComponentConvert/Resources/Excel_grid_2.png"; }
        }
        public string SaveToConfigImagePath
        {
            get { return "pack://application:,,,/ComponentConvert/Resources/plan-save.png"; }
        }

        public string PlanConfigImagePath
        {
            get { return "pack://application:,,,/ComponentConvert/Resources/plan-config.png"; }
        }

        /// <summary>
        /// Set when the wizard opens, so the page reads the project's rows anew.
        /// </summary>
        public bool IsFirstIn { get; set; }

        /// <summary>
        /// The page's button in the wizard.
        /// </summary>
        public BriraLin.RAC.UserInterfaces.UI.ProjectWizard.ViewModel.RadioButtonViewModel RadioButtonViewModel { get; set; }

        /// <summary>
        /// The plan databases' service.
        /// </summary>
        private MappingPlanService PlanService
        {
            // The service is resolved from the container on each read rather than imported, so
            // every use asks MefContainer again.
            get { return MefContainer.Container.GetExportedValue<MappingPlanService>(); }
        }

        private static string PlanFilter
        {
            // The dialog filter has the form description|pattern and matches any file ending in
            // the mapping-plan extension that ExtensionManager returns.
            get { return "映射方案|*" + ExtensionManager.GetExtensionName(FileExtensionType.MappingPlan); }
        }

        public ICommand ExportCommand { get; private set; }
        public ICommand ImportCommand { get; private set; }
        public ICommand SavePlanCommand { get; private set; }
        public ICommand ManagePlanCommand { get; private set; }

        public ComponentMappingRuleViewModel()
        {
            // Each command ignores its parameter and calls one private method; Export and SavePlan
            // run the same save.
            ImportCommand = new DelegateCommand<object>(x =>
            {
                Import();
            });
            ExportCommand = new DelegateCommand<object>(x =>
            {
                Export();
            });
            SavePlanCommand = new DelegateCommand<object>(x =>
            {
                SaveMappingRule();
            });
            ManagePlanCommand = new DelegateCommand<object>(x =>
            {
                ManagePlan();
            });
        }

        private void Import()
        {
            // The rows of a plan database the user picks become the project's rows.
            var openFileDialog = new OpenFileDialog { Filter = PlanFilter };
            if (openFileDialog.ShowDialog() == true)
            {
                // Nothing loads when the dialog is cancelled; otherwise the plan read from the
                // chosen file goes to Apply, which replaces every row.
                Apply(PlanService.LoadFromFile(openFileDialog.FileName));
            }
        }
        private void Export()
        {
            // The rows written to a plan database the user names.
            SaveMappingRule();
        }
        private void SaveMappingRule()
        {
            // This runs before the dialog, so it happens even when the user then cancels.
            ComponentMappingViewModel.Save();
            // A cancelled dialog writes nothing.
            var saveFileDialog = new SaveFileDialog { FileName = "映射方案", Filter = PlanFilter };
            if (saveFileDialog.ShowDialog() == true)
            {
                // The plan is named after the file, so choosing Tower with the plan extension
                // gives the PlanName Tower.
                var plan = new MappingPlanItem { PlanName = Path.GetFileNameWithoutExtension(saveFileDialog.FileName) };
                // Unlike Apply, the current row items are added as they are, not rebuilt.
                foreach (var item in ComponentMappingViewModel.MappingRule.RuleItems)
                {
                    plan.ComponentMappingRule.RuleItems.Add(item);
                }
                PlanService.SaveToFile(plan, saveFileDialog.FileName);
            }
        }

        private void ManagePlan()
        {
            // The plan management; applying a plan there changes the project's rows, read anew.
            ComponentMappingViewModel.Save();
            var view = MefContainer.Container.GetExportedValue<PlanManagementView>();
            view.MappingPlanViewModel.InitData(true);
            // ShowDialog blocks until the management window closes, so InitData runs only
            // afterwards.
            view.ShowDialog();
            InitData();
        }

        /// <summary>
        /// A plan's rows become the project's.
        /// </summary>
        private void Apply(MappingPlanItem plan)
        {
            // The rows are cleared first, so an empty plan leaves the rule with no rows; each plan
            // row is copied into a new item carrying only BimName, RevitKey and GroupName.
            var rule = ComponentMappingViewModel.MappingRule;
            rule.RuleItems.Clear();
            foreach (var item in plan.ComponentMappingRule.RuleItems)
            {
                rule.RuleItems.Add(new ComponentMappingRuleItem { BimName = item.BimName, RevitKey = item.RevitKey, GroupName = item.GroupName });
            }
            // InitData then replaces ComponentMappingViewModel with one built from the active
            // model's rule and notifies the view.
            InitData();
        }

        /// <summary>
        /// The rows of the project's mapping rule.
        /// </summary>
        public void InitData()
        {
            //加载工程的映射规则
            var model = RevitModelManager.ActiveRevitModel;
            // With no active model, an empty ComponentMappingRule is wrapped, so the page shows no
            // rows; each call discards the previous view model.
            ComponentMappingViewModel = new ComponentMappingViewModel(model != null ? model.ModelMappingData.ComponentMappingRule : new ComponentMappingRule());
            RaisePropertyChanged(() => ComponentMappingViewModel);
            _isInited = true;
        }

        /// <summary>
        /// Writing is skipped until InitData has run, so an unopened page leaves the project's
        /// rows unchanged.
        /// </summary>
        public void SaveData()
        {
            if (_isInited)
            {
                // This saves whichever view model InitData last put in place, including one
                // rebuilt after an import.
                ComponentMappingViewModel.Save();
            }
        }
    }
}

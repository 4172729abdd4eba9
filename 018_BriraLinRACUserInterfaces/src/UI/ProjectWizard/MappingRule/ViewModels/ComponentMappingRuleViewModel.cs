using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.Core.ModelMappingManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.ModelMapping.MappingPlan;
using BriraLin.RAC.Encoding;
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
    /// Shared means one instance for the container, so the wizard pages and commands all see the
    /// same rule state.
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

        /// <summary>
        /// Set only by InitData so SaveData never writes plans that were never loaded.
        /// </summary>
        private bool _isInited = false;

        private ComponentMappingViewModel componentMappingViewModel;
        public ComponentMappingViewModel ComponentMappingViewModel
        {
            get { return componentMappingViewModel; }
            set { componentMappingViewModel = value; }
        }

        public string ImportImagePath
        {
            get { return FileExtensions.GetFileExtensionsIconPath(FileExtensionType.XLS); }
        }
        public string ExportImagePath
        {
            get { return FileExtensions.GetFileExtensionsIconPath(FileExtensionType.XLS); }
        }
        public string SaveToConfigImagePath
        {
            get { return FileExtensions.GetFileExtensionsIconPath(FileExtensionType.XLS); }
        }

        public string PlanConfigImagePath
        {
            get { return FileExtensions.GetFileExtensionsIconPath(FileExtensionType.MM1); }
        }

        public ICommand ExportCommand { get; private set; }
        public ICommand ImportCommand { get; private set; }
        public ICommand SavePlanCommand { get; private set; }
        public ICommand ManagePlanCommand { get; private set; }

        public ComponentMappingRuleViewModel()
        {
            // Each command ignores its parameter; Import and Export pass the icon path to the
            // inner commands instead.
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
            ComponentMappingViewModel.ImportCommand.Execute(this.ImportImagePath);
        }
        private void Export()
        {
            ComponentMappingViewModel.ExportCommand.Execute(this.ExportImagePath);
        }
        private void SaveMappingRule()
        {
            string mappingPlanJson = ComponentMappingViewModel.GetSaveToConfigPlanStr();
            // An empty or null path means the dialog was cancelled, and nothing is written.
            var filePath = this._commonIoService.GetSaveFileName(FileExtensionType.MM1, null, null, ProductId.RAC);
            if (!string.IsNullOrEmpty(filePath))
            {
                // StreamWriter replaces any existing file at this path.
                using (StreamWriter filestream = new StreamWriter(filePath))
                {
                    filestream.Write(mappingPlanJson);
                }
            }
        }

        private void ManagePlan()
        {
            string mappingPlanJson = ComponentMappingViewModel.GetSaveToConfigPlanStr();
            // The plan is looked up by name through an XPath-style key, so a name containing a
            // single quote breaks the expression.
            MappingPlanItem item = _mappingPlanManager.GetMappingPlanItemById(
                string.Format("/ModelMapping/MappingPlan[@Name='{0}']", ComponentMappingViewModel.Name));
            // With no match a new item is built; an existing one is overwritten in place with the
            // current name, remarks and rules.
            if (item == null)
            {
                item = new MappingPlanItem();
            }
            item.Name = ComponentMappingViewModel.Name;
            item.Description = ComponentMappingViewModel.Remarks;
            item.MappingPlan = mappingPlanJson;
            // Changes stay in the manager until SaveData calls Save.
            _mappingPlanManager.InsertCompareRepeat(item);
        }

        /// <summary>
        /// The dictionary is emptied before loading so reloading does not stack duplicate plans.
        /// </summary>
        public void InitData()
        {
            //加载映射规则方案
            _mappingPlanManager.EmptyMappingPlanDic();
            _mappingPlanManager.LoadMappingPlanConfig();
            _isInited = true;
        }

        /// <summary>
        /// Writing is skipped until InitData has run, so an unopened page leaves stored plans
        /// unchanged.
        /// </summary>
        public void SaveData()
        {
            if (_isInited)
            {
                _mappingPlanManager.Save();
            }
        }
    }
}

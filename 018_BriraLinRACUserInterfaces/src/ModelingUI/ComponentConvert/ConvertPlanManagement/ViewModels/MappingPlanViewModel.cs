using BriraLin.RAC.Common;
using BriraLin.RAC.Common.Extension;
using BriraLin.RAC.Core.Core;
using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.CommonControls.ComponentMapping.ViewModels;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.DataService;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.Models;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.Resources;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Win32;
using BriraLin.Framework;
using BriraLin.RAC.Core.DB.ModelMapping.ComponentMapping;
using BriraLin.RAC.Core.DB.ModelMapping.MappingPlan;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.Views;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.ViewModels
{
    /// <summary>
    /// MEF creates a new instance for every import because of NonShared, so each dialog gets its
    /// own plan tree and selection state.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    /// <summary>
    /// 方案映射ViewModel
    /// </summary>
    public class MappingPlanViewModel : NotificationObject
    {
        private bool isApplyToProject;
        private ICommonIoService commonIoService;
        private MappingPlanService mappingPlanService;
        private IRevitModelManager revitModelMgr;
        private ComponentMappingViewModel selectedMappingViewModel;
        private bool? _dialogResult;
        private IList<PlanTreeNode> planTreeData;
        private bool isFileOpened;
        private bool isPlanApplied;
        private ICommand treeNodeChangedCommand;
        private DelegateCommand<string> reNameCommand;
        private DelegateCommand<string> duplicatePlanCommand;
        private DelegateCommand deletePlanCommand;
        private ICommand applyCommand;
        private ICommand cancelCommand;
        private ICommand confirmCommand;
        private ICommand importCommand;
        private ICommand exportCommand;

        /// <summary>
        /// MEF calls this constructor and supplies the service. The [Import] properties are set
        /// only after it returns, so nothing here may touch RevitModelMgr or CommonIoService.
        /// </summary>
        [ImportingConstructor]
        public MappingPlanViewModel(MappingPlanService service)
        {
            // Commands are built before the fields below are set. Their lambdas read state only
            // when run, so this order is harmless.
            this.InitCommands();

            mappingPlanService = service;
            selectedMappingViewModel = new ComponentMappingViewModel(new ComponentMappingRule());
        }


        /// <summary>
        /// 初始化单元数据
        /// </summary>
        /// <param name="state"></param>
        public void InitData(bool state)
        {
            // The plans of the plan manager under one root; a project must be open to apply one.
            PlanTreeData = this.mappingPlanService.GetPlanTreeDatas();
            IsApplyShow = this.RevitModelMgr.ActiveRevitModel != null;
            var projectRule = IsApplyShow ? this.RevitModelMgr.ActiveRevitModel.ModelMappingData.ComponentMappingRule : null;
            foreach (var plan in Plans)
            {
                plan.IsProjectApplied = projectRule != null && SameRules(plan.MappingPlanItem.ComponentMappingRule, projectRule);
            }
            // The project counts as having an applied plan when any node is flagged, not
            // only the selected one.
            IsApplyToProject = Plans.Any(it => it.IsProjectApplied);

            // Falls back to the first plan when none is flagged applied. With no plan, nothing is
            // loaded and the buttons keep their previous state.
            var selectPlan = Plans.FirstOrDefault(it => it.IsProjectApplied) ?? Plans.FirstOrDefault();
            if (selectPlan != null)
            {
                selectPlan.IsSelected = true;
                QueryPlanData(selectPlan.NodeName);
                SetIsPlanApplied(selectPlan.IsProjectApplied);
            }
        }

        /// <summary>
        /// 当前项目应用的方案
        /// </summary>
        public bool IsApplyToProject
        {
            get
            {
                return isApplyToProject;
            }
            private set
            {
                isApplyToProject = value;
            }
        }

        /// <summary>
        /// 通用IO服务
        /// </summary>
        [Import]
        public ICommonIoService CommonIoService
        {
            get
            {
                return commonIoService;
            }
            set
            {
                commonIoService = value;
            }
        }

        /// <summary>
        /// Revit模型管理类
        /// </summary>
        [Import]
        public IRevitModelManager RevitModelMgr
        {
            get
            {
                return revitModelMgr;
            }

            set
            {
                revitModelMgr = value;
            }
        }

        /// <summary>
        /// 当前选中的构件映射项ViewModel
        /// </summary>
        public ComponentMappingViewModel SelectedMappingViewModel
        {
            get
            {
                return selectedMappingViewModel;
            }
            set
            {
                selectedMappingViewModel = value;
            }
        }

        /// <summary>
        /// 对话框结果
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
            }
        }

        /// <summary>
        /// 构件映射方案树的数据
        /// </summary>
        public IList<PlanTreeNode> PlanTreeData
        {
            get
            {
                return planTreeData;
            }
            set
            {
                planTreeData = value;
            }
        }

        /// <summary>
        /// 是否打开了文档
        /// </summary>
        public bool IsApplyShow
        {
            get
            {
                return isFileOpened;
            }
            private set
            {
                isFileOpened = value;
            }
        }

        /// <summary>
        /// 构件映射方案相关按钮是否可以用
        /// </summary>
        public bool IsButonEnable
        {
            get
            {
                return isPlanApplied;
            }
            set
            {
                isPlanApplied = value;
            }
        }

        /// <summary>
        /// 导入菜单图片路径
        /// </summary>
        public string ImportImagePath
        {
            get
            {
                return "/BriraLinUIIcons;component/images/PlanConvert/ComponentConvert/Import.png";
            }
        }

        /// <summary>
        /// 导出菜单图片路径
        /// </summary>
        public string ExportImagePath
        {
            get
            {
                return "/BriraLinUIIcons;component/images/PlanConvert/ComponentConvert/ExportMapping.png";
            }
        }

        /// <summary>
        /// 重命名菜单图片路径
        /// </summary>
        public string ReNameImagePath
        {
            get
            {
                return "/BriraLinUIIcons;component/images/PlanConvert/ComponentConvert/StateIcons/Rename.png";
            }
        }
        /// <summary>
        /// 新建方案菜单图片路径
        /// </summary>
        public string NewPlanImagePath
        {
            get
            {
                return "/BriraLinUIIcons;component/images/PlanConvert/ComponentConvert/StateIcons/New.png";
            }
        }
        /// <summary>
        /// 删除方案菜单图片路径
        /// </summary>
        public string DeletePlanImagePath
        {
            get
            {
                return "/BriraLinUIIcons;component/images/PlanConvert/ComponentConvert/StateIcons/Delete.png";
            }
        }
        /// <summary>
        /// 方案树节点变化命令
        /// </summary>
        public ICommand TreeNodeChangedCommand
        {
            get
            {
                return treeNodeChangedCommand;
            }
            private set
            {
                treeNodeChangedCommand = value;
            }
        }

        /// <summary>
        /// 重命名方案命令
        /// </summary>
        public DelegateCommand<string> ReNameCommand
        {
            get
            {
                return reNameCommand;
            }
            private set
            {
                reNameCommand = value;
            }
        }
        /// <summary>
        /// 生成副本命令
        /// </summary>
        public DelegateCommand<string> DuplicatePlanCommand
        {
            get
            {
                return duplicatePlanCommand;
            }
            private set
            {
                duplicatePlanCommand = value;
            }
        }

        /// <summary>
        /// 删除方案命令
        /// </summary>
        public DelegateCommand DeletePlanCommand
        {
            get
            {
                return deletePlanCommand;
            }
            private set
            {
                deletePlanCommand = value;
            }
        }

        /// <summary>
        /// 应用方案命令
        /// </summary>
        public ICommand ApplyCommand
        {
            get
            {
                return applyCommand;
            }
            private set
            {
                applyCommand = value;
            }
        }

        /// <summary>
        /// 取消命令
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return cancelCommand;
            }
            private set
            {
                cancelCommand = value;
            }
        }

        /// <summary>
        /// 确定选中方案命令命令
        /// </summary>
        public ICommand ConfirmCommand
        {
            get
            {
                return confirmCommand;
            }
            private set
            {
                confirmCommand = value;
            }
        }

        /// <summary>
        /// 导入构件映射方案命令
        /// </summary>
        public ICommand ImportCommand
        {
            get
            {
                return importCommand;
            }
            private set
            {
                importCommand = value;
            }
        }

        /// <summary>
        /// 导出构件映射方案命令
        /// </summary>
        public ICommand ExportCommand
        {
            get
            {
                return exportCommand;
            }
            private set
            {
                exportCommand = value;
            }
        }

        /// <summary>
        /// 初始化命令绑定方法
        /// </summary>
        private void InitCommands()
        {
            #region
            // 方案树节点切换：显示选中方案的规则
            TreeNodeChangedCommand = new DelegateCommand<object>(param =>
                {
                    var planData = FindSelectPlan();
                    if (planData != null)
                    {
                        QueryPlanData(planData.NodeName);
                        SetIsPlanApplied(planData.IsProjectApplied);
                    }
                });
            ReNameCommand = new DelegateCommand<string>(param => { this.ViewReName(param); });
            DuplicatePlanCommand = new DelegateCommand<string>(param => { this.Duplicate(param); });
            DeletePlanCommand = new DelegateCommand(() => { this.DeletePlan(); });
            ApplyCommand = new DelegateCommand<object>(param =>
            {
                this.ApplyPlan();
            });
            CancelCommand = new DelegateCommand<object>(param =>
                {
                    this.Close(false);
                });
            ConfirmCommand = new DelegateCommand<object>(param =>
            {
                this.Confirm();
            });
            ImportCommand = new DelegateCommand<object>(param =>
                {
                    this.Import();
                });
            ExportCommand = new DelegateCommand<object>(param =>
                {
                    this.Export();
                });
            #endregion
        }

        /// <summary>
        /// The plans (the root's children).
        /// </summary>
        private IEnumerable<PlanTreeNode> Plans
        {
            get { return (PlanTreeData ?? new List<PlanTreeNode>()).SelectMany(root => root.Children).OfType<PlanTreeNode>(); }
        }

        /// <summary>
        /// Two rules with the same rows (name, key and group of each).
        /// </summary>
        private static bool SameRules(ComponentMappingRule first, ComponentMappingRule second)
        {
            Func<ComponentMappingRule, IEnumerable<string>> rows = rule => rule.RuleItems.Select(r => r.BimName + "\n" + r.RevitKey + "\n" + r.GroupName).OrderBy(r => r);
            return rows(first).SequenceEqual(rows(second));
        }

        /// <summary>
        /// A name typed into the plan-name window; null when cancelled or empty.
        /// </summary>
        private static string AskPlanName(string name)
        {
            var view = MefContainer.Container.GetExportedValue<NewPlanNameView>();
            view.NewPlanNameViewModel.Initialize(name);
            if (view.ShowDialog() != true)
            {
                return null;
            }
            var result = (view.NewPlanNameViewModel.PlanName ?? string.Empty).Trim();
            return result.Length == 0 ? null : result;
        }

        /// <summary>
        /// 重命名方案
        /// </summary>
        private void ViewReName(string Oldname)
        {
            if (!ApplyData())
            {
                return;
            }
            var tempPlan = this.FindSelectPlan();
            if (tempPlan == null)
            {
                MessageBox.Show(Oldname + ComponentConvertReource.Message_InvalidRenamePlan, ComponentConvertReource.Warning, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            string result = AskPlanName(tempPlan.NodeName);
            if (result == null || result == tempPlan.NodeName)
            {
                return;
            }
            if (Plans.Any(caption => caption.NodeName.Equals(result)))
            {
                MessageBox.Show(ComponentConvertReource.Message_ExistRenamePlan, ComponentConvertReource.Warning, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            this.mappingPlanService.RenamePlan(tempPlan.MappingPlanItem, result);
            tempPlan.NodeName = result;
            Refresh(tempPlan.MappingPlanItem);
        }

        /// <summary>
        /// 生成方案副本
        /// </summary>
        private void Duplicate(string args)
        {
            if (!ApplyData())
            {
                return;
            }
            var selectedNode = FindSelectPlan();
            if (selectedNode == null)
            {
                return;
            }
            string result = AskPlanName(selectedNode.NodeName);
            if (result == null)
            {
                return;
            }
            if (Plans.Any(caption => caption.NodeName.Equals(result)))
            {
                MessageBox.Show(ComponentConvertReource.Message_ExistDuplicatePlan,
                    ComponentConvertReource.Warning, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            CreateDuplicate(result);
        }

        private void CreateDuplicate(string value)
        {
            var selectedNode = FindSelectPlan();
            var copy = selectedNode.MappingPlanItem.Clone();
            copy.PlanName = value;
            foreach (var item in selectedNode.MappingPlanItem.ComponentMappingRule.RuleItems)
            {
                copy.ComponentMappingRule.RuleItems.Add(new ComponentMappingRuleItem { BimName = item.BimName, RevitKey = item.RevitKey, GroupName = item.GroupName });
            }
            this.mappingPlanService.AddPlan(copy);
            Refresh(copy);
        }

        /// <summary>
        /// 删除方案
        /// </summary>
        private void DeletePlan()
        {
            if (MessageBox.Show(ComponentConvertReource.Title_DeletePlan,
                ComponentConvertReource.Warning, MessageBoxButton.OKCancel, MessageBoxImage.Warning) == MessageBoxResult.Cancel)
            {
                return;
            }
            var selectedNode = FindSelectPlan();
            if (selectedNode == null)
            {
                return;
            }
            // Deleting the applied plan leaves the project with no applied plan; its rules stay the
            // project's.
            if (selectedNode.IsProjectApplied)
            {
                this.isApplyToProject = false;
                this.IsButonEnable = false;
            }
            this.mappingPlanService.RemovePlan(selectedNode.MappingPlanItem);
            Refresh(null);
        }

        /// <summary>
        /// Writes the shown rows back into the selected plan; false when no project is open.
        /// </summary>
        private bool ApplyData()
        {
            if (!this.isFileOpened)
            {
                MessageBox.Show(ComponentConvertReource.Warning_DestoryDocument, ComponentConvertReource.Warning, MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            SelectedMappingViewModel.Save();
            return true;
        }

        /// <summary>
        /// 应用方案：the selected plan's rules become the project's.
        /// </summary>
        private void ApplyPlan()
        {
            if (!ApplyData())
            {
                return;
            }
            var selectedNode = FindSelectPlan();
            if (selectedNode == null)
            {
                return;
            }
            var projectRule = this.RevitModelMgr.ActiveRevitModel.ModelMappingData.ComponentMappingRule;
            var planRule = selectedNode.MappingPlanItem.Clone().ComponentMappingRule;
            projectRule.AllMappingItems.Clear();
            foreach (var item in planRule.AllMappingItems)
            {
                projectRule.AllMappingItems.Add(item);
            }
            projectRule.RuleItems.Clear();
            foreach (var item in selectedNode.MappingPlanItem.ComponentMappingRule.RuleItems)
            {
                projectRule.RuleItems.Add(new ComponentMappingRuleItem { BimName = item.BimName, RevitKey = item.RevitKey, GroupName = item.GroupName });
            }
            foreach (var plan in Plans)
            {
                plan.IsProjectApplied = plan == selectedNode;
            }
            this.isApplyToProject = true;
            this.IsButonEnable = true;
        }

        private void Confirm()
        {
            if (!ApplyData())
            {
                return;
            }
            this.Close(true);
        }

        /// <summary>
        /// Keeps the selected plan's rows in its file.
        /// </summary>
        private void ReturnSaveOpenFile()
        {
            this.mappingPlanService.SaveData(Plans.Where(plan => plan.IsSelected).ToList());
        }

        /// <summary>
        /// 导入方案：a plan database the user picks becomes a plan of the user's.
        /// </summary>
        private void Import()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "*" + ExtensionManager.GetExtensionName(FileExtensionType.MappingPlan) + "|*" + ExtensionManager.GetExtensionName(FileExtensionType.MappingPlan);
            if (dialog.ShowDialog().Value)
            {
                var plan = this.mappingPlanService.LoadFromFile(dialog.FileName);
                if (Plans.Any(p => p.NodeName == plan.PlanName))
                {
                    MessageBox.Show(ComponentConvertReource.Message_ExistDuplicatePlan, ComponentConvertReource.Warning, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                this.mappingPlanService.AddPlan(plan);
                Refresh(plan);
            }
        }

        /// <summary>
        /// 导出方案：the selected plan written to a plan database the user names.
        /// </summary>
        private void Export()
        {
            var selectedNode = FindSelectPlan();
            if (selectedNode == null)
            {
                return;
            }
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "*" + ExtensionManager.GetExtensionName(FileExtensionType.MappingPlan) + "|*" + ExtensionManager.GetExtensionName(FileExtensionType.MappingPlan);
            dialog.FileName = selectedNode.NodeName;
            if (dialog.ShowDialog().Value)
            {
                string selectFile = dialog.FileName;
                this.mappingPlanService.ExportData(selectedNode, selectFile);
            }
        }

        private void Close(bool value)
        {
            this.ReturnSaveOpenFile();
            this.DialogResult = value;
        }

        #region 一波公开和私有方法

        private PlanTreeNode FindSelectPlan()
        {
            return Plans.FirstOrDefault(it => it.IsSelected == true);
        }

        /// <summary>
        /// Shows the rows of the plan of the name.
        /// </summary>
        private void QueryPlanData(string planName)
        {
            var plan = Plans.FirstOrDefault(p => p.NodeName == planName);
            if (plan != null)
            {
                this.SelectedMappingViewModel = new ComponentMappingViewModel(plan.MappingPlanItem.ComponentMappingRule);
                this.RaisePropertyChanged(() => this.SelectedMappingViewModel);
            }
        }

        /// <summary>
        /// Reads the plan tree again, the given plan selected (else the first).
        /// </summary>
        private void Refresh(MappingPlanItem selected)
        {
            var applied = Plans.Where(p => p.IsProjectApplied).Select(p => p.MappingPlanItem).ToList();
            PlanTreeData = this.mappingPlanService.GetPlanTreeDatas();
            foreach (var plan in Plans)
            {
                plan.IsProjectApplied = applied.Contains(plan.MappingPlanItem);
            }
            var node = Plans.FirstOrDefault(p => p.MappingPlanItem == selected) ?? Plans.FirstOrDefault();
            if (node != null)
            {
                node.IsSelected = true;
                QueryPlanData(node.NodeName);
            }
            this.RaisePropertyChanged(() => this.PlanTreeData);
        }

        private void SetIsPlanApplied(bool isPlanApplied)
        {
            this.IsButonEnable = isPlanApplied;
        }

        #endregion
    }
}

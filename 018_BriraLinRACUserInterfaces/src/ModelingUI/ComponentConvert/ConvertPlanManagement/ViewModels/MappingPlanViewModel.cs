/*
 * A WPF dialog view model for a Revit session that lists component mapping plans as PlanTreeNode
 * items and edits the selected plan's mapping items through a nested ComponentMappingViewModel.
 * InitData reads the plan list from the session's extended document data, chooses a selected node
 * and loads that plan's items into the category view model. Commands built in the constructor
 * route tree selection, rename, duplicate, delete, apply, confirm, cancel, import and export to
 * private methods. Rename, duplicate, apply and confirm first pass ApplyData, which validates and
 * locally saves the current edits. Confirm and cancel both end in Close, which writes the plan
 * list back into the session and then sets DialogResult.
 */
using BriraLin.RAC.Common;
using BriraLin.RAC.Common.CommonControls;
using BriraLin.RAC.Common.Extension;
using BriraLin.RAC.Core.Core;
using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.ExtendedData;
using BriraLin.RAC.Loader;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.CommonControls.ComponentMapping.ViewModels;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.DataService;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.Models;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.Views;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertSharedData;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.DataServices.Services;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.Models;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.Resources;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ComponentMappingItem = BriraLin.RAC.Core.DB.ModelMapping.ComponentMapping.ComponentMappingRuleItem;
using DataContractComponentMappingPlanDocument = BriraLin.RAC.Core.DB.ModelMapping.MappingPlan.MappingPlanItem;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertPlanManagement.ViewModels
{
    /// <summary>
    /// MEF export with a NonShared policy, so every import of this view model receives a new
    /// instance and its own plan list.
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
        /// <summary>
        /// Nullable result that Close sets to true or false; it stays null until the dialog is
        /// closed through one of the commands.
        /// </summary>
        private bool? _dialogResult;
        /// <summary>
        /// The plan list shared by every command; some methods mutate it in place and others swap
        /// in a new list to raise a change notification.
        /// </summary>
        private IList<PlanTreeNode> planTreeData;
        /// <summary>
        /// Backs IsApplyShow. InitData sets it to true only when the session holds a plan list.
        /// While it is false, ApplyData shows a warning and blocks rename, duplicate, apply and
        /// confirm.
        /// </summary>
        private bool isFileOpened;
        /// <summary>
        /// Backs IsButonEnable. InitData (through SetIsPlanApplied), DeletePlan and ApplyPlan write
        /// it.
        /// </summary>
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
        /// MEF passes MappingPlanService here, but CommonIoService and RevitModelMgr are property
        /// imports that are set only after construction, so nothing in the constructor may read
        /// them.
        /// </summary>
        [ImportingConstructor]
        public MappingPlanViewModel(MappingPlanService service)
        {
            // Building the commands before the service is stored works because each lambda reads
            // fields only when it is executed.
            this.InitCommands();

            mappingPlanService = service;
            // Created eagerly so that InitData and the commands can reach its CategoryViewModel
            // without a null check.
            selectedMappingViewModel = new ComponentMappingViewModel();
        }


        /// <summary>
        /// 初始化单元数据
        /// </summary>
        /// <param name="state"></param>
        public void InitData(bool state)
        {
            // Every later lookup in this method goes through the current session context.
            var session = this.RevitModelMgr.CurSessionCtx;
            var mapping = session.ExtendedData.GetDocData<ExtendedDocumentData>();
            // The plan list comes from the extended document data object. When that object is
            // missing or is not a List<PlanTreeNode>, the dialog starts with an empty list, and
            // IsApplyShow set to false blocks every ApplyData-guarded command.
            if (mapping != null)
            {
                var planData = mapping.DocDataObject as List<PlanTreeNode>;
                if (planData != null)
                {
                    PlanTreeData = planData;
                    IsApplyShow = true;
                    // True when at least one stored node is marked as applied to the project, not
                    // only the selected one.
                    IsApplyToProject = PlanTreeData.Any(it => it.IsProjectApplied);
                }
                else
                {
                    PlanTreeData = new List<PlanTreeNode>();
                    IsApplyShow = false;
                    IsApplyToProject = false;
                }
            }
            else
            {
                PlanTreeData = new List<PlanTreeNode>();
                IsApplyShow = false;
                IsApplyToProject = false;
            }

            // The category view model receives the service before any item dictionary is pushed
            // into it below.
            this.SelectedMappingViewModel.CategoryViewModel.Initialize(this.mappingPlanService);

            // Selection fallback, for example: with nodes A (not selected) and B (selected) the
            // result is B; with neither selected it is A; with an empty list nothing is loaded.
            var selectPlan = planTreeData.FirstOrDefault(it => it.IsSelected == true)
                ?? planTreeData.FirstOrDefault();
            if (selectPlan != null)
            {
                string caption = selectPlan.Caption;
                bool isProjectApplied = selectPlan.IsProjectApplied;

                // The mapping data comes from the session context helper, and an empty
                // ComponentMappingData stands in when none is stored, so GetPlanData is always
                // called on an object.
                ComponentMappingData data = CtxHelper.GetData<ComponentMappingData>(session) ?? new ComponentMappingData();
                Dictionary<string, ComponentMappingItem> dic = data.GetPlanData(caption);
                selectedMappingViewModel.CategoryViewModel.SetComponentMappingItemDic(dic);
                // The plan buttons are enabled exactly when the chosen plan is the one applied to
                // the project.
                SetIsPlanApplied(isProjectApplied);
            }

            // The service connection is closed whether or not a plan was found.
            this.mappingPlanService.CloseConnection();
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
            // Unlike DialogResult and PlanTreeData, this setter raises no property change
            // notification.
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
                // Raising the change lets a bound view react to the result that Close assigns.
                RaisePropertyChanged(() => DialogResult);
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
                // Only reassignment raises the notification. Adding or removing items on the
                // existing list does not, which is why several methods assign a new List copy
                // afterwards.
                planTreeData = value;
                RaisePropertyChanged(() => PlanTreeData);
            }
        }

        /// <summary>
        /// 是否打开了文档
        /// </summary>
        public bool IsApplyShow
        {
            get
            {
                // Reads isFileOpened, the same flag that ApplyData checks.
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
                // A WPF pack URI that points at an image resource inside the referenced icons
                // assembly.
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
            // Reloads the mapping items whenever the tree selection changes. It reads the document
            // data object as ComponentMappingData and falls back to an empty one. Nothing happens
            // when no node is flagged as selected.
            TreeNodeChangedCommand = new DelegateCommand<object>(param =>
                {

                    // The command parameter is ignored; the selection is read from the IsSelected
                    // flags on the nodes.
                    var planData = PlanTreeData.Where(item => item.IsSelected == true).FirstOrDefault();
                    if (planData != null)
                    {
                        var caption = planData.Caption;
                        var dic = new Dictionary<string, ComponentMappingItem>();
                        ComponentMappingData data = new ComponentMappingData();
                        var session = this.RevitModelMgr.CurSessionCtx;

                        var docData = session.ExtendedData.GetDocData<ExtendedDocumentData>();
                        if (docData == null)
                        {
                            data = new ComponentMappingData();
                        }
                        else
                        {
                            data = docData.DocDataObject as ComponentMappingData;
                            if (data == null)
                            {
                                data = new ComponentMappingData();
                            }
                        }
                        // The resulting dictionary replaces the items shown in the category view
                        // model for the newly selected plan.
                        dic = data.GetPlanData(caption);
                        this.SelectedMappingViewModel.CategoryViewModel.SetComponentMappingItemDic(dic);
                    }
                });


            // The string parameter is taken as the plan's current name and is prefilled in the
            // rename dialog.
            ReNameCommand = new DelegateCommand<string>(param => { this.ViewReName(param); });


            DuplicatePlanCommand = new DelegateCommand<string>(param => { this.Duplicate(param); });


            // A parameterless command; DeletePlan works on whichever node FindSelectPlan returns.
            DeletePlanCommand = new DelegateCommand(() => { this.DeletePlan(); });


            ApplyCommand = new DelegateCommand<object>(param =>
            {
                this.ApplyPlan();
            });


            // Cancel still goes through Close, so the plan list is written back to the session
            // before DialogResult becomes false.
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
        /// 重命名方案
        /// </summary>
        private void ViewReName(string Oldname)
        {
            // Current edits must be valid and locally saved before the plan is renamed; otherwise
            // ApplyData has already shown its message.
            if (!ApplyData())
            {
                return;
            }

            var tempPlan = this.FindSelectPlan();
            // A null old name concatenates as empty text, so in that case the warning shows only
            // the resource message.
            if (Oldname == null || tempPlan == null)
            {
                MessageBox.Show(Oldname + ComponentConvertReource.Message_InvalidRenamePlan, ComponentConvertReource.Warning, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // The rename dialog receives the model manager and IO service, and its text box is
            // prefilled with the old name.
            ReName rename = new ReName(RevitModelMgr, CommonIoService);
            rename.txtName.Text = Oldname;
            rename.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // The dialog is given an owner only when the main window exists and is visible;
            // without an owner, CenterOwner has no window to center on.
            if (Application.Current.MainWindow != null && Application.Current.MainWindow.IsVisible == true)
            {
                rename.Owner = Application.Current.MainWindow;
            }

            // The dialog result is a nullable bool and is read through Value.
            if (rename.ShowDialog().Value)
            {
                string result = rename.txtName.Text.Trim();
                // A name that is empty after trimming cancels the rename without a message.
                if (result.Equals(string.Empty))
                {
                    return;
                }

                // String.Equals here is ordinal and case-sensitive, and the selected plan is also
                // compared. Renaming "Plan1" to "Plan1" is therefore rejected as an existing name,
                // while "plan1" passes.
                foreach (var caption in PlanTreeData)
                {
                    if (caption.Caption.Equals(result))
                    {
                        MessageBox.Show(ComponentConvertReource.Message_ExistRenamePlan, ComponentConvertReource.Warning, MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                }
                // The plan (the plan manager's, in its file) takes the name the list shows.
                this.mappingPlanService.RenamePlan(this.mappingPlanService.ImportData(tempPlan.Caption).MappingPlanItem, result);
                PlanTreeNode planNode = null;
                List<PlanTreeNode> planNodeList = new List<PlanTreeNode>();
                // The list is rebuilt inside a model transaction: the node whose caption matches
                // the selected node becomes a new PlanTreeNode carrying the new caption and every
                // other field copied, and all other nodes are reused as they are.
                using (var tx = this.RevitModelMgr.NewTransaction())
                {
                    foreach (var item in PlanTreeData)
                    {
                        // The selected caption is looked up again on each pass; because the old
                        // list is enumerated, the selected node is still found there.
                        if (item.Caption.Equals(this.planTreeData.FirstOrDefault(it => it.IsSelected == true).Caption))
                        {
                            planNode = new PlanTreeNode(result, item.FilePath, item.FileName, item.DatabaseName, item.LastModifyTime, item.IsProjectApplied, item.IsFileOpened, item.IsSelected);
                        }
                        else
                        {
                            planNode = item;
                        }

                        // The service connection is closed once per node.
                        this.mappingPlanService.CloseConnection();

                        planNodeList.Add(planNode);
                    }

                    tx.Commit();
                }
                // Assigning a new list replaces the tree reference, and the window shows it.
                PlanTreeData = planNodeList;
            }
        }

        /// <summary>
        /// 生成副本
        /// </summary>
        /// <param name="args"></param>
        private void Duplicate(string args)
        {
            // Duplicating also requires ApplyData to validate and locally save the current edits
            // first.
            if (!ApplyData())
            {
                return;
            }

            CategoryNameDialog dialog = new CategoryNameDialog();
            dialog.IsAllowReadCategoryName = true;
            dialog.OkBtn.Tag = "Duplicate";
            dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            if (Application.Current.MainWindow != null && Application.Current.MainWindow.IsVisible == true)
            {
                dialog.Owner = Application.Current.MainWindow;
            }

            if (dialog.ShowDialog().Value)
            {
                // A blank name after trimming cancels silently, and an exact match with any
                // existing caption shows a warning and stops.
                string result = dialog.txtName.Text.Trim();
                if (result.Equals(string.Empty))
                {
                    return;
                }

                foreach (var caption in planTreeData)
                {
                    if (caption.Caption.Equals(result))
                    {
                        MessageBox.Show(ComponentConvertReource.Message_ExistDuplicatePlan,
                            ComponentConvertReource.Warning, MessageBoxButton.OK, MessageBoxImage.Warning);

                        return;
                    }
                }

                // Only a non-empty, unused name reaches CreateDuplicate.
                CreateDuplicate(result);
            }
        }

        /// <summary>
        /// 生成副本
        /// </summary>
        /// <param name="value"></param>
        private void CreateDuplicate(string value)
        {
            // The copy is based on the first selected node; with no selection nothing is created.
            var selectedNode = FindSelectPlan();
            if (selectedNode == null)
            {
                return;
            }
            // The copy takes the source's file path, file name, database, time and applied flag,
            // takes isFileOpened for its opened flag, and is marked as selected. The source keeps
            // its own selected flag, so FindSelectPlan, which returns the first match, still
            // returns the source.
            var planNode = new PlanTreeNode(value, selectedNode.FilePath, selectedNode.FileName, selectedNode.DatabaseName,
                selectedNode.LastModifyTime, selectedNode.IsProjectApplied, this.isFileOpened, true);

            // Appended to the current list in place; the reassignment below is what notifies the
            // view.
            planTreeData.Add(planNode);
            // The copy is a plan of the user's (the plan manager's, in its own file), and the window shows it.
            var data = new ComponentMappingData();
            // The plan data is read by the source caption from a fresh ComponentMappingData, saved
            // locally under the new name, and then saved with a null file name.
            data.LocalSave(value, data.GetPlanData(selectedNode.Caption));
            data.Save(value, null);
            PlanTreeData = new List<PlanTreeNode>(planTreeData);
        }

        /// <summary>
        /// 删除方案
        /// </summary>
        private void DeletePlan()
        {
            // The delete goes ahead only when the confirmation box does not return Cancel.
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
            // Deleting the applied plan clears the field behind IsApplyToProject directly,
            // bypassing its private setter, and disables the plan buttons.
            if (selectedNode.IsProjectApplied)
            {
                this.isApplyToProject = false;
                this.IsButonEnable = false;
            }

            // A plan is removed only when at least two exist. With a single plan, only the
            // category view model is reset through InitData(true), and the node stays in the list.
            if (this.planTreeData.Count > 1)
            {
                this.planTreeData.Remove(selectedNode);
                // The service removes the plan item that ImportData returns for the deleted
                // caption.
                this.mappingPlanService.RemovePlan(this.mappingPlanService.ImportData(selectedNode.Caption).MappingPlanItem);
                PlanTreeData = new List<PlanTreeNode>(planTreeData);
                // Once the list is replaced, the first remaining node is made the selected plan
                // and its items are loaded through QueryPlanData.
                this.planTreeData.FirstOrDefault().ToSelectedPlan();
                PlanTreeNode node = this.planTreeData.FirstOrDefault(item => item.IsSelected == true);
                if (node != null)
                {
                    QueryPlanData(node.Caption);
                }
            }

            else
            {
                this.SelectedMappingViewModel.CategoryViewModel.InitData(true);
            }
        }

        /// <summary>
        /// 数据应用
        /// </summary>
        private bool ApplyData()
        {
            // With no open document, the tree command field is null while the modal warning is
            // shown and is restored afterwards, and the call reports failure.
            if (!this.isFileOpened)
            {
                var treeNodeCommand = this.treeNodeChangedCommand;
                this.treeNodeChangedCommand = null;
                this.MessageT(ComponentConvertReource.Warning_DestoryDocument, ComponentConvertReource.Warning);
                this.treeNodeChangedCommand = treeNodeCommand;
                return false;
            }
            string errorMsg = "";
            // Verify reports failure through its return value and writes the message into errorMsg
            // by reference.
            bool isValid = SelectedMappingViewModel.CategoryViewModel.Verify(ref errorMsg);
            if (isValid == false)
            {
                // In an OK-only box the result is OK, so the node rebuild below runs every time
                // validation fails.
                if (MessageBox.Show(errorMsg, ComponentConvertReource.Message, MessageBoxButton.OK, MessageBoxImage.Information) == MessageBoxResult.OK)
                {

                    PlanTreeNode planNode = null;
                    List<PlanTreeNode> planNodeList = new List<PlanTreeNode>();
                    using (var tx = this.RevitModelMgr.NewTransaction())
                    {
                        foreach (var item in PlanTreeData)
                        {
                            // The null-conditional makes the selected caption null when nothing is
                            // selected; Equals(null) is false, so then every node is kept
                            // unchanged.
                            if (item.Caption.Equals(this.planTreeData.FirstOrDefault(it => it.IsSelected == true)?.Caption))
                            {
                                // The selected plan's node is rebuilt with its applied flag
                                // cleared, so a plan that fails validation no longer shows as
                                // applied.
                                planNode = new PlanTreeNode(item.Caption, item.FilePath, item.FileName, item.DatabaseName, item.LastModifyTime, false, item.IsFileOpened, item.IsSelected);
                            }
                            else
                            {
                                planNode = item;
                            }

                            this.mappingPlanService.CloseConnection();

                            planNodeList.Add(planNode);
                        }

                        tx.Commit();
                    }
                    PlanTreeData = planNodeList;
                }

                // A failed validation always returns false, whether or not the list was rebuilt.
                return false;
            }
            else
            {
                // A valid edit set is saved locally before the caller goes on to rename,
                // duplicate, apply or confirm.
                SelectedMappingViewModel.CategoryViewModel.LocalSave();

                return true;
            }


        }

        /// <summary>
        /// 应用方案
        /// </summary>
        private void ApplyPlan()
        {

            if (!ApplyData())
            {
                return;
            }


            ComponentMappingData data = new ComponentMappingData();
            // The edited items are read before the document data is loaded, so the values on
            // screen are what get saved for the selected plan.
            Dictionary<string, ComponentMappingItem> dic = SelectedMappingViewModel.CategoryViewModel.GetComponentMappingItemDic();

            var session = this.RevitModelMgr.CurSessionCtx;
            // When the document data object is not a ComponentMappingData, an empty one is used
            // instead.
            data = session.ExtendedData.GetDocData<ExtendedDocumentData>().DocDataObject as ComponentMappingData;
            if (data == null)
            {
                data = new ComponentMappingData();
            }
            // With no selection the method returns before anything is saved or applied.
            var selectedPlan = this.FindSelectPlan();
            if (selectedPlan == null)
            {
                return;
            }
            data.LocalSave(selectedPlan.Caption, dic);

            using (var tx = this.RevitModelMgr.NewTransaction())
            {
                // The loop runs over a snapshot because each node is removed from and re-added to
                // planTreeData. The order is kept: [A,B,C] becomes [B,C,A'], then [C,A',B'], then
                // [A',B',C'].
                foreach (var item in planTreeData.ToList())
                {
                    if (item.IsSelected == true)
                    {
                        // A selected node is replaced by one flagged as applied, opened and
                        // selected, and its plan is applied to the current document.
                        PlanTreeNode planTreeNode = new PlanTreeNode(item.Caption, item.FilePath,
                            item.FileName, item.DatabaseName, item.LastModifyTime, true, true, true);
                        this.isApplyToProject = true;
                        this.IsButonEnable = true;
                        this.planTreeData.Remove(item);
                        data.ApplyPlanToCurDoc(planTreeNode.Caption);
                        this.planTreeData.Add(planTreeNode);
                        continue;
                    }


                    // Every other node has its plan saved under its caption and file name, and is
                    // replaced with its applied flag cleared.
                    data.Save(item.Caption, item.FileName);
                    PlanTreeNode node = new PlanTreeNode(item.Caption, item.FilePath, item.FileName,
                            item.DatabaseName, item.LastModifyTime, false, item.IsFileOpened, item.IsSelected);
                    this.planTreeData.Remove(item);
                    this.planTreeData.Add(node);

                }

                // The list was changed in place, so no PlanTreeData change notification is raised
                // for these replacements.
                tx.Commit();
            }

            // Once the loop finishes, the applied node becomes the selection.
            (this.planTreeData.FirstOrDefault(it => it.IsProjectApplied) ?? this.planTreeData.FirstOrDefault()).ToSelectedPlan();
        }

        /// <summary>
        /// 确认选中的方案（并不应用）,将数据库的选中放到当前操作构件映射方案中,不能修改数据库，改的话如果确认并且应用的时候取消了更新把数据弄坏掉
        /// </summary>
        private void Confirm()
        {
            if (!ApplyData())
            {
                return;
            }
            // Confirm saves the current edits into the document's mapping data but does not apply
            // them to the document or call Save, unlike ApplyPlan.
            ComponentMappingData data = new ComponentMappingData();
            Dictionary<string, ComponentMappingItem> dic = SelectedMappingViewModel.CategoryViewModel.GetComponentMappingItemDic();
            var session = this.RevitModelMgr.CurSessionCtx;
            var docData = session.ExtendedData.GetDocData<ExtendedDocumentData>();
            if (docData == null)
            {
                data = new ComponentMappingData();
            }
            else
            {
                // A missing or differently typed document data object falls back to an empty
                // ComponentMappingData.
                data = docData.DocDataObject as ComponentMappingData ?? new ComponentMappingData();
            }

            var selectedPlan = this.FindSelectPlan();
            if (selectedPlan != null)
            {
                data.LocalSave(selectedPlan.Caption, dic);
            }


            using (var tx = this.RevitModelMgr.NewTransaction())
            {
                // The same snapshot rebuild as in ApplyPlan, with order kept. Only the selected
                // node changes: it keeps its applied flag and is forced to opened and selected;
                // every other node is copied with identical values.
                foreach (var item in planTreeData.ToList())
                {
                    if (item.IsSelected == true)
                    {
                        PlanTreeNode planTreeNode = new PlanTreeNode(item.Caption, item.FilePath,
                            item.FileName, item.DatabaseName, item.LastModifyTime, item.IsProjectApplied, true, true);
                        this.planTreeData.Remove(item);
                        this.planTreeData.Add(planTreeNode);
                        continue;
                    }

                    PlanTreeNode planData = new PlanTreeNode(item.Caption, item.FilePath, item.FileName,
                            item.DatabaseName, item.LastModifyTime, item.IsProjectApplied, item.IsFileOpened, item.IsSelected);

                    this.planTreeData.Remove(item);

                    this.planTreeData.Add(planData);

                }

                tx.Commit();

            }

            // Closing with true writes the plan list back to the session and reports success to
            // the view.
            this.Close(true);
        }

        /// <summary>
        /// 进入此窗口关闭前所操作的文档
        /// </summary>
        private void ReturnSaveOpenFile()
        {
            // The plan to save is the one whose caption matches the category view model's current
            // caption name; when none matches, the session save is skipped.
            var plan = this.planTreeData.FirstOrDefault(it => it.Caption ==
                SelectedMappingViewModel.CategoryViewModel.CurCaptionName);
            if (plan != null)
            {
                this.CommonIoService.SessionSave(plan.FileName, plan.DatabaseName);
            }

            // The whole plan list is wrapped as the document data object, which is the
            // List<PlanTreeNode> that InitData reads back the next time it runs.
            var data = new ExtendedDocumentData(this.PlanTreeData);
            this.RevitModelMgr.CurSessionCtx.ExtendedData.SetDocData(data);
        }

        /// <summary>
        /// 导入构件映射方案
        /// </summary>
        private void Import()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            // Import and Export use the same file filter provided by the IO service.
            dialog.Filter = CommonIoService.ConvertComponentMappingDialogFilter;
            if (dialog.ShowDialog().Value)
            {
                string fileName = dialog.FileName;
                // The chosen file is loaded as a mapping plan item and handed to the data manager
                // singleton for conversion. Import leaves PlanTreeData untouched.
                DataContractComponentMappingPlanDocument data = CommonIoService.LoadComponentMapping(fileName);

                ComponentMappingDataManager.Inatance.DataContractObjectToDataObject(data);
            }
        }
       
        /// <summary>
        /// 导出构件映射方案
        /// </summary>
        private void Export()
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = CommonIoService.ConvertComponentMappingDialogFilter;
            // The save dialog is prefilled with the architectural model name from shared plan
            // data.
            dialog.FileName = PlanConvertSharedData.Inatance.ArchitecturalModel;
            if (dialog.ShowDialog().Value)
            {
                string selectFile = dialog.FileName;
                // A cancelled dialog skips the export; otherwise the service writes the mapping
                // file to the chosen path.
                CommonIoService.ExportComponentMappingFile(selectFile);
                
            }
        }
        /// <summary>
        /// 关闭对话框
        /// </summary>
        /// <param name="value"></param>
        private void Close(bool value)
        {
            // The session data is written before DialogResult changes, so it is already stored
            // when the view reacts to the result.
            this.ReturnSaveOpenFile();

            this.DialogResult = value;
        }

        #region 一波公开和私有方法

        /// <summary>
        /// A warning shown.
        /// </summary>
        private void MessageT(string message, string caption)
        {
            // Shows a modal warning with only an OK button; ApplyData uses it for the no-document
            // case.
            MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// 获取选中的方案
        /// </summary>
        /// <returns></returns>
        private PlanTreeNode FindSelectPlan()
        {
            // Returns the first node flagged as selected, or null when none is, which callers
            // check before use.
            return PlanTreeData.FirstOrDefault(it => it.IsSelected == true);
        }

        /// <summary>
        /// 选中的方案树节点
        /// </summary>
        /// <param name="planName"></param>
        /// <returns></returns>
        private void QueryPlanData(string planName)
        {
            var dic = new Dictionary<string, ComponentMappingItem>();
            ComponentMappingData data = new ComponentMappingData();
            var session = this.RevitModelMgr.CurSessionCtx;
            // Mapping data is read from the document data object, and an empty
            // ComponentMappingData stands in when the object is not of that type.
            data = session.ExtendedData.GetDocData<ExtendedDocumentData>().DocDataObject as ComponentMappingData;
            if (data == null)
            {
                data = new ComponentMappingData();
            }

            dic = data.GetPlanData(planName);
            // A null dictionary leaves the items currently shown unchanged.
            if (dic != null)
            {
                this.SelectedMappingViewModel.CategoryViewModel.SetComponentMappingItemDic(dic);
            }

            // The service connection is closed after every lookup, as in InitData.
            this.mappingPlanService.CloseConnection();
        }

        /// <summary>
        ///  设置是否应用选中的方案
        /// </summary>
        /// <param name="isPlanApplied"></param>
        private void SetIsPlanApplied(bool isPlanApplied)
        {
            // Writes only IsButonEnable, whose setter raises no change notification.
            this.IsButonEnable = isPlanApplied;
        }
        #endregion

    }
}

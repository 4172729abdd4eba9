/*
 * Holds the shared state and commands for a method-management screen: a tree of components that
 * have a method setting, the current component, and commands wired mostly to abstract handlers
 * that a subclass fills in. When the tree selection changes, the selected node becomes current,
 * Upholder is refreshed, and the editors are cleared and refilled through the model or parameter
 * hook. Edits go back to a component by writing the method and parameter editors into its method
 * setting and then calling SaveCurrent. Reloading reads that setting back into the editors.
 * Commands exist only when the first node is a ComponentItemNode, and OnClose unregisters them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.Common;
using Microsoft.Practices.ServiceLocation;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels;
using C1.WPF.FlexGrid;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.Interfaces;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels;
using BriraLin.RAC.Core.DB;
using System.Linq;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.ViewModels
{
    /// <summary>
    /// 方法管理的ViewModel
    /// </summary>
    public abstract partial class MethodManageViewModelBase : NotificationObject
    {
        #region "方法管理"

        /// <summary>
        /// Replacing the whole collection raises PropertyChanged; changes to its items are reported
        /// by the collection itself.
        /// </summary>
        private ObservableCollection<string> upholders;
        /// <summary>
        /// 管理员
        /// </summary>
        public ObservableCollection<string> Upholders
        {
            get { return upholders; }
            set
            {
                upholders = value;
                RaisePropertyChanged(() => Upholders);
            }
        }

        private string upholder;
        /// <summary>
        /// 管理员
        /// </summary>
        public string Upholder
        {
            get { return upholder; }
            set
            {
                upholder = value;
                RaisePropertyChanged(() => Upholder);
            }
        }

        /// <summary>
        /// Backs ComponentNodes despite its name; it is filled in the constructor from the model
        /// root components.
        /// </summary>
        private ObservableCollection<SelectableTreeNode> codeBasedEngineNodes;
        /// <summary>
        /// 构件结点集
        /// </summary>
        public ObservableCollection<SelectableTreeNode> ComponentNodes
        {
            get { return codeBasedEngineNodes; }
            set
            {
                codeBasedEngineNodes = value;
                RaisePropertyChanged(() => ComponentNodes);
            }
        }

        /// <summary>
        /// Only this class sets it, through ComponentChangeCommandExecute. It is null until the
        /// first selection, so IsModel, OnComponentNodeChanged, ReSaveCurrentNode and
        /// ReloadCurrentNode need a selection before they run.
        /// </summary>
        private SelectableTreeNode componentNode;

        /// <summary>
        /// 当前构件
        /// </summary>
        public SelectableTreeNode ComponentNode
        {
            get { return componentNode; }
            private set
            {
                componentNode = value;
                RaisePropertyChanged(() => ComponentNode);
            }
        }

        /// <summary>
        /// 是否中模
        /// </summary>
        protected bool IsModel
        {
            get
            {
                // True only for Model components; it throws when nothing is current, because
                // ComponentNode starts null.
                return ComponentNode.Data.ComponentType == Core.DB.Component.Types.ComponentType.Model;
            }
        }
        
        private ICommand setDefaultCommand;
        /// <summary>
        /// 默认方法
        /// </summary>
        public ICommand SetDefaultCommand
        {
            get { return setDefaultCommand; }
            private set
            {
                setDefaultCommand = value;
                RaisePropertyChanged(() => SetDefaultCommand);
            }
        }
        protected abstract void SetDefaultCommandExecute(bool? isDefault);

        private ICommand importCommand;
        /// <summary>
        /// 导入
        /// </summary>
        public ICommand ImportCommand
        {
            get { return importCommand; }
            private set
            {
                importCommand = value;
                RaisePropertyChanged(() => ImportCommand);
            }
        }

        private ICommand exportCommand;
        /// <summary>
        /// 导出
        /// </summary>
        public ICommand ExportCommand
        {
            get { return exportCommand; }
            private set
            {
                exportCommand =value;
                RaisePropertyChanged(() => ExportCommand);
            }
        }

        private ICommand resetCommand;
        /// <summary>
        /// 重置
        /// </summary>
        public ICommand ResetCommand
        {
            get { return resetCommand; }
            private set
            {
                resetCommand = value;
                RaisePropertyChanged(() => ResetCommand);
            }
        }

        private ICommand componentChangedCommand;
        /// <summary>
        /// 构件变更命令
        /// </summary>
        public ICommand ComponentChangedCommand
        {
            get { return componentChangedCommand; }
            private set
            {
                componentChangedCommand = value;
                RaisePropertyChanged(() => ComponentChangedCommand);
            }
        }

        private ICommand importCurrentNodeCommand;
        /// <summary>
        /// 导入当前构件
        /// </summary>
        public ICommand ImportCurrentNodeCommand
        {
            get { return importCurrentNodeCommand; }
            private set
            {
                importCurrentNodeCommand = value;
                RaisePropertyChanged(() => ImportCurrentNodeCommand);
            }
        }

        private ICommand importAllNodesCommand;
        /// <summary>
        /// 导入所有构件
        /// </summary>
        public ICommand ImportAllNodesCommand
        {
            get { return importAllNodesCommand; }
            private set
            {
                importAllNodesCommand = value;
                RaisePropertyChanged(() => ImportAllNodesCommand);
            }
        }

        private ICommand clearAndImportAllNodesCommand;
        /// <summary>
        /// 清除并导入所有构件
        /// </summary>
        public ICommand ClearAndImportAllNodesCommand
        {
            get { return clearAndImportAllNodesCommand; }
            private set
            {
                clearAndImportAllNodesCommand = value;
                RaisePropertyChanged(() => ClearAndImportAllNodesCommand);
            }
        }

        /// <summary>
        /// Makes defaultMethod the only default among templateMethods and writes that choice into
        /// the selected component's method setting. Codes are split on '_' and the second segment
        /// is stored, so "M_WALL_A" is saved as "WALL"; a code without '_' throws
        /// IndexOutOfRangeException. Does nothing when no component is selected.
        /// </summary>
        protected void DefaultExecute(IList<TemplateBase> templateMethods, TemplateBase defaultMethod, bool? isDefault)
        {
            var currentNode = GetSelectedItem();
            if (currentNode == null)
                return;

            ComponentExtension.SetMethodSetting(currentNode.Data, s =>
            {
                // When isDefault is true, the existing AllConstructMethods object is replaced by a
                // new ConstructMethod before the default is written; false or null keeps the
                // existing object.
                if (isDefault == true)
                    s.AllConstructMethods = new ConstructMethod();
                s.AllConstructMethods.DefaultConstructMethod = defaultMethod.Code.Split('_')[1];

                
                // Clears every IsDefault flag and records each method's current IsEnable state, so
                // after the next step defaultMethod is the only item still flagged.
                foreach (var item in templateMethods)
                {
                    var code = item.Code.Split('_')[1];
                    item.IsDefault = false;
                    s.SetMethodEnableConfig(code, item.IsEnable); 
                }


                // Runs after the loop so the reset cannot undo it. The default is also forced
                // enabled even if its IsEnable was false.
                defaultMethod.IsDefault = true;
                s.SetMethodEnableConfig(defaultMethod.Code.Split('_')[1],true);
                SaveCurrent();
            });  
        }

        public bool CanImportCurrentNode
        {
            // Only checks that some component has been selected; the check passes for any
            // component type.
            get { return ComponentNode != null; }
        }

        protected abstract void OnChangeToModel(ComponentItemNode node);

        protected abstract void OnChangeToParam(ComponentItemNode node);

        protected abstract void OnModelComponentNodeLeave(ComponentItemNode node);

        protected abstract void OnParamComponentNodeLeave(ComponentItemNode node);

        protected abstract void OnModelComponentNodeIn(ComponentItemNode node);

        protected abstract void OnParamComponentNodeIn(ComponentItemNode node);

        /// <summary>
        /// 获取选择的结点
        /// </summary>
        /// <returns></returns>
        protected SelectableTreeNode GetSelectedItem()
        {
            return ComponentNode;
        }

        /// <summary>
        /// Scans ComponentNodes in order and stops at the first node with IsSelected set. Selecting
        /// the node that is already current does nothing. If no node is selected, the current node
        /// stays as it is.
        /// </summary>
        private void ComponentChangeCommandExecute()
        {

            foreach (var item in this.ComponentNodes)
            {
                if (item.IsSelected)
                {
                    if (item != ComponentNode)
                    {
                        ComponentNode = item;
                        // Upholder is set by passing the new component's UpholdName to qd and then
                        // reading qd.realityCode. This happens before the editors are refilled.
                        qd.SetRealityCode(ComponentNode.Data.UpholdName);
                        this.Upholder = qd.realityCode;
                        OnComponentNodeChanged();
                    }
                    break;
                }
            }
        }

        private void OnComponentNodeChanged()
        {
            // IsWorking stays true while the editors are cleared and refilled.
            this.IsWorking = true;

            // Clear runs on every change. A component that is neither Model nor Parameter
            // therefore ends with empty editors, and neither hook is called.
            Clear();
            if (ComponentNode.Data.ComponentType == Core.DB.Component.Types.ComponentType.Model)
            {
                OnChangeToModel(ComponentNode as ComponentItemNode);

            }
            else if (ComponentNode.Data.ComponentType == Core.DB.Component.Types.ComponentType.Parameter)
            {

                OnChangeToParam(ComponentNode as ComponentItemNode);

            }
            this.IsWorking = false;
        }

        protected abstract void Clear();

        protected abstract void ImportCurrentNodeCommandExecute();

        /// <summary>
        /// 导入数据库到内存中的当前构件
        /// </summary>
        protected void ReSaveCurrentNode()
        {
            // Writes both editors into the current component's method setting and then calls
            // SaveCurrent. ReloadCurrentNode is the counterpart that reads the setting back.
            ComponentExtension.SetMethodSetting(ComponentNode.Data, (v) =>
            {
                TemplateMethodsViewModel.Save(v);
                TemplateParamsViewModel.Save(v);
            });
            SaveCurrent();

        }

        /// <summary>
        /// 导入内存中到的当前构件
        /// </summary>
        protected void ReloadCurrentNode()
        {
            // Loads the same method setting object into both editors, which replaces unsaved
            // edits; a current component is required.
            var methodSetting = ComponentNode.Data.GetMethodSetting();
            TemplateMethodsViewModel.Load(methodSetting);
            TemplateParamsViewModel.Load(methodSetting);
        }


        protected abstract void ImportAllNodesCommandExecute();

        protected abstract void ClearAndImportAllNodesCommandExecute();
        protected abstract void ExportCommandExecute();
        protected abstract void ResetCommandExecute();
        public void OnClose()
        {
            // Commands are created only when the constructor found a ComponentItemNode first. A
            // null ImportCurrentNodeCommand therefore means nothing was registered and there is
            // nothing to unregister.
            if (ImportCurrentNodeCommand == null)
                return;
            (ImportCurrentNodeCommand as DelegateCommand).UnRegisterCommand(this);
            (ImportAllNodesCommand as DelegateCommand).UnRegisterCommand(this);
            (ClearAndImportAllNodesCommand as DelegateCommand).UnRegisterCommand(this);
            (ExportCommand as DelegateCommand).UnRegisterCommand(this);
            (ResetCommand as DelegateCommand).UnRegisterCommand(this);
            (ComponentChangedCommand as DelegateCommand).UnRegisterCommand(this);
        }

        /// <summary>
        /// Builds the node tree once from the model root components, filtered by
        /// ComponentExtension.HasMethodSetting, and expands every node in ComponentNodes.
        /// </summary>
        protected MethodManageViewModelBase()
        {
            this.ComponentNodes = new ObservableCollection<SelectableTreeNode>(CodeBasedEngineFacade.GetModelRootComponents().ToSelectableTreeNodes(ComponentExtension.HasMethodSetting));
            foreach (var item in ComponentNodes)
            {
                item.IsExpanded = true;
            }

            // Commands are wired only when the first node is a ComponentItemNode. For an empty
            // tree or another node type, every command property stays null, and OnClose relies on
            // that.
            if (this.ComponentNodes.FirstOrDefault() is ComponentItemNode)
            {
                this.ImportCommand = new DelegateCommand<ItemCommandParameter>(ImportCommandExecute, ImportCanExecute).RegisterCommand(this);
                this.ExportCommand = new DelegateCommand(ExportCommandExecute).RegisterCommand(this);
                this.ResetCommand = new DelegateCommand(ResetCommandExecute).RegisterCommand(this);
                this.ComponentChangedCommand = new DelegateCommand(ComponentChangeCommandExecute).RegisterCommand(this);
                this.ImportCurrentNodeCommand = new DelegateCommand(ImportCurrentNodeCommandExecute).RegisterCommand(this);
                this.ImportAllNodesCommand = new DelegateCommand(ImportAllNodesCommandExecute).RegisterCommand(this);
                this.ClearAndImportAllNodesCommand = new DelegateCommand(ClearAndImportAllNodesCommandExecute).RegisterCommand(this);
                this.SetDefaultCommand = new DelegateCommand<bool?>(SetDefaultCommandExecute).RegisterCommand(this);
            }
        }

        /// <summary>
        /// 构造体模板
        /// </summary>
        public C1FlexGrid TempalateFlexGrid { get; set; }

        #endregion
    }
}

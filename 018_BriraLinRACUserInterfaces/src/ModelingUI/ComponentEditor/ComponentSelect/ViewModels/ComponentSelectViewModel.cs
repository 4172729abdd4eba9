using System;
using System.Collections.Generic;
using System.Linq;

using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.ViewModel;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RvtWrapper.Core.Creation;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.Core.ComponentManager;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using Autodesk.Revit.ApplicationServices;
using BriraLin.RvtWrapper.Core.UI;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.ComponentSelect.ViewModels
{
    /// <summary>
    /// NonShared creation gives every dialog its own view model, so the level flags, the tree and
    /// the selected instances of one dialog never reach another.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class ComponentSelectViewModel : NotificationObject
    {
        public IUIDocument _uiDoc;
        [Import]
        internal IRevitModelManager RevitModelManager { get; set; }

        [Import]
        public ICreationApplication Application { get; set; }

        public IComponentGroupManager GroupManager { get; set; }

        /// <summary>
        /// MEF supplies the group manager through the constructor, while the imported properties
        /// are only set after construction, so this constructor must not use RevitModelManager or
        /// Application.
        /// </summary>
        [ImportingConstructor]
        public ComponentSelectViewModel(IComponentGroupManager grpManager)
        {
            GroupManager = grpManager;
        }

        public IList<LevelInfo> Levels { get; set; }
        public IList<ComponentTree> ComponentTreeData { get; set; }
        private bool? dialogResult;
        public bool? DialogResult//添加构件时确认|取消按钮的判定
        {
            get { return dialogResult; }
            set { dialogResult = value; RaisePropertyChanged(() => DialogResult); }
        }

        /// <summary>
        /// 当前用户选择的构件信息（包括构件类型和实例两个属性）
        /// </summary>
        public IList<ModelInstance> ComponentInstances { get; set; }

        public ICommand ConfirmCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }
        public ICommand CheckedCommand { get; private set; }
        public ICommand LevelQuanXuanCommand { get; private set; }
        public ICommand LevelQuanQingCommand { get; private set; }
        public ICommand LevelFanXuanCommand { get; private set; }
        public ICommand ComponentQuanXuanCommand { get; private set; }
        public ICommand ComponentQuanQingCommand { get; private set; }
        public ICommand ComponentFanXuanCommand { get; private set; }

        private void InitCommand()
        {
            ConfirmCommand = new DelegateCommand(ConfirmCommandExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);
            CheckedCommand = new DelegateCommand<ComponentTree>(CheckedCommandExecute);
            LevelQuanXuanCommand = new DelegateCommand(LevelQuanXuanCommandExecute);
            LevelQuanQingCommand = new DelegateCommand(LevelQuanQingCommandExecute);
            LevelFanXuanCommand = new DelegateCommand(LevelFanXuanCommandExecute);
            ComponentQuanXuanCommand = new DelegateCommand(ComponentQuanXuanCommandExecute);
            ComponentQuanQingCommand = new DelegateCommand(ComponentQuanQingCommandExecute);
            ComponentFanXuanCommand = new DelegateCommand(ComponentFanXuanCommandExecute);
        }

        //初始化楼层和构件分类
        public void InitData(IUIDocument uiDoc)
        {
            _uiDoc = uiDoc;
            // The storeys of the project, all ticked.
            Levels = RevitModelManager.ActiveRevitModel.ProjLayerMgr.Layers.Select(a => new LevelInfo
            {
                Layer = a,
                LevelName = a.Name,
                LevelBottomHeight = a.Level,
                LevelHeight = a.Level + a.Height,
                IsSelected = true
            }).ToList();
            ComponentTreeData = new List<ComponentTree>();
            InitComponentTree();
            InitCommand();
        }

        /// <summary>
        /// One node per ticked storey, holding a node per component group and a leaf per component
        /// type the storey has components of; all ticked.
        /// </summary>
        private void InitComponentTree()
        {
            ComponentTreeData.Clear();
            var instances = RevitModelManager.ActiveRevitModel.ModelComponentManager.GetAllComponentInstances();
            foreach (var level in Levels.Where(l => l.IsSelected))
            {
                var levelNode = new ComponentTree { Name = level.LevelName, Level = level.LevelBottomHeight, LayerId = level.Layer.Id };
                var types = instances.Where(i => i.ComponentDef != null && i.ComponentDef.LayerId == level.Layer.Id).Select(i => i.ComponentType).Distinct();
                foreach (var group in types.GroupBy(t => GroupManager.GetComponent(t) == null ? (ComponentGroupID?)null : GroupManager.GetComponent(t).GroupId))
                {
                    var componentGroup = group.Key == null ? null : GroupManager.GetGroup(group.Key.Value);
                    var groupNode = new ComponentTree { Name = componentGroup == null ? "其他" : componentGroup.GroupName, Level = level.LevelBottomHeight, LayerId = level.Layer.Id };
                    foreach (var type in group)
                    {
                        var componentClass = GroupManager.GetComponent(type);
                        groupNode.Children.Add(new ComponentTree { Name = componentClass == null ? type.ToString() : componentClass.Name, ComponentType = type, Level = level.LevelBottomHeight, LayerId = level.Layer.Id });
                    }
                    levelNode.Children.Add(groupNode);
                }
                if (levelNode.HasChild)
                {
                    ComponentTreeData.Add(levelNode);
                    levelNode.IsChecked = true;
                }
            }
            RaisePropertyChanged(() => ComponentTreeData);
        }

        /// <summary>
        /// The components of the ticked component types on their storeys.
        /// </summary>
        private IList<ModelInstance> GetCheckedInstances()
        {
            var picked = ComponentTreeData.SelectMany(t => t.GetNodeLeafChildren()).OfType<ComponentTree>().ToList();
            return RevitModelManager.ActiveRevitModel.ModelComponentManager.GetAllComponentInstances()
                .Where(i => i.ComponentDef != null && picked.Any(t => t.LayerId == i.ComponentDef.LayerId && t.ComponentType == i.ComponentType))
                .ToList();
        }

        /// <summary>
        /// 确认：the ticked components are the window's result.
        /// </summary>
        private void ConfirmCommandExecute()
        {
            ComponentInstances = GetCheckedInstances();
            DialogResult = true;
        }

        private void CancelCommandExecute()
        {
            DialogResult = false;
        }

        /// <summary>
        /// A node ticked or unticked: the picked components follow.
        /// </summary>
        private void CheckedCommandExecute(ComponentTree param)
        {
            if (param == null) return;
            ComponentInstances = GetCheckedInstances();
            RaisePropertyChanged(() => ComponentInstances);
        }

        public void LevelQuanXuanCommandExecute()
        {
            if (Levels == null || Levels.Count == 0)
            {
                return;
            }
            foreach (var lf in Levels)
            {
                lf.IsSelected = true;
            }
            InitComponentTree();
        }

        private void LevelQuanQingCommandExecute()
        {
            if (Levels == null || Levels.Count == 0)
            {
                return;
            }
            foreach (var lf in Levels)
            {
                lf.IsSelected = false;
            }
            InitComponentTree();
        }

        private void LevelFanXuanCommandExecute()
        {
            if (Levels == null || Levels.Count == 0)
            {
                return;
            }
            foreach (var lf in Levels)
            {
                lf.IsSelected = !lf.IsSelected;
            }
            InitComponentTree();
        }

        private void ComponentQuanXuanCommandExecute()
        {
            if (ComponentTreeData == null || ComponentTreeData.Count == 0)
            {
                return;
            }
            foreach (var item in ComponentTreeData)
            {
                item.IsChecked = true;
            }
        }

        private void ComponentQuanQingCommandExecute()
        {
            if (ComponentTreeData == null || ComponentTreeData.Count == 0)
            {
                return;
            }
            foreach (var item in ComponentTreeData)
            {
                item.IsChecked = false;
            }
        }

        private void ComponentFanXuanCommandExecute()
        {
            if (ComponentTreeData == null || ComponentTreeData.Count == 0)
            {
                return;
            }
            // Each leaf is flipped on its own; the storey and group nodes follow their leaves.
            foreach (var leaf in ComponentTreeData.SelectMany(Leaves).ToList())
            {
                leaf.IsChecked = !(leaf.IsChecked == true);
            }
        }

        private static IEnumerable<CheckableTreeNode> Leaves(CheckableTreeNode node)
        {
            return node.HasChild ? node.Children.SelectMany(Leaves) : new[] { node };
        }
    }
}

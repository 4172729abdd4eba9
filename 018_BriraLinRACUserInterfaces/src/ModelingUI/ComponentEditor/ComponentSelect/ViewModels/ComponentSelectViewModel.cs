/*
 * Backs a dialog in which the user picks storeys and component groups for calculation. The chosen
 * model instances are kept in ComponentInstances and shown as a tree of storey nodes, group nodes
 * and component leaves. MEF builds the view model with a group manager and imports the model
 * manager; InitData must run next, because it fills Levels and the tree and only then creates the
 * commands. Each storey command filters ComponentInstances, clears the tree and rebuilds it from
 * the storey selection. Each component command checks or unchecks the storey nodes and adds or
 * removes the instances they cover, while the selection mode is recorded on the model manager's
 * SelectInstanceParams.
 */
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
using BriraLin.RAC.Core.DB.Component;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using Autodesk.Revit.ApplicationServices;
using BriraLin.RvtWrapper.Core.UI;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.ComponentSelect.ViewModels
{
    /// <summary>
    /// NonShared makes MEF create a fresh view model for each import, so tree and selection state
    /// do not carry over between dialogs.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class ComponentSelectViewModel : NotificationObject
    {
        public IUIDocument _uiDoc;
        /// <summary>
        /// Supplies the layers with their instances, and holds the selection mode and calculation
        /// kind that the commands update.
        /// </summary>
        [Import]
        internal IRevitModelManager RevitModelManager { get; set; }

        [Import]
        public ICreationApplication Application { get; set; }

        /// <summary>
        /// Not imported; only the importing constructor sets it. It supplies
        /// ComponentClassesByTypes for GetGroupGuid and the group names shown on group nodes.
        /// </summary>
        public IComponentGroupManager GroupManager { get; set; }

        /// <summary>
        /// MEF calls this with the exported group manager and sets the [Import] properties only
        /// after it returns, so RevitModelManager cannot be used here.
        /// </summary>
        [ImportingConstructor]
        public ComponentSelectViewModel(IComponentGroupManager grpManager)
        {
            GroupManager = grpManager;
        }

        /// <summary>
        /// Holds one entry per model layer, built in InitData; IsSelected marks the included
        /// storeys, and entries are looked up by Layer.Id.
        /// </summary>
        public IList<LevelInfo> Levels { get; set; }
        /// <summary>
        /// Roots are storey nodes whose children are group nodes, each holding one component leaf;
        /// the component commands set IsChecked on the roots.
        /// </summary>
        public IList<ComponentTree> ComponentTreeData { get; set; }
        private bool? dialogResult;
        /// <summary>
        /// Null until the user answers; Confirm and Cancel run their model-manager step only while
        /// it is still null, so a second press just overwrites the result.
        /// </summary>
        public bool? DialogResult//添加构件时确认|取消按钮的判定
        {
            get { return dialogResult; }
            set { dialogResult = value; RaisePropertyChanged(() => DialogResult); }
        }

        /// <summary>
        /// 当前用户选择的构件信息（包括构件类型和实例两个属性）
        /// </summary>
        public IList<ModelInstance> ComponentInstances { get; set; }

        /// <summary>
        /// All nine stay null until InitData calls InitCommand, so bindings made before that see no
        /// commands.
        /// </summary>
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
            // Levels must exist before InitComponentTree runs, which skips any layer without a
            // matching LevelInfo.
            Levels = RevitModelManager.Layers.Select(a => new LevelInfo(a)).ToList();
            ComponentTreeData = new List<ComponentTree>();
            InitComponentTree();
            InitCommand();
        }

        /// <summary>
        /// Appends to ComponentTreeData without clearing it, so callers that rebuild clear it
        /// first. For each storey, the first of its instances in ComponentInstances creates the
        /// storey node; then each instance adds a group node named from the project's groups,
        /// holding one leaf for that instance. A storey with no such instances gets no node.
        /// </summary>
        private void InitComponentTree()
        {
            var componentTypes = GroupManager.ComponentClassesByTypes;
            // Becomes true once any storey is selected; if none is, For_BranchWork selects every
            // storey and checks the group nodes.
            bool isPatent = false;
            foreach (var layer in RevitModelManager.Layers)
            {
                var level = Levels.FirstOrDefault(a => a.Layer.Id == layer.Id);

                if (level != null)
                {
                    if (level.IsSelected == true)
                    {
                        isPatent = true;
                    }
                }
                else
                    continue;

                ComponentTree levelNode = null;
                // A null ComponentInstances yields an empty list, so no nodes are built.
                List<ModelInstance> insts = ComponentInstances == null ? new List<ModelInstance>() : ComponentInstances.Where(a => a.Layer != null && a.Layer.Id == layer.Id).ToList();
                foreach (var inst in insts)
                {
                    var groupGuid = GetGroupGuid(inst, componentTypes);
                    var pNode = ComponentTreeData.FirstOrDefault(a => a.Group != null && a.LayerId == layer.Id && a.Group.GroupId == groupGuid);

                    //先构建楼层节点
                    if (levelNode == null)
                        ComponentTreeData.Add(levelNode = new ComponentTree { Name = this.RevitModelManager.Layers.First(a => a.Id == layer.Id).Name, Level = level.LevelBottomHeight, LayerId = level.Layer.Id });

                    var groupNameGuid = groupGuid;
                    // FirstOrDefault returns null when the project has no such group, and the
                    // following GroupName access then throws; the no-group value from GetGroupGuid
                    // is one such case.
                    var groupName = GroupManager.Groups.Values.Where(a => a.GroupId == groupNameGuid).FirstOrDefault().GroupName;
                    pNode = new ComponentTree { Name = groupName, Group = new ComponentGroup { GroupId = groupGuid, GroupName = groupName }, LayerId = layer.Id };
                    levelNode.Children.Add(pNode);
                    //再构建构建节点
                    pNode.Children.Add(new ComponentTree { Name = inst.Name, GroupId = groupGuid, ComponentType = inst.ComponentType, LayerId = layer.Id });
                }
            }
            //判断计量类型，工作量还是局部计量
            if (isPatent == false)
            {
                For_BranchWork();

            }
        }

        /// <summary>
        /// 获取构件所属分类。直接通过ModelInstance.ComponentType.Group属性获取时获得的分类对象状态非正常
        /// </summary>
        /// <param name="inst"></param>
        /// <param name="componentTypes"></param>
        /// <returns></returns>
        private ComponentGroupID GetGroupGuid(ModelInstance inst, IDictionary<ComponentType, ComponentClass> componentTypes)
        {
            // A linear search compares each class's TypeId with the instance's ComponentType, and
            // the GroupId of the first match is returned.
            foreach (var item in componentTypes)
            {
                // The single-element array makes this inner loop run exactly once per class.
                foreach (var ct in new[] { item.Value.TypeId })
                {
                    if (ct == inst.ComponentType)
                    {
                        return item.Value.GroupId;
                    }
                }
            }
            // Returned when no class has the instance's type.
            return default(ComponentGroupID);
        }

        /// <summary>
        /// On the first answer, the model manager updates the calculation kind before DialogResult
        /// becomes true.
        /// </summary>
        private void ConfirmCommandExecute()
        {
            if (DialogResult == null)
            {
                //更新当前计量类别
                RevitModelManager.UpdateCalcKind();
            }
            DialogResult = true;
        }

        /// <summary>
        /// On the first answer, the selection is refreshed only when the model manager does not
        /// report it outdated; DialogResult then becomes false either way.
        /// </summary>
        private void CancelCommandExecute()
        {
            if (DialogResult == null)
            {
                if (!RevitModelManager.SelectionOutdated)
                {
                    RevitModelManager.RefreshSelection();
                }
            }
            DialogResult = false;
        }

        /// <summary>
        /// Records the selection mode after a node's check box changes; a null node is ignored.
        /// </summary>
        private void CheckedCommandExecute(ComponentTree param)
        {
            if (param == null) return;

            // Looks for a storey node that has param as a direct child, meaning param is a group
            // node.
            var c = ComponentTreeData.FirstOrDefault(a =>
            {
                return a.Children.Any(b => b == param);
            });

            // Example: unchecking the last checked group under a storey gives NoSelect, while one
            // or more checked groups give ComponentSelect. A storey node or a leaf has no root
            // parent, so it sets LayerSelect.
            if (c != null)
                RevitModelManager.SelectInstanceParams.ChoosedCalcType = c.Children.Count(a => a.IsChecked == true) == 0 ? CalcType.NoSelect : CalcType.ComponentSelect;
            else
                RevitModelManager.SelectInstanceParams.ChoosedCalcType = CalcType.LayerSelect;
        }

        /// <summary>
        /// 构件类型界面左侧选中/未选中所有楼层
        /// </summary>
        public void LevelQuanXuanCommandExecute()
        {
            // Without storeys there is nothing to select, so the tree is left as is.
            if (Levels == null || Levels.Count == 0)
            {
                return;
            }
            if (ComponentInstances != null)
            {
                // Instances from whole-storey selection are dropped and component-level picks are
                // kept; the tree is cleared because InitComponentTree appends.
                ComponentInstances = ComponentInstances.Where(a => a.CalcType != CalcType.LayerSelect).ToList();

                //全选和清空
                foreach (var lf in Levels)
                {
                    lf.IsSelected = true;
                }
                ComponentTreeData.Clear();
            }
            foreach (var lf in Levels)
            {
                lf.IsSelected = true;
            }
            // With every storey selected, isPatent ends true, so For_BranchWork does not run.
            InitComponentTree();
        }

        /// <summary>
        /// Deselects every storey and rebuilds. Because no storey remains selected,
        /// InitComponentTree then calls For_BranchWork, which selects every storey again and checks
        /// the group nodes.
        /// </summary>
        private void LevelQuanQingCommandExecute()
        {
            if (Levels == null || Levels.Count == 0)
            {
                return;
            }
            if (ComponentInstances != null)
            {
                ComponentInstances = ComponentInstances.Where(a => a.CalcType != CalcType.LayerSelect).ToList();

                ComponentTreeData.Clear();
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
            if (ComponentInstances != null)
            {
                ComponentInstances = ComponentInstances.Where(a => a.CalcType != CalcType.LayerSelect).ToList();

                ComponentTreeData.Clear();
            }
            // Inverts each storey's selection; if none stays selected, the rebuild falls through
            // to For_BranchWork as in LevelQuanQingCommandExecute.
            foreach (var lf in Levels)
            {
                if (lf.IsSelected == false)
                {
                    lf.IsSelected = true;
                }
                else
                {
                    lf.IsSelected = false;
                }
            }
            InitComponentTree();
        }

        /// <summary>
        /// 构件类型界面右侧选中/未选中所有构件类型
        /// </summary>
        private void ComponentQuanXuanCommandExecute()
        {
            // Checks every storey node and adjusts ComponentInstances storey by storey.
            if (ComponentTreeData == null || ComponentTreeData.Count == 0)
            {
                return;
            }
            IEnumerable<ModelInstance> layerSelInsts;
            foreach (var item in ComponentTreeData)
            {
                item.IsChecked = true;
                // The storey's instances matched by any of its group nodes. They are subtracted
                // below with Except, which also drops duplicate entries from the result.
                var unloadedInsts = GetInstances(RevitModelManager.Layers, item.Children.OfType<ComponentTree>());
                if (ComponentInstances != null)
                {
                    // Picks on this storey node that are not whole-storey, judged by CompareTo
                    // with the instance's layer, group and type.
                    var c = ComponentInstances.Where(i => i.Layer != null && i.CalcType != CalcType.LayerSelect && item.CompareTo(i.Layer.Id, GetGroupGuid(i, GroupManager.ComponentClassesByTypes), i.ComponentType));
                    if (c == null || c.Count() == 0)
                    {
                        // When none are found, every instance of the storey is added, and the
                        // Except below removes those its group nodes cover. Only the storey's
                        // uncovered instances remain added.
                        layerSelInsts = RevitModelManager.Layers.Where(a => a.Id == item.LayerId).SelectMany(a => a.Instances);
                        ComponentInstances = ComponentInstances.Concat(layerSelInsts).Except(unloadedInsts).ToList();
                    }
                    else
                    {
                        // Otherwise, the component-level picks matching this storey node are
                        // dropped and the instances of its unchecked group nodes are added, again
                        // minus the covered set.
                        var keptInstances = ComponentInstances.Where(i => !(i.Layer != null && i.CalcType == CalcType.ComponentSelect && item.CompareTo(i.Layer.Id, GetGroupGuid(i, GroupManager.ComponentClassesByTypes), i.ComponentType)));
                        ComponentInstances = keptInstances.Concat(GetInstances(RevitModelManager.Layers, item.Children.Except(item.Children.Where(a => a.IsChecked == true)).OfType<ComponentTree>())).Except(unloadedInsts).ToList();
                    }
                }
            }
        }

        /// <summary>
        /// Unchecks every storey node and removes from ComponentInstances the component-level picks
        /// that match it; whole-storey instances stay.
        /// </summary>
        private void ComponentQuanQingCommandExecute()
        {
            if (ComponentTreeData == null || ComponentTreeData.Count == 0)
            {
                return;
            }
            foreach (var item in ComponentTreeData)
            {
                item.IsChecked = false;
                if (ComponentInstances != null)
                {
                    // Materialised with ToList before removal, since removing from a List<T> while
                    // a Where over it is being enumerated would throw. Remove changes
                    // ComponentInstances in place, whereas the other commands assign new lists.
                    var c = ComponentInstances.Where(i => i.Layer != null && i.CalcType == CalcType.ComponentSelect && item.CompareTo(i.Layer.Id, GetGroupGuid(i, GroupManager.ComponentClassesByTypes), i.ComponentType)).ToList();
                    if (c != null)
                    {
                        foreach (var delInst in c)
                        {
                            ComponentInstances.Remove(delInst);
                        }
                    }
                }
            }
        }

        private void ComponentFanXuanCommandExecute()
        {
            if (ComponentTreeData == null || ComponentTreeData.Count == 0)
            {
                return;
            }
            // Toggles each storey node's check and swaps its matching instances between
            // component-level and whole-storey.
            foreach (var item in ComponentTreeData)
            {
                if (item.IsChecked == true)
                {
                    item.IsChecked = false;
                }
                else
                {
                    item.IsChecked = true;
                }
                var unloadedInsts = GetInstances(RevitModelManager.Layers, item.Children.OfType<ComponentTree>());
                if (ComponentInstances != null)
                {
                    var c = ComponentInstances.Where(i => i.Layer != null && i.CalcType == CalcType.ComponentSelect && item.CompareTo(i.Layer.Id, GetGroupGuid(i, GroupManager.ComponentClassesByTypes), i.ComponentType)).ToList();
                    if (c == null || c.Count() == 0)
                    {
                        var insts = GetInstances(RevitModelManager.Layers, item.Children.OfType<ComponentTree>());
                        ComponentInstances = ComponentInstances.Concat(insts).Except(unloadedInsts).ToList();
                    }
                    else
                    {
                        // The matching component-level picks are removed, then every instance of
                        // the storey is added, minus those its group nodes cover.
                        foreach (var delInst in c)
                        {
                            ComponentInstances.Remove(delInst);
                        }
                        ComponentInstances = ComponentInstances.Concat(RevitModelManager.Layers.Where(a => a.Id == item.LayerId).SelectMany(a => a.Instances)).Except(unloadedInsts).ToList();
                    }
                }
            }
        }
        #region 原来的处理方式
        /// <summary>
        /// Evaluated lazily, so trees is read whenever the result is enumerated, for instance
        /// inside Except when ToList runs.
        /// </summary>
        private IEnumerable<ModelInstance> GetInstances(IEnumerable<Layer> layers, IEnumerable<ComponentTree> trees)
        {
            // The storey is taken from the first tree node only, so an empty set of nodes returns
            // no instances; instances are kept when any node matches them.
            return layers.Where(a => trees.FirstOrDefault() != null && a.Id == trees.FirstOrDefault().LayerId).SelectMany(a => a.Instances.Where(i => trees.Any(t => t.CompareTo(i))));
        }



        /// <summary>
        /// 分工作量时勾选全部构件
        /// </summary>
        private void For_BranchWork()
        {
            // Selects every storey and checks every group node in the tree.
            foreach (var item in RevitModelManager.Layers)
            {
                // Levels was built from these same layers in InitData, so each lookup finds its
                // entry.
                Levels.First(l => l.Layer.Id == item.Id).IsSelected = true;
                // The checks repeat once per instance of each layer; when no layer has instances,
                // no group node is checked, though the storeys are still selected.
                foreach (var m in item.Instances)
                {
                    foreach (var n in ComponentTreeData)
                    {
                        foreach (var t in n.Children)
                        {
                            t.IsChecked = true;
                        }
                    }
                }
            }

        }
        #endregion
    }
}

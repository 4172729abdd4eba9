/*
 * Drives a window where the user picks model instances not already in a given list and adds them
 * to the selected time-manager item. InitializeTree builds a checkable tree with three levels:
 * layer, component group and instance. The commands walk the checked nodes and fill
 * AddWindowComponentSet on the shared TimeManagerWindowViewModel. Highlight only fills that set
 * and sets two enum flags. Add also closes the window, appends the instances to the selected
 * item's component list and asks the main view model to refresh. InitializeTree must run before
 * any command, because the walk reads ComponentTreeViewModels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using System.Windows;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.DateViewModel;
using BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.DateViewModel.Enums;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.WindowViewModel
{
    /// <summary>
    /// 添加构件窗口ViewModel
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class AddComponentWindowViewModel : NotificationObject
    {
        private IList<ComponentTreeViewModel> componentTreeViewModels;
        [Import]
        public TimeManagerWindowViewModel TimeManagerWindowViewModel { get; set; }
        [Import]
        public IRevitModelManager RevitModelManager { get; set; }
        [Import]
        public IComponentGroupManager GroupManager { get; set; }

        public IList<ComponentTreeViewModel> ComponentTreeViewModels
        {
            get { return componentTreeViewModels; }
            // Raising the change notification lets the view rebind whenever the tree is replaced,
            // including the sorted copy made at the end of InitializeTree.
            set
            {
                componentTreeViewModels = value;
                this.RaisePropertyChanged("ComponentTreeViewModels");
            }
        }

        public DelegateCommand HighLightCommand { get; set; }

        public DelegateCommand<Window> AddCommand { get; set; }

        public DelegateCommand<Window> CancelCommand { get; set; }

     
        /// <summary>
        /// This recreates the shared set on every call, so it holds only the current checked
        /// leaves. Only a node whose IsChecked equals false is skipped, so any other state is
        /// walked. A root or group with no children is pruned.
        /// </summary>
        private void FunGetAddInstances()
        {
            TimeManagerWindowViewModel.AddWindowComponentSet = new List<ModelInstance>();
            foreach (var rootNode in ComponentTreeViewModels)
            {
                if (rootNode.IsChecked == false||rootNode.Children.Count==0)
                {
                    continue;
                }
                foreach (var innerNode in rootNode.Children)
                {
                    if (innerNode.IsChecked == false||innerNode.Children.Count==0)
                    {
                        continue;
                    }
                    foreach (var innerInnerNode in innerNode.Children)
                    {
                        if (innerInnerNode.IsChecked == false)
                        {
                            continue;
                        }
                        // A leaf that is not a ComponentTreeViewModel is ignored.
                        var treeView = innerInnerNode as ComponentTreeViewModel;
                        if (treeView!=null)
                        {
                            TimeManagerWindowViewModel.AddWindowComponentSet.Add(treeView.ComponentInstance);
                        }
                    }
                }
            }
        }

        private void FunHighLightInstances()
        {
            // The set is filled first because the main view model reads it when it reacts to the
            // highlight flags.
            FunGetAddInstances();
            TimeManagerWindowViewModel.IdingEventEnum = IdingEventEnum.HighLight;
            TimeManagerWindowViewModel.HighLightEnum = HighLightEnum.HighLightAddInstances;
        }
        private void FunAddInstances(Window window)
        {
            FunGetAddInstances();

            // The window is closed before the additions, and the set stays usable on the main view
            // model afterwards.
            window.Close();
            foreach (var item in TimeManagerWindowViewModel.AddWindowComponentSet)
            {
                TimeManagerWindowViewModel.TimeManagerSelectItem.ComponentList.Add(item);
            }

            // The selection is updated from the grown list before SetSelectedComponentData redraws
            // the panel from it.
            TimeManagerWindowViewModel.SetSelectComponent(TimeManagerWindowViewModel.TimeManagerSelectItem.ComponentList);

            TimeManagerWindowViewModel.SetSelectedComponentData(); //构件选中重绘面板
        }

        private void FunCancelNotAddInstances(Window window)
        {
            window.Close();
        }
        /// <summary>
        /// 初始化树
        /// </summary>
        public void InitializeTree(IList<ModelInstance> componentInstances)
        {

            ComponentTreeViewModels = new List<ComponentTreeViewModel>();
            var revitModel = RevitModelManager.ActiveRevitModel;
            foreach (var layer in revitModel.ProjLayerMgr.Layers)
            {
                // A layer with no component defines gets no node.
                var modelComponentType = revitModel.ModelComponentManager.GetLayerComponentDefines(layer.Id);
                if (modelComponentType == null)
                {
                    continue;
                }

                ComponentTreeViewModel rootNodeViewModel = new ComponentTreeViewModel();
                rootNodeViewModel.Name = layer.Name;
                rootNodeViewModel.Level = layer.Level;
                foreach (var type in modelComponentType.Keys)
                {
                    // A component type the group manager does not know is skipped.
                    var componentClass = GroupManager.GetComponent(type);
                    if (componentClass == null)
                    {
                        continue;
                    }

                    var groupName = GroupManager.GetGroup(componentClass.GroupId).GroupName;
                    // An existing group node with the same name is reused, so several component
                    // types in one group share a node.
                    var groupNodes = rootNodeViewModel.Children.Where(child => child.Name.Equals(groupName)).ToList();
                    ComponentTreeViewModel groupNodeViewModel = new ComponentTreeViewModel {Name = groupName};
                    groupNodeViewModel.Parent = rootNodeViewModel;
                    if (groupNodes.Count != 0)
                    {
                        var firstGroupNodeViewModels = groupNodes[0] as ComponentTreeViewModel;
                        if (firstGroupNodeViewModels != null)
                        {
                            groupNodeViewModel = firstGroupNodeViewModels;
                        }
                    }
                    var defines = modelComponentType[type];
                    foreach (var define in defines)
                    {
                        foreach (var instance in revitModel.ModelComponentManager.GetComponentInstances((ComponentDefine)define))
                        {
                            // An instance whose RvtId matches one in componentInstances is not
                            // offered again.
                            if (!componentInstances.Any(i => i.RvtId.Equals(instance.RvtId)))
                            {
                                string name = String.Empty;//实例名字
                                // The display name comes from the property with this fixed
                                // identifier, with inherited lookup enabled as the last argument.
                                var property = RevitModelManager.ActiveRevitModel.ComponentPropertyMgr.GetProperty(instance,
                                    "11b0e265-c024-484f-af1f-c700ee35868e", true);
                                if (property != null)
                                {
                                    name = property.Text;
                                }

                                // A missing or empty name falls back to the placeholder, so every
                                // leaf shows some text.
                                if (name.Equals(string.Empty))
                                {
                                    name = "<未命名>";
                                }
                            
                                ComponentTreeViewModel instanceNodeViewModel = new ComponentTreeViewModel
                                {
                                    Parent = groupNodeViewModel,
                                    Name = name,
                                    ComponentInstance = instance
                                };
                                groupNodeViewModel.Children.Add(instanceNodeViewModel);
                            }
                        }
                    }
                    // A new group node is attached only if it received at least one instance; a
                    // reused node is already under the root.
                    if(groupNodes.Count==0 && groupNodeViewModel.Children.Count!=0)
                    {
                        rootNodeViewModel.Children.Add(groupNodeViewModel);
                    }

                }
                // Layers whose groups all ended up empty are left out.
                if (rootNodeViewModel.Children.Count != 0)
                {
                    ComponentTreeViewModels.Add(rootNodeViewModel);
                }
            }

            // Layers are ordered by ascending Level. Assigning through the setter raises a second
            // notification with the sorted list.
            ComponentTreeViewModels = ComponentTreeViewModels.OrderBy(a => a.Level).ToList();
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public AddComponentWindowViewModel()
        {
            // The commands are created here. The imported managers and the main view model are
            // used only when a command runs or InitializeTree is called.
            HighLightCommand = new DelegateCommand(
                FunHighLightInstances);

            AddCommand = new DelegateCommand<Window>(
                FunAddInstances);

            CancelCommand = new DelegateCommand<Window>(
                FunCancelNotAddInstances);
        }

    }
}

/*
 * Provides two MEF-exported view models for the method-of-work screens, and the NonShared policy
 * gives each import a fresh instance. QdMethodViewModel is exported as IMethod under the contract
 * "Qd" and keeps a QdFeaturesControlViewModel. Initialize subscribes a private event that
 * re-points that view model whenever RelationMethodData is set to a non-null item.
 * MaintainPropertyViewModel backs a property dialog: Initialize builds a sorted tree of component
 * groups from a ComponentDefine, picks the node that matches a type name and loads its show
 * properties. The accept command writes those properties back to the current model before it sets
 * DialogResult.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.MethodOfWork.Interfaces;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodControlViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels
{
    /// <summary>
    /// 清单编制界面
    /// </summary>
    [Export("Qd", typeof(IMethod))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QdMethodViewModel : NotificationObject, IMethod
    {
        /// <summary>
        ///工法分类列表
        /// </summary>
        private IList<MethodDataBase> _methodCls;

        /// <summary>
        /// 工法管理业务层
        /// </summary>
        private IMethodManager _mmanager;

        /// <summary>
        /// 模型管理业务层
        /// </summary>
        private IRevitModelManager _rmanager;

        /// <summary>
        /// 相关工法列表
        /// </summary>
        private ObservableCollection<MethodDataBase> _relationMethodDatas;

        /// <summary>
        /// 当前选择的相关工法
        /// </summary>
        private MethodDataBase _relationMethodData;

        /// <summary>
        /// 当前工法信息控件VM
        /// </summary>
        private QdFeaturesControlViewModel _qdFeaturesControlViewModel;

        public IMethodManager MethodManager { get { return _mmanager; } }

        public bool IsQd { get; private set; }

        /// <summary>
        /// The component the methods are of, as its caller names it.
        /// </summary>
        public string ComponentName { get; set; }

        /// <summary>
        /// The method shown, as the caller hands it for saving; null before one is.
        /// </summary>
        public BriraLin.RAC.Core.DB.MethodOfWork.MethodInfo Method { get; set; }

        public IRevitModelManager RevitModelManager
        {
            get { return _rmanager; }
        }

        /// <summary>
        /// 选择变化事件
        /// </summary>
        private event Action<MethodDataBase> SelectedItemChanged;

        public ObservableCollection<MethodDataBase> RelationMethodDatas
        {
            get { return _relationMethodDatas; }
            set
            {
                _relationMethodDatas = value;
                RaisePropertyChanged("RelationMethodDatas");
            }
        }

        /// <summary>
        /// 选择的工法分类。
        ///包括工艺和构件类型。
        /// </summary>
        public MethodDataBase RelationMethodData
        {
            get
            {
                return _relationMethodData;
            }
            set
            {
                // The change notification is raised even for null, but only a non-null selection
                // reaches SelectedItemChanged, so clearing the selection leaves
                // QdFeaturesControlViewModel showing the previous item.
                _relationMethodData = value;
                RaisePropertyChanged("RelationMethodData");
                if (_relationMethodData == null) return;
                if (SelectedItemChanged != null) SelectedItemChanged(_relationMethodData);
            }
        }

        /// <summary>
        /// 当前工法信息
        /// </summary>
        public QdFeaturesControlViewModel QdFeaturesControlViewModel
        {
            get { return _qdFeaturesControlViewModel; }
            set
            {
                _qdFeaturesControlViewModel = value;
                RaisePropertyChanged("QdFeaturesControlViewModel");
            }
        }

        /// <summary>
        /// 初始化。包括收集初始数据。
        /// </summary>
        public void Initialize(IList<MethodDataBase> methodClss)
        {
            // Both methodClss and the list from GetMethods must hold at least one item, because
            // the features view model is seeded with element 0 of each and an empty list throws on
            // that index.
            _methodCls = methodClss;
            // Each Initialize call starts the related list as a new, empty collection.
            RelationMethodDatas = new ObservableCollection<MethodDataBase>();//工法分类列表
            //当前工法信息控件VM
            QdFeaturesControlViewModel =
                new QdFeaturesControlViewModel(_methodCls[0], GetMethods()[0]);
            //按当前选择的工法分类筛选工法分类数据
            SelectedItemChanged += a =>
            {
                // GetMethods is queried again on every selection, and the method whose ID equals
                // the selected item's ID is passed on, or null when none matches. Each Initialize
                // call adds another handler, so after two calls every selection runs Change twice.
                QdFeaturesControlViewModel.Change(a, GetMethods().FirstOrDefault(_ => _.ID == a.ID));
            };
        }

        /// <summary>
        /// 获取所有工法。
        /// </summary>
        public IList<MethodDataBase> GetMethods()
        {
            // Returns whatever the method manager yields on each call; nothing is cached, so every
            // selection change asks the manager again.
            return _mmanager.GetQdMethods();
        }

        public QdMethodViewModel()
        {

        }
    }

    /// <summary>
    /// 维护属性对话框。包括 创建 修改 查看
    /// 可以赋予和修改 类型、构件类型等
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class MaintainPropertyViewModel : NotificationObject
    {
        /// <summary>
        /// 构件类型
        /// </summary>
        private ComponentDefine _comDefine;
        /// <summary>
        /// The component class of the node picked in Initialize, or null when no top-level tree
        /// node's text equals the given type name.
        /// </summary>
        private Core.DB.Component.ComponentClass _componentType;
        private string _componentTypeName;
        private IComponentGroupManager _groupManager;

        /// <summary>
        /// MEF sets this after construction, and the private getter means only this class reads the
        /// group manager.
        /// </summary>
        [Import]
        public IComponentGroupManager GroupManager
        {
            private get { return _groupManager; }
            set { _groupManager = value; }
        }

        /// <summary>
        /// 模型管理业务层
        /// </summary>
        private IRevitModelManager _rmanager;

        /// <summary>
        /// The top-level group nodes of the dialog, sorted by group name and replaced as a whole on
        /// each Initialize.
        /// </summary>
        private IList<Models.PropertyTreeNode> _outputTreeData;

        [Import]
        public IRevitModelManager RevitModelManager
        {
            private get { return _rmanager; }
            set { _rmanager = value; }
        }

        /// <summary>
        /// Null while the dialog is open and true after accept; exit publishes false and then
        /// resets the value to null.
        /// </summary>
        private bool? _dialogResult;
        /// <summary>
        /// 接受，取消
        /// </summary>
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set
            {
                _dialogResult = value;
                RaisePropertyChanged("DialogResult");
            }
        }

        /// <summary>
        /// 构件类型的树列表。
        /// </summary>
        public IList<Models.PropertyTreeNode> OutputTreeData
        {
            get { return _outputTreeData; }
            set
            {
                _outputTreeData = value;
                RaisePropertyChanged("OutputTreeData");
            }
        }

        private IList<Core.DB.Property.PropertyShowItem> _propertyDatas;

        /// <summary>
        /// 构件属性列表。 包括 属性名称 属性计算方式 属性值等
        /// </summary>
        public IList<Core.DB.Property.PropertyShowItem> PropertyDatas
        {
            get { return _propertyDatas; }
            set
            {
                _propertyDatas = value;
                RaisePropertyChanged("PropertyDatas");
            }
        }

        /// <summary>
        /// 构件属性树子项的事件
        /// </summary>
        private DelegateCommand<Models.PropertyTreeNode> _treeSelectedChanged;

        /// <summary>
        ///接受按钮的事件
        /// </summary>
        private DelegateCommand _acceptCommand;

        /// <summary>
        /// 取消按钮的事件
        /// </summary>
        private DelegateCommand _exitCommand;

        /// <summary>
        /// 属性对话框初始化
        /// </summary>
        /// <param name="comDefine">构件类型</param>
        /// <param name="componentTypeName">构件类型名称</param>
        public void Initialize(ComponentDefine comDefine, string componentTypeName)
        {
            _comDefine = comDefine;
            _componentTypeName = componentTypeName;
            OutputTreeData = GetPropertyTreeView();
            // Only the top-level nodes are compared with the type name, and the first match wins.
            var selectedNode = OutputTreeData.FirstOrDefault(node => node.Text == _componentTypeName);
            _componentType = selectedNode != null ? selectedNode.DefindData : null;
            // Without a match the list is empty rather than null, so SavePropertyShowValue can
            // still loop over it without failing.
            PropertyDatas = _componentType != null
                ? GetPropertyDatas(_componentType, _componentTypeName)
                : new List<Core.DB.Property.PropertyShowItem>();
        }

        /// <summary>
        /// 获取构件类型的上级类型名称
        /// </summary>
        /// <param name="componentType">构件类型</param>
        private IList<string> GetParentDefineNames(Core.DB.Component.ComponentClass componentType)
        {
            IList<string> parentNames = new List<string>();
            IList<string> parents = new List<string>();
            foreach (var datum in _comDefine.QuantitiesCombinationItems.Where(datum => datum.ComponentName == componentType.Name))
            {
                parentNames.Add(datum.ParentDefineName);
                break;
            }
            for (; ; )
            {
                var have = false;
                foreach (var datum in _comDefine.QuantitiesCombinationItems)
                {
                    if (parentNames.Contains(datum.ComponentName) && !parentNames.Contains(datum.ParentDefineName))
                    {
                        have = true;
                        parents.Add(datum.ParentDefineName);
                    }
                }
                foreach (var datum in _comDefine.QuantitiesCombinationItems)
                {
                    if (parentNames.Contains(datum.ComponentName))
                    {
                        parents.Add(datum.ParentDefineName);
                    }
                }
                foreach (var parent in parents)
                {
                    if (!parentNames.Contains(parent))
                    {
                        parentNames.Add(parent);
                    }
                }
                if (have == false)
                {
                    break;
                }
                have = false;
            }
            return parentNames;
        }

        /// <summary>
        /// 获得工法类型树
        /// </summary>
        private IEnumerable<string> GetListParentComponentGroupNames()
        {
            // Collects each distinct parent define name once, in the order the combination items
            // list them.
            IList<string> objectParentNames = new List<string>();
            foreach (var groupInfo in _comDefine.QuantitiesCombinationItems)
            {
                if (objectParentNames.Contains(groupInfo.ParentDefineName))
                {
                    continue;
                }
                objectParentNames.Add(groupInfo.ParentDefineName);
            }

            string theParentName = string.Empty;
            // The root is the first name that some item lists as both its component and its
            // parent. Example: items (component Root, parent Root), (Wall, Struct) and (Beam,
            // Struct) give [Root, Struct], and removing Root leaves [Struct].
            foreach (string parentName in objectParentNames)
            {
                if (_comDefine.QuantitiesCombinationItems.Any(q => q.ParentDefineName == q.ComponentName && q.ComponentName == parentName))
                {
                    theParentName = parentName;
                    break;
                }
            }

            //去掉结构类型，这个类型不需要
            objectParentNames.Remove(theParentName);
            return objectParentNames;
        }

        /// <summary>
        /// 获得工艺类型树
        /// </summary>
        private IList<Models.PropertyTreeNode> GetPropertyTreeView()
        {
            //需要构建的工艺类型
            IEnumerable<string> objParentNames = GetListParentComponentGroupNames();
            //获得工艺类型
            var componentGroups =
                (from groupInfo in GroupManager.Groups
                 where objParentNames.Contains(groupInfo.Value.GroupName)
                 select groupInfo.Value).ToList();
            //创建树，并排序
            var treeViews = Models.PropertyTreeNode.CreatePropertyItems(componentGroups, _comDefine);
            // Orders the nodes by group name with the culture-sensitive string.CompareTo;
            // List.Sort is not stable, so nodes with equal names may swap places.
            treeViews.Sort((x, y) =>
                              x.GroupData.GroupName.CompareTo(
                                  y.GroupData.GroupName));
            return treeViews;
        }

        /// <summary>
        /// 获取属性集item
        /// </summary>
        public IList<Core.DB.Property.PropertyShowItem> GetPropertyDatas(Core.DB.Component.ComponentClass componentType, string componentTypeName)
        {
            // The filter ignores the property itself. It yields every ShowProperties value when
            // componentType.Name equals componentTypeName and an empty list otherwise. Example: a
            // type named Wall asked for as Wall returns all its show properties, while asked for
            // as Beam it returns none.
            var propertyDatas =
                (from property in componentType.ShowProperties.Values
                 where componentType.Name == componentTypeName
                 select property).ToList();
            return propertyDatas;
        }

        /// <summary>
        /// 保存属性对话框修改的属性值
        /// </summary>
        public void SavePropertyShowValue()
        {
            // Writes each item's IsCheck state back by Id to the current model's property show
            // manager, one call per item; an empty list writes nothing.
            foreach (var propertyShows in _propertyDatas)
            {
                RevitModelManager.CurrentModel.PropertyShowManager.ModifyPropertyShowValue(propertyShows.Id, propertyShows.IsCheck);
            }
        }


        public DelegateCommand<Models.PropertyTreeNode> TreeSelectedChanged
        {
            get { return _treeSelectedChanged; }
            set { _treeSelectedChanged = value; }
        }

        public DelegateCommand AcceptCommand
        {
            get { return _acceptCommand; }
            set { _acceptCommand = value; }
        }

        public DelegateCommand ExitCommand
        {
            get { return _exitCommand; }
            set { _exitCommand = value; }
        }

        public void TreeSelectedChangedExecute(Models.PropertyTreeNode data)
        {
            // A node whose Text differs from its DefindData name gets an empty list, because of
            // the name filter in GetPropertyDatas.
            PropertyDatas = GetPropertyDatas(data.DefindData, data.Text);
        }

        public void AcceptCommandExecute()
        {
            // Saving runs first, so an exception while saving leaves DialogResult unchanged.
            SavePropertyShowValue();
            DialogResult = true;
        }

        public void ExitCommandExecute()
        {
            // Each assignment raises PropertyChanged, so listeners are told false first, and the
            // stored value then ends as null.
            DialogResult = false;
            DialogResult = null;
        }

        public MaintainPropertyViewModel()
        {
            // Only the accept and exit commands are built here. MEF sets the imported managers
            // after the constructor has run, so they cannot be used yet at this point.
            AcceptCommand = new DelegateCommand(AcceptCommandExecute);
            ExitCommand = new DelegateCommand(ExitCommandExecute);
        }
    }
}

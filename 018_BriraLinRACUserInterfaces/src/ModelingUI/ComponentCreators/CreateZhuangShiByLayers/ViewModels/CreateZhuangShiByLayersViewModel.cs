/*
 * Drives a shared MEF view model for a window that creates decoration defines per layer and lists
 * them in a tree. BimGroupTree[0] is the root, and each define node added under it is followed
 * directly by a RoomNodeDataViewModel sibling that holds its rooms; GetFangJianNode relies on that
 * pairing. Selecting a define loads it into the property panel, and edits there are written back
 * through SetParameter. The context menu adds, deletes, collapses and expands nodes, and deletions
 * remove model elements inside ComponentManager transactions before the defines leave the define
 * manager. The imported managers must be set before any member reads ComponentManager or
 * LayerSelectViewModel.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Common;
using BriraLin.RAC.Core.Core.ComponentData;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Modeling.Core.ModelingComponent.Creators;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.CreateZhuangShiByLayers.Models;
using BriraLin.RvtWrapper.Core.Common;
using BriraLin.RAC.UserInterfaces.UI.ListOfComponent.ViewModels;
using Visibility = System.Windows.Visibility;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Architecture;
using BriraLin.RvtWrapper.Core.DB.Electrical;
using BriraLin.RvtWrapper.Core.Exceptions;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.CreateZhuangShiByLayers.ViewModels
{
		#region 实现
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class CreateZhuangShiByLayersViewModel : NotificationObject
    {
        #region Fields
        private IComponentGroupManager _groupManager;
        private IRevitModelManager _revitModelManager;
        private PropertyDisplayWindowViewModel _displayWindowViewModel;
        private LayerSelectViewModel _layerSelectViewModel;
        private ICreationApplication _creationApplication;
        /// <summary>
        /// Room list handed to every new RoomNodeDataViewModel built in
        /// CreateComponentDefineExecute.
        /// </summary>
        private IList<IRoom> _allRooms;
        private Window _window;
        /// <summary>
        /// Tree whose item 0 is treated as the root everywhere; its children are define nodes, each
        /// followed by its room node.
        /// </summary>
        private ObservableCollection<TreeNodeViewModel> _BimGroupTree;
        private bool _enableCommand;
        private bool _isCreate;
        /// <summary>
        /// Current tree node; several handlers write this field directly, so setting it that way
        /// raises no notification for SelectedNode.
        /// </summary>
        private TreeNodeViewModel _selectedNode;
        private string _title;
        private bool _isCover;
        private bool _isEnableMenu;
        private bool _isEnableDeleteMenu;
        /// <summary>
        /// Cache filled by SelectNodeRooms and read through SelectRooms.
        /// </summary>
        private IList<IRoom> _selectRooms;
        private bool _isShowFangJianNode;
        /// <summary>
        /// One menu instance shared by every node that CreateComponentDefineExecute or the show
        /// helpers attach it to.
        /// </summary>
        private ContextMenu _treeViewContextMenu;
        private DelegateCommand _expandTree;
        private DelegateCommand _collapseTree;
        private DelegateCommand _createComponentDefine;
        private DelegateCommand _deleteComponentDefine;
        private DelegateCommand _treeSelectedChanged;
        private DelegateCommand _windowClosed;
        private DelegateCommand<Window> _windowLoaded;
        private DelegateCommand _roomMatchCommand;
        #endregion

        #region Propertys
        [Import]
        public IComponentGroupManager GroupManager
        {
            get
            {
                return _groupManager;
            }
            set
            {
                _groupManager = value;
            }
        }

        [Import]
        public IRevitModelManager RevitModelManager
        {
            get { return _revitModelManager; }
            set
            {
                _revitModelManager = value;
            }
        }
        [Import]
        public PropertyDisplayWindowViewModel DisplayWindowViewModel
        {
            get
            {
                return _displayWindowViewModel;
            }
            set
            {
                _displayWindowViewModel = value;
            }

        }
        [Import]
        public LayerSelectViewModel LayerSelectViewModel
        {
            get { return _layerSelectViewModel; }
            set { _layerSelectViewModel = value; }
        }

        [Import]
        public ICreationApplication CreationApplication
        {
            get { return _creationApplication; }
            set
            {
                _creationApplication = value;
            }
        }

        /// <summary>
        /// Resolved through CurrentModel on each read, so it follows whichever model is current at
        /// that moment.
        /// </summary>
        public IModelComponentManager ComponentManager
        {
            get { return RevitModelManager.CurrentModel.ModelComponentManager; }
        }
        public ObservableCollection<TreeNodeViewModel> BimGroupTree
        {
            get { return _BimGroupTree; }
            set { _BimGroupTree = value; }
        }

        #region Image
        /// <summary>
        /// 添加
        /// </summary>
        public ImageSource MenuImageAdd
        {
            // Each image property builds a new BitmapImage from a relative pack URI on every read;
            // nothing is cached.
            get { return new BitmapImage(new Uri("/BriraLin.RAC.UserInterfaces;Component/Images/Revit/add.bmp", UriKind.Relative)); }
        }
        /// <summary>
        /// 删除
        /// </summary>
        public ImageSource MenuImageDelete
        {
            get { return new BitmapImage(new Uri("/BriraLin.RAC.UserInterfaces;Component/Images/Revit/delete.bmp", UriKind.Relative)); }
        }
        /// <summary>
        /// 收起
        /// </summary>
        public ImageSource MenuImageCollapse
        {
            get { return new BitmapImage(new Uri("/BriraLin.RAC.UserInterfaces;Component/Images/Revit/Collapse.bmp", UriKind.Relative)); }
        }
        /// <summary>
        /// 展开
        /// </summary>
        public ImageSource MenuImageExpand
        {
            get { return new BitmapImage(new Uri("/BriraLin.RAC.UserInterfaces;Component/Images/Revit/Expansion.bmp", UriKind.Relative)); }
        }
        /// <summary>
        /// 创建装饰
        /// </summary>
        public ImageSource MenuImageDecorate
        {
            get { return new BitmapImage(new Uri("/BriraLin.RAC.UserInterfaces;Component/Images/Revit/Decorate.bmp", UriKind.Relative)); }
        }
        #endregion Image

        /// <summary>
        /// Of these properties only Title raises change notification; bindings read the others only once.
        /// </summary>
        public bool MenuEnable
        {
            get { return _isEnableMenu; }
            set { _isEnableMenu = value; }
        }
        public bool MenuDeleteEnable
        {
            get { return _isEnableDeleteMenu; }
            set { _isEnableDeleteMenu = value; }
        }

        public TreeNodeViewModel SelectedNode
        {
            get { return _selectedNode; }
            set { _selectedNode = value; }
        }
        public string Title { get { return _title; } set { _title = value; RaisePropertyChanged(() => Title); } }

        public bool IsCover
        {
            get { return _isCover; }
            set { _isCover = value; }
        }
        public bool EnableCommand
        {
            get
            {
                return _enableCommand;
            }
            set
            {
                _enableCommand = value;
            }

        }
        public bool IsCreate
        {
            get { return _isCreate; }
            private set { _isCreate = value; }
        }

        public IList<IRoom> SelectRooms
        {
            get
            {
                // An empty cache is rebuilt from the current selection on each read, so a
                // selection with no usable rooms is recomputed every time; a non-empty cached list
                // is returned without rebuilding.
                if (!_selectRooms.IsNotEmpty())
                    SelectNodeRooms();
                return _selectRooms;
            }
            private set
            {
                _selectRooms = value;
            }
        }
        public bool ShowFangJianNode
        {
            get { return _isShowFangJianNode; }
            set { _isShowFangJianNode = value; }
        }
        public ContextMenu TreeViewContextMenu
        {
            get { return _treeViewContextMenu; }
            // Raises change notification so a menu rebuilt by CreateTreeMenu replaces the bound
            // one.
            private set { _treeViewContextMenu = value; RaisePropertyChanged(() => TreeViewContextMenu); }
        }
        public IList<ZhuangShiDefine> ZhuangShiDefines
        {
            get
            {
                // Queried from the define manager on each read, not cached.
                return RevitModelManager.CurrentModel.ModelComponentManager.ComponentDefineManager().GetDefines < ZhuangShiDefine>(false);


            }
        }
        public IList<Layer> SelectedLayers
        {
            get
            {
                // Projects the layer selector's checked items to their Layer objects as a new
                // array on each read.
                return LayerSelectViewModel.SelectedLayers.Select(l => l.Layer).ToArray();
            }
        }

        #region Commands
        public DelegateCommand TreeSelectedChanged
        {
            get { return _treeSelectedChanged; }
            set { _treeSelectedChanged = value; }
        }
        public DelegateCommand CreateComponentDefine
        {
            get { return _createComponentDefine; }
            set { _createComponentDefine = value; }
        }
        public DelegateCommand DeleteComponentDefine
        {
            get { return _deleteComponentDefine; }
            set { _deleteComponentDefine = value; }
        }
        public DelegateCommand WindowClosed
        {
            get { return _windowClosed; }
            set { _windowClosed = value; }
        }
        public DelegateCommand CollapseTree
        {
            get { return _collapseTree; }
            set { _collapseTree = value; }
        }
        public DelegateCommand ExpandTree
        {
            get { return _expandTree; }
            set { _expandTree = value; }
        }
        public DelegateCommand<Window> WindowLoaded
        {
            get { return _windowLoaded; }
            set { _windowLoaded = value; }
        }
        public DelegateCommand RoomMatchCommand
        {
            get { return _roomMatchCommand; }
            set { _roomMatchCommand = value; }
        }
        #endregion 

        #endregion 

        #region Constructors

        /// <summary>
        /// Empty constructor; MEF sets the imported properties after construction, so none of them
        /// can be used here.
        /// </summary>
        public CreateZhuangShiByLayersViewModel()
        {

        }

        #endregion Constructors 

        #region Methods
        /// <summary>
        /// 初始化
        /// </summary>
        public void Initialize()
        {
            // CreateTreeMenu reads MenuEnable and MenuDeleteEnable, so a menu built after this
            // call gets add, delete, collapse and expand items.
            Title = "创建装饰（分层）";
            IsCover = false;
            MenuEnable = true;
            MenuDeleteEnable = true;     //显示树结点时，右键菜单是否显示其他控制项
            ShowFangJianNode = false;

            InitData();
        }

        #region TreeMenu

        private void CreateTreeMenu()
        {
            // A new menu is created on every call; nodes that already hold the previous instance
            // keep it.
            TreeViewContextMenu = new ContextMenu();
			// With the full menu enabled, the delete item is added only when MenuDeleteEnable is
			// set; otherwise the menu carries just an expand item.
			if (MenuEnable)
			{
				//添加按钮
				MenuItem itemAdd = new MenuItem
				{
					Icon = new Image { Source = MenuImageAdd},
					Header = "添加",
				};

				// Menu clicks call the Execute methods directly rather than going through the
				// DelegateCommand properties.
				itemAdd.Click +=
					(o, e) =>
					{
						CreateComponentDefineExecute();
					};
				//删除按钮
				MenuItem itemDelete = new MenuItem
				{
					Icon = new Image { Source = MenuImageDelete },
					Header = "删除",
				};

				itemDelete.Click +=
					(o, e) =>
					{
						DeleteComponentDefineExecute();
					};

				//收起按钮
				MenuItem itemCollapse = new MenuItem
				{
					Icon = new Image { Source = MenuImageCollapse },
					Header = "收起",

				};

				itemCollapse.Click +=
					(o, e) =>
					{
						CollapseTreeExecute();
					};
				//展开按钮
				MenuItem itemExpand = new MenuItem
				{
					Icon = new Image { Source = MenuImageExpand },
					Header = "展开",

				};

				itemExpand.Click +=
					(o, e) =>
					{
						ExpandTreeExecute();
					};
				TreeViewContextMenu.Items.Add(itemAdd);

				if (MenuDeleteEnable)
					TreeViewContextMenu.Items.Add(itemDelete);

				TreeViewContextMenu.Items.Add(itemCollapse);
				TreeViewContextMenu.Items.Add(itemExpand);
			}
			else
			{
				MenuItem itemExpand = new MenuItem
				{
					Icon = new Image { Source = MenuImageExpand },
					Header = "展开"
				};

				// In the reduced menu, expand only opens the selected node itself and only when it
				// holds a ZhuangShiDefine, unlike ExpandTreeExecute which starts from
				// GetSelectedNode.
				itemExpand.Click += (o, e) =>
				                    	{
				                    		if (this._selectedNode != null && (this._selectedNode.Data is ZhuangShiDefine))
				                    			this._selectedNode.IsExpanded = true;
				                    	};

				TreeViewContextMenu.Items.Add(itemExpand);
			}
        }
        #endregion TreeMenu

        #region 事件
        /// <summary>
        /// 窗体关闭
        /// </summary>
        public void WindowClosedExecute()
        {
            // Does nothing before WindowLoadedExecute has stored a window.
            if (_window != null)
                _window.Close();
        }

        /// <summary>
        /// 树选择项改变时
        /// </summary>
        public void TreeSelectedChangedExecute()
        {
            // Selecting a define enables every selected layer item. This writes the field, so
            // bindings on EnableCommand are not notified. The property panel shows the define's
            // height and width; each value edited there goes to the define.
            if (_selectedNode != null)
            {
                // Reset runs on every selection, so a room or component node leaves the property
                // panel empty.
                DisplayWindowViewModel.Reset();
                if (_selectedNode.Data is ZhuangShiDefine)
                {
                    _enableCommand = true;

                    foreach (LayerSelectControlItem control in LayerSelectViewModel.SelectedLayers)
                    {
                        control.IsEnabled = true;
                    }
                    // ObjectInfo holds the tree node, not the define;
                    // DisplayWindowViewModel_DataManager_ColumnValueChanged casts it back to
                    // TreeNodeViewModel.
                    DisplayWindowViewModel.ObjectInfo = new DisplayedObject { Data = _selectedNode };
                    DisplayWindowViewModel.InitializeDatasource((ZhuangShiDefine)_selectedNode.Data);
                    foreach (PropertyViewModel row in DisplayWindowViewModel.MemberData)
                    {
                        // The handler passes row.Name rather than the name carried by the row's
                        // own event, so any property change on a row writes the parameter named by
                        // that row. A handler is attached every time this runs for a define.
                        row.PropertyChanged += (o, e) => DisplayWindowViewModel_DataManager_ColumnValueChanged(o, new PropertyChangedEventArgs(row.Name));
                    }
                }
            }
        }

        /// <summary>
        /// 创建装饰定义
        /// </summary>
        private void CreateComponentDefineExecute(ZhuangShiDefine removeDefine = null)
        {
            ZhuangShiDefine createDefine = ComponentManager.CreateZhuangShiDefine();
            LayerSelectControlItem layer = LayerSelectViewModel.GetLevelSelectControlItem();
            // The new define takes the layer of the item returned by GetLevelSelectControlItem.
            createDefine.Layer = layer.Layer;

            if (removeDefine != null)
            {
                // When replacing a define, a new one that matches it under the short comparison is
                // rejected with a message and nothing is added to the tree.
                if (removeDefine.IsEquals(createDefine, CompareableData.CompareType.ShortComparison))
                {
                    RacNotifier.Notify("新创建的节点与当前节点属性相同，请修改参数！");
                    return;
                }
            }
            TreeNodeViewModel node = new TreeNodeViewModel
                                     {
                                         Name = createDefine.Name,
                                         Data = createDefine,
                                         IsDefineState = true,
                                         IsCanChecked = true
                                     };
            // Define nodes hide their toolbar and share the tree's context menu.
            node.Toolbar.ToolbarVisibility = Visibility.Collapsed;
            node.ContextMenu = TreeViewContextMenu;
            // The room node is built over all rooms and the define node, and it must sit right
            // after that node for GetFangJianNode to find it.
            RoomNodeDataViewModel tNode = new RoomNodeDataViewModel(_allRooms, node);
            BimGroupTree[0].AddChild(node);
            // The define node is appended at the end, and the room node is inserted directly after
            // it.
            BimGroupTree[0].AddChild(BimGroupTree[0].Children.IndexOf(node) + 1, tNode);

            if (removeDefine != null)
            {
                RoomNodeDataViewModel removeNode = GetFangJianNode(removeDefine);
                if (removeNode != null)
                {
                    removeNode.Parent.AddChildren(removeNode.Children);      // 将待删除的节点的子节点转移到标点定义的父节点之下
                    removeNode.ClearChildren();                              // 清除标点定义节点之下的所有子节点
                }
                // The old define is then detached from its tree parent, dropped from the define
                // manager and removed from the root, in that order.
                TreeNodeViewModel removeParent = removeDefine.RacParent();
                if (removeParent != null)
                {
                    removeParent.RemoveChild(removeDefine.RacComponent());
                }

                ComponentManager.ComponentDefineManager().RemoveDefine(removeDefine);

                BimGroupTree[0].RemoveChild(removeDefine.RacComponent());
            }
            // The field is set directly, so SelectedNode bindings and TreeSelectedChangedExecute
            // are not triggered for the new node.
            _selectedNode = node;
        }

        /// <summary>
        /// 删除装饰定义
        /// </summary>
        private void DeleteComponentDefineExecute()
        {
            TreeNodeViewModel delNode = null;
            // When a child node such as a room or a component is selected, the define that owns it
            // is the one deleted. Nothing is deleted when no node is selected.
            if (_selectedNode == null)
                return;
            // For a non-define node the direct parent is taken, so a node one level below a define
            // resolves to that define; deeper nodes resolve to their own parent, which
            // OnceDeleteComponentDefine ignores unless it holds a ZhuangShiDefine.
            if (_selectedNode.Data is ZhuangShiDefine)
            {
                delNode = _selectedNode;
            }
            else
            {
                delNode = _selectedNode.Parent as TreeNodeViewModel;
            }

            // The root must keep at least one child, so with exactly one left the deletion is
            // refused. Example: a root holding one define node and its room node has two children
            // and passes this check.
            if (BimGroupTree[0].Children.Count == 1)
            {
                RacNotifier.Notify("树节点已只有一点,请另外生成一点后再删除该点");
                return;
            }

            string message = "确定删除装饰定义？";
            // The actual removal is passed as the callback for an OK/Cancel prompt.
            Notification(message, MessageBoxButton.OKCancel, () =>
            OnceDeleteComponentDefine(delNode));
        }

        /// <summary>
        /// 执行删除命令
        /// </summary>
        private void OnceDeleteComponentDefine(TreeNodeViewModel delNode)
        {
            // Anything other than a define node is ignored.
            if (delNode.Data is ZhuangShiDefine)
            {
                //去除树节点对标定定义所作的标记
                RoomNodeDataViewModel rcvm = GetFangJianNode((ZhuangShiDefine)delNode.Data);
                if (rcvm != null)
                {
                    // Point marks are removed in their own transaction before the components are
                    // deleted.
                    ComponentManager.TransactionProcessor().Process(() => rcvm.UnmarkAllRacPointifiers((ZhuangShiDefine)delNode.Data), "去除树节点的点标记");
                }

                // Components are first unlinked from their tree parents while their elements are
                // collected, and the elements are deleted only after all unlinking, all within one
                // transaction.
                ComponentManager.TransactionProcessor().Process(() =>
                {
                    #region 删除杆塔部件
                    //获取模型中相关标点
                    IList<ZhuangShiComponent> components =
                        delNode.GetComponents < ZhuangShiComponent>(Predicates.MatchComponentsRecursion).ToArray();
                    //将其删除并从树中移除
                    IList<IElement> elements = new List<IElement>();
                    foreach (ZhuangShiComponent racComponent in components)
                    {
                        elements.Add(racComponent.GetElement());

                        TreeNodeViewModel p = racComponent.RacParent;
                        if (p != null)
                        {
                            p.RemoveChild(racComponent);
                        }
                    }
                    foreach (IElement e in elements)
                    {
                        e.Delete();
                    }
                    #endregion

                    #region 删除房间对应节点（暂时只处理房间对应节点为一层的情况）
                    // Only the first child is checked, and only when its data type is exactly
                    // RoomNodeData and not a subclass; components under it are removed the same
                    // way.
                    TreeNodeViewModel fangJianRoot = delNode.Children.FirstOrDefault() as TreeNodeViewModel;
                    if (fangJianRoot != null)
                    {
                        if (fangJianRoot.Data.GetType() == typeof(RoomNodeData))
                        {
                            //获取模型中相关标点
                            IList<ZhuangShiComponent> fangJianNodeComponents =
                                fangJianRoot.GetComponents<ZhuangShiComponent>(Predicates.MatchComponentsRecursion).ToArray();
                            //将其删除并从树中移除
                            IList<IElement> fangJianNodeElements = new List<IElement>();
                            foreach (ZhuangShiComponent racComponent in fangJianNodeComponents)
                            {
                                fangJianNodeElements.Add(racComponent.GetElement());

                                TreeNodeViewModel p = racComponent.RacParent;
                                if (p != null)
                                {
                                    p.RemoveChild(racComponent);
                                }
                            }
                            foreach (IElement e in fangJianNodeElements)
                            {
                                e.Delete();
                            }
                        }
                    }
                    #endregion

                }, "批量删除树节点与模型标点");
                // The node leaves the tree before its defines are taken out of the manager;
                // GetDefines still walks delNode's own subtree, which stays intact.
                if (delNode.Parent != null)
                {
                    delNode.Parent.RemoveChild(delNode);
                }
                // Every define found recursively under the node, nested ones included, is removed
                // in one call.
                ComponentManager.ComponentDefineManager().RemoveDefines(delNode.GetDefines<ComponentDefineBase>(Predicates.MatchDefinesRecursion));
            }
        }

        /// <summary>
        /// Matches the define by reference and relies on the room node being the very next sibling.
        /// Example: with root children [A, roomsA, B], B sits at index 2 and index 3 is past the
        /// end, so null is returned.
        /// </summary>
        private RoomNodeDataViewModel GetFangJianNode(ZhuangShiDefine define)
        {
            TreeNodeViewModel rootNode = BimGroupTree[0];
            foreach (TreeNodeViewModel tvDefine in rootNode.Children)
            {
                if (tvDefine.Data is ZhuangShiDefine)
                {
                    ZhuangShiDefine temp = tvDefine.Data as ZhuangShiDefine;
                    if (temp == define)
                    {
                        int i = rootNode.Children.IndexOf(tvDefine);
                        if (i + 1 < rootNode.Children.Count && rootNode.Children[i + 1] is RoomNodeDataViewModel)
                            return (RoomNodeDataViewModel)rootNode.Children[i + 1];
                        else
                            return null;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        private void WindowLoadedExecute(Window window)
        {
            // A null window is not stored but is still passed to the layer selector.
            if (window != null)
                _window = window;
            LayerSelectViewModel.LoadedWindow(window);
        }

        /// <summary>
        /// 属性数据修改
        /// </summary>
        private void DisplayWindowViewModel_DataManager_ColumnValueChanged(object sender, PropertyChangedEventArgs e)
        {

            // ObjectInfo.Data is the tree node stored by TreeSelectedChangedExecute.
            TreeNodeViewModel temp = (TreeNodeViewModel)DisplayWindowViewModel.ObjectInfo.Data;


            if (! (temp.Data is ZhuangShiDefine))  
            {
                RacNotifier.Notify("请修改树状节点而非模型节点");
                return;  

            }
          // e.PropertyName holds the row name; SetParameter runs inside
          // RevitExceptionHandler.Execute, so a Revit failure there goes to that wrapper.
          RevitExceptionHandler.Execute(() => temp.Data.SetParameter(e.PropertyName));
        } 

        /// <summary>
        /// 获取待处理的起始节点
        /// </summary>
        private TreeNodeViewModel GetSelectedNode()
        {
            // The selection is not consulted here: with a single root child that child is the
            // start node, otherwise the root itself. Example: a root with one define and its room
            // node has two children, so the root is returned.
            TreeNodeViewModel node = null;
            TreeNodeViewModel tree = BimGroupTree[0];
            if (tree != null)
            {
                if (tree.Children.Count == 1)
                    node = (TreeNodeViewModel)tree.Children[0];
                else
                {
                    node = (TreeNodeViewModel)tree;
                }
            }

            return node;
        }

        /// <summary>
        /// Post-order walk in which every descendant gets the action before its parent; a null node
        /// is skipped.
        /// </summary>
        private void ForAllChildren(TreeNodeViewModel node, Action<TreeNodeViewModel> action)
        {
            if (node == null)
                return;
            foreach (TreeNodeViewModel child in node.Children)
            {
                ForAllChildren(child, action);
            }
            action(node);
        }

        private void CollapseTreeExecute()
        {
            TreeNodeViewModel node = GetSelectedNode();
            
            // Collapses the start node and its whole subtree.
            ForAllChildren(node, (n) =>
            {
                if (n != null)
                {
                    n.IsExpanded = false;
                }
            });
        }

        /// <summary>
        /// 展开节点
        /// </summary>
        private void ExpandTreeExecute()
        {
            TreeNodeViewModel node = GetSelectedNode();
            // Children are shown first, then every define under the start node is added to the
            // define manager.
            ShowRootChildTreeNode(node);

            IList < ComponentDefineBase > allDefines = new List<ComponentDefineBase>();
            IEnumerable<ComponentDefineBase> defines = node.GetDefines<ComponentDefineBase>(Predicates.MatchDefinesRecursion);
            foreach (ComponentDefineBase defineBase in defines)
            {
                allDefines.Add(defineBase);
            }
            ComponentManager.ComponentDefineManager().AddDefines(allDefines);
        }

        /// <summary>
        /// 展开节点
        /// </summary>
        private void ShowRootChildTreeNode(TreeNodeViewModel rootNode)
        {
            // Each direct child is collapsed, then reopened only when IsNeedToExplorered is set. A
            // child not already listed under rootNode is attached with the shared menu, and its
            // own first-child branch is shown.
            foreach (TreeNodeViewModel node in rootNode.Children)
            {
                node.IsExpanded = false;

                bool isInTreeViewItem = Contains(rootNode, node);
                if (!isInTreeViewItem)
                {
                    node.Parent = rootNode;
                    node.ContextMenu = TreeViewContextMenu;
                    rootNode.AddChild(node);
                    ShowChildTreeNode(node);
                }
                if (node.IsNeedToExplorered)
                {
                    node.IsExpanded = true;
                }
            }
        }

        private void ShowChildTreeNode(TreeNodeViewModel currNode)
        {
            // Only the first child is walked, as the room node; its children get the same
            // collapse, attach and reopen steps, recursing into each newly attached node.
            TreeNodeViewModel tvRoom = currNode.Children.FirstOrDefault() as TreeNodeViewModel;
            if (tvRoom != null)
            {
                foreach (TreeNodeViewModel node in tvRoom.Children)
                {
                    node.IsExpanded = false;

                    bool isInTreeViewItem = Contains(tvRoom, node);
                    if (!isInTreeViewItem)
                    {
                        node.Parent = tvRoom;
                        node.ContextMenu = TreeViewContextMenu;
                        tvRoom.AddChild(node);
                        ShowChildTreeNode(node);
                    }
                    if (node.IsNeedToExplorered)
                    {
                        node.IsExpanded = true;
                    }
                }
            }
        }
        #endregion

        #region 内部方法

        /// <summary>
        /// 查找指定节点是否为指定节点的子节点
        /// </summary>
        /// <param name="tvModel"></param>
        /// <param name="viewModel"></param>
        /// <returns></returns>
        private bool Contains(TreeNodeViewModel tvModel, TreeNodeViewModel viewModel)
        {
            // Checks direct membership only; deeper descendants are not searched.
            return tvModel.Children.Contains(viewModel);
        }

        /// <summary>
        /// 获取当前选中的房间
        /// </summary>
        /// <returns></returns>
        private IRoom GetSelectedRoom()
        {
            if (_selectedNode != null)
            {
                IRoom room = _selectedNode.Data as IRoom;
                // The application is only consulted when the data is a room. The test is true when
                // the application or room is missing or the room belongs to a document other than
                // the active one, and Return then yields null; otherwise it yields the room.
                ICreationApplication app = room != null ? CreationApplication : null;
                return (app == null || room == null || !room.Document.IsEqual(app.ActiveRvtDocument())).Return(null, room);
            }
            return null;
        }

        /// <summary>
        /// 收集当前节点下的房间
        /// </summary>
        /// <returns></returns>
        private void SelectNodeRooms()
        {
            _selectRooms = new List<IRoom>();
            // With IsCover set, rooms from every descendant of the selected node are gathered, but
            // not from the node itself; otherwise only the selected node's room counts.
            if (IsCover)
            {
                foreach (TreeNodeViewModel node in _selectedNode.Children)
                {
                    AddSelectRoom(node);
                }
            }
            else
            {
                IRoom room = GetSelectedRoom();
                // A room whose name is empty after trimming is skipped.
                if (room != null && room.Name.Trim().IsNotEmpty())
                    _selectRooms.Add(room);
            }
        }

        private void AddSelectRoom(TreeNodeViewModel node)
        {
            IRoom room = node.Data as IRoom;
            ICreationApplication app = room != null ? CreationApplication : null;
            // Uses the same active-document filter as GetSelectedRoom; rejected or non-room nodes
            // still have their children searched.
            room = (app == null || room == null || !room.Document.IsEqual(app.ActiveRvtDocument())).Return(null, room);
            if (room != null && room.Name.Trim().IsNotEmpty())
                _selectRooms.Add(room);
            foreach (TreeNodeViewModel n in node.Children)
            {
                AddSelectRoom(n);
            }
        }

        #endregion



        #endregion Methods 

    }
    #endregion 
}

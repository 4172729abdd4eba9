/*
 * Backs the component-selection pane. It builds a tree from the component manager's types and the
 * loaded Revit documents: category nodes, then model-file nodes, then component-instance nodes.
 * Its commands check nodes and pass the resulting ModelInstance list to the shared
 * SelectionManager. InitDatas must run first: it prunes the loaded documents, creates the bound
 * collection and the commands, and subscribes to view activation, document change and document
 * close. View activation and redo rebuild the tree by detaching those handlers, refilling through
 * InitComponents and attaching them again. App.Document is shared state that tree building
 * repoints at one loaded document after another.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Revit;
using BriraLin.RAC.Core.DB.Revit.Categories;
using BriraLin.RAC.ExtensionService.Core.Contracts.UISupport;

using BriraLin.RAC.Modeling.Core.RevitModelTrans.Core;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.ChoiceSet.Datas;
using BriraLin.RAC.UserInterfaces.UI.SelectComponentsPane.ViewModelDatas;
using ComponentManagerAPI;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

using Autodesk.Revit.DB.Architecture;
// The pane reads component types and model files through the component manager's API.
using ComponentType = ComponentManagerAPI.ComponentType;
using ModelDefine = ComponentManagerAPI.ModelDefine;
using IRevitModel = ComponentManagerAPI.RevitModelFile;

namespace BriraLin.RAC.UserInterfaces.UI.SelectComponentsPane.ViewModels
{
    /// <summary>
    ///     选择构件面板ViewModel类
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class SelectComponentsPaneViewModel : NotificationObject
    {
        private IRevitMappingManager _revitMappingManager;

        /// <summary>
        /// Filled by MEF through [Import]. The class is exported with a shared creation policy, so
        /// every importer receives this same view model.
        /// </summary>
        [Import]
        public IRevitMappingManager RevitMappingManager
        {
            get { return _revitMappingManager; }
            set { _revitMappingManager = value; }
        }

        private SelectionManager _selectionManager;

        /// <summary>
        /// Every command handler calls _selectionManager directly, so this import must be satisfied
        /// before any command runs.
        /// </summary>
        [Import]
        private SelectionManager CurrentSelectionManager
        {
            get { return _selectionManager; }
            set { _selectionManager = value; }
        }

        /// <summary>
        /// Supplies the loaded documents, the model file infos and the active document that tree
        /// building and refreshing rely on.
        /// </summary>
        private IRevitModelManager _revitModelManager;

        [Import]
        private IRevitModelManager RevitModelManager
        {
            get { return _revitModelManager; }
            set { _revitModelManager = value; }
        }

        private IComponentGroupManager _componentGroupManager;

        /// <summary>
        /// Its change watcher is registered on every rebuild, and it loads files when a view is
        /// activated.
        /// </summary>
        [Import]
        private IComponentGroupManager ComponentGroupManager
        {
            get { return _componentGroupManager; }
            set { _componentGroupManager = value; }
        }


        private UIApplication _uiapp;

        /// <summary>
        ///     此用户控件所属的UIApplication
        /// </summary>
        public UIApplication UiApplication
        {
            get { return _uiapp; }
            set { _uiapp = value; }
        }

        /// <summary>
        /// Kept from InitDatas so the rebuild steps can later detach and re-attach the Revit event
        /// handlers.
        /// </summary>
        private UIControlledApplication _uicapp;
        /// <summary>
        /// Any instance listed here makes its node start checked when CreateComponentInstanceNode
        /// builds it.
        /// </summary>
        private readonly IList<ModelInstance> _selectedList = new List<ModelInstance>();
        /// <summary>
        /// Loaded documents, pruned to those whose title matches a ModelDefine UniqueId among the
        /// current document's used models. While this is null, InitComponents adds no nodes.
        /// </summary>
        private IList<Document> _loadedDocList;
        /// <summary>
        /// Category names containing Global.OBJECTNAME. Each one is a candidate top-level node for
        /// every model file.
        /// </summary>
        private IList<string> _objectCategoryNames;

        /// <summary>
        ///     构件树中一个构件的视图数据(放到容器控件ComponentUsUsrCtrl的数据上下文,
        ///     直接赋值并不能同步更新控件的数据,而只能使用UpdateSourceTrigger和BindingMode
        ///     对两静态文本框的双向即时绑定)
        /// </summary>
        private ObservableCollection<ComponentViewModelData> _componentViewModelDatas;

        /// <summary>
        /// Assigned only in CreateBindingData, which hands the same instance to
        /// App.ComponentTreeVM. Rebuilds clear and refill this collection instead of replacing it,
        /// so that shared reference stays valid.
        /// </summary>
        public ObservableCollection<ComponentViewModelData> ComponentViewModelDatas
        {
            get { return _componentViewModelDatas; }
            private set { _componentViewModelDatas = value; }
        }

        /// <summary>
        /// All four commands are created in CreateBindingData, so they are null until InitDatas has
        /// run.
        /// </summary>
        private DelegateCommand _selectAllComponentsCmd;

        public DelegateCommand SelectAllComponentsCmd
        {
            get { return _selectAllComponentsCmd; }
            private set { _selectAllComponentsCmd = value; }
        }

        private DelegateCommand _clearAllComponentsCmd;

        public DelegateCommand ClearAllComponentsCmd
        {
            get { return _clearAllComponentsCmd; }
            private set { _clearAllComponentsCmd = value; }
        }

        private DelegateCommand _reverseComponentsCmd;

        public DelegateCommand ReverseComponentsCmd
        {
            get { return _reverseComponentsCmd; }
            private set { _reverseComponentsCmd = value; }
        }

        private DelegateCommand _responseComponentTreeCheckedChangeCmd;

        public DelegateCommand ResponseComponentTreeCheckedChangeCmd
        {
            get { return _responseComponentTreeCheckedChangeCmd; }
            private set { _responseComponentTreeCheckedChangeCmd = value; }
        }

        /// <summary>
        ///     全选按钮命令
        /// </summary>
        private void SelectAllComponentsCommand()
        {
            IList<ModelInstance> selectedList = new List<ModelInstance>();
            // Checking every node at every depth first lets the scan that follows collect from the
            // whole tree.
            CheckAllNodes(ComponentViewModelDatas);
            selectedList = GetSelectedModelInstance(ComponentViewModelDatas, selectedList);

            // The collected list is sent with this view model as the sender. The same pattern ends
            // the other three command handlers.
            _selectionManager.FireSelectionChangedEvent(this, new SelectionManager.SelectionChangedEventArgs
            {
                SelectedList = selectedList
            });
        }

        /// <summary>
        /// Depth-first: each node is checked before its children. Nodes with an empty SubNodes end
        /// the recursion.
        /// </summary>
        private void CheckAllNodes(IEnumerable<CheckableTreeNode> nodeList)
        {
            foreach (CheckableTreeNode cn in nodeList)
            {
                cn.IsChecked = true;
                if (cn.SubNodes.Count > 0)
                    CheckAllNodes(cn.SubNodes);
            }
        }

        /// <summary>
        ///     清除按钮命令
        /// </summary>
        private void ClearAllComponentsCommand()
        {
            IList<ModelInstance> selectedList = new List<ModelInstance>() {null}; // null清除现有选择
            _selectionManager.FireSelectionChangedEvent(this, new SelectionManager.SelectionChangedEventArgs
            {
                SelectedList = selectedList
            });
        }

        /// <summary>
        ///     反选按钮命令
        /// </summary>
        private void ReverseComponentsCommand()
        {
            IList<ModelInstance> selectedList = new List<ModelInstance>();
            // Reverses against the selection stored in SelectionChangedEventArgsOfSelect, not
            // against the tree's current checked states. That stored list must be non-null,
            // because Contains is called on it for each node.
            ReverseSelectedModelInstance(ComponentViewModelDatas, selectedList,
                _selectionManager.SelectionChangedEventArgsOfSelect.SelectedList);

            _selectionManager.FireSelectionChangedEvent(this, new SelectionManager.SelectionChangedEventArgs
            {
                SelectedList = selectedList
            });
        }


        /// <summary>
        /// Receives App.ComponentTreeVM.TreeNodeCollection from the command. After
        /// CreateBindingData, that is the same collection as ComponentViewModelDatas.
        /// </summary>
        private void ResponseComponentTreeCheckedChangeCommand(IEnumerable<CheckableTreeNode> checkedNodeList)
        {
            //获取树中全部的选中节点
            IList<ModelInstance> selectedList = new List<ModelInstance>();
            selectedList = GetSelectedModelInstance(checkedNodeList, selectedList);

            _selectionManager.FireSelectionChangedEvent(this, new SelectionManager.SelectionChangedEventArgs
            {
                SelectedList = selectedList
            });
        }

        /// <summary>
        ///     第二层次方法
        ///     递归获取checkedNodeList的下级节点中的ModelInstance
        /// </summary>
        /// <param name="checkedNodeList">该层次的树节点列表</param>
        /// <param name="modelInstanceList">选择的ModelInstance列表</param>
        /// <returns></returns>
        private IList<ModelInstance> GetSelectedModelInstance(IEnumerable<CheckableTreeNode> checkedNodeList,
            IList<ModelInstance> modelInstanceList)
        {
            // Pre-order walk: a checked node's instance is added before its children's. Children
            // are visited even when their parent is unchecked, so a checked instance under an
            // unchecked group is still collected. Instances are not de-duplicated.
            foreach (CheckableTreeNode cn in checkedNodeList)
            {
                if (cn.IsChecked == true)
                {
                    var cvm = cn as ComponentViewModelData;
                    if (cvm != null)
                        modelInstanceList.Add(cvm.ComponentInstance);
                }

                if (cn.SubNodes.Count > 0)
                {
                    modelInstanceList = GetSelectedModelInstance(cn.SubNodes, modelInstanceList);
                }
            }

            return modelInstanceList;
        }

        /// <summary>
        ///     第二层次方法
        ///     递归反选checkedNodeList及下级节点的未选中与选中的树节点并
        ///     将反选的树节点中的ModelInstance列表
        /// </summary>
        /// <param name="checkedNodeList">该层次的树节点</param>
        /// <param name="reverseModelInstanceList">反选后的ModelInstance列表</param>
        /// <param name="beginModelInstanceList">反选前的ModelInstance列表</param>
        /// <returns></returns>
        private IList<ModelInstance> ReverseSelectedModelInstance(IEnumerable<CheckableTreeNode> checkedNodeList,
            IList<ModelInstance> reverseModelInstanceList, IList<ModelInstance> beginModelInstanceList)
        {
            // A node that is not a ComponentViewModelData is skipped together with its whole
            // subtree, because continue runs before the recursion. Example: prior selection {A}
            // with nodes A and B leaves A unchecked and B checked, and returns [B].
            foreach (CheckableTreeNode cn in checkedNodeList)
            {
                var cvm = cn as ComponentViewModelData;
                if (cvm == null) continue;

                // A node whose instance was not in the prior selection is checked if needed and
                // is added to the result.
                if (beginModelInstanceList.Contains(cvm.ComponentInstance) == false)
                {
                    if (cn.IsChecked == false)
                        cn.IsChecked = true;
                    reverseModelInstanceList.Add(cvm.ComponentInstance);
                }
                else
                {
                    if (cn.IsChecked == true)
                        cn.IsChecked = false;
                }

                if (cn.SubNodes.Count > 0)
                {
                    reverseModelInstanceList = ReverseSelectedModelInstance(cn.SubNodes, reverseModelInstanceList,
                        beginModelInstanceList);
                }
            }

            return reverseModelInstanceList;
        }

        /// <summary>
        ///     第一层次方法
        /// </summary>
        /// <param name="uicapp"></param>
        public void InitDatas(UIControlledApplication uicapp)
        {
            _uicapp = uicapp;

            var allCategoryNameList = CategoryCollector.GetDWGCategoryDictionary(uicapp).Keys;
            // Only the dictionary's keys are used. They are narrowed to names containing
            // Global.OBJECTNAME.
            _objectCategoryNames = (from ln in allCategoryNameList where ln.Contains($"{Global.OBJECTNAME}") select ln).ToList();

             _loadedDocList = _revitModelManager.GetLoadedRevitModelDocuments();
            // The used models are read from whatever App.Document holds at this point, so it must
            // already be set.
            var citedData = new RevitModel(App.Document).RevitUsedModels;
            if (citedData != null && _loadedDocList != null)
            {
                // Walks backwards so RemoveAt does not shift entries still to be visited. With
                // titles [X, Y, Z] and only Y referenced: i=2 removes Z, i=1 keeps Y, i=0 removes
                // X.
                for (int i = _loadedDocList.Count - 1; i >= 0; i--)
                {
                   var noLoadedDoc = citedData.Where(w => w.Key.UniqueId == _loadedDocList[i].Title).FirstOrDefault();
                   // On a sequence of KeyValuePair, FirstOrDefault yields the default pair when
                   // nothing matches. Comparing with default therefore detects a document that no
                   // used model refers to.
                   if(noLoadedDoc.Equals(default(KeyValuePair<ModelDefine, RevitModelInfo>)))
                   {
                        _loadedDocList.RemoveAt(i);
                    }
                }
            }

            // An empty list becomes null, so InitComponents treats no referenced documents the
            // same as none loaded.
            if (_loadedDocList != null && _loadedDocList.Count == 0)
                _loadedDocList = null;

            // Must run before the subscriptions below, because the handlers rebuild into
            // ComponentViewModelDatas and InitComponents calls Clear on it.
            CreateBindingData();

            // These three handlers are detached and re-attached around each rebuild by
            // TemplateEvocationBeforeUsed and TemplateEvocationAfterUsed.
            uicapp.ViewActivated += ExecuteViewActivated;

            uicapp.ControlledApplication.DocumentChanged += ApplicationDocumentChanged;

            uicapp.ControlledApplication.DocumentClosed += ApplicationDocumentClosed;
        }

        /// <summary>
        ///     第一层次方法
        /// </summary>
        public void InitComponents()
        {
            // The tree is built anew.
            ComponentViewModelDatas.Clear();
            // If the component manager has no types, the tree stays empty after the Clear above.
            IList<ComponentType> componentTypeList = App.ComponentMgr.ComponentTypeManager.GetAllTypes();
            if (componentTypeList.Count > 0)
            {
                // Groups the types by model file name. TypeFilter also loads each ModelDefine's
                // instances, which CreateComponentInstanceNode reads later.
                var filesComponentTypeDict = TypeFilter(componentTypeList);

                // The file name only selects the document for the category check and the types
                // that feed instance nodes. The inner loop still visits every model file from
                // GetRevitModelInfos. A category name can therefore appear once for each file.
                foreach (KeyValuePair<string, IList<ComponentType>> fctItem in filesComponentTypeDict)
                {
                    string fileName = fctItem.Key;
                    // App.Document is moved to the document whose title matches the file name.
                    // When no document matches, the file is skipped and App.Document is kept.
                    if (_loadedDocList != null)
                    {
                        var fileDocument = _loadedDocList.FirstOrDefault(p => p.Title == fileName);
                        if (fileDocument == null) continue;
                        App.Document = fileDocument;
                    }
                    if (_objectCategoryNames != null)
                    {
                        _objectCategoryNames.ToList().ForEach(
                            cn =>
                            {
                                // A name for which GetCategory returns null, or whose category is
                                // absent from App.Document's settings, produces no node.
                                Category category = Categories.GetCategory(cn);
                                if (category != null &&
                                    App.Document.Settings.Categories.Contains(category.Name)) //以加载的Document中含有该"构件类型"
                                {
                                    // The category node has an empty UniqueId and no
                                    // ComponentInstance. Its Name is what InCategoryOf compares
                                    // component categories with.
                                    var componentTypeVM = new ComponentViewModelData
                                    {
                                        Name = cn,
                                        UniqueId = "",
                                        IsShown = true,
                                        IconPath = "pack://siteoforigin:,,,/Icons/ModelIcons/default.png"
                                    };
                                    //组织"构件类型Group"下的"模型文件Group"
                                    foreach (RevitModelInfo item in _revitModelManager.GetRevitModelInfos())
                                    {
                                        // App.Document is switched again for each model file, so
                                        // its value after this loop is the last file visited, not
                                        // the active document. Nothing is listed when
                                        // _loadedDocList is null, and a model file with no
                                        // loaded document is skipped.
                                        if (_loadedDocList == null) break;
                                        var modelDocument = _loadedDocList.FirstOrDefault(
                                            p => p.Title == item.FileName);
                                        if (modelDocument == null) continue;
                                        App.Document = modelDocument;
                                        // Collects element instances, not element types, of this
                                        // category in the model file's document. The
                                        // BuiltInCategory cast uses the category id's integer
                                        // value.
                                        var components = new FilteredElementCollector(App.Document).
                                            OfCategory((BuiltInCategory)category.Id.IntegerValue).
                                            WhereElementIsNotElementType();

                                        // Count() executes the collector. A model file with no
                                        // elements of this category gets no node.
                                        if (components.Count() != 0)
                                        {
                                            // Named after RevitModelInfo.Name, which
                                            // CreateComponentInstanceNode compares with
                                            // ModelDefine file names.
                                            ComponentViewModelData treeVM = new ComponentViewModelData
                                            {
                                                Name = item.Name,
                                                UniqueId = item.UniqueId.ToString(),
                                                IsShown = true,
                                                IconPath =
                                                    "pack://siteoforigin:,,,/Icons/ModelIcons/mono-component.png"
                                            };
                                            // Attached before its children are built. InCategoryOf
                                            // then finds the category through this node's Parent.
                                            componentTypeVM.SubNodes.Add(treeVM);

                                            CreateComponentInstanceNode(fctItem.Value, item, treeVM);
                                        }
                                    }

                                    // A category that ends up with no model-file nodes is left out
                                    // of the tree.
                                    if (componentTypeVM.SubNodes.Count != 0)
                                    {
                                        ComponentViewModelDatas.Add(componentTypeVM);
                                    }
                                }
                            });
                    }
                }
            }
        }

        /// <summary>
        ///     第二层次方法
        ///     获取【ComponentType】及其臣下组件的集合结构列表字典<文件,<ComponentType,
        ///     该文件中多个ComponentType构件列表>>
        /// </summary>
        /// <param name="ctl">【ComponentType】及其臣下组件列表结构</param>
        /// <returns></returns>
        private IDictionary<string, IList<ComponentType>> TypeFilter(
            IEnumerable<ComponentType>
                ctl)
        {
            var filesComponentTypeDict = new Dictionary<string, IList<ComponentType>>();
            var keys = new List<string>();
            // Example: T1 with ModelDefines in files a and b, and T2 with one in a, yield {a: [T1,
            // T2], b: [T1]}.
            foreach (ComponentType eachCt in ctl)
            {
                foreach (ModelDefine eachModelDefine in eachCt.ModelDefines)
                {
                    string fn = eachModelDefine.RevitModel.Data.File.FileName;
                    // Side effect: every ModelDefine's RevitModel.Instances is replaced with its
                    // owner instances. Later steps read this property instead of querying the
                    // manager again.
                    eachModelDefine.RevitModel.Instances =
                        App.ComponentMgr.ComponentInstanceManager.GetOwnerModelInstancesInModelDefine(eachModelDefine);
                    // Groups types by file name. A type with several ModelDefines in one file is
                    // added only once to that file's list.
                    if (!keys.Contains(fn))
                    {
                        keys.Add(fn);
                        IList<ComponentType> lct = new List<ComponentType>();
                        lct.Add(eachCt);
                        filesComponentTypeDict.Add(fn, lct);
                    }
                    else if (!filesComponentTypeDict[fn].Contains(eachCt))
                    {
                        filesComponentTypeDict[fn].Add(eachCt);
                    }
                }
            }
            return filesComponentTypeDict;
        }

        /// <summary>
        ///     第三层次方法
        ///     创建下级语义构件实例节点树
        /// </summary>
        /// <param name="ctl"></param>
        /// <param name="revitModel"></param>
        /// <param name="modelViewModel"></param>
        private void CreateComponentInstanceNode(
            IEnumerable<ComponentType> ctl,
            RevitModelInfo revitModel,
            ComponentViewModelData modelViewModel)
        {
            // Keeps only ModelDefines whose file name equals the model-file node's name. Each of
            // their instances that falls in the parent category becomes one child.
            foreach (ComponentType eachCt in ctl)
            {
                foreach (ModelDefine eachModelDefine in eachCt.ModelDefines)
                {
                    if (eachModelDefine.RevitModel.Data.File.FileName == revitModel.Name)
                    {
                        // Under a category's model file node, the components of that category.
                        foreach (ModelInstance eachMi in eachModelDefine.RevitModel.Instances.Where(i => InCategoryOf(i, modelViewModel)))
                        {
                            // The component node carries its instance, so the selection commands
                            // can collect it. Its icon and level come from App.
                            var ComponentInstanceVM =
                                new ComponentViewModelData
                                {
                                    Name = eachMi.Name,
                                    UniqueId = eachMi.UniqueId,
                                    IsShown = true,
                                    ComponentInstance = eachMi,
                                    IconPath = App.IconPathOf(eachMi),
                                    Level = App.LevelOf(eachMi)
                                };

                            if (_selectedList.Contains(eachMi))
                            {
                                ComponentInstanceVM.IsChecked = true;
                            }
                            modelViewModel.SubNodes.Add(ComponentInstanceVM);
                        }
                    }
                }
            }
        }

        /// <summary>
        ///     第一层次方法
        ///     投影绑定树中的数据
        /// </summary>
        private void CreateBindingData()
        {
            ComponentViewModelDatas = new ObservableCollection<ComponentViewModelData>();
            // The tree view model gets the same collection instance, which
            // ResponseComponentTreeCheckedChangeCmd reads back.
            App.ComponentTreeVM.TreeNodeCollection = ComponentViewModelDatas;

            SelectAllComponentsCmd =
                new DelegateCommand(SelectAllComponentsCommand);
            ClearAllComponentsCmd =
                new DelegateCommand(ClearAllComponentsCommand);
            ReverseComponentsCmd =
                new DelegateCommand(ReverseComponentsCommand);
            // The lambda reads TreeNodeCollection each time the command runs, not when it is
            // created.
            ResponseComponentTreeCheckedChangeCmd =
                new DelegateCommand(
                    () => ResponseComponentTreeCheckedChangeCommand(App.ComponentTreeVM.TreeNodeCollection));
        }

        /// <summary>
        ///     第三层次方法
        ///     反向组织与Document关联的ModelInstance
        /// </summary>
        /// <param name="doc">模型定义集合</param>
        /// <param name="revitModel">Revit模型</param>
        /// <param name="lastModelNode">模型文件节点</param>
        private void matchWorkingDocument(IEnumerable<ModelDefine> doc, IRevitModel revitModel,
            ComponentViewModelData lastModelNode)
        {
            foreach (ModelDefine eachDoc in doc)
            {
                if (eachDoc.RevitModel.Data.File.FileName == revitModel.Data.File.FileName)
                {
                    eachDoc.RevitModel.Instances =
                        App.ComponentMgr.ComponentInstanceManager.GetOwnerModelInstancesInModelDefine(eachDoc);

                    if (lastModelNode == null) continue;
                    var customManager = new CustomManager();
                    var componentDoc = customManager.GetLoadedSameDocument(_loadedDocList,
                        revitModel.Data.File.FileName);
                    if (componentDoc != null)
                    {
                        var modelInstances = new FilteredElementCollector(componentDoc).WhereElementIsNotElementType();
                        foreach (Element ele in modelInstances)
                        {
                            ModelInstance mi;
                            if (revitModel.Instances.Contains(mi = eachDoc.ModelInstance(ele.UniqueId)))
                            {
                                var ComponentInstanceVM =
                                    new ComponentViewModelData
                                    {
                                        Name = mi.Name,
                                        UniqueId = mi.UniqueId,
                                        IsShown = true,
                                        ComponentInstance = mi,
                                        IconPath = App.IconPathOf(mi),
                                        Level = App.LevelOf(mi)
                                    };

                                if (_selectedList.Contains(mi))
                                {
                                    ComponentInstanceVM.IsChecked = true;
                                }
                                lastModelNode.SubNodes.Add(ComponentInstanceVM);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        ///     第六层次方法
        ///     使用前样板
        /// </summary>
        private void TemplateEvocationBeforeUsed()
        {
            // Must be paired with TemplateEvocationAfterUsed, the only place the three handlers
            // are attached again. This keeps events raised during the rebuild from re-entering
            // them.
            _uicapp.ViewActivated -= ExecuteViewActivated;
            _uicapp.ControlledApplication.DocumentChanged -= ApplicationDocumentChanged;
            _uicapp.ControlledApplication.DocumentClosed -= ApplicationDocumentClosed;

            _componentGroupManager.RegistComponentMappingChangeWatcher();
        }

        /// <summary>
        ///     第六层次方法
        ///     使用后样板
        /// </summary>
        private void TemplateEvocationAfterUsed()
        {
            // Same pruning as InitDatas, except an empty result stays an empty list instead of
            // becoming null. InitComponents then skips every file, because no title matches.
            _loadedDocList = _revitModelManager.GetLoadedRevitModelDocuments();
            var citedData = new RevitModel(App.Document).RevitUsedModels;
            if (citedData != null && _loadedDocList != null)
            {
                for (int i = _loadedDocList.Count - 1; i >= 0; i--)
                {
                    var noLoadedDoc = citedData.Where(w => w.Key.UniqueId == _loadedDocList[i].Title).FirstOrDefault();
                    if (noLoadedDoc.Equals(default(KeyValuePair<ModelDefine, RevitModelInfo>)))
                    {
                        _loadedDocList.RemoveAt(i);
                    }
                }
            }

            // The handlers stay detached until InitComponents returns.
            InitComponents();

            _uicapp.ViewActivated += ExecuteViewActivated;
            _uicapp.ControlledApplication.DocumentChanged += ApplicationDocumentChanged;
            _uicapp.ControlledApplication.DocumentClosed += ApplicationDocumentClosed;
        }

        /// <summary>
        ///     添加构件下的组件:系列样板添加
        /// </summary>
        /// <param name="sectionf"></param>
        /// <param name="args"></param>
        private void ApplicationDocumentChanged(object sectionf, DocumentChangedEventArgs args)
        {
            // Each change is recorded with RevitSelManager first; its added-element lists drive
            // the commit branch. The loaded documents are refreshed here without the title pruning
            // done elsewhere.
            App.RevitSelManager.Record(args);
            _loadedDocList = _revitModelManager.GetLoadedRevitModelDocuments();

            // After a redo the tree is rebuilt from scratch: InitComponents clears
            // ComponentViewModelDatas before it appends to it.
            if (args.Operation == UndoOperation.TransactionRedone)
            {
                TemplateEvocationBeforeUsed();

                TemplateEvocationAfterUsed();
            }
            else
            {
                var customManager = new CustomManager();
                if (args.Operation == UndoOperation.TransactionCommitted)
                {
                    // On commit, each recorded added element is looked up in the changed document
                    // by UniqueId. A found element refreshes the tree nodes named after its
                    // document's active view and is taken out of the temporary list. It then gets
                    // a ModelInstance bound to it.
                    var addedElements = App.RevitSelManager.RevitAddedElements;
                    var tempAddedElements = App.RevitSelManager.TempRevitAddedElements;
                    var doc = args.GetDocument();
                    var addedDocument = addedElements.Where(p => p.Document.Title == doc.Title);
                    // Stops when no recorded element comes from the changed document. The loop
                    // below walks every recorded element, and doc.GetElement returns null for
                    // those not in this document.
                    if (addedDocument == null || addedDocument.Count() == 0) return;
                    foreach (var noAddedElement in addedElements)
                    {
                        var hasElement = doc.GetElement(noAddedElement.UniqueId);
                        if (hasElement != null)
                        {
                            // The filter holds the active view's title, so only nodes with that
                            // name are refreshed, including ones reached through chains of
                            // single-child nodes.
                            RefreshComponentTree(ComponentViewModelDatas,
                                new List<string> {hasElement.Document.ActiveView.Title});
                            var tempElements = tempAddedElements.FirstOrDefault(p => p.UniqueId == noAddedElement.UniqueId && p.Document.Title==noAddedElement.Document.Title);
                            if (tempElements!=null)
                            {
                                tempAddedElements.Remove(tempElements);
                            }

                            // A null instance skips binding, so the element does not return to the
                            // temporary list.
                            ModelInstance mi = customManager.CreateModelInstance(ComponentViewModelDatas, noAddedElement);
                            if (mi != null)
                            {
                                // Binds against the mapped document whose title matches the
                                // element's document. Only a true result puts the element back
                                // into TempRevitAddedElements.
                                var result = customManager.BindDrawElement(mi,
                        customManager.GetMappedSameDocument(_loadedDocList,
                            noAddedElement.Document.Title), hasElement);
                                if (result)
                                {
                                    App.RevitSelManager.TempRevitAddedElements.Add(noAddedElement);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // For any other operation, such as undo, elements present in only one of the
                    // two lists are removed from both. The pass runs at most twice and returns as
                    // soon as that symmetric difference is empty.
                    var tempAddedElements = App.RevitSelManager.TempRevitAddedElements;
                    var revitAddedElements = App.RevitSelManager.RevitAddedElements;
                    //删除构件树上的构件实例;
                    int revCount = 2;
                    // Example: temp {A, B} and added {B, C} give {A, C}. After removal both lists
                    // hold {B}, so the second pass finds nothing and returns.
                    while (revCount > 0)
                    {
                        //异或运算目的:可消减构件临时集合与撤消与重做集合中的对应构件
                        var entitesComponent =
                            tempAddedElements.Union(revitAddedElements).Except(
                                tempAddedElements.Intersect(revitAddedElements)).
                                ToList();
                        if (entitesComponent.Count() == 0) return;
                        for (int i = entitesComponent.Count()-1; i >=0 ; i--)
                        {
                            tempAddedElements.Remove(entitesComponent[i]);
                            revitAddedElements.Remove(entitesComponent[i]);
                        }
                        revCount--;
                    }
                }
            }
        }

        private void ApplicationDocumentClosed(object sender, DocumentClosedEventArgs args)
        {
            // Closing any document clears RevitSelManager's element group.
            App.RevitSelManager.RevitElementGroup = null;
        }

        /// <summary>
        ///     构件是否属于模型文件节点所在的类别节点
        /// </summary>
        private static bool InCategoryOf(ModelInstance instance, ComponentViewModelData modelViewModel)
        {
            // An instance fits under a model-file node only if its element's category name equals
            // the name of the node's parent. A missing parent, element or category excludes it.
            var category = modelViewModel.Parent;
            return category != null && instance.Instance != null && instance.Instance.Category != null && instance.Instance.Category.Name == category.Name;
        }

        private bool BeCreatedDoc()
        {
            var activeView = App.Document.ActiveView;
            return activeView.ViewType == ViewType.FloorPlan || activeView.ViewType == ViewType.Section ||
                   activeView.ViewType == ViewType.Elevation;
        }

        /// <summary>
        ///     新建文件响应事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void ExecuteViewActivated(object sender, ViewActivatedEventArgs args)
        {
            // Documents titled "Family" are ignored, and the tree is left unchanged.
            if (args.Document.Title == "Family")
                return;

            // The tree is rebuilt for the document the view shows.
            App.Document = args.Document;
            TemplateEvocationBeforeUsed();
            TemplateEvocationAfterUsed();

            var currentView = args.CurrentActiveView;
            var customManager = new CustomManager();
            // Runs after the rebuild, so CustomManager receives the refilled tree together with
            // the newly active view.
            customManager.ExecuteTabOrViewChanged(currentView, ComponentViewModelDatas);

            _componentGroupManager.LoadFile();
        }

        /// <summary>
        ///     项目切换时更新树中 组件类型组下的Revit文件组
        /// </summary>
        /// <param name="selectedItems"></param>
        private void UpdateComponentTreeRevitModelNodes(IList<ModelInstance> selectedItems)
        {
            _loadedDocList = _revitModelManager.GetLoadedRevitModelDocuments();
            var citedData = new RevitModel(App.Document).RevitUsedModels;
            if (citedData != null && _loadedDocList != null)
            {
                for (int i = _loadedDocList.Count - 1; i >= 0; i--)
                {
                    var noLoadedDoc = citedData.Where(w => w.Key.UniqueId == _loadedDocList[i].Title).FirstOrDefault();
                    if (noLoadedDoc.Equals(default(KeyValuePair<ModelDefine, RevitModelInfo>)))
                    {
                        _loadedDocList.RemoveAt(i);
                    }
                }
            }

            var tpath = App.Document.PathName;

            _componentGroupManager.UpdateComponentTreeData(ComponentViewModelDatas, citedData);
            if (_loadedDocList != null)
            {
                foreach (var doc in _loadedDocList.Select(p => p.Title).Distinct())
                {
                    //构件类型下的RevitModel组
                    var index = _loadedDocList.IndexOf(_loadedDocList.Where(p => p.Title == doc).FirstOrDefault());
                    ComponentViewModelData modelViewModel = null;
                    if (index != -1)
                    {
                        modelViewModel = ComponentViewModelDatas[index];
                    }

                    if (_loadedDocList[index].PathName == tpath)
                    {
                        //更新二级对象树中被选择按钮的选择状态
                        UpdateSelectCheckBox(selectedItems, modelViewModel);
                    }
                }
            }
            App.RevitSelManager.RevitElementGroup = null;
            selectedItems.Clear();
            _selectionManager.SelectionChangedEventArgsRestore = null;
        }

        /// <summary>
        ///     更新被选择按钮的选择状态与伴随主组件
        /// </summary>
        /// <param name="selectedItems">元素集合</param>
        /// <param name="modelViewModel">根节点(特指构件类型节点,为树的第一层次节点)</param>
        private void UpdateSelectCheckBox(IList<ModelInstance> selectedItems, ComponentViewModelData modelViewModel)
        {
            var customManager = new CustomManager();
            customManager.UpdateSelectCheckBox(selectedItems, modelViewModel);
        }

        /// <summary>
        /// 刷新构件树上的构件实例(元素与构件类型不变,根据文档中构件实例刷新)
        /// </summary>
        /// <param name="nodeList">树节点集合</param>
        public void RefreshComponentTree(IEnumerable<CheckableTreeNode> nodeList, IList<string> filter = null)
        {
            // A node with exactly one child is passed through to that child. A node with more than
            // one child whose name passes the filter gets extra nodes under each of its children,
            // built by CustomManager.GetSubNodes.
            foreach(var cn in nodeList)
            {
                // A null or empty filter matches every node. Otherwise only the first entry is
                // compared with the node's name.
                var result = filter == null || filter.Count ==0?true:filter.FirstOrDefault()==cn.Name;
                //Document下的下级模型(机械类型文件分组下的构件,首层模型节点除去)
                if (cn.SubNodes.Count == 1)
                {

                    // This recursion ignores the filter, so a matching node below single-child
                    // nodes is still reached. Nodes with two or more children are not descended
                    // into.
                    RefreshComponentTree(cn.SubNodes, filter);
                }
                //文件名称节点下的构件类型组
                if (cn.SubNodes.Count > 1 && result)
                {
                    var activeDoc = _revitModelManager.GetActiveRevitModelDocument();
                    var customManager = new CustomManager();
                    var addedElements =customManager.GetAllElements(activeDoc);
                    // changedLayer is this node's child count divided by the active document's
                    // element count. For example, 6 children and 3 elements give 2, and 3 children
                    // and 3 elements give 1.
                    var changedLayer = cn.SubNodes.Count / (double) addedElements.Count();

                    // A ratio of 1 adds nothing, and exactly 2 goes to the else branch. Any other
                    // ratio adds (int)ratio − 1 nodes to each child: 9 over 3 gives 3, so two are
                    // added, while 1.5 truncates to 1 and adds none.
                    if(changedLayer !=1 && changedLayer !=2)
                    {
                        //构件的特例子构件
                        foreach(var sn in cn.SubNodes)
                        {
                            var layer = (int) changedLayer;
                            //构件的特例子构件
                            for(int i=1;i<layer;i++)
                            {
                                var needMerge =new List<CheckableTreeNode>();
                                var addNode = new ComponentViewModelData();
                                needMerge.Add(addNode);
                                // The element is found by comparing its UniqueId with the child's
                                // Name. If none matches, GetSubNodes receives null.
                                var index =addedElements.Where(p => p.UniqueId == sn.Name).FirstOrDefault();
                                var subNode = customManager.GetSubNodes(index,needMerge);
                                // Only the first node GetSubNodes returns is attached. Each call
                                // starts from a fresh blank ComponentViewModelData.
                                sn.SubNodes.Add(subNode.FirstOrDefault());
                            }
                        }
                    }
                    else if(changedLayer == 2)
                    {
                        //构件的特例子构件
                        foreach (var sn in cn.SubNodes)
                        {
                            // A ratio of exactly 2 gives each child one extra node, built the same
                            // way as in the branch above.
                            var needMerge =new List<CheckableTreeNode>();
                            var addNode =new ComponentViewModelData();
                            needMerge.Add(addNode);
                            var index =addedElements.Where(p => p.UniqueId == sn.Name).FirstOrDefault();
                            var subNode =customManager.GetSubNodes(index,needMerge);
                            sn.SubNodes.Add(subNode.FirstOrDefault());
                        }
                    }
                }
            }
        }
    }
}

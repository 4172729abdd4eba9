/*
 * Drives the model-check dialog. It builds three checkable trees from the active Revit project
 * (component types, check items, and layers grouped under each model) and wires commands that
 * check, clear or invert each tree. The constructor creates the commands, but the lists they walk
 * stay null until InitProperties fills them, so InitProperties must run before any tree command
 * fires. LoopCheckedData reads what the user ticked. Only when at least one check item and one
 * layer are ticked does it run CheckMethods with a progress callback and store the findings in
 * IrregularComponents. CheckMethods sends each shown check item to a handler chosen by its phase,
 * then module, then name.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ModelCheckManager;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Modeling.Core.ModelCheck.Core;
using BriraLin.RAC.Modeling.Core.RevitModelTrans.Core;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.Common.ShowErrorMessage;
using BriraLin.RvtWrapper;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

using BriraLin.RAC.Core.DB.Component.Types;

using ModelInstance = BriraLin.RAC.Core.DB.Component.Instances.ModelInstance;

using IElement = BriraLin.RvtWrapper.Core.DB.IElement;
using IDocument = BriraLin.RvtWrapper.Core.DB.IDocument;
using IProjectLocation = BriraLin.RvtWrapper.Core.DB.IProjectLocation;

#endregion

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ModelCheck.ViewModels
{
    /// <summary>
    ///     模型检查对话框模型类
    /// </summary>
    /// <remarks>
    ///     对话框中视图与数据绑定对象及检查业务处理都在此类实现
    /// </remarks>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ModelCheckWindowViewModel : NotificationObject
    {
        /// <summary>
        ///     构件空间信息分析器工厂
        /// </summary>
        [Import]
        public IModelCheckerFactory ModelCheckerFactory { get; set; }

        /// <summary>
        ///     Revit项目相关操作管理器
        /// </summary>
        [Import]
        public IRevitModelManager RevitModelManager { get; set; }

        /// <summary>
        ///     Revit数据转换类
        /// </summary>
        [Import]
        public IRevitDataManager RevitDataManager { get; set; }

        /// <summary>
        /// Filled in by MEF after the constructor returns, like every [Import] property here, so it
        /// is still null inside the constructor.
        /// </summary>
        [Import]
        public IShowErrorMessageService ShowErrorMessageService { get; set; }

        /// <summary>
        /// 构建创建服务
        /// </summary>
        [Import]
        internal ICreationApplication CreationApplication { get; set; }

        /// <summary>
        /// 几何图形几何管理工具类
        /// </summary>
        [Import]
        internal IJoinGeometryUtils JoinGeometryUtils { get; set; }

        /// <summary>
        /// 英寸转换成英尺的工具类
        /// </summary>
        [Import]
        internal IFeetUtils FeetUtils { get; set; }

        /// <summary>
        /// 专业管理器接口
        /// </summary>
        [Import]
        internal ILayerOwnerManager LayerOwnerManager { get; set; }

        /// <summary>
        /// 构件分组管理器
        /// </summary>
        [Import]
        private IComponentGroupManager _ComponentGroupManager { get; set; }

        /// <summary>
        /// Revit应用UIApplication
        /// </summary>
        public UIApplication UiApplication { get; set; }

        /// <summary>
        /// 构件分组管理器
        /// </summary>
        internal IComponentGroupManager ComponentGroupManager { get; set; }

        /// <summary>
        /// 模型检查数据管理器
        /// </summary>
        internal IModelCheckDataManager ModelCheckDataManager { get; set; }

        /// <summary>
        /// Backing fields for the bound lists. Their setters raise change notification, so the
        /// views see a new list only when a whole list is assigned, not when an existing one is
        /// changed in place.
        /// </summary>
        private IList<LayerDataViewModel> _layerDatas;
        private ListCollectionView _componentTypeTreeDatas;
        private IList<ComponentDataViewModel> _componentTypes;
        private IList<CheckItemDataViewModel> _checkItems;

        /// <summary>
        ///     返回的不规范对象集合属性
        /// </summary>
        public List<IrregularInformation> IrregularComponents { get; set; }

        /// <summary>
        ///     图层数据模型集属性
        /// </summary>
        public IList<LayerDataViewModel> LayerDatas
        {
            get { return _layerDatas; }
            set
            {
                _layerDatas = value;
                RaisePropertyChanged(() => LayerDatas);
            }
        }

        /// <summary>
        ///     构件类型数据模型树集属性
        /// </summary>
        public ListCollectionView ComponentTypeTreeDatas
        {
            get { return _componentTypeTreeDatas; }
            set
            {
                _componentTypeTreeDatas = value;
                RaisePropertyChanged(() => ComponentTypeTreeDatas);
            }
        }

        /// <summary>
        ///     构件类型数据模型集属性
        /// </summary>
        public IList<ComponentDataViewModel> ComponentTypes
        {
            get { return _componentTypes; }
            set
            {
                _componentTypes = value;
                RaisePropertyChanged(() => ComponentTypes);
            }
        }

        /// <summary>
        ///     检查项数据模型集属性
        /// </summary>
        public IList<CheckItemDataViewModel> CheckItems
        {
            get { return _checkItems; }
            set
            {
                _checkItems = value;
                RaisePropertyChanged(() => CheckItems);
            }
        }

        /// <summary>
        ///     进度条取消属性
        /// </summary>
        public bool ProgressBarCanceled { get; set; }

        public bool? DialogResult { get; set; }

        #region 控制界面状态

        /// <summary>
        ///     功能按钮使能状态属性(flag相当于控件的Visible属性)
        /// </summary>
        public bool IsEnabled
        {
            // Stays false whenever no UIApplication has been given, whatever _isEnabled holds. No
            // change notification is raised here, so bindings do not refresh when either value
            // changes.
            get { return _isEnabled && UiApplication != null; }
        }

        #endregion

        #region 各控件绑定的命令

        /// <summary>
        ///     全选检查项命令属性
        /// </summary>
        public DelegateCommand SelectAllCheckItemsCmd { get; set; }

        /// <summary>
        ///     清空检查项命令属性
        /// </summary>
        public DelegateCommand ClearAllCheckItemsCmd { get; set; }

        /// <summary>
        ///     反选检查项命令属性
        /// </summary>
        public DelegateCommand ReverseSelectCheckItemsCmd { get; set; }

        /// <summary>
        ///     全选构件类型命令属性
        /// </summary>
        public DelegateCommand SelectAllComponentTypesCmd { get; set; }

        /// <summary>
        ///     清空构件类型命令属性
        /// </summary>
        public DelegateCommand ClearAllComponentTypesCmd { get; set; }

        /// <summary>
        ///     反选构件类型命令属性
        /// </summary>
        public DelegateCommand ReverseSelectComponentTypesCmd { get; set; }

        /// <summary>
        /// 全选所有图层
        /// </summary>
        public DelegateCommand SelectAllLayersCmd { get; set; }

        /// <summary>
        /// 清空所有图层
        /// </summary>
        public DelegateCommand ClearAllLayersCmd { get; set; }

        /// <summary>
        /// 反选中图层
        /// </summary>
        public DelegateCommand ReverseSelectLayersCmd { get; set; }

        /// <summary>
        ///     执行检查命令属性,映射到操作按钮
        /// </summary>
        public DelegateCommand CheckCmd { get; set; }

        /// <summary>
        ///     显示检查项描述说明窗口命令属性
        /// </summary>
        public DelegateCommand<CheckItemDataViewModel> ShowCheckDescriptionCommand { get; set; }

        #endregion

        #region commond

        /// <summary>
        ///     (1)全选所有检查项
        ///     属于公共事件，三个treeView共用
        /// </summary>
        private void SelectAll(IEnumerable<CheckableTreeNode> treeNodes)
        {
            // Depth-first walk that sets every non-null node and its descendants. Null entries are
            // skipped, and children are visited only when the list exists and is not empty.
            foreach (var treeNode in treeNodes)
            {
                if (treeNode == null) continue;
                treeNode.IsChecked = true;

                if (treeNode.Children != null && treeNode.Children.Count > 0) SelectAll(treeNode.Children);
            }
        }

        /// <summary>
        ///     (2)清空所有检查项
        ///     属于公共事件，三个treeView公用
        /// </summary>
        private void ClearAll(IEnumerable<CheckableTreeNode> treeNodes)
        {
            foreach (var treeNode in treeNodes)
            {
                if (treeNode == null) continue;
                treeNode.IsChecked = false;

                if (treeNode.Children != null && treeNode.Children.Count > 0) ClearAll(treeNode.Children);
            }
        }

        /// <summary>
        ///     (3)反向选择所有的构件节点
        ///     属于公共事件，三个treeView共用
        /// </summary>
        private void ReverseSelect(IEnumerable<CheckableTreeNode> treeNodes)
        {
            foreach (var treeNode in treeNodes)
            {
                if (treeNode == null) continue;
                // Each node flips on its own, not from its parent's new value. For example, a
                // checked parent with one checked child and one unchecked child ends unchecked,
                // with the first child unchecked and the second checked.
                treeNode.IsChecked = !treeNode.IsChecked;

                if (treeNode.Children != null && treeNode.Children.Count > 0) ReverseSelect(treeNode.Children);
            }
        }

        /// <summary>
        /// 全选图层
        /// </summary>
        private void SelectAllLayers()
        {
            // Needs LayerDatas to be set by InitProperties; a null list makes the foreach in
            // SelectAll throw. The same holds for the check-item and component-type commands
            // below.
            SelectAll(LayerDatas);
        }

        /// <summary>
        /// 清空图层
        /// </summary>
        private void ClearLayers()
        {
            ClearAll(LayerDatas);
        }

        /// <summary>
        /// 反选图层
        /// </summary>
        private void ReverseSelectLayers()
        {
            ReverseSelect(LayerDatas);
        }

        /// <summary>
        ///     (4)全选检查项
        /// </summary>
        private void SelectAllCheckItems()
        {
            SelectAll(CheckItems);
        }

        /// <summary>
        ///     (5)清空检查项
        /// </summary>
        private void ClearCheckItems()
        {
            ClearAll(CheckItems);
        }

        /// <summary>
        ///     (6)反选检查项
        /// </summary>
        private void ReverseSelectCheckItems()
        {
            ReverseSelect(CheckItems);
        }

        /// <summary>
        ///     (7)全选构件类型
        /// </summary>
        private void SelectAllComponentTypes()
        {
            SelectAll(ComponentTypes);
        }

        /// <summary>
        ///     (8)清空构件类型
        /// </summary>
        private void ClearComponentTypes()
        {
            ClearAll(ComponentTypes);
        }

        /// <summary>
        ///     (9)反选构件类型
        /// </summary>
        private void ReverseSelectComponentTypes()
        {
            ReverseSelect(ComponentTypes);
        }

        /// <summary>
        ///     (10)显示检查项[说明]
        /// </summary>
        private void ShowCheckDescription(CheckItemDataViewModel param)
        {
            // Opens the description window modally and waits until it closes. The command
            // parameter must be a non-null item, because its Description is read directly.
            var description = new CheckDescriptionWindow(param.Description);
            description.ShowDialog();
        }

        /// <summary>
        ///     递归遍历所有选中的节点
        /// </summary>
        private IList<CheckableTreeNode> LoopCheckedTreeNode(IEnumerable<CheckableTreeNode> treeNodes, IList<CheckableTreeNode> checkedNodes)
        {
            // Pre-order walk that adds each node whose IsChecked is exactly true to the caller's
            // list and returns that same list. An unchecked parent's children are still visited,
            // so a checked leaf under an unchecked group is found. A checked parent and its
            // checked children are all added.
            foreach (var node in treeNodes)
            {
                if (node == null) continue;
                if (node.IsChecked == true) checkedNodes.Add(node);

                if (node.Children == null || node.Children.Count < 1) continue;
                LoopCheckedTreeNode(node.Children, checkedNodes);
            }
            return checkedNodes;
        }

        #endregion commond

        #region methods

        /// <summary>
        ///     使用条件语句查找勾选项
        /// </summary>
        private void LoopCheckedData(IEnumerable<ComponentDataViewModel> typecollection,
                                            IEnumerable<CheckItemDataViewModel> itemcollection,
                                            IEnumerable<LayerDataViewModel> layercollection)
        {
            // Each filter looks only at the top-level entries of the given collection, not their
            // children. Only entries whose IsChecked is exactly true are kept.
            var typeCheckedNode = typecollection.Where(t => t.IsChecked == true).ToList();

            var itemCheckedNode = itemcollection.Where(q => q.IsChecked == true).ToList();

            var layerCheckedNode = layercollection.Where(q => q.IsChecked == true).ToList();

            var checkresult = new List<IrregularInformation>();

            // Both counts must be above zero. If either is zero, no check runs, the progress bar
            // is not finished, and IrregularComponents becomes an empty list.
            if (itemCheckedNode.Count() > 0)
            {
                if (layerCheckedNode.Count() > 0)
                {
                    // The lambda takes the five callback arguments and passes them to
                    // ProgressBarSetValue with the first one moved to the end: (a, b, c, d, e)
                    // becomes (b, c, d, e, a). ProgressBarFinish runs only after CheckMethods
                    // returns normally.
                    checkresult = CheckMethods(
                        (layer, total, current, component, operatorItem) =>
                        ProgressBarSetValue(total, current, component, operatorItem, layer)).ToList();
                    ProgressBarFinish();
                }
            }

            // Stores a new list object rather than the local one.
            IrregularComponents = checkresult.ToList();
        }

        /// <summary>
        ///     是否含有要检查的图层信息
        /// </summary>
        /// <returns></returns>
        private bool haveCheckLayerInfo()
        {
            // Always returns true, so the check command can always execute.
            return true;
        }

        /// <summary>
        /// 获取构件类型的名称
        /// </summary>
        /// <param name="cdef"></param>
        /// <returns></returns>
        public string GetComponentDefName(ComponentDefine cdef)
        {
            // Returns the definition's Name unchanged; a null definition throws.
            return cdef.Name;
        }

        /// <summary>
        ///     (1)获取模型类型信息集合
        /// </summary>
        /// <returns></returns>
        private IList<ComponentDataViewModel> LoadComponentTypes()
        {
            var componentDefs = RevitModelManager.ActiveRevitModel.ModelComponentManager.GetAllComponentDefines();
            // Filters run in order: null definitions first, so Name is safe to read; then
            // IsConform on the name; then names found in IgnoreTypesCollection are dropped. Each
            // remaining definition becomes one unchecked node that carries the definition and its
            // TypeId.
            return (from componentDef in componentDefs where componentDef != null where IsConform(componentDef.Name) where !IgnoreTypesCollection.Contains(componentDef.Name) select new ComponentDataViewModel {ComponentDefine = componentDef, ComponentType = componentDef.TypeId, IsChecked = false, Name = componentDef.Name}).ToList();
        }

        /// <summary>
        ///     (2)获取检查项集合
        /// </summary>
        /// <returns></returns>
        private IList<CheckItemDataViewModel> LoadCheckItems()
        {
            // A new creator is made on every call, so each load returns a fresh set of check items
            // with no earlier selection kept.
            var creator = new CheckItemDataCreator();
            return creator.CreateCheckItems();
        }

        /// <summary>
        ///     (3)获取图层集合
        /// </summary>
        /// <returns></returns>
        private IList<LayerDataViewModel> LoadLayers()
        {
            // Later steps put every model group under result[0], so the creator must return at
            // least one node.
            var creator = new LayerDataCreator();
            var result = creator.CreateLayerItem();
            var uiDocument = UiApplication;
            Document document;
            // The creator's tree is returned as it is when there is no active UI document, no
            // LayerOwnerManager, or no model matching the title.
            if (uiDocument?.ActiveUIDocument != null)
            {
                document = uiDocument.ActiveUIDocument.Document;
            }
            else
            {
                return result;
            }

            // The project model is matched by its document's title, so two documents sharing a
            // title resolve to the same one.
            var titleName = document.Title;
            if (LayerOwnerManager == null)
            {
                return result;
            }

            // Models whose ModelDoc is null are skipped; the first model whose title matches wins.
            var project = RevitModelManager.RevitModels.FirstOrDefault(m => m.ModelDoc != null && m.ModelDoc.Title == titleName);
            if (project == null)
            {
                return result;
            }

            if (RevitModelManager.RevitModels.Where(m => m.Id == project.Id).ToList() == null)
            {
                return result;
            }

            // Collects every model that has the same Id as the matched one. The layers of each of
            // these models are added below.
            var milist = RevitModelManager.RevitModels.Where(m => m.Id == project.Id).ToList();
            if (milist.Count == 0) return result;
            foreach (var t in milist)
            {
                var layers =
                    t.ProjLayerMgr.Layers;
                if (layers == null || layers.Count == 0) continue;
                // Reset for each model, so the first layer of each model that finds an owner is
                // labelled with the unknown-discipline suffix. Every later layer gets the owning
                // model's ModelType. For example, a model A with layers L1 and L2 gives one group
                // named for the unknown discipline holding L1, and one named for the ModelType
                // holding L2.
                var unknownLayerFlag = true;
                foreach (var l in layers)
                {
                    var model =
                        RevitModelManager.RevitModels.FirstOrDefault(m => m.ProjLayerMgr.Layers.Contains(l));
                    if (model == null) continue;
                    CheckableTreeNode parentNode;
                    if (unknownLayerFlag)
                    {
                        // The empty collection initializer calls Add zero times and does not
                        // replace Children. The node keeps the collection it already holds, which
                        // the Add below then fills.
                        parentNode = new CheckableTreeNode
                                            {
                                                IsChecked = false,
                                                Name =
                                                    t.Name + "(" +
                                                    LayerInfoHelper.UnknownDisciplinary + ")",
                                                Children =
                                                    { },
                                                Parent = result[0]
                                            };
                        unknownLayerFlag = false;
                    }
                    else
                    {
                        // A new group node is made for every layer, so each group holds exactly
                        // one layer. Several later layers of one model give several groups with
                        // the same name.
                        parentNode = new CheckableTreeNode
                                            {
                                                IsChecked = false,
                                                Name =
                                                    t.Name + "(" +
                                                    model.ModelType + ")",
                                                Children =
                                                    { },
                                                Parent = result[0]
                                            };
                    }
                    // Only these leaves carry a Layer. GetAllModelComponents picks them out with
                    // OfType, which skips the root and group nodes.
                    var childNode = new LayerDataViewModel
                                         {
                                             Layer = l,
                                             IsChecked = false,
                                             Name = l.Name,
                                             Parent = parentNode
                                         };
                    parentNode.Children.Add(childNode);
                    // Each group is hung under the root, matching the Parent set on it above.
                    result[0].Children.Add(parentNode);
                }
            }
            return result;
        }

        /// <summary>
        ///     (4)获取所有构件信息
        /// </summary>
        private IList<ModelInstance> GetAllModelComponents()
        {
            IList<ModelInstance> results = new List<ModelInstance>();
            // The ticked layers are read through the layer tree (its root and parent nodes carry no
            // layer); only top-level component types are read.
            var layers = LoopCheckedTreeNode(LayerDatas, new List<CheckableTreeNode>()).OfType<LayerDataViewModel>().Select(l => l.Layer).ToList();
            var componentTypes = ComponentTypes.Where(c => c.IsChecked == true).Select(c => c.ComponentDefine).ToList();
            // The ticked layers and the ticked top-level definitions are passed together. Whatever
            // GetModelInstance returns replaces the empty list made above.
            results = HandleLayerTypeCollection.GetModelInstance(layers, componentTypes);
            return results;
        }

        /// <summary>
        /// 初始化属性
        /// </summary>
        /// <param name="uiApplication"></param>
        public void InitProperties(UIApplication uiApplication)
        {
            // A null argument keeps any UIApplication set earlier. A later call with null then
            // reloads against the same application.
            if (uiApplication != null)
                UiApplication = uiApplication;
            if (IsValidObject)
            {
                // These loads run only when IsValidObject is true. Otherwise the lists keep their
                // earlier values, which are null on the first call. Each assignment raises change
                // notification for its bound view.
                ComponentTypes = LoadComponentTypes();
                CheckItems = LoadCheckItems();
                LayerDatas = LoadLayers();
                StoreIgnoreTypeAndRelationShip();
            }
        }

        /// <summary>
        /// 不规范构件的过滤处理
        /// </summary>
        private IList<IrregularInformation> HandleIrregularComponentsList(IList<LayerDataViewModel> layerList, CheckItemDataViewModel operatorItem, Action<int, int, ModelInstance, IElement, LayerDataViewModel> progress)
        {
            // This empty list is returned for WallThickness and for any name that matches no case.
            IList<IrregularInformation> irregularComponents = new List<IrregularInformation>();
            // Chooses the handler by comparing the item's Name with the NameRuleValue constants.
            // The balcony and alcove geometry handlers are not given the progress callback, so the
            // progress bar gets no updates from them.
            switch (operatorItem.Name)
            {
                case NameRuleValue.WallThickness:
                    { }
                    break;
                case NameRuleValue.WallArea:
                    { irregularComponents = HandleWallArea(layerList, operatorItem, progress); }
                    break;
                case NameRuleValue.WallHeight:
                    { irregularComponents = HandleWallHeight(layerList, operatorItem, progress); }
                    break;
                case NameRuleValue.BeamMinSpan:
                    { irregularComponents = HandleBeamSpanMinTestAlgorithm(layerList, operatorItem, progress); }
                    break;
                case NameRuleValue.BeamMaxSpan:
                    { irregularComponents = HandleBeamSpanMaxTestAlgorithm(layerList, operatorItem, progress); }
                    break;
                case NameRuleValue.MaxARBNetArea:
                    { irregularComponents = HandleMaxARBNetArea(layerList, operatorItem, progress); }
                    break;
                case NameRuleValue.MinSlabWidth:
                    { irregularComponents = HandleMinSlabWidth(layerList, operatorItem, progress); }
                    break;
                case NameRuleValue.MinSlabHeight:
                    { irregularComponents = HandleMinSlabHeight(layerList, operatorItem, progress); }
                    break;
                case NameRuleValue.BalconyFlatRequirement:
                    { irregularComponents = HandleBalconyGeometryTest(layerList, operatorItem); }
                    break;
                case NameRuleValue.AlcoveFlatRequirement:
                    { 
                        irregularComponents = HandleAlcoveGeometryTest(layerList, operatorItem); 
                        break;
                    }
                default:
                    break;
            }
            return irregularComponents;
        }

        #endregion methods

        #region method helper

        /// <summary>
        ///     对所有图层实施检查
        /// </summary>
        /// <returns>异常构件ID</returns>
        public IList<IrregularInformation> CheckMethods(Action<int, int, ModelInstance, IElement, LayerDataViewModel> progress)
        {
            // result gathers findings across all items, while chageRouthResult holds the findings
            // of the current item before ResultFilter handles them.
            var result = new List<IrregularInformation>();
            IList<IrregularInformation> chageRouthResult = new List<IrregularInformation>();
            // Items are chosen by IsShow, and only from the top level of CheckItems.
            foreach (var checkItem in CheckItems.Where(q => q.IsShow))
            {
                // Items whose phase is neither DataCollect nor Space add nothing to the result.
                switch (checkItem.Pharse)
                {
                    case CheckItemDataPharseValue.DataCollect:
                        chageRouthResult = HandleDataSetCollectCheck(checkItem, progress);
                        ResultFilter(checkItem, result, chageRouthResult);
                        break;

                    case CheckItemDataPharseValue.Space:
                        // Runs again before every Space-phase item, so with three such items it
                        // runs three times.
                        StoreIrregularComponent(progress);
                        switch (checkItem.Module)
                        {
                            // ComponentInfoCheck, MaxARBNetAreaCheck, MinSlabSizeCheck and
                            // DecorativeComponentGeometryCheck all go to the name-based dispatcher
                            // over the whole layer tree. Only AutoFormCheck has its own handler.
                            case CheckItemDataModuleValue.ComponentInfoCheck:
                                chageRouthResult = HandleIrregularComponentsList(LayerDatas, checkItem, progress);
                                break;
                            case CheckItemDataModuleValue.AutoFormCheck:
                                chageRouthResult = HandleAutoFormCheckProcess(LayerDatas, checkItem, progress);
                                break;
                            case CheckItemDataModuleValue.MaxARBNetAreaCheck:
                                chageRouthResult = HandleIrregularComponentsList(LayerDatas, checkItem, progress);
                                break;
                            case CheckItemDataModuleValue.MinSlabSizeCheck:
                                chageRouthResult = HandleIrregularComponentsList(LayerDatas, checkItem, progress);
                                break;
                            case CheckItemDataModuleValue.DecorativeComponentGeometryCheck:
                                chageRouthResult = HandleIrregularComponentsList(LayerDatas, checkItem, progress);
                                break;
                        }
                        ResultFilter(checkItem, result, chageRouthResult);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        ///     获取错误信息
        /// </summary>
        /// <param name="revitObject"></param>
        /// <param name="irregularInfo"></param>
        /// <param name="layer"></param>
        /// <param name="othersAffectedElements"></param>
        /// <param name="message"></param>
        /// <param name="extraInfo"></param>
        /// <returns></returns>
        private ErrorMessage GetErrorMessage(IElement revitObject, IrregularInformation irregularInfo, Layer layer,
                                                    IList<IElement> othersAffectedElements, string message, string extraInfo)
        {
            // The initializer reads irregularInfo.ModelInstance.Element directly, so both
            // irregularInfo and its ModelInstance must be non-null. The "?? null" leaves
            // ComponentInstanceParam unchanged, null included.
            var errorMessage = new ErrorMessage
                                    {
                                        Level = layer,
                                        Element = irregularInfo.ModelInstance.Element,
                                        RelationElements = othersAffectedElements,
                                        ElementCategory = irregularInfo.ComponentTypeName,
                                        Code = revitObject != null && revitObject.Document != null ? revitObject.Document.Title : null,
                                        ErrorBigType = irregularInfo.ComponentInstanceParam ?? null
                                    };
            // Without a Revit element the message keeps only the values set above, and the layer
            // is not looked up again.
            if (revitObject == null) return errorMessage;
            // The lookup runs whenever a Revit element is given, but its result is used only when
            // no layer was passed in.
            var myLayer = HandleParams.GetLayerFromRevit(revitObject, LayerDatas);
            if (errorMessage.Level == null)
            {
                errorMessage.Level = myLayer != null ? myLayer.Layer : null;
            }
            // Once an element is given, these assignments override the initializer.
            // ElementCategory falls back to the element's Name when the type name is null.
            // ErrorBigType becomes the message argument, so ComponentInstanceParam survives only
            // when revitObject is null.
            errorMessage.Code = revitObject.Document != null ? revitObject.Document.Title : null;
            errorMessage.ElementCategory = irregularInfo.ComponentTypeName ?? revitObject.Name;
            errorMessage.ErrorBigType = message;
            errorMessage.ErrorDescription = extraInfo;
            return errorMessage;
        }
        #endregion method helper

        #region 构造方法

        /// <summary>
        ///     [构造方法]模型检查对话框视图模型类
        /// </summary>
        [ImportingConstructor]
        public ModelCheckWindowViewModel(IComponentGroupManager componentGroupManager, IModelCheckDataManager modelCheckDataManager)
        {
            // These come from the importing constructor. The imported _ComponentGroupManager is a
            // separate property that MEF fills later.
            ComponentGroupManager = componentGroupManager;
            ModelCheckDataManager = modelCheckDataManager;

            // Starts with an empty view so bindings have a non-null source before anything loads.
            // It sets the field directly, so no change notification is raised here.
            _componentTypeTreeDatas = new ListCollectionView(new ObservableCollection<ModelCommonDataViewModel>());

            SelectAllCheckItemsCmd = new DelegateCommand(SelectAllCheckItems);
            ClearAllCheckItemsCmd = new DelegateCommand(ClearCheckItems);
            ReverseSelectCheckItemsCmd = new DelegateCommand(ReverseSelectCheckItems);

            SelectAllComponentTypesCmd = new DelegateCommand(SelectAllComponentTypes);
            ClearAllComponentTypesCmd = new DelegateCommand(ClearComponentTypes);
            ReverseSelectComponentTypesCmd = new DelegateCommand(ReverseSelectComponentTypes);

            SelectAllLayersCmd = new DelegateCommand(SelectAllLayers);
            ClearAllLayersCmd = new DelegateCommand(ClearLayers);
            ReverseSelectLayersCmd = new DelegateCommand(ReverseSelectLayers);

            // CheckAll runs the check, and haveCheckLayerInfo always returns true, so the button
            // is never disabled by this command.
            CheckCmd = new DelegateCommand(CheckAll, haveCheckLayerInfo);

            ShowCheckDescriptionCommand = new DelegateCommand<CheckItemDataViewModel>(ShowCheckDescription);
        }

        #endregion 构造方法
    }
}

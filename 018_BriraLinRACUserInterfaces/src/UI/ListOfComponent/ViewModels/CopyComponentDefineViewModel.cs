/*
 * View model behind a dialog that copies component definitions from a source layer onto its child
 * layers. InitializeSourceLayers must run first: it gathers the component types on the source
 * layer, lists the child layers as targets, builds the definition tree and creates the remaining
 * commands. Moving targets into SelectedLayers either creates new definitions inside a model
 * transaction or creates an axis layer in Revit. CommandOk then reconciles each selected layer's
 * definitions, marks it as a copy and broadcasts a message. The type list filled at initialization
 * is shared state that the creation and reconciliation steps both read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.UserInterfaces.UI.ListOfComponent.Models;
using BriraLin.RAC.Core.DB.Component.Types;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.Shared;

namespace BriraLin.RAC.UserInterfaces.UI.ListOfComponent.ViewModels
{
    /// <summary>
    /// MEF NonShared creation gives every import its own instance, so the layer lists and
    /// selections of one dialog never leak into another. The imported properties are set by MEF
    /// after construction, so the constructor cannot use them.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class CopyComponentDefineViewModel : NotificationObject
    {
        #region 字段或构造函数

        /// <summary>
        /// Distinct component types found on the source layer, refilled by LoadCopyDefineTypeGroup.
        /// It drives both definition creation and lookup on target layers.
        /// </summary>
        private readonly IList<ComponentType> _copyDefineCompTypes;
        /// <summary>
        /// Group ids in ascending key order, without ComponentGroupID.PropertyID, rebuilt on each
        /// initialization.
        /// </summary>
        private readonly IList<ComponentGroupID> _copyDefineCompGroups;
        /// <summary>
        /// Supplied by the caller and keyed by a layer id; the entry whose key equals the source
        /// layer id is shown under a generic root name.
        /// </summary>
        private Dictionary<Guid, Dictionary<ComponentClass, SecondTreeNodeParts>> _copyDefineNodes;

        //源层
        private IList<Layer> _sourceLayers;
        /// <summary>
        /// Resolved from SourceLayers in InitializeSourceLayers by matching the id passed there.
        /// </summary>
        private Layer _sourceSelectedLayer;
        //目标层
        private readonly ObservableCollection<TargetLayerModel> _targetLayers;
        /// <summary>
        /// Bound to the target list; ExecuteCommandEnsure reads it and then removes it from
        /// TargetLayers.
        /// </summary>
        private TargetLayerModel _targetSelectedLayer;
        //已选择的层
        private readonly ObservableCollection<SelectedLayerViewModel> _selectedLayers;
        //构件定义树
        private readonly ObservableCollection<CopyDefineTNodeViewModel> _componentDefineTrees;

        /// <summary>
        /// When true, CommandOk asks for a yes/no confirmation before it runs.
        /// </summary>
        private bool _isCover;

        #region import

        [Import]
        protected IRevitModelManager RevitModelManager { get; set; }

        [Import]
        protected IComponentGroupManager GroupManager { get; set; }
        #endregion

        #region 内部服务类

        /// <summary>
        /// Resolved from the RacModelBridge singleton on every access rather than cached, like the
        /// two properties below.
        /// </summary>
        protected IPropertyManager PropertyManager
        {
            get
            {
                return RacModelBridge.Instance.Get<IPropertyManager>();
            }
        }

        protected IProjLayerManager ProjLayerManager
        {
            get
            {
                return RacModelBridge.Instance.Get<IProjLayerManager>();
            }
        }

        protected IModelComponentManager ModelComponentManager
        {
            get
            {
                return RacModelBridge.Instance.Get<IModelComponentManager>();
            }
        }

        #endregion

        /// <summary>
        /// Only the OK and the three target-layer commands exist after construction;
        /// CommandSelectedLayers and the five tree commands stay null until InitializeSourceLayers
        /// creates them.
        /// </summary>
        public CopyComponentDefineViewModel()
        {
            _copyDefineCompTypes = new List<ComponentType>();
            _copyDefineCompGroups = new List<ComponentGroupID>();
            _targetLayers = new ObservableCollection<TargetLayerModel>();
            _selectedLayers = new ObservableCollection<SelectedLayerViewModel>();
            _componentDefineTrees = new ObservableCollection<CopyDefineTNodeViewModel>();

            IniCommand();
            IniCommandSelectAll();
            IniCommandClearAll();
            IniCommandEnsure();
        }

        #endregion

        #region 属性

        public IList<Layer> SourceLayers
        {
            get
            {
                return _sourceLayers;
            }
            set
            {
                _sourceLayers = value;
                RaisePropertyChanged(() => SourceLayers);
            }
        }

        public Layer SourceSelectedLayer
        {
            get
            {
                return _sourceSelectedLayer;
            }
            set
            {
                _sourceSelectedLayer = value;
                RaisePropertyChanged(() => SourceSelectedLayer);
            }
        }

        public ObservableCollection<TargetLayerModel> TargetLayers
        {
            get
            {
                return _targetLayers;
            }
        }

        public TargetLayerModel TargetSelectedLayer
        {
            get
            {
                return _targetSelectedLayer;
            }
            set
            {
                _targetSelectedLayer = value;
                RaisePropertyChanged(() => TargetSelectedLayer);
            }
        }

        public ObservableCollection<SelectedLayerViewModel> SelectedLayers
        {
            get
            {
                return _selectedLayers;
            }
        }


        public ObservableCollection<CopyDefineTNodeViewModel> ComponentDefineTrees
        {
            get
            {
                return _componentDefineTrees;
            }
        }


        /// <summary>
        /// 是否覆盖
        /// </summary>
        public bool IsCover
        {
            get { return _isCover; }
            set
            {
                _isCover = value;
                RaisePropertyChanged(() => IsCover);
            }
        }

        #endregion

        #region 命令

        private void IniSelectedLayerCmd()
        {
            CommandSelectedLayers = new DelegateCommand(ExecuteSelectedLayerCmd);
        }

        public DelegateCommand CommandSelectedLayers { get; set; }
        /// <summary>
        /// 为所有构件添加已选择的层，添加到多层复制定义表里
        /// </summary>
        private void ExecuteSelectedLayerCmd()
        {
            // Materialized with ToList so the transaction loop below works on a fixed snapshot of
            // the selected targets.
            var targetLayers = _targetLayers.Where(layer => layer.IsSelected).ToList();
            // With nothing ticked no transaction is opened at all.
            if (targetLayers.Count == 0)
            {
                return;
            }

            using (var transaction = RacModelBridge.Instance.Get<IRacTransactionManager>().StartTransaction())
            {
                // Every selected layer gets its new definitions inside one transaction, and that
                // transaction is committed once. SelectLayerCmd skips any layer already in
                // SelectedLayers.
                targetLayers.ForEach(SelectLayerCmd);
                transaction.Commit();
            }
            // Called only after the using block has disposed the committed transaction.
            RacModelBridge.Instance.Get<IMainModel>().EnsureTransactionCommited();
        }

        private void IniCommand()
        {
            CommandOk = new DelegateCommand(ExecuteCommand);
        }

        public DelegateCommand CommandOk { get; set; }
        /// <summary>
        /// 执行复制定义命令：为已选择的层复制与源层相同的构件定义
        /// </summary>
        private void ExecuteCommand()
        {
            // Both branches do the same work; with IsCover set it runs only from the dialog's yes
            // callback, and the no callback is null, so declining changes nothing.
            if (IsCover)
            {
                RacModelBridge.Instance.Get<IUserDialogService>().YesNoDialog("确定覆盖吗?",
                    () =>
                    {
                        // Each selected layer is reconciled in list order; the message is sent
                        // once, after all of them.
                        SelectedLayers.ForEach(SelectedLayerCmd);
                        MessageCenter.CopyComponentDefineMessage();
                    }, null);
            }
            else
            {
                SelectedLayers.ForEach(SelectedLayerCmd);
                MessageCenter.CopyComponentDefineMessage();
            }
        }

        #region 构件定义树命令

        private void IniDefineSelectAllCmd()
        {
            DefineSelectAllCommand = new DelegateCommand(ExecuteDefineSelectAllCmd);
        }

        public DelegateCommand DefineSelectAllCommand { get; set; }
        private void ExecuteDefineSelectAllCmd()
        {
            // SelectMany with OfType reaches only the second level of the tree, so root nodes keep
            // their state. Every second-level node built in IniCopyDefinTrees has
            // SecondTreeNodeParts set.
            foreach (var copyDefine in _componentDefineTrees.SelectMany(node => node.Children.OfType<CopyDefineTNodeViewModel>()))
            {
                var classWithParts = copyDefine.SecondTreeNodeParts;
                // The do-while sets the flag before the first MoveNext, so the body runs at least
                // once even when MoveNext returns null at once; classWithParts itself is not
                // reassigned.
                do
                {
                    classWithParts.IsDefChecked = true;
                } while (classWithParts.MoveNext() != null);
            }

        }

        private void IniDefineClearAllCmd()
        {
            DefineClearAllCommand = new DelegateCommand(ExecuteDefineClearAllCmd);
        }

        public DelegateCommand DefineClearAllCommand { get; set; }
        private void ExecuteDefineClearAllCmd()
        {
            foreach (var copyDefine in _componentDefineTrees.SelectMany(node => node.Children.OfType<CopyDefineTNodeViewModel>()))
            {
                var classWithParts = copyDefine.SecondTreeNodeParts;
                do
                {
                    classWithParts.IsDefChecked = false;
                } while (classWithParts.MoveNext() != null);
            }

        }

        private void IniDefineReverseSelectCmd()
        {
            DefineReverseSelectCommand = new DelegateCommand(ExecuteDefineReverseSelectCmd);
        }

        public DelegateCommand DefineReverseSelectCommand { get; set; }
        private void ExecuteDefineReverseSelectCmd()
        {
            foreach (var copyDefine in _componentDefineTrees.SelectMany(node => node.Children.OfType<CopyDefineTNodeViewModel>()))
            {
                var classWithParts = copyDefine.SecondTreeNodeParts;
                do
                {
                    // Inverts the current flag on each pass instead of assigning a fixed value;
                    // the loop ends when MoveNext returns null.
                    classWithParts.IsDefChecked = !classWithParts.IsDefChecked;
                } while (classWithParts.MoveNext() != null);
            }
        }

        private void IniDefineCollaspeCmd()
        {
            DefineCollaspeCommand = new DelegateCommand(ExecuteDefineCollaspeCmd);
        }

        public DelegateCommand DefineCollaspeCommand { get; set; }
        private void ExecuteDefineCollaspeCmd()
        {
            // Only two levels are collapsed: the roots and their direct children. The expand
            // command below is the mirror of this.
            foreach (var designTypeNode in _componentDefineTrees)
            {
                designTypeNode.IsExpanded = false;
                foreach (var cNode in designTypeNode.Children)
                {
                    cNode.IsExpanded = false;
                }
            }
        }

        private void IniDefineExpandCmd()
        {
            DefineExpandCommand = new DelegateCommand(ExecuteDefineExpandCmd);
        }

        public DelegateCommand DefineExpandCommand { get; set; }
        private void ExecuteDefineExpandCmd()
        {
            foreach (var designTypeNode in _componentDefineTrees)
            {
                designTypeNode.IsExpanded = true;
                foreach (var cNode in designTypeNode.Children)
                {
                    cNode.IsExpanded = true;
                }
            }
        }


        #endregion

        #region 目标层命令

        private void IniCommandSelectAll()
        {
            CommandSelectAll = new DelegateCommand(ExecuteCommandSelectAll);
        }

        public DelegateCommand CommandSelectAll { get; set; }
        /// <summary>
        /// 目标层全选
        /// </summary>
        private void ExecuteCommandSelectAll()
        {
            // Only sets IsSelected on each item; nothing is added to SelectedLayers until
            // CommandSelectedLayers runs.
            TargetLayers.ForEach(val => val.IsSelected = true);
        }

        private void IniCommandClearAll()
        {
            CommandClearAll = new DelegateCommand(ExecuteCommandClearAll);
        }

        public DelegateCommand CommandClearAll { get; set; }
        /// <summary>
        /// 目标层全清
        /// </summary>
        private void ExecuteCommandClearAll()
        {
            TargetLayers.ForEach(val => val.IsSelected = false);
        }

        private void IniCommandEnsure()
        {
            CommandEnsure = new DelegateCommand(ExecuteCommandEnsure);
        }

        public DelegateCommand CommandEnsure { get; set; }
        /// <summary>
        /// 添加目标层
        /// </summary>
        private void ExecuteCommandEnsure()
        {
            // Returns without a change when no target is selected or the selected item carries no
            // layer.
            if (TargetSelectedLayer == null || TargetSelectedLayer.Layer == null) return;
            var targetLayerId = TargetSelectedLayer.Layer;
            // The flag is set before the item is removed below, so it is still set on the removed
            // object.
            TargetSelectedLayer.IsSelected = true;

            
            // Only a layer not yet in SelectedLayers gets a Revit axis layer; a duplicate is
            // skipped but still removed from the target list.
            if (_selectedLayers.All(layer => layer.Layer.Id != targetLayerId.Id))
            {

                #region 调用Revit插入新建层代码,创建新轴网单元层

                using (var context3 = RevitModelManager.BeginRevitContext())
                {
                    var dongjieLayer = context3.Entity as RevitModel;
                    var strs = new List<string> { targetLayerId.Name };
                    // A single name goes in, so the returned levels come from one request; each
                    // one is passed to the event handler when one is registered.
                    var levels = dongjieLayer.CreateAxisLayers(strs);
                    var revitEventHandler = RacModelBridge.Instance.Get<IRevitEventHandler>();
                    if (revitEventHandler != null)
                    {
                        levels.ForEach(
                            revitEventHandler.NewRvtLayerIdDelegate2Execute);
                    }
                }
                #endregion

                // Unlike SelectLayerCmd, this path adds the layer with an empty definition list
                // and creates no model definitions.
                _selectedLayers.Add(new SelectedLayerViewModel(targetLayerId, new List<ModelDefine>()));

            }


            // Runs in both cases, so a target can be moved out of the list only once.
            TargetLayers.Remove(TargetSelectedLayer);
        }

        #endregion

        public void InitializeSourceLayers(Guid selectedDefId, Dictionary<Guid, Dictionary<ComponentClass, SecondTreeNodeParts>> copyDefineNodes)
        {
            // selectedDefId is used as a layer id here and again in the First lookup below.
            LoadCopyDefineTypeGroup(selectedDefId);
            _copyDefineNodes = copyDefineNodes;
            // First throws when no layer in SourceLayers has that id, and also when SourceLayers
            // was never set, so it must be filled before this call.
            _sourceSelectedLayer = SourceLayers.First(layer => layer.Id == selectedDefId);
            // The list is cleared before the select-all call below, which therefore acts on an
            // empty collection; the new targets are added with their own default state.
            TargetLayers.Clear();

            ExecuteCommandSelectAll();//先选择
            // Created here rather than in the constructor, so the Add button has no command until
            // initialization.
            IniSelectedLayerCmd();//Add按钮绑定的命令 添加的是TargetLayers

            // The children of the source layer become targets, wrapped as new Layer objects with
            // the same id and name.
            foreach (var layer in ProjLayerManager.FindKidLayers(_sourceSelectedLayer, false))
            {
                var node = new Layer(layer.Id, layer.Name);
                TargetLayers.Add(new TargetLayerModel(node));
            }

            // Selections from an earlier initialization are dropped, while the tree below is
            // appended to.
            SelectedLayers.Clear();
            // The tree must be built before the tree commands exist, so they never run on a
            // half-built tree.
            IniCopyDefinTrees();
            IniDefineSelectAllCmd();
            IniDefineClearAllCmd();
            IniDefineReverseSelectCmd();
            IniDefineCollaspeCmd();
            IniDefineExpandCmd();
        }



        private void IniCopyDefinTrees()
        {
            foreach (var copyDefine in _copyDefineNodes)
            {
                // The source layer's own entry gets Guid.Empty and a generic name; any other key
                // is shown with its name read from the property manager.
                var layerInfo = copyDefine.Key.Equals(_sourceSelectedLayer.Id) ?
                    new Layer(Guid.Empty, Entity.NameKeyWithCode) :
                    new Layer(copyDefine.Key, RacModelBridge.Instance.Get<IPropertyManager>().InvokeGetValue<string>(copyDefine.Key, LayerPropertyStandard.name));
                // Concatenating with an empty string turns a null name into an empty string rather
                // than passing null.
                var node = CopyDefineTNodeViewModel.GetTreeNode(layerInfo.Id, layerInfo.Name + "", null);
                foreach (var dictionary in copyDefine.Value)
                {
                    // Not added to node.Children here; the child is linked to its root only
                    // through the last constructor argument.
                    var layerCompPart = new CopyDefineTNodeViewModel
                        (
                            dictionary.Value.Id,
                            dictionary.Value.Name + "", 
                            false,
                            null,
                            node
                        );
                    layerCompPart.SecondTreeNodeParts = dictionary.Value;
                }
                // Roots are appended without clearing first, so the tree keeps whatever it already
                // held.
                _componentDefineTrees.Add(node);

            }
        }

        /// <summary>
        /// 执行选择层命令
        /// </summary>
        /// <param name="targetLayer">要操作的目标层</param>
        private void SelectLayerCmd(TargetLayerModel targetLayer)
        {
            // Keeps SelectedLayers free of duplicate layer ids.
            if (_selectedLayers.Any(layer => layer.Layer.Id == targetLayer.Layer.Id)) return;

            // AddCopyDefine creates one new definition per source component type on this layer;
            // with no source types, the list is empty.
            var copyDefines = AddCopyDefine(targetLayer.Layer);//构件组 构件类型 构件定义id

            var selectedLayer = new SelectedLayerViewModel(targetLayer.Layer, copyDefines);
            _selectedLayers.Add(selectedLayer);

        }


        /// <summary>
        /// Reconciles one selected layer at OK time and then marks it with ModifyType.Copy; the
        /// empty and non-empty paths end the same way.
        /// </summary>
        private void SelectedLayerCmd(SelectedLayerViewModel selectedLayer)
        {
            // Holds only this layer's definitions whose component type is not among the source
            // types; see GetSelectedLayerCopyDefines.
            var copyDefines = GetSelectedLayerCopyDefines(selectedLayer.Layer.Id);

            if (copyDefines.Count == 0)
            {
                //无需要移除的
                ClearAndInsert(selectedLayer, copyDefines);
                selectedLayer.Layer.Type = ModifyType.Copy;
                return;
            }

            // A definition is handed to ModifyModelDefine only when no pending Update operation
            // has its id and its id is not ModelDefine.Empty.Id.
            foreach (var copyDefine in copyDefines)
            {
                //排除copyDefine和带删除关系的
                if (IsExsitCopyDefine(copyDefine) || IsExsitDelModelDefine(copyDefine.Id)) continue;

                ModifyModelDefine(copyDefine);
            }

            // The layer's definition list is replaced, not merged, so it ends up holding exactly
            // what GetSelectedLayerCopyDefines returned.
            ClearAndInsert(selectedLayer, copyDefines);
            selectedLayer.Layer.Type = ModifyType.Copy;
        }

        private void ClearAndInsert(SelectedLayerViewModel selectedLayer, List<ModelDefine> copyDefines)
        {
            selectedLayer.ModelDefines.Clear();
            selectedLayer.ModelDefines.AddRange(copyDefines);
        }

        /// <summary>
        /// 当前提交关系中是否存在修改定义
        /// </summary>
        /// <param name="copyDefine">定义关系</param>
        /// <returns></returns>
        private bool IsExsitCopyDefine(ModelDefine copyDefine)
        {
            // Reads the pending operations of the shared OperationPool singleton, not only those
            // from this dialog.
            var hasUpdateList = OperationPool.Instance.Enum_ModelDefineOperations(ModifyType.Update);
            return hasUpdateList.Any(modelDefine => modelDefine.Id == copyDefine.Id);
        }

        /// <summary>
        /// 当前提交关系中是否存在已被删除的构件定义
        /// </summary>
        /// <param name="definId">构件定义ID</param>
        /// <returns></returns>
        private bool IsExsitDelModelDefine(Guid definId)
        {
            // Treats the id of ModelDefine.Empty as a deleted definition; any other id, including
            // ids of definitions removed some other way, returns false.
            return definId == ModelDefine.Empty.Id;
        }

        /// <summary>
        /// 公共区块
        /// 移除带层驱动的构件定义
        /// 修改修改构三大关系/构件定义/模板
        /// </summary>
        /// <param name="define">构件定义</param>
        private void ModifyModelDefine(ModelDefine define)
        {
            // Passes only the id; the manager resolves the definition and applies the layer-driven
            // handling itself.
            ModelComponentManager.ModifyModelDefineHandleWithLayerDriving(define.Id);
        }

        private List<ModelDefine> AddCopyDefine(Layer currentLayer)
        {
            Guid currentLayerId = currentLayer.Id;
            var copyDefines = new List<ModelDefine>();
            foreach (var copyDefine in _copyDefineCompTypes)
            {
                // Creates one new definition on the layer for each source type, so two source
                // types give two definitions.
                var defineId = RacModelBridge.Instance.Get<IModelComponentManager>().Revit_CreateModelDefine(currentLayerId, copyDefine);
                // The results of these TryToGet calls are discarded; each property is then written
                // by the UpdatePropertyValue call that follows.
                defineId.TryToGetInt32(ModelDefineParameterStandard.PARTTYPE);
                RacModelBridge.Instance.Get<IPropertyManager>().UpdatePropertyValue(defineId, ModelDefineParameterStandard.PARTTYPE, copyDefine);
                defineId.TryToGetDouble(ModelDefineParameterStandard.SPECIFIECDAMOUNT);
                PropertyManager.UpdatePropertyValue(defineId, ModelDefineParameterStandard.SPECIFIECDAMOUNT, 1.0);
                defineId.TryToGetBoolean(ModelDefineParameterStandard.IsMarked);
                PropertyManager.UpdatePropertyValue(defineId, ModelDefineParameterStandard.IsMarked, true);
                defineId.TryToGetInt32(ModelDefineParameterStandard.Color);
                // Besides the color, each new definition gets its part type, a specified amount of
                // 1.0 and the marked flag set to true.
                PropertyManager.UpdatePropertyValue(defineId, ModelDefineParameterStandard.Color, -256);

                // The definition object is fetched after its properties are written, then given
                // the default rule, the default group for its type and the type itself.
                var modelDefine = RacModelBridge.Instance.Get<IModelComponentManager>().GeModelDefineById(defineId);
                modelDefine.RuleId = ModelDefineParameterStandard.DefaultRuleId;
                modelDefine.GroupId =
                    RacModelBridge.Instance.Get<IComponentGroupManager>().GetDefaultGroupId(copyDefine);
                modelDefine.ComponentType = copyDefine;
                // Associates the layer with the new definition only after all its properties and
                // fields are set.
                RacModelBridge.Instance.Get<IModelComponentManager>().AssociationLayerIdToModelDefine(currentLayerId, defineId);

                copyDefines.Add(modelDefine);

            }

            return copyDefines;
        }

        private List<ModelDefine> GetSelectedLayerCopyDefines(Guid currentLayerId)
        {
            // 获取关系
            var copyDefines = new List<ModelDefine>();
            // Collects definitions on the layer one source type at a time; a null result for a
            // type is skipped, not treated as an error.
            foreach (var copyDefine in _copyDefineCompTypes)
            {
                var modelDefines = ModelComponentManager.FindModelDefinesByLayerIdxxx(currentLayerId, copyDefine);
                if (modelDefines == null) continue;
                copyDefines.AddRange(modelDefines);
            }


            // 获取没有与指定构件类型建立的关系
            var filter2CopyDefineTypes = copyDefines.Where(relation => _copyDefineCompTypes.Any(xtype => xtype == relation.ComponentType)).ToList();
            // Removes every collected definition whose ComponentType equals one of the source
            // types, so the result holds only the other types.
            foreach (var item in filter2CopyDefineTypes)
            {
                copyDefines.Remove(item);
            }
            return copyDefines;
        }

        /// <summary>
        /// Fills both shared lists from scratch, so calling it again never piles up entries from an
        /// earlier source layer.
        /// </summary>
        private void LoadCopyDefineTypeGroup(Guid currentLayerId)
        {
            _copyDefineCompTypes.Clear();
            _copyDefineCompGroups.Clear();

            // Distinct leaves one entry per component type, even when the layer holds several
            // definitions of that type.
            var allDefines =
                RacModelBridge.Instance.Get<IModelComponentManager>().FindModelDefinesByLayerIdxxx(currentLayerId).Select(
                    rt => rt.ComponentType).Distinct();

            // The sequence is materialized once so AddRange does not run the Select/Distinct query
            // again.
            IEnumerable<ComponentType> copyDefines = allDefines as IList<ComponentType> ?? allDefines.ToList();

            _copyDefineCompTypes.AddRange(copyDefines);
            // Group keys go in ascending order; PropertyID is then removed from the list if
            // present.
            RacModelBridge.Instance.Get<IComponentGroupManager>().Groups.OrderBy(xton => xton.Key)
                .Select(pair => pair.Key).ToList().ForEach(_copyDefineCompGroups.Add);
            _copyDefineCompGroups.Remove(ComponentGroupID.PropertyID);
        }
    #endregion

    }
}

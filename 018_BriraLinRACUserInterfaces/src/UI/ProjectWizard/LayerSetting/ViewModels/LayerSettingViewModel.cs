/*
 * Builds the layer-setting screen of the project wizard from the workspace's layer components and
 * writes edits back to the project. InitData must run first: it loads the temporary views, then
 * fills View with structural layers and FlexGridView with construction layers. The construction
 * grid becomes a per-level, per-view grid when those layers sit on more than one reference level.
 * IsChanged gates UpdateToProject, which binds each edited structural item to the layer manager
 * and records layer ownership under the selected mode for the current user.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.ModelEntity.Layer;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Modeling.Core.RevitModelTrans.Core;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.LayerSetting.Models;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.LayerSetting.ViewModels
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export]
    public partial class LayerSettingViewModel : NotificationObject
    {
        [Import]
        public IUnitUtils UnitUtils { get; set; }
        [Import]
        public IFeetUtils FeetUtils { get; set; }
        [Import]
        public IRevitDataManager RevitDataManager { get; set; }
        [Import]
        public IRevitModelManager RevitModelManager { get; set; }

        /// <summary>
        /// Resolved on every access through RevitDataManager, so it reflects the current workspace
        /// rather than a cached instance.
        /// </summary>
        private IModelComponentManager Manager
        {
            get { return RevitDataManager.Workspace.ModelComponentManager; }
        }
        private IDocument Document
        {
            get { return RevitDataManager.AnalysisModel.ModelDoc; }
        }
        private IProjLayerManager LayerMgr
        {
            get { return RevitDataManager.Workspace.ProjLayerMgr; }
        }

        public ICommand GetLayerAreaCommand { get; private set; }
        /// <summary>
        /// Views used to decide which levels and area plans get grid columns; set by InitData and
        /// read by SetViewDatas, InitializeStringView and InitializeBaseData.
        /// </summary>
        private IEnumerable<IViewPlan> m_allViews;

        public ListCollectionView View { get; set; }
        public ListCollectionView StringView { get; set; }
        public ListCollectionView FlexGridView { get; set; }

        public bool IsSplitLevel { get; set; }

        /// <summary>
        /// m_allViews is assigned before InitData_Arch runs because SetViewDatas filters on it;
        /// selecting the first mode string relies on the map built in the constructor.
        /// </summary>
        public void InitData()
        {
            m_allViews = Parameter.TemporaryView;
            InitData_Structure();
            InitData_Arch();
            SelectedLayerOwnerMode = LayerOwnerModeString.First();
        }

        /// <summary>
        /// With no structural layers this returns early and View stays null, which makes IsChanged
        /// false and UpdateToProject return false.
        /// </summary>
        private void InitData_Structure()
        {
            var layers = Manager.GetComponents<Layer>().Select(e => e.WrapNew())
                .Where(layerModel => layerModel.IsStructLayer).ToArray();
            if (!layers.Any()) return;
            var list = layers.Select(layer => new LayerItemViewModel(LayerMgr, layer)).ToList();
            // Each item's change notifications are forwarded so bindings on the aggregate
            // IsChanged refresh.
            list.ForEach(item => item.PropertyChanged += OnItemChanged);
            View = new ListCollectionView(list);
        }

        private void OnItemChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsChecked" || e.PropertyName == "IsChanged")
                RaisePropertyChanged(() => IsChanged);
        }

        private void InitData_Arch()
        {
            var layers = Manager.GetComponents<Layer>().Select(e => e.WrapNew())
                .Where(layerModel => layerModel.IsConstructureLayer).ToArray();
            var referenceComponentIds = layers.Select(e => e.ReferenceLevelComponentID).ToArray();
            var list = layers.Select(layer => new LayerItemViewModel(LayerMgr, layer)).ToList();
            ListCollectionView lcv;
            // A single distinct reference level gives a flat list. Several levels, or an empty set
            // (zero distinct ids), take the split-level branch and build a grid with per-view data
            // columns.
            if (referenceComponentIds.Distinct().Count() == 1)
            {
                SetName(list);
                lcv = new ListCollectionView(list);
            }
            else
            {
                IsSplitLevel = true;
                foreach (var item in list)
                {
                    var id = item.ReferenceLevelId;
                    // Each item gets wall and column entries for every view generated from its
                    // reference level.
                    SetViewDatas(id, item, "Walls");
                    SetViewDatas(id, item, "Columns");
                }
                lcv = new FlexGridElementItemViewModel(list);
                // 筛选
                ((FlexGridElementItemViewModel)lcv).FilterViewData("WallData", BriraLin.RvtWrapper.Core.DB.ViewType.AreaPlan);
                ((FlexGridElementItemViewModel)lcv).ExceptViewData("WallCountData", BriraLin.RvtWrapper.Core.DB.ViewType.AreaPlan);
                // 统计
                ((FlexGridElementItemViewModel)lcv).SetTotalElements("楼层总计", "WallData", e => e.Wall);
                ((FlexGridElementItemViewModel)lcv).SetTotalElements("楼层总计", "ColumnData", e => e.Column);
                ((FlexGridElementItemViewModel)lcv).SetTotalElements("楼层总计", "StructureWallData", e => e.StructureWall);
                ((FlexGridElementItemViewModel)lcv).SetTotalElements("楼层总计", "StructureColumnData", e => e.StructureColumn);
                ((FlexGridElementItemViewModel)lcv).TransferHeadCreater = p => new ConstructionLayerTransferHead(p).Head;
            }
            // Both branches sort on the "Descending" property, highest first.
            lcv.SortDescriptions.Add(new SortDescription("Descending", ListSortDirection.Descending));
            FlexGridView = lcv;
        }

        /// <summary>
        /// Registers one visibility entry per view of the given level under the key category + view
        /// type + "Data", e.g. "Walls" with an AreaPlan view gives "WallsAreaPlanData". Only area
        /// plans get a LayerFilter; other views store null.
        /// </summary>
        private void SetViewDatas(IElementId levelId, FlexGridElementItem item, string categoryName)
        {
            var category = Document.Category(categoryName);
            foreach (var v in m_allViews.Where(v => levelId.Equals(v.GenLevel.Id)))
            {
                LayerFilter filter = null;
                if (v.ViewType == BriraLin.RvtWrapper.Core.DB.ViewType.AreaPlan)
                {
                    var filters = category.Filters.Where(e => e.LayerFilter != null).ToArray();
                    // If the category has no layer filters at all, the area plan entry keeps a
                    // null filter. Otherwise a filter matching the item's template is reused, or a
                    // new structural or architectural one is created and added to the component
                    // manager.
                    if (filters.Any())
                    {
                        var temp = from filter_ in filters.Select(e => e.LayerFilter)
                                   where filter_.TemplateComponentID == item.TemplateComponentID
                                   select filter_;
                        filter = temp.FirstOrDefault();
                        if (filter == null)
                        {
                            filter = (item.IsStructLayer ? LayerFilter.CreateStructNew() : LayerFilter.CreateArchNew())
                                .SetTemplateComponentId(item.TemplateComponentID);
                            Manager.AddComponent(filter);
                        }
                    }
                }
                item[categoryName + v.ViewType + "Data"].IsVisible.Add(v.UniqueId, filter);
            }
        }

        /// <summary>
        /// Prefers View, then FlexGridView, then StringView; returns null when none is set, and
        /// drops placeholder rows carrying the default layer name.
        /// </summary>
        public IList<Layer> GetViewModelLayers()
        {
            var start = (View ?? FlexGridView) ?? StringView;
            return start == null ? null : start.SourceCollection.Cast<LayerItemViewModel>()
                .Where(e => e.Name != Parameter.DefaultLayerName).Cast<Layer>().ToList();
        }

        public bool UpdateToProject()
        {
            if (!IsChanged) return false;
            // The early return on IsChanged also guards this line, since IsChanged is false
            // whenever View is null.
            View.Cast<LayerItemViewModel>().ToList().ForEach(item => item.BindToProj(LayerMgr, UnitUtils));
            LayerOwnerMgr.UpdateLayerOwnerRecordByMode(ComponentType.Layer, LayerOwnerMode, Parameter.CurrentUserId);
            return true;
        }

        /// <summary>
        /// A new owner manager is created on each read.
        /// </summary>
        public ILayerOwnerManager LayerOwnerMgr { get { return RevitModelManager.CreateLayerOwnerManager(); } }

        public IList<string> LayerOwnerModeString { get; private set; }

        private IDictionary<LayerOwnerMode, string> LayerOwnerModeMap { get; set; }

        private LayerOwnerMode LayerOwnerMode { get; set; }

        public string SelectedLayerOwnerMode
        {
            get { return LayerOwnerModeMap[LayerOwnerMode]; }
            // Reverse lookup by display text; a string not in the map yields the default
            // LayerOwnerMode value.
            set { LayerOwnerMode = LayerOwnerModeMap.FirstOrDefault(p => p.Value == value).Key; }
        }

        /// <summary>
        /// True if any structural item or any of its children reports a change.
        /// </summary>
        public bool IsChanged { get { return View != null && View.Cast<LayerItemViewModel>().Any(e => e.IsChangedWithAllChild); } }

        private void InitLayerOwnerModeString()
        {
            LayerOwnerModeMap = new Dictionary<LayerOwnerMode, string>
            {
                { LayerOwnerMode.NothingRecord, "无人认领" }, 
                { LayerOwnerMode.CurrentUserRecord, "我认领"}, 
                { LayerOwnerMode.OtherUserRecord, "三方认领"}, 
                { LayerOwnerMode.FileRecord, "文件认领和交付"}, 
                { LayerOwnerMode.PhysicalFileRecord, "实体文件认领和交付"}
            };
            // The string list is taken from the map's values so the UI choices and
            // SelectedLayerOwnerMode share the same texts.
            LayerOwnerModeString = new List<string>(LayerOwnerModeMap.Values);
        }

        public void SetName(IList<LayerItemViewModel> viewModelList)
        {
            // Default-template layers are matched to each view model by both reference level and
            // name.
            var record = Manager.GetComponents<Layer>().Where(e => e.IsDefaultTemplate).Select(e => e.WrapNew()).ToArray();
            foreach (var viewModel in viewModelList)
            {
                foreach (var layer in record.Where(layer => viewModel.ReferenceLevelId == layer.ReferenceLevelId && viewModel.Name == layer.Name))
                {
                    viewModel.Name = layer.Name;
                }
            }
        }

        /// <summary>
        /// 存在多标高时，改变为StringCollecttionview视图
        /// </summary>
        public ListCollectionView InitializeStringView(IList<LayerItemViewModel> viewModels)
        {
            // First throws if every item carries the default layer name. Only levels with a
            // generating view in m_allViews are kept, ordered from highest to lowest, and each is
            // expanded through item.All.
            var item = viewModels.First(e => e.Name != Parameter.DefaultLayerName);
            var layers = from level in item.ReferenceLevelComponents
                         where m_allViews.Any(e => e.GenLevel.UniqueId == level.SourceElementIds.First().SourceElementId.ToString())
                         orderby level.Height descending
                         select item.All(level);
            var list = layers.ToList();
            SetName(list);
            StringView = new ListCollectionView(list);
            return StringView;
        }

        private void InitializeBaseData()
        {
            // Levels used by walls and columns, grouped by rounded elevation.
            var dic = GetUsedLevel(Document.GetAllElements().OfCategories(Document.Categorie("Walls")[0], Document.Categorie("Columns")[0]));
            // Only elevation groups whose first level has a generating view become rows; each is a
            // placeholder layer with the default name and no layer manager.
            var groupData1 = dic.Where(e => m_allViews.Any(e1 => e.Value[0].Id.Equals(e1.GenLevel.Id)))
                .Select(e => new LayerItemViewModel(null, new LayerModel(new Layer
                {
                    ReferenceLevelComponentID = e.Value[0].Id.IntegerValue.ToString(),
                    Height = e.Key,
                    Name = Parameter.DefaultLayerName,
                }))).ToList();
            ListCollectionView lcv;
            lcv = new ListCollectionView(groupData1);

            // The view shows only the row whose name equals this exact text and sorts it on the
            // "Ascending" property.
            lcv.Filter = layer => ((LayerItemViewModel)layer).Name == "12：基础&0.000";
            lcv.SortDescriptions.Add(new SortDescription("Ascending", ListSortDirection.Ascending));
            View = lcv;
        }

        public LayerSettingViewModel()
        {
            InitLayerOwnerModeString();
            // The command can execute only with a non-null string argument.
            GetLayerAreaCommand = new DelegateCommand<string>(a =>
            {
            }, a => a != null);
        }

        /// <summary>
        /// Groups the distinct levels of the given elements by elevation, where nearby elevations
        /// share one key.
        /// </summary>
        private IDictionary<double, IList<ILevel>> GetUsedLevel(IEnumerable<IElement> elements)
        {
            var dic = new Dictionary<double, IList<ILevel>>();
            foreach (var element in elements)
            {
                // Any element whose level lookup throws is skipped and does not stop the scan.
                try
                {
                    var levelId = element.LevelId;
                    var level = element.Document.GetElement(levelId) as ILevel;
                    if (level == null) continue;
                    var elevation = level.Elevation / 3048;
                    // Snaps the new elevation onto an existing key that IsTheEqual accepts, e.g.
                    // existing key 3.0 and elevation 3.04 share the 3.0 entry; if several keys
                    // match, the last one wins.
                    foreach (var key in dic.Keys.Where(key => IsTheEqual(key, elevation)))
                        elevation = key;
                    IList<ILevel> list;
                    if (!dic.TryGetValue(elevation, out list))
                        dic.Add(elevation, list = new List<ILevel>());
                    if (!list.Contains(level))
                        list.Add(level);
                }
                catch (Exception)
                {
                }
            }
            // Entries are copied in ascending key order, lowest elevation first.
            var qq = dic.OrderBy(p => p.Key).ToDictionary(p => p.Key, o => o.Value);
            // 由低到高
            return qq;
        }

        /// <summary>
        /// Rounds only the second value to one decimal, then accepts an absolute difference of at
        /// most 0.1. For example, ver 3.0 with max 3.04 rounds to 3.0 and matches, while max 3.26
        /// rounds to 3.3 and does not.
        /// </summary>
        private bool IsTheEqual(double ver, double max)
        {
            var max_ = Math.Round(max, 1);
            if (ver >= max_) return ver - max_ <= 0.1;
            return max_ - ver <= 0.1;
        }
    }
}

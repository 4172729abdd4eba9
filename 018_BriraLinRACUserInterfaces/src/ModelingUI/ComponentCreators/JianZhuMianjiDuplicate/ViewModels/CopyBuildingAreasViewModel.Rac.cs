using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Autodesk.Revit.DB;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiCreators.ViewModels;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiDuplicate.Views;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiDuplicate.ViewModels
{
    /// <summary>
    /// 建筑面积复制: the storeys that have building areas (areas of the building-area scheme), the
    /// areas of the storey chosen, the target storeys; OK copies the ticked storeys' building areas
    /// (boundary lines and areas, raised to each target's level) into the targets' building-area
    /// plans.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class CopyBuildingAreasViewModel : NotificationObject
    {
        private ObservableCollection<SourceLevelViewModel> _sourceLayers = new ObservableCollection<SourceLevelViewModel>();
        private SourceLevelViewModel _sourceLayer;
        private ObservableCollection<TargetLevelViewModel> _targetLayers = new ObservableCollection<TargetLevelViewModel>();
        private TargetLevelViewModel _targetLayer;
        private ObservableCollection<BuildingAreaInfoViewModel> _sourceBuildingAreas = new ObservableCollection<BuildingAreaInfoViewModel>();
        private bool? _dialogResult;

        public CopyBuildingAreasViewModel()
        {
            BrowseLayerCommand = new DelegateCommand<object>(p => BrowseLayers());
            ConfirmCommand = new DelegateCommand(Confirm);
            CancelCommand = new DelegateCommand(() => DialogResult = false);
        }

        [Import]
        public IRevitModelManager RevitModelManager { get; set; }

        public ObservableCollection<SourceLevelViewModel> SourceLayers
        {
            get { return _sourceLayers; }
            set { _sourceLayers = value; RaisePropertyChanged(() => SourceLayers); }
        }

        public SourceLevelViewModel SourceLayer
        {
            get { return _sourceLayer; }
            set
            {
                _sourceLayer = value;
                RaisePropertyChanged(() => SourceLayer);
                SourceBuildingAreas = new ObservableCollection<BuildingAreaInfoViewModel>(value == null ? new List<BuildingAreaInfoViewModel>() : value.SourceBuildingAreaInfos);
            }
        }

        public ObservableCollection<TargetLevelViewModel> TargetLayers
        {
            get { return _targetLayers; }
            set { _targetLayers = value; RaisePropertyChanged(() => TargetLayers); }
        }

        public TargetLevelViewModel TargetLayer
        {
            get { return _targetLayer; }
            set { _targetLayer = value; RaisePropertyChanged(() => TargetLayer); }
        }

        public ObservableCollection<BuildingAreaInfoViewModel> SourceBuildingAreas
        {
            get { return _sourceBuildingAreas; }
            set { _sourceBuildingAreas = value; RaisePropertyChanged(() => SourceBuildingAreas); }
        }

        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { _dialogResult = value; RaisePropertyChanged(() => DialogResult); }
        }

        public ICommand BrowseLayerCommand { get; private set; }

        public ICommand ConfirmCommand { get; private set; }

        public ICommand CancelCommand { get; private set; }

        private IRevitModel Model
        {
            get { return RevitModelManager == null ? null : RevitModelManager.ActiveRevitModel; }
        }

        /// <summary>The Revit document of the active project.</summary>
        private Document Document
        {
            get
            {
                var wrapper = Model == null ? null : Model.ModelDoc as BriraLin.RvtWrapper.DB.Document;
                return wrapper == null ? null : wrapper.RvtDocument;
            }
        }

        private IList<Layer> Layers
        {
            get { return Model == null ? new List<Layer>() : Model.ProjLayerMgr.Layers.Where(l => !l.IsBase).ToList(); }
        }

        /// <summary>The storeys with building areas, each with its areas by name.</summary>
        public void Initialize()
        {
            Document document = Document;
            var sources = new ObservableCollection<SourceLevelViewModel>();
            if (document != null)
            {
                var areas = BuildingAreas(document).ToList();
                foreach (Layer layer in Layers)
                {
                    var onLayer = areas.Where(a => a.LevelId.IntegerValue.ToString() == layer.RvtId).ToList();
                    if (onLayer.Count == 0) continue;
                    var level = new SourceLevelViewModel(layer);
                    foreach (var byName in onLayer.GroupBy(a => a.Name))
                    {
                        var info = new BuildingAreaInfoViewModel { BuildingAreaName = byName.Key };
                        info.AreaIds.AddRange(byName.Select(a => a.Id));
                        level.SourceBuildingAreaInfos.Add(info);
                    }
                    sources.Add(level);
                }
            }
            SourceLayers = sources;
            SourceLayer = sources.FirstOrDefault();
        }

        private static IEnumerable<Area> BuildingAreas(Document document)
        {
            return new FilteredElementCollector(document).OfCategory(BuiltInCategory.OST_Areas).WhereElementIsNotElementType().OfType<Area>()
                .Where(a => a.Area > 0 && a.AreaScheme != null && a.AreaScheme.Name == CreateAreaPlanViewModel.JianzhuMianjiAreaSchemaName);
        }

        /// <summary>The target storeys chosen in the storey window.</summary>
        private void BrowseLayers()
        {
            var window = MefContainer.Container.GetExportedValue<SelectTargetLayersWindow>();
            window.SelectTargetLayersViewModel.Initialize(Layers.ToList());
            if (window.ShowDialog() != true) return;
            var chosen = window.SelectTargetLayersViewModel.Layers.Where(l => l.IsSelected).Select(l => l.Layer).ToList();
            TargetLayers = new ObservableCollection<TargetLevelViewModel>(chosen.Select(l => new TargetLevelViewModel(l)));
        }

        private void Confirm()
        {
            Document document = Document;
            var sources = SourceLayers.Where(s => s.IsCopy).ToList();
            var targets = TargetLayers.SelectMany(t => t.Layers).ToList();
            if (document == null || sources.Count == 0 || targets.Count == 0)
            {
                MessageBox.Show("请勾选要复制的楼层并选择目标楼层", "建筑面积复制");
                return;
            }
            int copied = 0;
            using (var transaction = new Transaction(document, "建筑面积复制"))
            {
                transaction.Start();
                foreach (SourceLevelViewModel source in sources)
                {
                    foreach (Layer target in targets.Where(t => t.Id != source.Layer.Id))
                    {
                        Level level = LevelOf(document, target);
                        if (level == null) continue;
                        foreach (ElementId id in source.SourceBuildingAreaInfos.SelectMany(i => i.AreaIds))
                        {
                            var area = document.GetElement(id) as Area;
                            if (area != null && Copy(document, area, level)) copied++;
                        }
                    }
                }
                transaction.Commit();
            }
            MessageBox.Show("已复制建筑面积" + copied + "个", "建筑面积复制");
            DialogResult = true;
        }

        private static Level LevelOf(Document document, Layer layer)
        {
            int id;
            return int.TryParse(layer.RvtId, out id) ? document.GetElement(new ElementId(id)) as Level : null;
        }

        /// <summary>The area's boundary and the area itself in the building-area plan of the level.</summary>
        private static bool Copy(Document document, Area area, Level level)
        {
            Level from = area.Level;
            if (from == null) return false;
            ViewPlan plan = new FilteredElementCollector(document).OfClass(typeof(ViewPlan)).Cast<ViewPlan>()
                .FirstOrDefault(v => !v.IsTemplate && v.GenLevel != null && v.GenLevel.Id == level.Id && v.AreaScheme != null && v.AreaScheme.Id == area.AreaScheme.Id);
            if (plan == null)
            {
                plan = ViewPlan.CreateAreaPlan(document, area.AreaScheme.Id, level.Id);
                plan.Name = CreateAreaPlanViewModel.JianzhuMianjiAreaViewNamePrefix + level.Name;
            }
            Transform lift = Transform.CreateTranslation(new XYZ(0, 0, level.Elevation - from.Elevation));
            SketchPlane sketch = SketchPlane.Create(document, level.Id);
            foreach (BoundarySegment segment in area.GetBoundarySegments(new SpatialElementBoundaryOptions()).SelectMany(l => l))
            {
                document.Create.NewAreaBoundaryLine(sketch, segment.GetCurve().CreateTransformed(lift), plan);
            }
            BoundingBoxXYZ box = area.get_BoundingBox(null);
            if (box == null) return false;
            XYZ middle = (box.Min + box.Max) / 2.0;
            Area made = document.Create.NewArea(plan, new UV(middle.X, middle.Y));
            if (made != null) made.Name = area.Name;
            return made != null;
        }
    }
}

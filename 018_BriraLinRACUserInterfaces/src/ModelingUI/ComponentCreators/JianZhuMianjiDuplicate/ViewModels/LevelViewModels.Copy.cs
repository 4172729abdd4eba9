using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Core;
using BriraLin.RAC.RevitClient.Core;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiDuplicate.ViewModels
{
    /// <summary>
    /// The other half of a target storey of the building-area copy: the storey (or the entry that
    /// stands for all of them), whether it is ticked, its elevation as shown.
    /// </summary>
    public partial class TargetLevelViewModel
    {
        private Guid? id;
        private string name;
        private string elevationValue;
        private CheckState checkState;

        /// <summary>
        /// A further entry of the same storey.
        /// </summary>
        public TargetLevelViewModel(TargetLevelViewModel other)
            : this(other.Layers)
        {
            this.HostLayer = other.HostLayer;
            this.id = other.id;
            this.name = other.name;
            this.elevationValue = other.elevationValue;
            this.checkState = other.checkState;
        }

        /// <summary>
        /// The storey the entry stands for (set for the entry of all storeys).
        /// </summary>
        public Layer HostLayer { get; set; }

        /// <summary>
        /// The storey: the host storey, else the first of its storeys.
        /// </summary>
        public Layer DataEntity
        {
            get { return HostLayer ?? (Layers == null ? null : Layers.FirstOrDefault()); }
        }

        public Guid Id
        {
            get { return id ?? (DataEntity == null ? Guid.Empty : DataEntity.Id); }
            set { id = value; }
        }

        public string Name
        {
            get { return name ?? (Layers == null ? null : LayerName); }
            set { name = value; }
        }

        /// <summary>
        /// The elevation as shown (the storey's bottom, or "ALL").
        /// </summary>
        public string ElevationValue
        {
            get { return elevationValue ?? (DataEntity == null ? null : DataEntity.ElevationValue.ToString()); }
            set { elevationValue = value; }
        }

        public CheckState CheckState
        {
            get { return checkState; }
            set
            {
                if (checkState == value) return;
                checkState = value;
                RaisePropertyChanged(() => CheckState);
            }
        }

        /// <summary>
        /// The tick as the window shows it.
        /// </summary>
        public bool IsChecked
        {
            get { return CheckState == CheckState.Checked; }
            set
            {
                CheckState = value ? CheckState.Checked : CheckState.UnChecked;
                RaisePropertyChanged(() => IsChecked);
            }
        }
    }

    /// <summary>
    /// The other half of a source storey of the building-area copy: its building areas, those
    /// not yet copied to a storey, the storeys they may go to.
    /// </summary>
    public partial class SourceLevelViewModel
    {
        private SourceHostLayer hostLayer;

        public SourceLevelViewModel(List<BuildingAreaInfoViewModel> buildingAreas, List<TargetLevelViewModel> targets)
            : this()
        {
            this.SourceBuildingAreaInfos = buildingAreas;
            this.BuildingAreas = new ObservableCollection<BuildingAreaInfoViewModel>(buildingAreas);
            this.Targets = targets;
        }

        /// <summary>
        /// The storey the areas are on.
        /// </summary>
        public SourceHostLayer HostLayer
        {
            get { return hostLayer; }
            set
            {
                hostLayer = value;
                this.Layer = value == null ? null : value.Layer;
            }
        }

        public ObservableCollection<BuildingAreaInfoViewModel> BuildingAreas { get; private set; }

        /// <summary>
        /// The storeys the areas may be copied to.
        /// </summary>
        public List<TargetLevelViewModel> Targets { get; private set; }

        /// <summary>
        /// The number of the areas' components.
        /// </summary>
        public int NumberOfBuildingsAreaInBuildingsArea
        {
            get { return BuildingAreas == null ? 0 : BuildingAreas.Sum(a => a.BuildingAreaCount); }
        }

        /// <summary>
        /// The areas not copied to the storey yet.
        /// </summary>
        public ObservableCollection<BuildingAreaInfoViewModel> FilteredBuildingAreasAt(Guid layerId)
        {
            var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            var model = manager == null ? null : manager.ActiveRevitModel;
            var target = model == null ? null : model.ProjLayerMgr.GetLayer(layerId);
            if (target == null || model.BuildingAreaWithLayersManager == null)
            {
                return BuildingAreas;
            }
            var copied = new HashSet<string>(model.BuildingAreaWithLayersManager.GetByLayerWithShareParameters(target).Select(a => a.IdEntMappingData));
            return new ObservableCollection<BuildingAreaInfoViewModel>(BuildingAreas.Where(a => !a.ModelInstances.Any(i => copied.Contains(i.Id.ToString()))));
        }

        /// <summary>
        /// Tells the view a property of the entry changed.
        /// </summary>
        public new void RaisePropertyChanged(string propertyName)
        {
            base.RaisePropertyChanged(propertyName);
        }
    }

    /// <summary>
    /// A storey the building areas are on, and the storeys they may go to (the project's others).
    /// </summary>
    public class SourceHostLayer
    {
        public SourceHostLayer(Layer layer)
        {
            Layer = layer;
        }

        public static implicit operator SourceHostLayer(Layer layer)
        {
            return layer == null ? null : new SourceHostLayer(layer);
        }

        public Layer Layer { get; private set; }

        public Guid Id
        {
            get { return Layer.Id; }
        }

        public IList<Layer> SubLayer
        {
            get
            {
                var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
                var model = manager == null ? null : manager.ActiveRevitModel;
                return model == null ? new List<Layer>() : model.ProjLayerMgr.Layers.Where(l => l.Id != Layer.Id).OrderBy(l => l.Level).ToList();
            }
        }
    }

    /// <summary>
    /// The other half of a storey to tick: the storey.
    /// </summary>
    public partial class CheckableLayerNode
    {
        public Layer DataEntity
        {
            get { return this.Layer; }
        }
    }
}

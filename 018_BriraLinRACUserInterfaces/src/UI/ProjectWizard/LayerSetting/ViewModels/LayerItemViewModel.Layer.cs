using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.LayerSetting.Models;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.LayerSetting.ViewModels
{
    /// <summary>
    /// The other half of a storey row: the project storey (Layer) it edits. The row's bottom is the
    /// storey's elevation (Level), its height the storey's height, its mark (LevelName) the storey's
    /// instruction; BindToProj writes the edits back into the storey.
    /// </summary>
    public partial class LayerItemViewModel
    {
        private readonly Layer layer;
        private string name;
        private bool isChecked;
        private double doubleHeight;

        public LayerItemViewModel(IProjLayerManager layerManager, Layer layer)
        {
            this.layer = layer;
            this.name = layer.Name;
            this.levelBottom = layer.Level;
            this.levelHeight = layer.Height;
            this.levelTop = layer.Level + layer.Height;
            this.levelName = this.levelMark = layer.Instruction;
            this.areaModified = layer.AreaModified;
            this.UserArea = layer.Area.ToString();
            this.CalculateArea = AreaText;
            this.levelBottomShowString = Math.Round(this.levelBottom * 3.28084, 3).ToString();
            this.levelTopShowString = Math.Round(this.levelTop * 3.28084, 3).ToString();
            this.levelHeightShowString = Math.Round(this.levelHeight * 3.28084, 3).ToString();
            if (layerManager != null && !string.IsNullOrEmpty(layer.RvtId))
            {
                this.level = layerManager.GetLevel(layer.RvtId);
            }
        }

        /// <summary>
        /// The project storey this row edits.
        /// </summary>
        public Layer Layer
        {
            get { return layer; }
        }

        /// <summary>
        /// 楼层名称
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {
                if (name != value)
                {
                    name = value;
                    RaisePropertyChanged(() => Name);
                }
            }
        }

        /// <summary>
        /// Whether the row is ticked.
        /// </summary>
        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    RaisePropertyChanged(() => IsChecked);
                }
            }
        }

        /// <summary>
        /// The storey's bottom as the project holds it.
        /// </summary>
        public double CurrentLevmBottom
        {
            get { return layer == null ? 0 : layer.Level; }
        }

        /// <summary>
        /// The storey's top as the project holds it.
        /// </summary>
        public double CurrentLevmUp
        {
            get { return layer == null ? 0 : layer.Level + layer.Height; }
        }

        /// <summary>
        /// The storey's height as the project holds it.
        /// </summary>
        public double CurrentLevmHeight
        {
            get { return layer == null ? 0 : layer.Height; }
        }

        /// <summary>
        /// The height top minus bottom, before it is rounded.
        /// </summary>
        public double UnroundedLevelHeight { get; set; }

        /// <summary>
        /// Whether the mark names a storey type no storey has yet.
        /// </summary>
        public bool IsDescriptionLevelType { get; set; }

        /// <summary>
        /// Whether the row differs from the storey it edits.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return layer != null && (name != layer.Name
                    || Math.Round(levelBottom, 3) != Math.Round(layer.Level, 3)
                    || Math.Round(levelHeight, 3) != Math.Round(layer.Height, 3)
                    || (levelMark ?? string.Empty) != (layer.Instruction ?? string.Empty)
                    || areaModified != layer.AreaModified
                    || (areaModified && UserArea != layer.Area.ToString()));
            }
        }

        /// <summary>
        /// A storey row has no rows under it: its own changes.
        /// </summary>
        public bool IsChangedWithAllChild
        {
            get { return IsChanged; }
        }

        /// <summary>
        /// Writes the row into its storey: name, bottom, height, mark and a user area; the project's
        /// storey manager then keeps the storeys.
        /// </summary>
        public void BindToProj(IProjLayerManager layerManager, IUnitUtils unitUtils)
        {
            layer.Name = name;
            layer.Level = levelBottom;
            layer.Height = levelHeight;
            layer.Instruction = levelMark;
            layer.AreaModified = areaModified;
            double area;
            if (areaModified && double.TryParse(UserArea, out area))
            {
                layer.Area = area;
            }
            if (layerManager != null)
            {
                // The project's storeys changed: the manager keeps them and tells its listeners.
                layerManager.ModifyAllLayers(layerManager.Layers);
            }
        }

        /// <summary>
        /// The storey the row was made from (the template component of its data).
        /// </summary>
        public override string TemplateComponentID
        {
            get { return layer == null ? null : layer.Id.ToString(); }
        }

        /// <summary>
        /// The project's storeys are its structure's storeys.
        /// </summary>
        public override bool IsStructLayer
        {
            get { return true; }
        }

        /// <summary>
        /// The level the row's storey stands on (null when the document has none for it).
        /// </summary>
        public IElementId ReferenceLevelId
        {
            get { return level == null ? null : level.Id; }
        }

        /// <summary>
        /// The levels of the active project's document the row's storey could stand on.
        /// </summary>
        public IEnumerable<LevelComponent> ReferenceLevelComponents
        {
            get
            {
                var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
                return manager == null || manager.ActiveRevitModel == null ? new List<LevelComponent>()
                    : manager.GetCurrentDocLevels().OfType<ILevel>().Select(l => new LevelComponent(l)).ToList();
            }
        }

        /// <summary>
        /// A row of the same storey standing on another level: its bottom the level's elevation.
        /// </summary>
        public LayerItemViewModel All(LevelComponent levelComponent)
        {
            var onLevel = new Layer(layer)
            {
                RvtId = levelComponent.Level.Id.IntegerValue.ToString(),
                Height = layer.Height,
                Level = levelComponent.Height
            };
            return new LayerItemViewModel(null, onLevel);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Core.TagInstHelper;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiDuplicate.ViewModels
{
    /// <summary>
    /// The other half of the building-area copy: the storeys it offers, and what a copy takes of
    /// its source (its properties, its name on its storey).
    /// </summary>
    public partial class CopyBuildingAreasViewModel
    {
        /// <summary>
        /// The project's storeys, lowest first, as the copy's target entries.
        /// </summary>
        private IList<TargetLevelViewModel> GetAllBuildingsAreaLayers()
        {
            return ProjLayerManager.Layers.OrderBy(l => l.Level).Select(l => new TargetLevelViewModel(l)).ToList();
        }

        /// <summary>
        /// The copy takes the properties its source was given by hand; true when it had some (or
        /// its floors were copied with it).
        /// </summary>
        private bool DuplicateProperty(ModelInstance source, ModelInstance copy, string handlerAssembly, bool floorCopied)
        {
            InstancePropertyMap map = PropertyManager.GetInstancePropertyMap(source.Id, true);
            if (map == null)
            {
                return floorCopied;
            }
            foreach (ProfessionProperty property in map.GetProfessionProperties())
            {
                PropertyManager.ModifyInstanceProperty(copy.Id, property, true);
            }
            return true;
        }

        /// <summary>
        /// The copy's quantities: those calculated of its source (their spans and areas), taken over
        /// where it has none set by hand.
        /// </summary>
        private void CalculateObjectLiangKuaDu(InstancePropertyMap manual, Guid copyId, ModelInstance source, ModelInstance copy)
        {
            InstancePropertyMap calculated = PropertyManager.GetInstancePropertyMap(source.Id, false);
            if (calculated == null)
            {
                return;
            }
            foreach (ProfessionProperty property in calculated.GetProfessionProperties())
            {
                if (manual == null || manual.GetProfessionProperty(property.Code) == null)
                {
                    PropertyManager.ModifyInstanceProperty(copyId, property, false);
                }
            }
        }

        /// <summary>
        /// The copy is named for its storey: its source's name with the source storey's name
        /// replaced by its own.
        /// </summary>
        private void AddModelInfo(ModelInstance copy)
        {
            var source = BriraLin.RAC.RevitClient.Core.BuildingAreaCopyExtensions.SourceOf(copy);
            if (source != null && source.HostLayer != null)
            {
                updateGeneratedName(copy, source.HostLayerId, source.HostLayer.InChinese, source.HostLayer);
            }
        }

        /// <summary>
        /// A component moved to another storey: the old storey's name in its name becomes the new
        /// storey's.
        /// </summary>
        private void updateGeneratedName(ModelInstance instance, Guid oldLayerId, string oldLayerName, Layer oldLayer)
        {
            Layer layer = ProjLayerManager.GetLayer(instance.HostLayerId);
            if (layer == null || oldLayerId == layer.Id || string.IsNullOrEmpty(oldLayerName) || string.IsNullOrEmpty(instance.Name))
            {
                return;
            }
            instance.Name = instance.Name.Replace(oldLayerName, layer.InChinese);
        }
    }
}

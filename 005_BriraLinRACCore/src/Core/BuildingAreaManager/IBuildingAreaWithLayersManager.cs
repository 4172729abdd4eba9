/*
 * Keeps building area data for each layer and maps a model instance back to its source instance.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.BuildingAreaDatas;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Core.Core.BuildingAreaManager
{
    public interface IBuildingAreaWithLayersManager
    {
        IDictionary<Layer, BuildingAreaDataOneLayer> BuildingAreaInfos { get; }

        ModelInstance FindSourceModelInstance(ModelInstance modelInstance);
    }
}

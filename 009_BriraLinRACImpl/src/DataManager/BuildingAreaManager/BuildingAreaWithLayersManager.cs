/*
 * Maps each Layer to its BuildingAreaDataOneLayer and traces a copied ModelInstance back to its
 * source by searching every layer's CompareInstances pairs. The dictionary can be replaced whole
 * through the setter, and the lookup reads whichever dictionary is current.
 */
using System.Collections.Generic;
using System.Linq;

using BriraLin.RAC.Core.Core.BuildingAreaManager;
using BriraLin.RAC.Core.BuildingAreaDatas;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Impl.DataManager.BuildingAreaManager
{
    public class BuildingAreaWithLayersManager : IBuildingAreaWithLayersManager
    {
        private IDictionary<Layer, BuildingAreaDataOneLayer> _layerDatas;
        public IDictionary<Layer, BuildingAreaDataOneLayer> BuildingAreaInfos
        {
            get { return _layerDatas;}
            set { _layerDatas = value; }
        }

        public BuildingAreaWithLayersManager()
        {
            _layerDatas = new Dictionary<Layer, BuildingAreaDataOneLayer>();
        }

        public ModelInstance FindSourceModelInstance(ModelInstance copyTarget)
        {
            // Finds the floor whose copies include the target, matched by reference equality on
            // CurrentInstance.
            var info = this.BuildingAreaInfos.FirstOrDefault(pair => {
                var sourceDict = pair.Value.CompareInstances;
                return  sourceDict
                                 .Any(pairInstance => pairInstance.CurrentInstance == copyTarget);
            });

            // When no layer holds the target, FirstOrDefault on the dictionary gives a default
            // pair whose Value is null, so the method returns null. When a layer does hold it, the
            // second search over that layer finds the same match that Any found. If several layers
            // hold the target, the first in dictionary order wins.
            return info.Value != null
                 ? info.Value.CompareInstances
                                    .FirstOrDefault(pairInstance =>
                                                           pairInstance.CurrentInstance == copyTarget)
                                    .SourceInstance
                 : null;
        }
    }
}

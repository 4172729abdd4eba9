using System.Collections.Generic;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;

namespace BriraLin.RAC.UserInterfaces.UI.ListOfComponent.Models
{
    /// <summary>
    /// A target layer of the copy-define window: one layer, ticked or not.
    /// </summary>
    public partial class TargetLayerModel
    {
        public TargetLayerModel()
        {
        }

        public TargetLayerModel(Layer layer)
        {
            Layer = layer;
            TargetLayers = new List<Layer> { layer };
        }

        public Layer Layer { get; set; }

        public bool IsSelected { get; set; }
    }
}

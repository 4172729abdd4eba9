using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ModelCheck.ViewModels
{
    /// <summary>
    /// The layer rows of the window: one per storey of the project, unticked.
    /// </summary>
    public class LayerDataCreator
    {
        public IList<LayerDataViewModel> CreateLayerItem(IEnumerable<Layer> layers)
        {
            return layers.Select(layer => new LayerDataViewModel
            {
                Layer = layer,
                LayerId = layer.Id,
                Level = layer.Level,
                Name = layer.Name,
                IsChecked = false
            }).ToList();
        }
    }
}

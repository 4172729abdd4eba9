using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Interfaces;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Models
{
    /// <summary>The project's storeys (its layers, bottom up) as the layout screens read them.</summary>
    public class LayerData
    {
        private readonly IBaseCommonProvider provider;
        private IList<Layer> layers;

        public LayerData(IBaseCommonProvider provider)
        {
            this.provider = provider;
        }

        public IList<Layer> Layers
        {
            get { return layers ?? (layers = provider.GetAllLayers().Where(l => !l.IsBase).OrderBy(l => l.Level).ToList()); }
        }

        /// <summary>Each storey's height runs up to the bottom of the storey above it.</summary>
        public void RefreshLayerHeight()
        {
            for (int i = 0; i + 1 < Layers.Count; i++)
            {
                Layers[i].Height = Layers[i + 1].Level - Layers[i].Level;
            }
        }
    }
}

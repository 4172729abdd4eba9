/*
 * Names one or more target levels for area duplication, exposing their layers and a display name
 * built from those layers.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiDuplicate.ViewModels
{
    public partial class TargetLevelViewModel : NotificationObject
    {
        private List<Layer> _layers;

        public string LayerName
        {
            get
            {
                // A single layer gives its name alone, and several are joined with commas, e.g. 1F
                // and 2F give "1F,2F". An empty list gives an empty string, and a null list, as
                // left by the parameterless constructor, throws.
                if (this.Layers.Count == 1)
                    return this.Layers.Single().LayerName;

                return string.Join(",", this.Layers.Select(l => l.LayerName));
            }
        }

        public List<Layer> Layers
        {
            get { return _layers; }
            private set
            {
                _layers = value;
                RaisePropertyChanged(() => Layers);
                // LayerName is derived from Layers, so it is notified whenever Layers is.
                RaisePropertyChanged(() => LayerName);
            }
        }

        public TargetLevelViewModel()
        {
        }

        public TargetLevelViewModel(Layer layer)
        {
            this.Layers = new List<Layer> { layer };
        }

        public TargetLevelViewModel(List<Layer> layers)
        {
            this.Layers = layers;
        }
    }
}

/*
 * Wraps a project storey for a selectable storey list, showing its name and holding a tick state
 * and an enabled flag that both raise change notices when set.
 */
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.CreateZhuangShiByLayers.Models
{
    /// <summary>A storey (layer of the project) in the storey list, ticked or not.</summary>
    public class LayerSelectControlItem : NotificationObject
    {
        /// <summary>
        /// Starts unticked; null is allowed as a third value besides true and false.
        /// </summary>
        private bool? isChecked = false;

        public LayerSelectControlItem(Layer layer)
        {
            Layer = layer;
        }

        public Layer Layer { get; private set; }

        public string Name
        {
            // Read from the storey on each get, and no change notice is raised for it.
            get { return Layer.LayerName; }
        }

        public bool? IsChecked
        {
            get { return isChecked; }
            // The notice is raised on every set, even when the value is unchanged.
            set { isChecked = value; RaisePropertyChanged(() => IsChecked); }
        }

        private bool isEnabled = true;

        /// <summary>
        /// Whether the storey can be chosen.
        /// </summary>
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                isEnabled = value;
                RaisePropertyChanged(() => IsEnabled);
            }
        }
    }
}

/*
 * Wraps a Layer so a list can show its name and a selection flag that raises change notification.
 * The layer is fixed at construction.
 */
namespace BriraLin.RAC.UserInterfaces.UI.ListOfComponent.ViewModels
{
    using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
    using Microsoft.Practices.Prism.ViewModel;

    public partial class SelectedLayerViewModel : NotificationObject
    {
        private readonly Layer _layer;
        private bool _selected;

        public SelectedLayerViewModel( Layer layer )
        {
            // The layer is stored as given; LayerName reads through it on each get, so a null
            // layer fails only there.
            _layer = layer;
        }

        public string LayerName
        {
            get { return _layer.Name; }
        }

        public bool IsSelected
        {
            get
            {
                return _selected;
            }
            set
            {
                // Notification is raised on every set, even when the value does not change.
                _selected = value;
                RaisePropertyChanged( () => IsSelected );
            }
        }

        public Layer Layer
        {
            get
            {
                return _layer;
            }
        }
    }
}

/*
 * Wraps a Layer with a check flag that raises change notification, so a checklist can bind to each
 * layer's name and state.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiDuplicate.ViewModels
{
    public partial class CheckableLayerNode : NotificationObject
    {
        private bool _isSelected;

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }

        public string LayerName
        {
            // Reads through to the wrapped Layer on every access, so a null layer makes this
            // throw.
            get { return this.Layer.LayerName; }
        }

        public Layer Layer { get; private set; }

        public CheckableLayerNode(Layer layer)
        {
            Layer = layer;
        }
    }
}
